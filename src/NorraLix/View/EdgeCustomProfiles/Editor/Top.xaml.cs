using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Editor
{
    public sealed partial class Top : Page
    {
        public Top()
        {
            // Loads the XAML, whose only content is a support button with a description.
            this.InitializeComponent();
        }
    }
}
