/*
 * Hosts the XAML-defined update control; its code only loads the generated markup.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View
{
    public sealed partial class AppUpdateControl : UserControl
    {
        public AppUpdateControl()
        {
            this.InitializeComponent();
        }
    }
}
