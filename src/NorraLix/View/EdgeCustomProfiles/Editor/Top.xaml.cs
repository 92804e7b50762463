using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Editor
{
    public sealed partial class Top : Page
    {
        public Top()
        {
            // Loads the XAML: the edit menu's buttons and a support button with its address.
            this.InitializeComponent();
        }
    }
}
