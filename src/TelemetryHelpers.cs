using System;
using System.Runtime.InteropServices;

// Helpers of the telemetry classes: the event schema the service is given, and a controller's
// transport, address and serial number as the events carry them.

/// <summary>
/// The event schemas the service is given, in their plainest form: any event object.
/// </summary>
internal static class EventSchema
{
    public static string AnyObject() => "{\"type\":\"object\"}";
}

internal static class ControllerTransport
{
    public static bool IsUsb(int path) => Common.GetTransportType(path) == TransportType.Usb;

    public static bool IsBluetooth(int path) => Common.GetTransportType(path) == TransportType.Bluetooth;
}

internal static class ControllerAddress
{
    /// <summary>
    /// Writes the address of the controller at that path into the buffer that starts at address.
    /// </summary>
    public static void Read(int path, ref byte address)
    {
        if (DeviceOperator.OpenController(path) is { } device)
            device.Id.CopyTo(MemoryMarshal.CreateSpan(ref address, device.Id.Length));
    }
}

internal static class SerialNumber
{
    /// <summary>
    /// A serial the device read left unset is sent as the string of no bytes.
    /// </summary>
    public static string ToText(byte[] serial) => Convert.ToHexString(serial ?? []);
}
