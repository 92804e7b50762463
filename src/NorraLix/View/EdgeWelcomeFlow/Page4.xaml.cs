/*
 * Code-behind for the final welcome-flow page, whose button ends the flow directly, with no
 * confirmation dialog, through the WelcomeFlowViewModel set as the hosting Frame's DataContext.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace NorraLix.View.EdgeWelcomeFlow
{
    public sealed partial class Page4 : Page
    {
        public Page4()
        {
            this.InitializeComponent();
        }
        private void NextButtonClick(object sender, RoutedEventArgs e)
        {
            ((WelcomeFlowViewModel)this.Frame.DataContext).CompleteWelcomeFlow();
        }
    }
}
