/*
 * WinUI page code-behind whose constructor only loads the page's XAML-defined content.
 */
using Windows.Foundation;
using Windows.UI.Popups;
using Microsoft.UI;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls.Primitives;
using WinRT;

namespace NorraLix.View.EdgeCustomProfiles
{
    public sealed partial class SlotAssignment : global::Microsoft.UI.Xaml.Controls.Page
    {
        public SlotAssignment()
        {
            // Builds the elements declared in markup; named elements stay null until this returns.
            this.InitializeComponent();
        }
    }
}
