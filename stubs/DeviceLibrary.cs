// Stand-in for the controller device library, which is not in the project: enumeration
// (DeviceOperator, Constants), the handle calls of Common, and the device handle (ControllerHandle)
// that the app's controller classes hold. A device is not rebuilt: controllers are simulated in
// memory. A test attaches one with DeviceOperator.Attach (a DualSense, or a DualSense Edge with
// profile slots), gives it live input with SetInput and detaches it with Detach; no controller is
// attached otherwise. An int handle is the path of a player's port, as GetControllerByPlayerIndex
// gives it; it stays the same while controllers come and go on that port.
using System;
using NorraLix;
using NorraLix.DualSenseEdgeProfile;

public static class Constants
{
    public const int MAX_PLAYER_COUNT = 4;
}

/// <summary>How a controller is connected.</summary>
public enum TransportType
{
    None = -1,
    Usb = 0,
    Bluetooth = 1,
}

/// <summary>
/// One input report: buttons as a bit mask, sticks and triggers from 0 to 255 (sticks rest at 128),
/// and the same sticks after the curves in effect.
/// </summary>
public struct InputReport
{
    public uint Buttons;
    public byte LeftStickX, LeftStickY, RightStickX, RightStickY, L2, R2;
    public byte AdjustedLeftStickX, AdjustedLeftStickY, AdjustedRightStickX, AdjustedRightStickY;
}

public static class DeviceOperator
{
    private static readonly SimulatedController[] Ports = new SimulatedController[Constants.MAX_PLAYER_COUNT];

    /// <summary>The path of the port of a player (1 to MAX_PLAYER_COUNT), or -1.</summary>
    public static int GetControllerByPlayerIndex(int playerIndex) =>
        playerIndex >= 1 && playerIndex <= Constants.MAX_PLAYER_COUNT ? playerIndex : -1;

    /// <summary>Whether a controller is attached at that path.</summary>
    public static bool CheckController(int path) => Find(path) != null;

    /// <summary>Opens the controller attached at that path, or gives null.</summary>
    public static ControllerHandle OpenController(int path) =>
        Find(path) is { } controller ? new ControllerHandle(path, controller) : null;

    /// <summary>
    /// Test call: attaches a simulated controller at the first free port and gives its path, or -1
    /// when every port is taken.
    /// </summary>
    public static int Attach(int productId, bool isEdge, byte[] id, ushort firmwareVersion, int batteryLevel, bool wireless)
    {
        int index = Array.IndexOf(Ports, null);
        if (index < 0)
            return -1;
        var controller = new SimulatedController
        {
            ProductId = productId,
            Id = (byte[])id.Clone(),
            FirmwareVersion = firmwareVersion,
            BatteryLevel = batteryLevel,
            Wireless = wireless,
            Slots = isEdge ? new byte[LibDualSenseEdgeProfile.SlotCount][] : null,
        };
        controller.Connect();
        Ports[index] = controller;
        return index + 1;
    }

    /// <summary>Test call: detaches the controller at that path; its handles end.</summary>
    public static void Detach(int path)
    {
        if (Find(path) != null)
            Ports[path - 1] = null;
    }

    /// <summary>Test call: what the controller at that path is pressed and pushed to.</summary>
    public static void SetInput(int path, uint buttons, byte leftStickX, byte leftStickY, byte rightStickX, byte rightStickY, byte l2, byte r2)
    {
        Find(path).Input = new InputReport
        {
            Buttons = buttons,
            LeftStickX = leftStickX,
            LeftStickY = leftStickY,
            RightStickX = rightStickX,
            RightStickY = rightStickY,
            L2 = l2,
            R2 = r2,
        };
    }

    internal static SimulatedController Find(int path) =>
        path >= 1 && path <= Constants.MAX_PLAYER_COUNT ? Ports[path - 1] : null;
}

public static class Common
{
    /// <summary>The controller's platform: 0 for a DualSense, 1 for a DualSense Edge, -1 when none is attached.</summary>
    public static int GetPlatform(int path) => DeviceOperator.Find(path) is { } controller ? (controller.Slots != null ? 1 : 0) : -1;

    public static TransportType GetTransportType(int path) =>
        DeviceOperator.Find(path) is { } controller
            ? controller.Wireless ? TransportType.Bluetooth : TransportType.Usb
            : TransportType.None;

