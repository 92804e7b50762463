/*
 * Declares byte-exact layouts for a controller profile and its parts, so they can be marshaled
 * between managed structs and raw buffers. Pack = 1 removes padding, so each field's declaration
 * order is also its byte order. ProfileData places ButtonMapInfo and StickSensitivitySetting
 * inline at their field positions, not as references.
 */
using System.Runtime.InteropServices;

namespace NorraLix.DualSenseEdgeProfile
{
    /// <summary>
    /// One byte per remapped input, sixteen bytes in all, laid out in the field order shown.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ButtonMapInfo
    {
        public byte up;
        public byte left;
        public byte down;
        public byte right;
        public byte circle;
        public byte cross;
        public byte square;
        public byte triangle;
        public byte r1;
        public byte r2;
        public byte r3;
        public byte l1;
        public byte l2;
        public byte l3;
        public byte rearLeft;
        public byte rearRight;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ProfileData
    {
        public uint profileVersion;

        /// <summary>
        /// Forty ushort elements, stored inline as 80 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x28)]
        public ushort[] profileName;

        /// <summary>
        /// Sixteen bytes stored inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x10)]
        public byte[] uniqueId;

        public StickSensitivitySetting stickSensitivitySetting;
        public TriggerTuningParam triggerDeadband;

        public byte vibrationIntensity;
        public byte triggerEffectIntensity;

        public ButtonMapInfo buttonMap;

        public uint disableButtons;

        public ushort stickLeftCurvePresetId;
        public ushort stickRightCurvePresetId;

        public ulong timestamp;

        /// <summary>
        /// Fourteen trailing bytes complete the layout after the timestamp.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        public byte[] reserve;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SavedSettingInfo
    {
        public byte notifyPlayerIndicator;
        public byte notifyHapticFeedback;
        public byte ledBaseBrightness;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StickSensitivitySetting
    {
        public StickTuningParam left;
        public StickTuningParam right;
    }
}
