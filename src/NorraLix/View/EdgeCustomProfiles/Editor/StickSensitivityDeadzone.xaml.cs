using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Editor
{
    /// <summary>
    /// Page of the stick sensitivity curves and deadzones; its view model is StickCurveControl.
    /// </summary>
    public sealed partial class StickSensitivityDeadzone : Page
    {
        public StickSensitivityDeadzone()
        {
            this.InitializeComponent();
        }
    }
}
