using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Editor
{
    /// <summary>
    /// Page of the stick curves and deadzones; its DataContext is the StickCurveControl.
    /// </summary>
    public sealed partial class StickSensitivityDeadzone : Page
    {
        public StickSensitivityDeadzone()
        {
            this.InitializeComponent();
        }
    }
}
