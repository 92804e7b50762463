using System;
using System.Linq;
using System.Runtime.InteropServices;
using NorraLix;
using NorraLix.DualSenseEdgeProfile;

/// <summary>
/// A connected DualSense Edge: its profile slots, the active slot, its saved settings and its live
/// input, all through the device library's profile calls (LibDualSenseEdgeProfile). Profiles are
/// read back from the controller after every write, so they hold what the controller holds.
/// </summary>
internal class BluetoothController : ControllerDevice
{
    // One entry per slot, Triangle (1) to Circle (4); null for an empty slot.
    private readonly ControllerProfile[] profiles = new ControllerProfile[(int)Slot.Circle];
    private Slot activeSlot = Slot.Triangle;
    private InputReport input;
    // The trigger deadbands last previewed, in the editor's steps; at first those of a new profile.
    private int[] triggerSteps = [0, ArrayStore.GetInt(37), 0, ArrayStore.GetInt(37)];

    public BluetoothController(int path, int userId) : base(path, userId)
    {
        // The fourth firmware image; DualSenseFirmwareUpdater picks the first three by product id.
        ControllerType = ControllerKind.Slot4;
        LoadProfiles();
        // The Edge's counters; the writer reads them itself, where the DualSense's are read first.
        telemetryWriter.WriteDualSenseEdgeTelemetry(Handle);
    }

    public override string Name => LocalizedStrings.GetString("DualSense Edge");

    public override int ProductType => 1;

    public ControllerProfile[] Profiles => profiles;
    public ControllerProfile CurrentProfile => Profiles[(int)ActiveSlot - 1];
    public string[] ProfileName => Profiles.Select(profile => profile?.ProfileName).ToArray();
    /// <summary>
    /// The newest profile format among the stored profiles (0 when there are none).
    /// </summary>
    public uint ProfileVersion => Profiles.Where(profile => profile != null).Select(profile => profile.ProfileVersion).DefaultIfEmpty().Max();

    public Slot ActiveSlot
    {
        get => activeSlot;
        private set => SetField(ref activeSlot, value);
    }

    // The active profile cannot be overwritten from the save dialogs.
    public bool IsCircleSlotLocked => ActiveSlot == Slot.Circle;
    public bool IsCrossSlotLocked => ActiveSlot == Slot.Cross;
    public bool IsSquareSlotLocked => ActiveSlot == Slot.Square;

    // Live input: sticks and triggers from 0 to 255 (sticks rest at 128), and the sticks after the
    // curves in effect.
    public uint DigitalButtons => input.Buttons;
    public byte LeftStickX => input.LeftStickX;
    public byte LeftStickY => input.LeftStickY;
    public byte RightStickX => input.RightStickX;
    public byte RightStickY => input.RightStickY;
    public byte AdjustedLeftStickX => input.AdjustedLeftStickX;
    public byte AdjustedLeftStickY => input.AdjustedLeftStickY;
    public byte AdjustedRightStickX => input.AdjustedRightStickX;
    public byte AdjustedRightStickY => input.AdjustedRightStickY;
    public byte LeftTriggerPosition => input.L2;
    public byte RightTriggerPosition => input.R2;

    // The screens that open on this controller.
    public ProfileSlotEditor NewProfile => new ProfileSlotEditor(this);
    public ProfileSlotEditor GetProfile(Slot slot) => new ProfileSlotEditor(this, slot);
    public EdgeResetViewModel Settings => new EdgeResetViewModel(this);

