// Stand-in for the controller device library's DualSense Edge profile calls
// (LibDualSenseEdgeProfile), which is not in the project: the profile slots, the active slot, the
// saved settings and the curve and deadband preview of a simulated Edge (DeviceLibrary.cs), each
// call with its result code (0 for success). A handle is a controller's path.
//
// The stand-ins cannot see the app's types, so profiles and settings go in and out as raw bytes:
// the app's packed, sequential structs of src/NorraLix/DualSenseEdgeProfile marshalled to their
// fixed size (Marshal.StructureToPtr / PtrToStructure): ProfileData is ProfileDataSize bytes,
// SavedSettingInfo SavedSettingSize bytes, StickTuningParam 9 and TriggerTuningParam 4. The
// controller applies the curves (StickTuningParam: pointNum, then four point and gain pairs) and
// deadbands (left release and full stroke, then right) of its active slot's profile, or of the
// preview, to its adjusted input; within ProfileData they lie at the offsets below.
using System;

namespace NorraLix.DualSenseEdgeProfile;

public static class LibDualSenseEdgeProfile
{
    // Reading a stored profile.
    public const int GET_EDGE_PROFILE_REPORT_ERROR = -501;
    public const int GET_EDGE_PROFILE_TRANSMISSION_ERROR = -502;
    public const int GET_EDGE_PROFILE_EMPTY_SLOT_ERROR = -503;
    public const int GET_EDGE_PROFILE_INCORRECT_DATA_ERROR = -504;

    // Writing a profile, with the results the controller reports back.
    public const int SET_EDGE_PROFILE_REPORT_ERROR = -601;
    public const int SET_EDGE_PROFILE_RESULT_EXEC_ERROR = -602;
    public const int SET_EDGE_PROFILE_RESULT_NOT_ENOUGH_DATA_ERROR = -603;
    public const int SET_EDGE_PROFILE_RESULT_CRC_ERROR = -604;
    public const int SET_EDGE_PROFILE_RESULT_OTHER_ERROR = -605;
    public const int SET_EDGE_PROFILE_RESULT_PARAM_STICK_ERROR = -606;
    public const int SET_EDGE_PROFILE_RESULT_PARAM_TRIGGER_ERROR = -607;
    public const int SET_EDGE_PROFILE_RESULT_PARAM_VIBRATION_ERROR = -608;
    public const int SET_EDGE_PROFILE_RESULT_PARAM_TRIGGER_EFFECT_ERROR = -609;
    public const int SET_EDGE_PROFILE_RESULT_PARAM_BUTTON_MAP_ERROR = -610;
    public const int SET_EDGE_PROFILE_RESULT_PARAM_DISABLE_BUTTON_ERROR = -611;
    public const int SET_EDGE_PROFILE_RESULT_PARAM_VERSION_ERROR = -612;

    // Deleting a profile.
    public const int DELETE_EDGE_PROFILE_REPORT_ERROR = -701;

    internal const int SlotCount = 4;
    internal const int ProfileDataSize = 170;
    internal const int SavedSettingSize = 3;
    private const int LeftStickOffset = 100, RightStickOffset = 109;

    /// <summary>The profile of a slot (1 to 4); an empty slot gives GET_EDGE_PROFILE_EMPTY_SLOT_ERROR and null.</summary>
    public static int GetEdgeProfile(int handle, int slot, out byte[] profileData)
    {
        profileData = null;
        var controller = Edge(handle);
        if (controller == null || !IsSlot(slot))
            return GET_EDGE_PROFILE_REPORT_ERROR;
        if (controller.Slots[slot - 1] == null)
            return GET_EDGE_PROFILE_EMPTY_SLOT_ERROR;
        profileData = (byte[])controller.Slots[slot - 1].Clone();
        return 0;
    }

    public static int SetEdgeProfile(int handle, int slot, byte[] profileData)
    {
        var controller = Edge(handle);
        if (controller == null)
            return SET_EDGE_PROFILE_REPORT_ERROR;
        if (!IsSlot(slot))
            return SET_EDGE_PROFILE_RESULT_EXEC_ERROR;
        if (profileData == null || profileData.Length < ProfileDataSize)
            return SET_EDGE_PROFILE_RESULT_NOT_ENOUGH_DATA_ERROR;
        controller.Slots[slot - 1] = profileData[..ProfileDataSize];
        return 0;
    }

    public static int DeleteEdgeProfile(int handle, int slot)
    {
        var controller = Edge(handle);
        if (controller == null || !IsSlot(slot))
            return DELETE_EDGE_PROFILE_REPORT_ERROR;
        controller.Slots[slot - 1] = null;
        return 0;
    }

    /// <summary>The slot (1 to 4) whose profile the controller uses, or GET_EDGE_PROFILE_REPORT_ERROR.</summary>
    public static int GetActiveSlot(int handle) => Edge(handle)?.ActiveSlot ?? GET_EDGE_PROFILE_REPORT_ERROR;

    public static int SetActiveSlot(int handle, int slot)
    {
        var controller = Edge(handle);
        if (controller == null)
            return SET_EDGE_PROFILE_REPORT_ERROR;
        if (!IsSlot(slot))
            return SET_EDGE_PROFILE_RESULT_EXEC_ERROR;
        controller.ActiveSlot = slot;
        return 0;
    }

