using Microsoft.UI.Xaml;
using NorraLix;
using NorraLix.View.EdgeCustomProfiles.Dialog;

/// <summary>
/// The notice shown when the controller switches to another profile.
/// </summary>
internal class DialogOptions
{
    public static DialogOptions Current { get; } = new DialogOptions();

    /// <summary>
    /// The controller now uses the profile of the given slot: the switch is reported as applied
    /// and a notice names the slot.
    /// </summary>
    public void Update(ControllerProfile profile, Slot slot)
    {
        new ProfileApplier().ApplyProfile(ProfileApplier.ProfileSource.Saved, profile.Data, slot);
        SwitchingProfilesDialog dialog = new(slot)
        {
            XamlRoot = App.MainWindow.Content.XamlRoot,
            DataContext = profile,
            CloseButtonText = StringTable.Close,
            Style = (Style)Application.Current.Resources[nameof(SwitchingProfilesDialog)],
        };
        _ = dialog.ShowAsync();
    }
}
