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
            ButtonMapUp = DeviceIcons.Icon5,
            ButtonMapCross = DeviceIcons.Icon0,
            ButtonMapRearLeft = DeviceIcons.Icon4,
            ButtonMapSquare = DeviceIcons.Icon18,
            DisabledButtons = ButtonMask.Square | ButtonMask.Options,
            IsEnabledStickLeftRightSwapping = true,
            CurveLeft = StickProfiles.FirstProfile,
            CurveAdjustmentLeft = 2,
            DeadzoneLeft = 10,
            CurveRight = StickProfiles.ThirdProfile,
            CurveAdjustmentRight = 1,
            DeadzoneRight = 5,
            LeftTriggerReleaseLevel = 3,
            LeftTriggerFullStrokeLevel = 30,
            RightTriggerReleaseLevel = 7,
            RightTriggerFullStrokeLevel = 20,
            VibrationIntensity = IntensityLabels.TertiaryLabel,
            TriggerEffectIntensity = IntensityLabels.SecondTriggerLabel,
        };

        var read = new ControllerProfile(profile.Data, Slot.Square);

        Assert.Equal("Race", read.Name);
        Assert.Equal(profile.UniqueId, read.UniqueId);
        Assert.Equal(profile.TimeStamp, read.TimeStamp);
        Assert.Same(DeviceIcons.Icon5, read.ButtonMapUp);
        Assert.Same(DeviceIcons.Icon0, read.ButtonMapCross);
        Assert.Same(DeviceIcons.Icon4, read.ButtonMapRearLeft);
        Assert.Same(DeviceIcons.Icon18, read.ButtonMapSquare);
        Assert.Same(DeviceIcons.Icon15, read.ButtonMapRearRight);
        Assert.Equal(ButtonMask.Square | ButtonMask.Options | ButtonMask.StickLeftRightSwap, read.DisabledButtons);
        Assert.True(read.IsEnabledStickLeftRightSwapping);
        Assert.Same(StickProfiles.FirstProfile, read.CurveLeft);
        Assert.Equal(2, read.CurveAdjustmentLeft);
        Assert.Equal(10, read.DeadzoneLeft);
        Assert.Same(StickProfiles.ThirdProfile, read.CurveRight);
        Assert.Equal(1, read.CurveAdjustmentRight);
        Assert.Equal(5, read.DeadzoneRight);
        Assert.Equal((3, 30, 7, 20), (read.LeftTriggerReleaseLevel, read.LeftTriggerFullStrokeLevel, read.RightTriggerReleaseLevel, read.RightTriggerFullStrokeLevel));
        Assert.Same(IntensityLabels.TertiaryLabel, read.VibrationIntensity);
        Assert.Same(IntensityLabels.SecondTriggerLabel, read.TriggerEffectIntensity);

        // Turned off on the loaded profile, the swap is written off.
        read.IsEnabledStickLeftRightSwapping = false;
        Assert.False(new ControllerProfile(read.Data, Slot.Square).IsEnabledStickLeftRightSwapping);
    }

    [Fact]
    public void TextDecodedToValuesEncodesBackToTheSameText()
    {
        Assert.Equal("Café ✓", TextCodec.EncodeToText(TextCodec.DecodeFromText("Café ✓")));
    }
}
