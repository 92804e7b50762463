// Stand-in for two parts of the controller device library that the app calls while it converts a
// profile between the controller's raw values and its own (ControllerProfile): Misc_CommonLib,
// its conversion helpers, and DeviceManager_Global, its tables of the vibration and trigger-effect
// intensities. Written from those callers: a trigger deadband travels as a raw byte (0-255) and
// the app shows it in steps of 0-37 (the range TriggerDeadzoneViewModel allows), and an
// intensity travels as the value of the app's own entry (IntensityLabels in
// src/IntensityLabels.cs), which the tables hold.
using System;
using System.Collections.Generic;

public static class Misc_CommonLib
{
    private const double TriggerRaw = 255;
    private const double TriggerSteps = 37;

    /// <summary>A raw deadband byte as the nearest step of the app's scale.</summary>
    public static int GetPS5Utility(byte raw) =>
        (int)Math.Round(raw * TriggerSteps / TriggerRaw, MidpointRounding.AwayFromZero);

    /// <summary>A step of the app's scale as the raw deadband byte; GetPS5Utility reverses it.</summary>
    public static byte GetThi320(int step) =>
        (byte)Math.Round(step * TriggerRaw / TriggerSteps, MidpointRounding.AwayFromZero);

    /// <summary>Maps value linearly from the range fromLow..fromHigh onto toLow..toHigh.</summary>
    public static double Remap(double value, double fromLow, double fromHigh, double toLow, double toHigh) =>
        toLow + (value - fromLow) * (toHigh - toLow) / (fromHigh - fromLow);

    /// <summary>Milliseconds since the Unix epoch, UTC.</summary>
    public static ulong GetCurrentTimeStamp() => (ulong)(DateTime.UtcNow - DateTime.UnixEpoch).TotalMilliseconds;
}

public class DeviceManager_Global
{
    public static readonly DeviceManager_Global dm = new();

    /// <summary>Raw vibration intensity to the value of the app's entry (IntensityLabels.AllVibrationLabels).</summary>
    public readonly Dictionary<byte, byte> s_VibrationTriggerIntensityXtoI = Identity(0, 2, 3, (byte)ArrayStore.GetInt(33));

    /// <summary>Raw trigger-effect intensity to the value of the app's entry (IntensityLabels.AllTriggerLabels).</summary>
    public readonly Dictionary<byte, byte> s_VibrationTriggerIntensityYtoI = Identity(0, 6, (byte)ArrayStore.GetInt(45), (byte)ArrayStore.GetInt(33));

    private static Dictionary<byte, byte> Identity(params byte[] values)
    {
        var table = new Dictionary<byte, byte>();
        foreach (var value in values)
            table[value] = value;
        return table;
    }
}
