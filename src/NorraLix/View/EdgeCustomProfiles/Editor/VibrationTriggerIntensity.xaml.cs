/*
 * Builds one section page of the profile editor. Construction first loads the XAML markup, then
 * fills the Description element with a localized string from the imported internationalization
 * resources. That order is required because Description is a field set by InitializeComponent from
 * the markup, so touching it earlier would fail with a null reference. The text is assigned once
 * and never refreshed, so the page shows the value current at construction.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml.Controls;
using NorraLix.Resource.Internationalization;
using NorraLix.Resource.Internationalization.EdgeCustomProfiles.Editor.Component.VibrationTriggerIntensity;
using NorraLix.View.EdgeCustomProfiles.Dialog;
using System.Diagnostics.CodeAnalysis;
using Windows.UI.Text;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Input;
using Microsoft.UI.Windowing;
using Microsoft.Windows.ApplicationModel.DynamicDependency;
using Microsoft.Windows.ApplicationModel.Resources;
using Microsoft.Windows.AppLifecycle;
using Microsoft.Windows.AppNotifications;
using Microsoft.Windows.AppNotifications.Builder;
using Microsoft.Windows.System.Power;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.Background;
using Windows.Foundation;
using Windows.Gaming.Input;
using Windows.Storage;
using WinRT;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Automation.Peers;
using Microsoft.UI.Xaml.Automation.Provider;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Interop;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Shapes;
using NorraLix.View.Custom;
using System.Runtime.CompilerServices;

namespace NorraLix.View.EdgeCustomProfiles.Editor
{
    /// <summary>
    /// VibrationTriggerIntensity.xaml 的互動邏輯
    /// </summary>
    public sealed partial class VibrationTriggerIntensity : Page
    {
        /// <summary>
        /// Page body for the trigger vibration intensity section of the profile editor. Its only
        /// dynamic content is the localized description; the support button's address is bound
        /// in XAML.
        /// </summary>
        public VibrationTriggerIntensity()
        {
            // Creates the named elements declared in XAML, including Description, which stays null
            // until this call returns.
            this.InitializeComponent();
            // Reads the text a single time; a later change to the resource value does not reach an
            // existing page.
            Description.Text = VibrationTriggerIntensity1.Description;
        }
    }
}
