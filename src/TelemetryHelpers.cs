#pragma warning disable CS8981 // the obfuscator's lower-case names

using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using NorraLix;
using NorraLix.Common;
using NorraLix.Model;
using NorraLix.Utils;

// The telemetry classes' helpers: each is one call of the telemetry libraries (TelemetryClientApi,
// TelemetryModelApi, TelemetryServiceApi), the device library or a member of what it is given.

/// <summary>
/// The event schemas the service is given, in their plainest form: any event object.
/// </summary>
internal static class StaticHolder495
{
    public static string kud() => "{\"type\":\"object\"}";
}

internal static class StaticHolder444
{
    public static bool kqf(int path) => Common.GetTransportType(path) == TransportType.Usb;

    public static bool IsDualSense(int path) => kqf(path);
}

internal static class StaticHolder445
{
    public static bool kqh(int path) => Common.GetTransportType(path) == TransportType.Bluetooth;

    public static bool IsDualSenseEdge(int path) => kqh(path);
}

internal static class StaticHolder510
{
    /// <summary>
    /// Writes the address of the controller at that path into the buffer that starts at address.
    /// </summary>
    public static void kvh(int path, ref byte address)
    {
        if (DeviceOperator.OpenController(path) is { } device)
            device.Id.CopyTo(MemoryMarshal.CreateSpan(ref address, device.Id.Length));
    }
}

internal static class StaticHolder518
{
    /// <summary>
    /// A serial the device read left unset is sent as the string of no bytes.
    /// </summary>
    public static string SerialNumberToString(byte[] serial) => Convert.ToHexString(serial ?? []);
}
