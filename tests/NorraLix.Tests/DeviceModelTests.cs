using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using NorraLix.DualSenseEdgeProfile;
using NorraLix.Model.EdgeCustomProfiles.Profiles;
using Xunit;

namespace NorraLix.Tests;

/// <summary>
/// The app's controller objects over simulated controllers of the device stand-in. The stand-in's
/// ports are shared, so these tests run one at a time and detach what they attach.
/// </summary>
[Collection("Device stand-in")]
public class DeviceModelTests
{
    /// <summary>A simulated controller attached for one test and detached once at its end.</summary>
    private sealed class Attached : IDisposable
    {
        public readonly byte[] Id;
        public readonly int Path;
        private bool detached;

        public Attached(bool isEdge, bool wireless, ushort firmwareVersion = 0x0310, byte[] id = null)
        {
            Id = id ?? Enumerable.Range(isEdge ? 100 : 1, ArrayStore.GetInt(30)).Select(i => (byte)i).ToArray();
            Path = DeviceOperator.Attach(ArrayStore.GetInt(4), isEdge, Id, firmwareVersion, 80, wireless);
        }

        public void Detach()
        {
            if (!detached)
                DeviceOperator.Detach(Path);
            detached = true;
        }

        public void Dispose() => Detach();
    }

    /// <summary>Holds back what an async method posts after an await: here a WinUI dialog, which cannot run.</summary>
    private sealed class HeldBack : SynchronizationContext
    {
        public override void Post(SendOrPostCallback callback, object state) { }
    }

    [Fact]
    public void DeviceObjectsReportWhatTheControllersHold()
    {
        using var wired = new Attached(isEdge: false, wireless: false);
        using var wireless = new Attached(isEdge: true, wireless: true);

        var dualSense = new DualSenseFirmwareUpdater(wired.Path, 1);
        var edge = new BluetoothController(wireless.Path, 2);
        dualSense.Refresh();
        edge.Refresh();

        Assert.True(dualSense.IsConnected);
        Assert.Equal(wired.Id, dualSense.UniqId);
        Assert.Equal(0x0310, dualSense.FwVersion);
        Assert.Equal(80, dualSense.BatteryLevel);
        Assert.Equal(BatteryState.Charging, dualSense.BatteryState);
        Assert.True(dualSense.IsConnectedWithUSB);
        Assert.False(dualSense.IsConnectedWithBluetooth);
        Assert.Equal(StringResources.LookupString(11031), dualSense.ProductStr);
        Assert.Equal((ControllerKind)ArrayStore.GetInt(0), dualSense.ControllerType);
        Assert.Equal(wired.Path, global::Common.GetPath(dualSense.Device));

        Assert.True(edge.IsConnected);
        Assert.Equal(wireless.Id, edge.UniqId);
        Assert.Equal(0x0310, edge.FwVersion);
        Assert.Equal(BatteryState.Discharging, edge.BatteryState);
        Assert.False(edge.IsConnectedWithUSB);
        Assert.True(edge.IsConnectedWithBluetooth);
        Assert.Equal(ControllerKind.Slot4, edge.ControllerType);
    }

