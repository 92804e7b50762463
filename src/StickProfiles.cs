/*
 * Defines a fixed set of six stick response profiles and converts between stored stick tuning
 * values and the settings the profiles describe. Each profile has an id, localized name and
 * tooltip keys, an axis mode, two three-point gain curves filled from ArrayStore values, and a
 * lazily loaded image. FromId maps an id to its profile and falls back to DefaultProfile.
 * GetCurveAdjustment recovers an integer step from a tuning gain by subtracting the low curve's
 * gain and dividing by the high curve's gain. GetPoint1Index and ToPoint1Byte scale point1 by the
 * same ArrayStore factor, in opposite directions.
 */
using Dict = System.Collections.Generic.Dictionary<int, (int, int)>;
using System;
using System.Drawing;
using System.Collections.Generic;
using NorraLix;
using DualSenseEdgeProfile = NorraLix.DualSenseEdgeProfile;

/// <summary>
/// An immutable pair of numbers; GetCurveAdjustment reads only Gain, never Point.
/// </summary>
internal class StickCurvePoint(double point, double gain)
{
    public double Point { get; } = point;

    public double Gain { get; } = gain;
}

internal class StickProfile
{
    /// <summary>
    /// A public, writable field that FromId compares against, so changing it at runtime changes
    /// which id finds the profile.
    /// </summary>
    public ushort profileId;

    // Name and Tooltip are resource keys, read when the profile is shown.
    public string Name => LocalizedStrings.GetString(name);

    private readonly string name;

    /// <summary>
    /// GetCurveAdjustment checks only for 4, which selects the third curve point; any other value
    /// selects the middle point.
    /// </summary>
    public byte axisMode;

    /// <summary>
    /// GetCurveAdjustment subtracts this curve's Gain at index 1 or 2, so every profile needs at
    /// least three points here.
    /// </summary>
    public StickCurvePoint[] gainCurveLow;

    /// <summary>
    /// This curve's Gain at index 1 or 2 is the divisor in GetCurveAdjustment, so a zero Gain there
    /// would make the quotient infinite or NaN.
    /// </summary>
    public StickCurvePoint[] gainCurveHigh;

    // Made on first read (by a binding, on the UI thread), not with the profile.
    public Microsoft.UI.Xaml.Media.Imaging.BitmapImage BitmapImage => bitmapImage ??= new Microsoft.UI.Xaml.Media.Imaging.BitmapImage(new Uri(App.Running_Path + imagePath, UriKind.Absolute));

    /// <summary>
    /// Stays null until BitmapImage is first read, and is then reused for every later read.
    /// </summary>
    private Microsoft.UI.Xaml.Media.Imaging.BitmapImage bitmapImage;

    private readonly string imagePath;

    public string Tooltip => LocalizedStrings.GetString(tooltip);

    private readonly string tooltip;

    /// <summary>
    /// imagePath is appended directly to App.Running_Path, so that path must already end with a
    /// separator for the absolute Uri to resolve.
    /// </summary>
    public StickProfile(ushort presetGainId, string name, byte axisMode, StickCurvePoint[] gainCurveLow, StickCurvePoint[] gainCurveHigh, string imagePath, string tooltip)
    {
        profileId = presetGainId;
        this.name = name;
        this.axisMode = axisMode;
        this.gainCurveLow = gainCurveLow;
        this.gainCurveHigh = gainCurveHigh;
        this.imagePath = imagePath;
        this.tooltip = tooltip;
    }
}

