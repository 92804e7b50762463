/*
 * Builds a profile with values away from their defaults, turns it into bytes through Data and
 * reads those bytes back with the byte-array constructor, checking each setting. It also checks
 * that text passed through TextCodec comes back unchanged.
 */
using NorraLix;
using Xunit;

namespace NorraLix.Tests;

public class ProfileModelTests
{
    [Fact]
    public void AnEditedProfileReadsBackFromTheControllerFormat()
    {
        var profile = new ControllerProfile("Race", Slot.Square)
        {
            ButtonMapUp = DeviceIcons.Cross,
            ButtonMapCross = DeviceIcons.Up,
            ButtonMapRearLeft = DeviceIcons.Circle,
            ButtonMapSquare = DeviceIcons.Disabled,
            DisabledButtons = ButtonMask.Square | ButtonMask.Options,
            IsEnabledStickLeftRightSwapping = true,
            StickSensitivityPresetCurveLeft = StickProfiles.FirstProfile,
            StickSensitivityCurveAdjustmentLeft = 2,
            StickDeadzoneLeft = 10,
            StickSensitivityPresetCurveRight = StickProfiles.ThirdProfile,
            StickSensitivityCurveAdjustmentRight = 1,
            StickDeadzoneRight = 5,
            TriggerReleaseDeadbandLeft = 3,
            TriggerFullStrokeDeadbandLeft = 30,
            TriggerReleaseDeadbandRight = 7,
            TriggerFullStrokeDeadbandRight = 20,
            VibrationIntensity = IntensityLabels.TertiaryLabel,
            TriggerEffectIntensity = IntensityLabels.SecondTriggerLabel,
        };

        // UniqueId and TimeStamp must match, so the bytes carry them and reading does not make new
        // ones.
        var read = new ControllerProfile(profile.Data, Slot.Square);

        Assert.Equal("Race", read.ProfileName);
        Assert.Equal(profile.UniqueId, read.UniqueId);
        Assert.Equal(profile.TimeStamp, read.TimeStamp);
        // Icons, stick presets and intensity labels come back as the same shared instances, hence
        // Assert.Same.
        Assert.Same(DeviceIcons.Cross, read.ButtonMapUp);
        Assert.Same(DeviceIcons.Up, read.ButtonMapCross);
        Assert.Same(DeviceIcons.Circle, read.ButtonMapRearLeft);
        Assert.Same(DeviceIcons.Disabled, read.ButtonMapSquare);
        // RearRight is never set, so this checks that an unedited mapping keeps its default icon.
        Assert.Same(DeviceIcons.RearRight, read.ButtonMapRearRight);
        // Enabling the stick swap adds StickLeftRightSwap to the disabled-button mask that was
        // set.
        Assert.Equal(ButtonMask.Square | ButtonMask.Options | ButtonMask.StickLeftRightSwap, read.DisabledButtons);
        Assert.True(read.IsEnabledStickLeftRightSwapping);
        Assert.Same(StickProfiles.FirstProfile, read.StickSensitivityPresetCurveLeft);
        Assert.Equal(2, read.StickSensitivityCurveAdjustmentLeft);
        Assert.Equal(10, read.StickDeadzoneLeft);
        Assert.Same(StickProfiles.ThirdProfile, read.StickSensitivityPresetCurveRight);
        Assert.Equal(1, read.StickSensitivityCurveAdjustmentRight);
        Assert.Equal(5, read.StickDeadzoneRight);
        // On Misc_CommonLib's scales, step 3 becomes raw 21 (3*255/37 = 20.68 rounded) and back to
        // 3 (21*37/255 = 3.05).
        Assert.Equal((3, 30, 7, 20), (read.TriggerReleaseDeadbandLeft, read.TriggerFullStrokeDeadbandLeft, read.TriggerReleaseDeadbandRight, read.TriggerFullStrokeDeadbandRight));
        Assert.Same(IntensityLabels.TertiaryLabel, read.VibrationIntensity);
        Assert.Same(IntensityLabels.SecondTriggerLabel, read.TriggerEffectIntensity);

        // Turned off on the loaded profile, the swap is written off.
        read.IsEnabledStickLeftRightSwapping = false;
        // Only the flag is cleared and the mask still holds the swap bit, yet the swap reads back
        // off.
        Assert.False(new ControllerProfile(read.Data, Slot.Square).IsEnabledStickLeftRightSwapping);
    }

    [Fact]
    public void TextDecodedToValuesEncodesBackToTheSameText()
    {
        // The text holds characters past ASCII, so the round trip covers more than single-byte
        // characters.
        Assert.Equal("Café ✓", TextCodec.EncodeToText(TextCodec.DecodeFromText("Café ✓")));
    }
}