    [Fact]
    public void AProfileWrittenToASlotIsReadBackAndTheActiveSlotSwitches()
    {
        using var controller = new Attached(isEdge: true, wireless: false);
        var edge = new BluetoothController(controller.Path, 1);
        Assert.Equal(0, edge.SetActiveSlot(Slot.Cross, "Race"));

        // Edited and written again, the profile goes back to the slot that holds its id.
        ControllerProfile race = edge.Profiles[(int)Slot.Cross - 1];
        race.StickDeadzoneLeft = 12;
        Assert.Equal(0, edge.WriteProfile(race.Data));
        Assert.Equal(0, edge.SaveProfile(Slot.Cross, Slot.Circle, "Copy"));

        // A new object reads what the controller holds.
        var again = new BluetoothController(controller.Path, 1);
        again.Refresh();
        Assert.Equal(Slot.Cross, again.ActiveSlot);
        Assert.Equal("Race", again.Profiles[(int)Slot.Cross - 1].ProfileName);
        Assert.Equal(12, again.CurrentProfile.StickDeadzoneLeft);
        Assert.Equal("Copy", again.Profiles[(int)Slot.Circle - 1].ProfileName);
        Assert.Equal(12, again.Profiles[(int)Slot.Circle - 1].StickDeadzoneLeft);
        Assert.NotEqual(race.UniqueId, again.Profiles[(int)Slot.Circle - 1].UniqueId);
        Assert.Equal(new[] { null, null, "Race", "Copy" }, again.ProfileName);
        Assert.True(again.IsCrossSlotLocked);

        Assert.Equal(0, again.SetActiveSlot(Slot.Circle, ""));
        edge.Refresh();
        Assert.Equal(Slot.Circle, edge.ActiveSlot);

        // Deleted through the app's delete path, the slot reads empty at the next refresh.
        Assert.Equal(NorraLix.Model.EdgeCustomProfiles.Profiles.CommonResult.Successful,
            NorraLix.Model.EdgeCustomProfiles.Profiles.ProfileFileTransferHelper.DeleteProfileFolderAndRelatedFilesAndInitializeSlots(global::Common.GetPath(edge.Device), (int)Slot.Cross));
        edge.Refresh();
        Assert.Null(edge.Profiles[(int)Slot.Cross - 1]);
    }

    [Fact]
    public void AStickSwapTurnedOffReadsBackOff()
    {
        using var controller = new Attached(isEdge: true, wireless: false);
        var edge = new BluetoothController(controller.Path, 1);
        Assert.Equal(0, edge.SetActiveSlot(Slot.Cross, "Race"));
        ControllerProfile race = edge.Profiles[(int)Slot.Cross - 1];
        race.DisabledButtons = ButtonMask.Options;
        race.IsEnabledStickLeftRightSwapping = true;
        Assert.Equal(0, edge.WriteProfile(race.Data));

        // As the button page writes it back: its mask without the swap bit, the swap switch off.
        race = edge.Profiles[(int)Slot.Cross - 1];
        Assert.True(race.IsEnabledStickLeftRightSwapping);
        race.DisabledButtons &= ~ButtonMask.StickLeftRightSwap;
        race.IsEnabledStickLeftRightSwapping = false;
        Assert.Equal(0, edge.WriteProfile(race.Data));

        var again = new BluetoothController(controller.Path, 1);
        Assert.False(again.Profiles[(int)Slot.Cross - 1].IsEnabledStickLeftRightSwapping);
        Assert.Equal(ButtonMask.Options, again.Profiles[(int)Slot.Cross - 1].DisabledButtons);
    }

    [Fact]
    public void ARenamedProfileIsCutToTheControllerBlockOnTheControllerAndInItsSummary()
    {
        using var controller = new Attached(isEdge: true, wireless: false);
        var edge = new BluetoothController(controller.Path, 1);
        Assert.Equal(0, edge.SetActiveSlot(Slot.Cross, "Race"));
        var changed = new List<string>();
        edge.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

        // The menu's rename sets the summary's name and writes it; a name past the block's 40
        // units is cut before a surrogate pair that would straddle the end.
        int deviceId = global::Common.GetPath(edge.Device);
        ProfileFileTransferHelper.GetSummary(deviceId, (int)Slot.Cross).Name = new string('r', 0x27) + "\U0001F600";
        Assert.Equal(CommonResult.Successful, ProfileFileTransferHelper.WriteSummaryProfileJsonFileAndChecksumFile(deviceId, (int)Slot.Cross));

        // The home panel's names follow at the next refresh.
        edge.Refresh();
        string name = new string('r', 0x27);
        Assert.Equal(name, edge.Profiles[(int)Slot.Cross - 1].ProfileName);
        Assert.Contains(nameof(BluetoothController.ProfileName), changed);
        string folder = Path.Combine(Path.GetDirectoryName(AppPaths.ProfilesPath), "EdgeProfiles", deviceId.ToString(), ((int)Slot.Cross).ToString());
        byte[] json = File.ReadAllBytes(Path.Combine(folder, "Summary.json"));
        Assert.Equal(name, JsonSerializer.Deserialize<ProfileSummary>(json).Name);
        Assert.Equal(Convert.ToHexString(SHA256.HashData(json)), File.ReadAllText(Path.Combine(folder, "Summary.sha256")));
    }

