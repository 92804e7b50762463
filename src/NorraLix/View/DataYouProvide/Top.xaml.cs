using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using NorraLix.DialogsBox.About_Device;

namespace NorraLix.View.DataYouProvide
{
    public sealed partial class Top : Page
    {
        /// <summary>
        /// The constructor only loads the XAML; its content follows the view model's TargetPage.
        /// </summary>
        public Top()
        {
            this.InitializeComponent();
            
        }
    }
}
