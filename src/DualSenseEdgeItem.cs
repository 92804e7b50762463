/*
 * Shows a Bluetooth-connected controller in the accessories list, with localized firmware text,
 * four profile names, and commands that open a profile or the settings in the main view. It
 * watches the controller's active slot and profile names and raises change notifications so bound
 * UI follows them. Refresh repeats that wiring after the underlying controller has been replaced.
 */
using Microsoft.UI.Xaml;

internal class DualSenseEdgeItem : ControllerFwItem
{
    /// <summary>
    /// This is null when the wrapped device is not a BluetoothController, and every member below
    /// reads through it.
    /// </summary>
    public BluetoothController? DualSenseEdge => Device as BluetoothController;

    public override string FwVersionText => $"{LocalizedStrings.GetString("Firmware Version")} {Controller.FwVersion.ToString(StringResources.LookupString(32336))}";

    #region Supported Versions

    public bool IsSupportedProfileVersion =>
        DualSenseEdge.ProfileVersion <= AppPaths.DEFAULT_PROFILE_VERSION;

    #endregion

    #region Get/Set Profile Names with translations for default names

    public string TooltipDefaultProfile => LocalizedStrings.GetString("Restore to default profile");

    /// <summary>
    /// Names come from fixed array positions: Triangle 0, Square 1, Cross 2, Circle 3. Trailing NUL
    /// padding is trimmed, so "Race\0\0" shows as "Race". A null entry shows a localized "Profile
    /// N" default instead.
    /// </summary>
    public string ProfileNameTriangle => DualSenseEdge.ProfileName[0] is null
        ? LocalizedStrings.GetString("Profile 1")
        : DualSenseEdge.ProfileName[0]!.TrimEnd('\0');

    public string ProfileNameCircle => DualSenseEdge.ProfileName[3] is null
        ? LocalizedStrings.GetString("Profile 2")
        : DualSenseEdge.ProfileName[3]!.TrimEnd('\0');

    public string ProfileNameCross => DualSenseEdge.ProfileName[2] is null
        ? LocalizedStrings.GetString("Profile 3")
        : DualSenseEdge.ProfileName[2]!.TrimEnd('\0');

    public string ProfileNameSquare => DualSenseEdge.ProfileName[1] is null
        ? LocalizedStrings.GetString("Profile 4")
        : DualSenseEdge.ProfileName[1]!.TrimEnd('\0');
            
    #endregion

    #region Commands

    public RelayCommand CreateProfile { get; }
    public RelayCommand EditProfileCircle { get; }
    public RelayCommand EditProfileCross { get; }
    public RelayCommand EditProfileSquare { get; }

    public RelayCommand ControllerSettings { get; }

    #endregion

    /// <summary>
    /// Whether this item is the one selected in the accessories list.
    /// </summary>
    public bool IsSelected { get; set; }

    public DualSenseEdgeItem(BluetoothController controller) : base(controller)
    {
        // The main view model is fetched from the application resources under a looked-up key.
        // Each command opens its target by passing it to SetMainContent.
        var mainViewModel = Application.Current.Resources[StringResources.LookupString(9987)] as MainViewModel;

        CreateProfile = new RelayCommand(() => mainViewModel.SetMainContent(DualSenseEdge.NewProfile));
        EditProfileCircle = new RelayCommand(() => mainViewModel.SetMainContent(DualSenseEdge.GetProfile(NorraLix.Slot.Circle)));
        EditProfileCross = new RelayCommand(() => mainViewModel.SetMainContent(DualSenseEdge.GetProfile(NorraLix.Slot.Cross)));
        EditProfileSquare = new RelayCommand(() => mainViewModel.SetMainContent(DualSenseEdge.GetProfile(NorraLix.Slot.Square)));
        ControllerSettings = new RelayCommand(() => mainViewModel.SetMainContent(DualSenseEdge.Settings));

        SubscribeToActiveSlot();
    }

    public void SubscribeToActiveSlot()
    {
        BindingHelpers.WhenChanged(DualSenseEdge, controller => controller.ActiveSlot, OnActiveSlotChanged);
        // The names follow the controller's profiles as they are created, renamed, copied or deleted.
        BindingHelpers.WhenChanged(DualSenseEdge, controller => controller.ProfileName, _ =>
        {
            OnPropertyChanged(nameof(ProfileNameTriangle));
            OnPropertyChanged(nameof(ProfileNameCircle));
            OnPropertyChanged(nameof(ProfileNameCross));
            OnPropertyChanged(nameof(ProfileNameSquare));
        });
    }

    /// <summary>
    /// After a reconnection the item holds a new controller: its active slot is observed again and
    /// every value is read again.
    /// </summary>
    public void Refresh()
    {
        SubscribeToActiveSlot();
        // An empty property name tells bindings that every property changed, so all values are
        // read again.
        OnPropertyChanged(string.Empty);
    }

    private void OnActiveSlotChanged(BluetoothController controller)
    {
        // Slot changes reach the shared dialog options only while this item is selected, so
        // unselected controllers do not overwrite them.
        if (IsSelected)
        {
            DialogOptions.Current.Update(controller.CurrentProfile, controller.ActiveSlot);
        }
    }
}
