using System.Collections.Generic;
using System.Linq;

internal class ValueLabelPair(byte value, string label)
{
    public byte Value { get; } = value;

    // The label is a resource key, read when the label is shown.
    public string Label => LocalizedStrings.GetString(label);

    /// <summary>
    /// A value from the device's intensity table stands for the label that holds it.
    /// </summary>
    public static implicit operator ValueLabelPair(byte value) => IntensityLabels.FindVibrationLabelByValue(value);
}

internal class ValueLabelEntry(byte value, string label)
{
    public byte Value { get; } = value;

    // The label is a resource key, read when the label is shown.
    public string Label => LocalizedStrings.GetString(label);

    public static implicit operator ValueLabelEntry(byte value) => IntensityLabels.FindTriggerLabelByValue(value);
}

class IntensityLabels
{
    /// <summary>
    /// Labels pair a stored byte with localized display text; lookup is by Value only.
    /// </summary>
    public static ValueLabelPair PrimaryLabel = new((byte)0, "0% - Mute");
    public static ValueLabelPair SecondaryLabel = new((byte)2, "25%");

    public static ValueLabelPair TertiaryLabel = new((byte)3, "50%");

    public static ValueLabelPair QuaternaryLabel = new((byte)ArrayStore.GetInt(33), "100%");

    /// <summary>
    /// Ordered from highest to lowest value; FindVibrationLabelByValue returns the first match.
    /// </summary>
    public static List<ValueLabelPair> AllVibrationLabels = [QuaternaryLabel, TertiaryLabel, SecondaryLabel, PrimaryLabel];

    public static ValueLabelEntry FirstTriggerLabel = new((byte)0, "Off");
    public static ValueLabelEntry SecondTriggerLabel = new((byte)6, "Dim");
    public static ValueLabelEntry ThirdTriggerLabel = new((byte)ArrayStore.GetInt(45), "Full");

    public static ValueLabelEntry FourthTriggerLabel = new((byte)ArrayStore.GetInt(33), "Dim - Quick");

    public static List<ValueLabelEntry> AllTriggerLabels = [FourthTriggerLabel, ThirdTriggerLabel, SecondTriggerLabel, FirstTriggerLabel];

    /// <summary>
    /// First throws InvalidOperationException if no label has this value.
    /// </summary>
    public static ValueLabelPair FindVibrationLabelByValue(byte value)
    {
        return AllVibrationLabels.First(item => item.Value == value);
    }

    /// <summary>
    /// Same rule as FindVibrationLabelByValue: an unknown value throws instead of returning null.
    /// </summary>
    public static ValueLabelEntry FindTriggerLabelByValue(byte value)
    {
        return AllTriggerLabels.First(item => item.Value == value);
    }
}