    public static int GetSavedSetting(int handle, out byte[] setting)
    {
        setting = (byte[])Edge(handle)?.Settings.Clone();
        return setting == null ? GET_EDGE_PROFILE_REPORT_ERROR : 0;
    }

    public static int SetSavedSetting(int handle, byte[] setting)
    {
        var controller = Edge(handle);
        if (controller == null)
            return SET_EDGE_PROFILE_REPORT_ERROR;
        if (setting == null || setting.Length < SavedSettingSize)
            return SET_EDGE_PROFILE_RESULT_NOT_ENOUGH_DATA_ERROR;
        controller.Settings = setting[..SavedSettingSize];
        return 0;
    }

    /// <summary>Empties every slot, makes slot 1 active, zeroes the settings and ends any preview.</summary>
    public static int ResetToDefaults(int handle)
    {
        var controller = Edge(handle);
        if (controller == null)
            return DELETE_EDGE_PROFILE_REPORT_ERROR;
        controller.Slots = new byte[SlotCount][];
        controller.ActiveSlot = 1;
        controller.Settings = new byte[SavedSettingSize];
        return StopPreview(handle);
    }

    /// <summary>Until StopPreview, the stick (0 left, 1 right) follows this curve instead of the active profile's.</summary>
    public static int SetStickPreview(int handle, int stick, byte[] stickTuningParam)
    {
        var controller = Edge(handle);
        if (controller == null)
            return SET_EDGE_PROFILE_REPORT_ERROR;
        if (stick != 0 && stick != 1)
            return SET_EDGE_PROFILE_RESULT_EXEC_ERROR;
        if (stickTuningParam == null || stickTuningParam.Length < 9)
            return SET_EDGE_PROFILE_RESULT_NOT_ENOUGH_DATA_ERROR;
        controller.StickPreview[stick] = stickTuningParam[..9];
        return 0;
    }

    /// <summary>Until StopPreview, the triggers follow these deadbands instead of the active profile's.</summary>
    public static int SetTriggerPreview(int handle, byte[] triggerTuningParam)
    {
        var controller = Edge(handle);
        if (controller == null)
            return SET_EDGE_PROFILE_REPORT_ERROR;
        if (triggerTuningParam == null || triggerTuningParam.Length < 4)
            return SET_EDGE_PROFILE_RESULT_NOT_ENOUGH_DATA_ERROR;
        controller.TriggerPreview = triggerTuningParam[..4];
        return 0;
    }

    public static int StopPreview(int handle)
    {
        var controller = Edge(handle);
        if (controller == null)
            return SET_EDGE_PROFILE_REPORT_ERROR;
        controller.StickPreview = new byte[2][];
        controller.TriggerPreview = null;
        return 0;
    }

    /// <summary>The controller's input with its adjusted sticks worked out.</summary>
    internal static InputReport Adjust(SimulatedController controller)
    {
        var report = controller.Input;
        byte[] active = controller.Slots?[controller.ActiveSlot - 1];
        byte[] left = controller.StickPreview[0] ?? active?[LeftStickOffset..(LeftStickOffset + 9)];
        byte[] right = controller.StickPreview[1] ?? active?[RightStickOffset..(RightStickOffset + 9)];
        (report.AdjustedLeftStickX, report.AdjustedLeftStickY) = AdjustStick(report.LeftStickX, report.LeftStickY, left);
        (report.AdjustedRightStickX, report.AdjustedRightStickY) = AdjustStick(report.RightStickX, report.RightStickY, right);
        return report;
    }

    private static bool IsSlot(int slot) => slot >= 1 && slot <= SlotCount;

    private static SimulatedController Edge(int handle) =>
        DeviceOperator.Find(handle) is { Slots: not null } controller ? controller : null;

    /// <summary>Scales the stick's distance from the centre (0 to 255 over full travel) by the curve.</summary>
    private static (byte, byte) AdjustStick(byte x, byte y, byte[] curve)
    {
        if (curve == null)
            return (x, y);
        double dx = x - 128, dy = y - 128;
        double distance = Math.Min(255, Math.Sqrt(dx * dx + dy * dy) * 2);
        double scale = distance == 0 ? 0 : CurveOutput(curve, distance) / distance;
        return (ToAxis(dx * scale), ToAxis(dy * scale));
    }

    /// <summary>0 below the first point, then straight lines through the points to (255, 255).</summary>
    private static double CurveOutput(byte[] curve, double input)
    {
        if (input < curve[1])
            return 0;
        double x0 = curve[1], y0 = curve[2];
        for (int i = 3; i <= 9; i += 2)
        {
            double x1 = i < 9 ? curve[i] : 255, y1 = i < 9 ? curve[i + 1] : 255;
            if (input <= x1)
                return x1 == x0 ? y1 : y0 + (y1 - y0) * (input - x0) / (x1 - x0);
            (x0, y0) = (x1, y1);
        }
        return 255;
    }

    private static byte ToAxis(double offset) => (byte)Math.Clamp(Math.Round(128 + offset), 0, 255);
}
