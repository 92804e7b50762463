/*
 * User control whose code-behind only loads the components defined in its markup.
 */
using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles
{
    public sealed partial class EdgeProfilePreview : UserControl
    {
        public EdgeProfilePreview()
        {
            this.InitializeComponent();
        }
    }
}
