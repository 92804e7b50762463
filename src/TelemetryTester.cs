/*
 * Builds and sends one connection event for the controller at a given path, reusing the base
 * class's one-time setup and static handles. Each call picks a device name and connection type,
 * reads the controller address and formats it as lowercase hex, then creates a new event. That
 * event carries those values together with CurrentState and the product fields, and is handed to
 * DispatchEvent. The instance fields only keep the values from the last call.
 */
using System;
using NorraLix.Model;
using NorraLix.Utils;

internal class TelemetryTester : TelemetryManager
{
    /// <summary>
    /// Read fills this buffer through a ref to one element. BitConverter.ToString then renders it
    /// as uppercase hex pairs, for example {0x1A, 0x2B} becomes "1A-2B".
    /// </summary>
    private byte[] _btAddressByte { get; } = new byte[ArrayStore.GetInt(30)];
    private string[] _deviceNames = new string[]
    {
        StringResources.LookupString(17282),
        StringResources.LookupString(16490),
        StringResources.LookupString(16592),
        StringResources.LookupString(16575),
    };
    private string _connectionType = "";
    private string _btAddressString = "";
    private string _deviceName = "";

    public TelemetryTester()
    {
        DebugLog.OutLog(StringResources.LookupString(16727));
    }

    /// <summary>
    /// Locks on the shared static session object, so records from different instances never
    /// interleave; the constructor must have run first, since a null SessionHandle makes lock
    /// throw.
    /// </summary>
    public void SendConnectionRecord(int path)
    {
        lock (SessionHandle)
        {
            // The CheckController result must convert to 0 through 3, one per name in the
            // four-entry array. Any other value throws IndexOutOfRangeException.
            _deviceName = _deviceNames[Convert.ToInt32(DeviceOperator.CheckController(path))];

            // If the path is neither USB nor Bluetooth, _connectionType keeps the value from the
            // previous call, or "" on the first call.
            if (ControllerTransport.IsUsb(path))
            {
                _connectionType = StringResources.LookupString(16756);
            }
            else if (ControllerTransport.IsBluetooth(path))
            {
                _connectionType = StringResources.LookupString(16642);
            }

            ControllerAddress.Read(path, ref _btAddressByte[ArrayStore.GetInt(0)]);
            _btAddressString = BitConverter.ToString(_btAddressByte);
            _btAddressString = _btAddressString.Replace(StringResources.LookupString(4648), string.Empty).ToLowerInvariant();

            // The event handle is re-created on every run before the fields below are set on it.
            TelemetryModelApi.utCreateEvent(out EventHandle, StringResources.LookupString(16653));
            // Events are built from CurrentState, which PrepareSettingsBundle filled during the
            // first construction.
            TelemetryServiceApi.utServiceGetEventsInQueueLength(ServiceHandle);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(4845), CurrentState.EndpointUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(4760), CurrentState.ReportUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(4662), CurrentState.Options.ProfileKey);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(9978), CurrentState.Options.ProfileValue);
            TelemetryModelApi.utSetBoolean(EventHandle, StringResources.LookupString(4633), CurrentState.Options.IsEnabled);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(4736), _deviceName);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(4848), ProductCode);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(16703), _connectionType);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(4753), AppName);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(16853), AppVersion);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(9274), _btAddressString);

            DebugLog.OutLog(StringResources.LookupString(4664));
            // The event is sent while the lock is still held, so another call cannot replace the
            // static EventHandle before this one is dispatched.
            DispatchEvent();
        }
    }
}