    /// <summary>
    /// Also reads the profile slots (renamed or deleted through the profile files), the active
    /// slot, which the controller's own buttons change, and the live input.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
        if (!IsConnected)
        {
            return;
        }
        LoadProfiles();
        int slot = LibDualSenseEdgeProfile.GetActiveSlot(Handle);
        if (slot > 0)
        {
            ActiveSlot = (Slot)slot;
        }
        SetInput(Device.ReadInput());
    }

    #region Profile slots

    /// <summary>
    /// Writes a profile to the slot that holds the profile of the same id, else to the active slot.
    /// </summary>
    public int WriteProfile(ProfileData profileData)
    {
        int index = Array.FindIndex(profiles, profile => profile != null && profile.UniqueId == new Guid(profileData.uniqueId));
        return WriteProfile(index < 0 ? ActiveSlot : (Slot)(index + 1), profileData);
    }

    public int WriteProfile(Slot slot, ProfileData profileData)
    {
        int result = LibDualSenseEdgeProfile.SetEdgeProfile(Handle, (int)slot, ToBytes(profileData));
        LoadProfiles();
        return result;
    }

    /// <summary>
    /// Copies the profile stored in one slot to another under a new name and a new id.
    /// </summary>
    public int SaveProfile(Slot source, Slot target, string profileName)
    {
        int result = LibDualSenseEdgeProfile.GetEdgeProfile(Handle, (int)source, out byte[] profileData);
        if (result != 0)
        {
            return result;
        }
        return WriteProfile(target, new ControllerProfile(profileName, FromBytes<ProfileData>(profileData), target).ToProfileData());
    }

    /// <summary>
    /// Makes the controller use a slot. Given a name, a new profile of that name is first written
    /// to the slot (a new profile's slot is chosen and activated in one step).
    /// </summary>
    public int SetActiveSlot(Slot slot, string profileName)
    {
        int result = string.IsNullOrEmpty(profileName) ? 0 : WriteProfile(slot, new ControllerProfile(profileName, slot).ToProfileData());
        if (result == 0)
        {
            result = LibDualSenseEdgeProfile.SetActiveSlot(Handle, (int)slot);
        }
        if (result == 0)
        {
            ActiveSlot = slot;
        }
        return result;
    }

    /// <summary>
    /// Raises ProfileName when a profile is created, renamed, copied or deleted.
    /// </summary>
    private void LoadProfiles()
    {
        string[] names = ProfileName;
        for (int slot = 1; slot <= profiles.Length; slot++)
        {
            profiles[slot - 1] = LibDualSenseEdgeProfile.GetEdgeProfile(Handle, slot, out byte[] profileData) == 0
                ? new ControllerProfile(FromBytes<ProfileData>(profileData), (Slot)slot)
                : null;
        }
        Notify(!names.SequenceEqual(ProfileName), nameof(ProfileName));
    }

    #endregion

    #region Previews

    // While a preview runs, the controller applies the curve or deadbands given here instead of
    // the active profile's. A stick preview follows one stick, the one being edited.
    public int StartLeftStickPreview() => StopStickPreview();
    public int StartRightStickPreview() => StopStickPreview();
    public int StopStickPreview() => LibDualSenseEdgeProfile.StopPreview(Handle);
    public int ResetToDefault() => StopStickPreview();

    // The arguments are the bytes of a StickTuningParam, in order.
    public int SetLeftStickCurve(byte pointNum, byte point1, byte gain1, byte point2, byte gain2, byte point3, byte gain3, byte point4, byte gain4) =>
        LibDualSenseEdgeProfile.SetStickPreview(Handle, 0, [pointNum, point1, gain1, point2, gain2, point3, gain3, point4, gain4]);
    public int SetRightStickCurve(byte pointNum, byte point1, byte gain1, byte point2, byte gain2, byte point3, byte gain3, byte point4, byte gain4) =>
        LibDualSenseEdgeProfile.SetStickPreview(Handle, 1, [pointNum, point1, gain1, point2, gain2, point3, gain3, point4, gain4]);

    public int ChangeSensitivity() => ChangeSensitivity(triggerSteps[0], triggerSteps[1], triggerSteps[2], triggerSteps[3]);

    /// <summary>
    /// Previews trigger deadbands given in the editor's steps; the controller takes the raw bytes
    /// of a TriggerTuningParam (left release and full stroke, then right).
    /// </summary>
    public int ChangeSensitivity(int leftRelease, int leftFullStroke, int rightRelease, int rightFullStroke)
    {
        triggerSteps = [leftRelease, leftFullStroke, rightRelease, rightFullStroke];
        return LibDualSenseEdgeProfile.SetTriggerPreview(Handle, Array.ConvertAll(triggerSteps, Misc_CommonLib.GetThi320));
    }

    #endregion

    #region Saved settings

    public bool IsPlayerIndicatorFrontToBack => SavedSetting.notifyPlayerIndicator != 0;
    public bool IsHapticFrontToBack => SavedSetting.notifyHapticFeedback != 0;
    public LedBrightness LedBrightness => (LedBrightness)SavedSetting.ledBaseBrightness;

    public int SetPlayerIndicatorPosition(bool frontToBack)
    {
        SavedSettingInfo setting = SavedSetting;
        setting.notifyPlayerIndicator = Convert.ToByte(frontToBack);
        return LibDualSenseEdgeProfile.SetSavedSetting(Handle, ToBytes(setting));
    }

    public int SetHapticPosition(bool frontToBack)
    {
        SavedSettingInfo setting = SavedSetting;
        setting.notifyHapticFeedback = Convert.ToByte(frontToBack);
        return LibDualSenseEdgeProfile.SetSavedSetting(Handle, ToBytes(setting));
    }

    public int SetLedBrightness(LedBrightness brightness)
    {
        SavedSettingInfo setting = SavedSetting;
        setting.ledBaseBrightness = (byte)brightness;
        return LibDualSenseEdgeProfile.SetSavedSetting(Handle, ToBytes(setting));
    }

    /// <summary>
    /// Empties every slot, makes the first one active and clears the saved settings.
    /// </summary>
    public int ResetToDefaults()
    {
        int result = LibDualSenseEdgeProfile.ResetToDefaults(Handle);
        LoadProfiles();
        Refresh();
        return result;
    }

    private SavedSettingInfo SavedSetting =>
        LibDualSenseEdgeProfile.GetSavedSetting(Handle, out byte[] setting) == 0 ? FromBytes<SavedSettingInfo>(setting) : default;

    #endregion

    /// <summary>
    /// Raises a change for each value of the new report that differs from the last.
    /// </summary>
    private void SetInput(InputReport report)
    {
        InputReport last = input;
        input = report;
        Notify(last.Buttons != report.Buttons, nameof(DigitalButtons));
        Notify(last.LeftStickX != report.LeftStickX, nameof(LeftStickX));
        Notify(last.LeftStickY != report.LeftStickY, nameof(LeftStickY));
        Notify(last.RightStickX != report.RightStickX, nameof(RightStickX));
        Notify(last.RightStickY != report.RightStickY, nameof(RightStickY));
        Notify(last.AdjustedLeftStickX != report.AdjustedLeftStickX, nameof(AdjustedLeftStickX));
        Notify(last.AdjustedLeftStickY != report.AdjustedLeftStickY, nameof(AdjustedLeftStickY));
        Notify(last.AdjustedRightStickX != report.AdjustedRightStickX, nameof(AdjustedRightStickX));
        Notify(last.AdjustedRightStickY != report.AdjustedRightStickY, nameof(AdjustedRightStickY));
        Notify(last.L2 != report.L2, nameof(LeftTriggerPosition));
        Notify(last.R2 != report.R2, nameof(RightTriggerPosition));
    }

    private void Notify(bool changed, params string[] propertyNames)
    {
        if (changed)
        {
            foreach (string propertyName in propertyNames)
            {
                OnPropertyChanged(propertyName);
            }
        }
    }

    // Profiles and settings travel as the raw bytes of the app's packed structs.
    private static byte[] ToBytes<T>(T value) where T : struct
    {
        byte[] bytes = new byte[Marshal.SizeOf<T>()];
        IntPtr buffer = Marshal.AllocHGlobal(bytes.Length);
        try
        {
            Marshal.StructureToPtr(value, buffer, false);
            Marshal.Copy(buffer, bytes, 0, bytes.Length);
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
        return bytes;
    }

    private static T FromBytes<T>(byte[] bytes) where T : struct
    {
        GCHandle pinned = GCHandle.Alloc(bytes, GCHandleType.Pinned);
        try
        {
            return Marshal.PtrToStructure<T>(pinned.AddrOfPinnedObject());
        }
        finally
        {
            pinned.Free();
        }
    }
}