    /// <summary>The path the device was opened on.</summary>
    public static int GetPath(ControllerHandle device) => device.Path;

    /// <summary>Reads a DualSense's counters into telemetry; leaves it as it is when none is attached.</summary>
    public static void HandleMessageFromController(int handle, ref LibFWupdater.TelemetryDataDualSense telemetry)
    {
        if (DeviceOperator.Find(handle) is not { } controller)
            return;
        telemetry.peripheralSerialNumber = (byte[])controller.Id.Clone();
        telemetry.usbConnectCount = controller.UsbConnectCount;
        telemetry.bluetoothConnectCount = controller.BluetoothConnectCount;
    }

    /// <summary>Reads a DualSense Edge's counters into telemetry; leaves it as it is when none is attached.</summary>
    public static void HandleMessageFromController(int handle, ref LibFWupdater.TelemetryDataDualSenseEdge telemetry)
    {
        if (DeviceOperator.Find(handle) is not { } controller)
            return;
        telemetry.peripheralSerialNumber = (byte[])controller.Id.Clone();
        telemetry.usbConnectCount = controller.UsbConnectCount;
        telemetry.bluetoothConnectCount = controller.BluetoothConnectCount;
    }
}

/// <summary>
/// An open connection to a controller. It ends when the controller is detached, restarts after a
/// firmware update, or the handle is closed; its calls then fail with the phases' report errors.
/// </summary>
public sealed class ControllerHandle
{
    private readonly SimulatedController controller;
    private readonly int connection;
    private bool closed;

    internal ControllerHandle(int path, SimulatedController controller)
    {
        Path = path;
        this.controller = controller;
        connection = controller.Connection;
    }

    internal int Path { get; }

    public bool IsConnected => Live != null;
    public byte[] Id => (byte[])controller.Id.Clone();
    public int Pid => controller.ProductId;
    public ushort FirmwareVersion => controller.FirmwareVersion;
    public int BatteryLevel => controller.BatteryLevel;
    /// <summary>A controller on a cable charges until it is full.</summary>
    public bool IsCharging => !controller.Wireless && controller.BatteryLevel < 100;
    public bool IsWiredConnection => !controller.Wireless;
    public bool IsWirelessConnection => controller.Wireless;
    /// <summary>The controllers of this stand-in stand for real ones.</summary>
    public bool IsSimulated => false;

    /// <summary>The latest input report; empty once the connection has ended.</summary>
    public InputReport ReadInput() => Live is { } live ? LibDualSenseEdgeProfile.Adjust(live) : default;

    public int BeginFirmwareUpdate(ref byte image) => LibFWupdater.Begin(Live, ref image);

    public int WriteFirmwareBlock(ref byte block) => LibFWupdater.Write(Live, ref block);

    public int EndFirmwareUpdate() => LibFWupdater.End(Live);

    public int Close()
    {
        closed = true;
        return 0;
    }

    private SimulatedController Live =>
        !closed && DeviceOperator.Find(Path) == controller && controller.Connection == connection ? controller : null;
}

/// <summary>The state of one simulated controller.</summary>
internal sealed class SimulatedController
{
    public int ProductId;
    public byte[] Id;
    public ushort FirmwareVersion;
    public int BatteryLevel;
    public bool Wireless;
    public int Connection;
    public uint UsbConnectCount, BluetoothConnectCount;
    public InputReport Input = new() { LeftStickX = 128, LeftStickY = 128, RightStickX = 128, RightStickY = 128 };

    // DualSense Edge only: ProfileData blocks by slot (null when empty), the active slot (1 to 4),
    // the SavedSettingInfo block, and the curves and deadbands being previewed (null when none).
    public byte[][] Slots;
    public int ActiveSlot = 1;
    public byte[] Settings = new byte[LibDualSenseEdgeProfile.SavedSettingSize];
    public byte[][] StickPreview = new byte[2][];
    public byte[] TriggerPreview;

    // The firmware update under way: the header read at its start, the image and how much arrived.
    public byte[] UpdateHeader, UpdateImage;
    public int UpdateReceived, UpdateBlockSize;

    /// <summary>Starts a new connection: on attaching, and when the controller restarts.</summary>
    public void Connect()
    {
        Connection++;
        if (Wireless)
            BluetoothConnectCount++;
        else
            UsbConnectCount++;
        StickPreview = new byte[2][];
        TriggerPreview = null;
    }
}
