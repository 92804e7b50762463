#pragma warning disable CS8981 // the obfuscator's lower-case names

// The obfuscator's helpers of the controller device models and the device list: each reads,
// writes or calls one member of the object it is given.

internal static class bpv
{
    public static ControllerHandle kwr(ControllerDevice controller) => controller.Device;
}

internal static class bpw
{
    public static TelemetryTester kwt() => new TelemetryTester();
}

internal static class bpx
{
    public static DualSenseTelemetryWriter kwv() => new DualSenseTelemetryWriter();
}

internal static class StaticHolder460
{
    public static ushort krl(ControllerHandle device) => device.FirmwareVersion;
}

internal static class StaticHolder316
{
    public static ushort kgj(ControllerDevice controller) => controller.FwVersion;
}

internal static class StaticHolder291
{
    public static void kek(DeviceBase device) => device?.Dispose();
}

internal static class StaticHolder307
{
    public static DeviceBase kfr(DisposableComponent component) => component.Accessory;
}

internal static class StaticHolder308
{
    public static void kft(DisposableComponent component, ControllerDevice device) => component.Device = device;
}

internal static class ConnectionChecker
{
    public static bool IsConnected(ControllerDevice controller) => controller.IsConnected;
}

internal static class ConnectionLossNotifier
{
    /// <summary>
    /// A controller that is gone takes its open dialogs with it, as the profile editor does.
    /// </summary>
    public static void Notify() => DialogManager.CloseAll();
}