    [Fact]
    public void FailedProfileWritesLeaveTheSlotsAsTheyWere()
    {
        using var controller = new Attached(isEdge: true, wireless: false);
        var edge = new BluetoothController(controller.Path, 1);

        // Copying an empty slot fails and writes nothing.
        Assert.Equal(LibDualSenseEdgeProfile.GET_EDGE_PROFILE_EMPTY_SLOT_ERROR, edge.SaveProfile(Slot.Square, Slot.Cross, "Copy"));
        Assert.Null(edge.Profiles[(int)Slot.Cross - 1]);

        // A new profile for a controller that is gone neither lands nor switches the slot.
        controller.Detach();
        Assert.Equal(LibDualSenseEdgeProfile.SET_EDGE_PROFILE_REPORT_ERROR, edge.SetActiveSlot(Slot.Square, "Race"));
        Assert.Equal(Slot.Triangle, edge.ActiveSlot);
        Assert.All(edge.Profiles, Assert.Null);
    }

    [Fact]
    public void AStickCurveIsPreviewedOnTheControllerUntilThePreviewStops()
    {
        using var controller = new Attached(isEdge: true, wireless: false);
        var edge = new BluetoothController(controller.Path, 1);
        DeviceOperator.SetInput(controller.Path, 0, 170, 128, 128, 128, 90, 0);

        edge.StartLeftStickPreview();
        edge.SetLeftStickCurve(4, 100, 0, 150, 50, 200, 100, 250, 200);
        edge.Refresh();
        Assert.NotEqual(edge.LeftStickX, edge.AdjustedLeftStickX);

        edge.StopStickPreview();
        edge.Refresh();
        Assert.Equal(edge.LeftStickX, edge.AdjustedLeftStickX);
    }

    [Fact]
    public void SettingsSetOnTheSettingsPageAreWrittenToTheController()
    {
        using var controller = new Attached(isEdge: true, wireless: false);
        var settings = new BluetoothController(controller.Path, 1).Settings;
        settings.SwitchProfilePlayerIndicatorFB = true;
        settings.SwitchProfileHapticFB = true;
        settings.LedBrightness = new BrightnessOption((LedBrightness)ArrayStore.GetInt(2), null);

        var edge = new BluetoothController(controller.Path, 1);
        Assert.True(edge.IsPlayerIndicatorFrontToBack);
        Assert.True(edge.IsHapticFrontToBack);
        Assert.Equal((LedBrightness)ArrayStore.GetInt(2), edge.LedBrightness);
    }

    [Fact]
    public void AResetFromTheSettingsPageEmptiesTheSlotsAndActivatesTheFirst()
    {
        using var controller = new Attached(isEdge: true, wireless: false);
        var edge = new BluetoothController(controller.Path, 1);
        Assert.Equal(0, edge.SetActiveSlot(Slot.Square, "Race"));

        // The reset's result dialog, after its delay, is posted back and held.
        SynchronizationContext.SetSynchronizationContext(new HeldBack());
        edge.Settings.Reset.Execute(null);
        Assert.Equal(Slot.Triangle, edge.ActiveSlot);
        Assert.All(edge.Profiles, Assert.Null);
    }

    [Fact]
    public void ADetachedControllerReportsNotConnectedAndComesBackAsANewConnection()
    {
        using var first = new Attached(isEdge: false, wireless: true);
        var before = new DualSenseFirmwareUpdater(first.Path, 1);
        before.Refresh();
        first.Detach();
        before.Refresh();
        Assert.False(before.IsConnected);

        // The firmware updater and the panels know the controller again by these two.
        using var back = new Attached(isEdge: false, wireless: true, firmwareVersion: 0x0311, id: first.Id);
        var after = new DualSenseFirmwareUpdater(back.Path, 1);
        after.Refresh();
        Assert.True(after.IsConnected);
        Assert.True(after.ConnectionIndex > before.ConnectionIndex);
        Assert.Equal(before.UniqId, after.UniqId);

        // The panel's old object ends its connection; the new one keeps its own.
        before.Disconnect();
        Assert.False(before.IsConnected);
        Assert.True(after.Device.IsConnected);
    }
}
