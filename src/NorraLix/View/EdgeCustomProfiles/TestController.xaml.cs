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
    /// <summary>
    /// An empty page that can be used on its own or navigated to within a Frame.
    /// </summary>
    public sealed partial class TestController : global::Microsoft.UI.Xaml.Controls.Page
    {
        public TestController()
        {
            // Loads the layout from TestController.xaml. That markup names no elements, so this
            // call creates no fields for code here to use.
            this.InitializeComponent();
        }
    }
}
