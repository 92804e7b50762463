using System.Collections.Generic;
using NorraLix;
using NorraLix.DualSenseEdgeProfile;
using NorraLix.View;

// The button assignment page's outlined member accesses: each is one read, write or call of a
// member of the object it is given (AccessoriesDialogPresenter, the profile it edits, its editor,
// the controller). Where several names stand for one member, the others point at the first.








// The page's settings in the order ApplyDialogState copies them into the profile.

internal static class StaticHolder050 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapUp = icon; }
internal static class StaticHolder051 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapLeft = icon; }
internal static class StaticHolder052 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapDown = icon; }
internal static class StaticHolder053 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapRight = icon; }
internal static class StaticHolder054 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapCircle = icon; }
internal static class StaticHolder055 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapCross = icon; }
internal static class StaticHolder056 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapTriangle = icon; }
internal static class StaticHolder057 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapSquare = icon; }
internal static class StaticHolder058 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapL1 = icon; }
internal static class StaticHolder059 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapL2 = icon; }
internal static class StaticHolder060 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapL3 = icon; }
internal static class StaticHolder061 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapR1 = icon; }
internal static class StaticHolder062 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapR2 = icon; }
internal static class StaticHolder063 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapR3 = icon; }
internal static class StaticHolder064 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapRearLeft = icon; }
internal static class StaticHolder065 { public static void Apply(ControllerProfile profile, DeviceIcon icon) => profile.ButtonMapRearRight = icon; }
internal static class StaticHolder066 { public static void Apply(ControllerProfile profile, ButtonMask disabledButtons) => profile.DisabledButtons = disabledButtons; }
internal static class StaticHolder067 { public static void Apply(ControllerProfile profile, bool isSwapping) => profile.IsEnabledStickLeftRightSwapping = isSwapping; }
internal static class StaticHolder068 { public static ProfileData Read(ControllerProfile profile) => profile.Data; }

// Writing the profile to the controller and what follows.
internal static class SettingsTargetReader { public static ControllerProfile Read(AccessoriesDialogPresenter presenter) => presenter.Profile; }
internal static class CurrentProfileWriter { public static void Write(AccessoriesDialogPresenter presenter, ControllerProfile profile) => presenter.Profile = profile; }
internal static class ProfileStoreReader { public static BluetoothController Read(AccessoriesDialogPresenter presenter) => presenter.Controller; }
internal static class SelectedSlotReader { public static ProfileSlotEditor Read(AccessoriesDialogPresenter presenter) => presenter.RootEdgeProfileTopViewModel; }
internal static class ProfileWriter { public static int Write(BluetoothController controller, ProfileData data) => controller.WriteProfile(data); }
internal static class ProfileArrayReader { public static ControllerProfile[] GetProfiles(BluetoothController controller) => controller.Profiles; }
internal static class ProfileCopier { public static ProfileData Copy(ControllerProfile profile) => profile.Data; }
internal static class SlotEditorFlagReader { public static bool Read(ProfileSlotEditor editor) => editor.IsDefault; }
internal static class SlotEditorProfilesReader { public static BluetoothController Read(ProfileSlotEditor editor) => editor.Controller; }
internal static class ProfileNumberReader { public static Slot Read(ProfileSlotEditor editor) => editor.Slot; }
internal static class ApplyStateWriter { public static void Write(AccessoriesDialogPresenter presenter, bool isOpen) => presenter.IsSavedInfoBarOpen = isOpen; }

internal static class ProfileApplyInvoker
{
    public static void Invoke(ProfileApplier applier, ProfileApplier.ProfileSource source, ProfileData setting, Slot slot) => applier.ApplyProfile(source, setting, slot);
}

internal static class ErrorDialogFactory { public static CommonErrorDialog Create(string errorCode, string errorMessage) => new(errorCode, errorMessage); }
internal static class DictionaryLookup { public static string Lookup(Dictionary<int, string> messages, int code) => messages[code]; }

// The page's state.
internal static class ProfileApplyHelper { public static bool CanApply(AccessoriesDialogPresenter presenter) => presenter.IsCustomedFromDevice; }
internal static class StickSwapReader { public static bool Read(AccessoriesDialogPresenter presenter) => presenter.IsEnabledStickLeftRightSwapping; }
internal static class ProfileModificationTracker { public static void MarkModified(AccessoriesDialogPresenter presenter) => presenter.IsDirty = true; }
internal static class AssignmentResetter { public static void Reset(AccessoriesDialogPresenter presenter) => presenter.ShowDisabledButtonMessage(); }
