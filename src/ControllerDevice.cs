using NorraLix;

/// <summary>
/// Base for a connected controller; notifying setters raise change events so the interface
/// refreshes on connection, battery and Bluetooth changes.
/// </summary>
internal abstract class ControllerDevice : DeviceBase {
    private readonly int userId;
    private bool isConnected;
    private int connectionIndex;
    private ControllerKind controllerType;
    private readonly bool isBtUpdateSupported;
    private int swSeries;
    private string fwPrefix;
    private int batteryLevel;
    private BatteryState batteryState;
    private bool isConnectedWithBluetooth;
    private readonly ControllerHandle device;
    private static int connections;
    public int Handle {
        get {
            return handle;
        }
    }
    public int UserId {
        get {
            return userId;
        }
    }
    public bool IsConnected {
        get {
            return isConnected;
        }
        set {
            // SetField receives the property name from StringResources, so that lookup must match
            // what bindings expect.
            this.SetField(ref isConnected, value, StringResources.LookupString(19610));
        }
    }
    public int ConnectionIndex {
        get {
            return connectionIndex;
        }
        // ConnectionIndex and the other plain setters raise no change event, so bound views will
        // not refresh when they change.
        private set {
            connectionIndex = value;
        }
    }
    public ControllerKind ControllerType {
        get {
            return controllerType;
        }
        protected set {
            controllerType = value;
        }
    }
    /// <summary>
    /// FwVersion is not stored; it is derived on each read from this device.
    /// </summary>
    public override ushort FwVersion {
        get {
            return this.Device.FirmwareVersion;
        }
    }
    public virtual bool IsBTUpdateSupported {
        get {
            return isBtUpdateSupported;
        }
    }
    public int SwSeries {
        get {
            return swSeries;
        }
        protected set {
            swSeries = value;
        }
    }
    public string FwPrefix {
        get {
            return fwPrefix;
        }
        protected set {
            fwPrefix = value;
        }
    }
    public override int BatteryLevel {
        get {
            return batteryLevel;
        }
        protected set {
            this.SetField(ref batteryLevel, value, StringResources.LookupString(19630));
        }
    }
    public BatteryState BatteryState {
        get {
            return batteryState;
        }
        set {
            this.SetField(ref batteryState, value, StringResources.LookupString(19804));
        }
    }
    public byte[] UniqId {
        get {
            return btAddress;
        }
    }
    public bool IsConnectedWithBluetooth {
        get {
            return isConnectedWithBluetooth;
        }
        private set {
            this.SetField(ref isConnectedWithBluetooth, value, StringResources.LookupString(21007));
        }
    }
    /// <summary>
    /// The device library's path of the controller, given to the constructor; -1 until then.
    /// </summary>
    private readonly int handle = -1;
    public TelemetryTester connectionTelemetry = new TelemetryTester();
    public DualSenseTelemetryWriter telemetryWriter = new DualSenseTelemetryWriter();
    /// <summary>
    /// Length comes from ArrayStore; the array is readonly, so UniqId always hands out this same
    /// instance and callers can change its bytes.
    /// </summary>
    private readonly byte[] btAddress = new byte[ArrayStore.GetInt(30)];

    /// <summary>
    /// Opens the controller at path (a player's port) for player userId. Every instance is a new
    /// connection, so a controller that comes back after a restart has a higher ConnectionIndex.
    /// </summary>
    protected ControllerDevice(int path, int userId) {
        this.handle = path;
        this.userId = userId;
        this.device = DeviceOperator.OpenController(path);
        this.ConnectionIndex = ++connections;
        this.device.Id.CopyTo(this.btAddress, 0);
        // The connection record: the device's name, address and connection type.
        this.connectionTelemetry.SendConnectionRecord(path);
    }

    // The name the panels, the firmware updater and the manager use for the device above.
    public ControllerHandle Device => this.device;
    public int Pid => this.device.Pid;
    public string ProductStr { get; protected set; }
    public TransportType TransportType { get; protected set; }
    public bool IsConnectedWithUSB => this.device.IsWiredConnection;
    /// <summary>
    /// Picks the panel's controller image: 1 the DualSense Edge, 2 the DualSense, others a generic one.
    /// </summary>
    public virtual int ProductType => 0;

    /// <summary>
    /// Reads the connection, battery and link from the device; a controller that is gone only
    /// reports not connected. The manager calls it once a second.
    /// </summary>
    public virtual void Refresh() {
        this.IsConnected = this.device.IsConnected;
        if (!this.IsConnected) {
            return;
        }
        this.BatteryLevel = this.device.BatteryLevel;
        // A controller on a cable that no longer charges is full.
        this.BatteryState = this.device.IsCharging ? BatteryState.Charging : this.device.IsWiredConnection ? BatteryState.Complete : BatteryState.Discharging;
        this.IsConnectedWithBluetooth = this.device.IsWirelessConnection;
    }

    /// <summary>
    /// Called on the instance that a reconnected controller replaces: it ends its connection.
    /// </summary>
    public void Disconnect() {
        this.IsConnected = false;
        this.device.Close();
    }
}
