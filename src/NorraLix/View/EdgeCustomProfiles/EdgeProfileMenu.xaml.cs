using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles
{
    public sealed partial class EdgeProfileMenu : Page
    {
        /// <summary>
        /// Menu page; its name, preview, commands and support button are bound in markup.
        /// </summary>
        public EdgeProfileMenu()
        {
            this.InitializeComponent();
        }
    }
}