class StickProfiles
{
    /// <summary>
    /// DefaultProfile has id 0 and is the fallback for any id not matched in FromId.
    /// </summary>
    public static StickProfile DefaultProfile = new StickProfile(
        0,
        "StickProfile0Name",
        3,
        [
            new StickCurvePoint(ArrayStore.GetDouble(16), ArrayStore.GetDouble(16)),
            new StickCurvePoint(ArrayStore.GetDouble(27), ArrayStore.GetDouble(27)),
            new StickCurvePoint(ArrayStore.GetDouble(28), ArrayStore.GetDouble(28))
        ],
        [
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4)),
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4)),
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4))
        ],
        "StickProfile0.png",
        "StickProfile0Tooltip");

    /// <summary>
    /// Axis mode 3, so GetCurveAdjustment reads the middle point of both curves.
    /// </summary>
    public static StickProfile FirstProfile = new StickProfile(
        1,
        "StickProfile1Name",
        3,
        [
            new StickCurvePoint(ArrayStore.GetDouble(29), ArrayStore.GetDouble(29)),
            new StickCurvePoint(ArrayStore.GetDouble(30), ArrayStore.GetDouble(31)),
            new StickCurvePoint(ArrayStore.GetDouble(22), ArrayStore.GetDouble(22))
        ],
        [
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4)),
            new StickCurvePoint(ArrayStore.GetDouble(32), ArrayStore.GetDouble(33)),
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4))
        ],
        "StickProfile1.png",
        "StickProfile1Tooltip");

    /// <summary>
    /// Axis mode 4, so GetCurveAdjustment reads the third point of both curves.
    /// </summary>
    public static StickProfile SecondProfile = new StickProfile(
        2,
        "StickProfile2Name",
        4,
        [
            new StickCurvePoint(ArrayStore.GetDouble(34), ArrayStore.GetDouble(35)),
            new StickCurvePoint(ArrayStore.GetDouble(36), ArrayStore.GetDouble(37)),
            new StickCurvePoint(ArrayStore.GetDouble(38), ArrayStore.GetDouble(39))
        ],
        [
            new StickCurvePoint(ArrayStore.GetDouble(40), ArrayStore.GetDouble(41)),
            new StickCurvePoint(ArrayStore.GetDouble(40), ArrayStore.GetDouble(42)),
            new StickCurvePoint(ArrayStore.GetDouble(17), ArrayStore.GetDouble(43))
        ],
        "StickProfile2.png",
        "StickProfile2Tooltip");

    /// <summary>
    /// Also axis mode 4; its high-curve third Gain is the divisor for this id.
    /// </summary>
    public static StickProfile ThirdProfile = new StickProfile(
        3,
        "StickProfile3Name",
        4,
        [
            new StickCurvePoint(ArrayStore.GetDouble(44), ArrayStore.GetDouble(44)),
            new StickCurvePoint(ArrayStore.GetDouble(14), ArrayStore.GetDouble(45)),
            new StickCurvePoint(ArrayStore.GetDouble(46), ArrayStore.GetDouble(47))
        ],
        [
            new StickCurvePoint(ArrayStore.GetDouble(48), ArrayStore.GetDouble(48)),
            new StickCurvePoint(ArrayStore.GetDouble(49), ArrayStore.GetDouble(50)),
            new StickCurvePoint(ArrayStore.GetDouble(51), ArrayStore.GetDouble(52))
        ],
        "StickProfile3.png",
        "StickProfile3Tooltip");

    public static StickProfile FourthProfile = new StickProfile(
        4,
        "StickProfile4Name",
        3,
        [
            new StickCurvePoint(ArrayStore.GetDouble(29), ArrayStore.GetDouble(29)),
            new StickCurvePoint(ArrayStore.GetDouble(29), ArrayStore.GetDouble(53)),
            new StickCurvePoint(ArrayStore.GetDouble(22), ArrayStore.GetDouble(22))
        ],
        [
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4)),
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(54)),
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4))
        ],
        "StickProfile4.png",
        "StickProfile4Tooltip");

    public static StickProfile FifthProfile = new StickProfile(
        5,
        "StickProfile5Name",
        3,
        [
            new StickCurvePoint(ArrayStore.GetDouble(55), ArrayStore.GetDouble(35)),
            new StickCurvePoint(ArrayStore.GetDouble(56), ArrayStore.GetDouble(57)),
            new StickCurvePoint(ArrayStore.GetDouble(22), ArrayStore.GetDouble(22))
        ],
        [
            new StickCurvePoint(ArrayStore.GetDouble(51), ArrayStore.GetDouble(41)),
            new StickCurvePoint(ArrayStore.GetDouble(58), ArrayStore.GetDouble(40)),
            new StickCurvePoint(ArrayStore.GetDouble(4), ArrayStore.GetDouble(4))
        ],
        "StickProfile5.png",
        "StickProfile5Tooltip");

    /// <summary>
    /// Array position equals each profile's id, which GetCurveAdjustment relies on when indexing by
    /// gain setting.
    /// </summary>
    public static StickProfile[] AllProfiles = [DefaultProfile, FirstProfile, SecondProfile, ThirdProfile, FourthProfile, FifthProfile];

    /// <summary>
    /// Never returns null. Id 0 and every id it does not recognize both give DefaultProfile.
    /// </summary>
    public static StickProfile FromId(ushort presetGainId)
    {
        // The ids are distinct, so the order of these checks does not change the result.
        if (FirstProfile.profileId == presetGainId) return FirstProfile;
        if (SecondProfile.profileId == presetGainId) return SecondProfile;
        if (ThirdProfile.profileId == presetGainId) return ThirdProfile;
        if (FourthProfile.profileId == presetGainId) return FourthProfile;
        if (FifthProfile.profileId == presetGainId) return FifthProfile;
        return DefaultProfile;
    }

    /// <summary>
    /// Takes the profile's axis mode to pick gain4 or gain3 and the matching curve point, then
    /// reverses the scaling from step to gain. For example, if gain4 is 10, the low Gain is 4 and
    /// the high Gain is 2, the result is (10 - 4) / 2 = 3.
    /// </summary>
    public static int GetCurveAdjustment(int presetGainId, DualSenseEdgeProfile.StickTuningParam stickTuning)
    {
        // The default profile has no adjustment. Ids above 5 would index past AllProfiles' six
        // entries, so they also return 0.
        if (presetGainId == 0 || presetGainId > 5)
        {
            return 0;
        }

        // Holds the unrounded step. It stays a double so that the subtraction and division keep
        // their fraction until the final rounding.
        double gain = 0;
        if (AllProfiles[presetGainId].axisMode == 4)
        {
            gain = (stickTuning.gain4 - AllProfiles[presetGainId].gainCurveLow[2].Gain) / AllProfiles[presetGainId].gainCurveHigh[2].Gain;
        }
        else
        {
            gain = (stickTuning.gain3 - AllProfiles[presetGainId].gainCurveLow[1].Gain) / AllProfiles[presetGainId].gainCurveHigh[1].Gain;
        }

        // Rounding away from zero turns 2.5 into 3 and -2.5 into -3, where the default banker's
        // rounding would give 2 and -2.
        return (int)Math.Round(gain, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Divides point1 by the ArrayStore scale factor and rounds it to the nearest index.
    /// ToPoint1Byte multiplies by the same factor in the opposite direction.
    /// </summary>
    public static int GetPoint1Index(DualSenseEdgeProfile.StickTuningParam stickTuning)
    {
        return (int)Math.Round(stickTuning.point1 / ArrayStore.GetDouble(26), MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// The deadzone is stored unscaled in point1, as ControllerProfile writes it.
    /// </summary>
    public static int GetDeadzone(DualSenseEdgeProfile.StickTuningParam stickTuning) => stickTuning.point1;

    /// <summary>
    /// Multiplies the index by the same ArrayStore factor that GetPoint1Index divides by. The
    /// rounded product must fit in 0 to 255 to survive the cast to byte.
    /// </summary>
    public static byte ToPoint1Byte(int item)
    {
        return (byte)Math.Round(item * ArrayStore.GetDouble(26), MidpointRounding.AwayFromZero);
    }
}
