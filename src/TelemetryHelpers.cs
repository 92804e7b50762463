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

internal static class StaticHolder446
{
    public static bool kqj(int path) => DeviceOperator.CheckController(path);
}

internal static class StaticHolder508
{
    public static int kvd(bool value) => Convert.ToInt32(value);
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

internal static class StaticHolder511
{
    public static string kvj(byte[] bytes) => BitConverter.ToString(bytes);

    public static string Format(byte[] bytes) => kvj(bytes);
}

internal static class StaticHolder512
{
    public static string kvl(string text) => text.ToLowerInvariant();
}

internal static class StringFormatter
{
    public static string gtv(string text, string oldValue, string newValue) => text.Replace(oldValue, newValue);
}

internal static class StaticHolder518
{
    /// <summary>
    /// A serial the device read left unset is sent as the string of no bytes.
    /// </summary>
    public static string SerialNumberToString(byte[] serial) => Convert.ToHexString(serial ?? []);
}

internal static class StaticHolder520
{
    public static void ReadDualSenseEdge(int path, ref LibFWupdater.TelemetryDataDualSenseEdge telemetry) => Common.HandleMessageFromController(path, ref telemetry);
}

internal static class StaticHolder521
{
    public static string GetErrorName(Error error) => error.Message;
}

internal static class StaticHolder434
{
    public static string GetErrorCode(Error error) => error.Code;
}

internal static class ValueBoxer
{
    public static string ToText(ref byte value) => value.ToString();
}

internal static class TimestampFormatter
{
    public static string Format(ref ulong value) => value.ToString();
}

internal static class MessageFormatter
{
    public static string Format(string format, string value) => string.Format(format, value);

    public static string imx(string text, string part) => string.Concat(text, part);
}

internal static class ErrorContextFactory
{
    public static SwitchProfileHandler Create() => new SwitchProfileHandler();
}

internal static class ReportAppender
{
    public static void Show(SwitchProfileHandler handler, SwitchProfileHandler.SwitchProfileTexts texts) => handler.ShowSwitchDialog(texts);

    public static void Append(SwitchProfileHandler handler, SwitchProfileHandler.SwitchProfileTexts texts) => handler.ShowSwitchDialog(texts);
}

/// <summary>
/// The value the install's identity is computed from: the machine's name.
/// </summary>
internal static class jy
{
    public static string glf() => Environment.MachineName;
}

internal static class StaticHolder266
{
    public static byte[] kcm(string text) => Encoding.UTF8.GetBytes(text);
}

internal static class StaticHolder267
{
    public static byte[] kco(byte[] data) => SHA256.HashData(data);
}

internal static class StaticHolder384
{
    public static string klp(byte[] data) => Convert.ToHexString(data);
}

internal static class ki
{
    public static AppUpdateViewModel2 glz(MainViewModel host) => host.AppCore;
}

internal static class lw
{
    public static AppSettings gpb(AppUpdateViewModel2 core) => core.AppSettings;
}
