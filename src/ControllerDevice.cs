using NorraLix;

/// <summary>
/// Base for a connected controller; notifying setters raise change events so the interface
/// refreshes on connection, battery and Bluetooth changes.
/// </summary>
internal abstract class ControllerDevice : DeviceBase {
    private readonly int userId;
    private bool isConnected;
    private int connectedCount;
    private ControllerKind controllerType;
    private readonly bool isBtUpdateSupported;
    private int swSeries;
    private string fwPrefix;
    private int batteryLevel;
    private BatteryState batteryState;
    private bool isConnectedWithBluetooth;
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
    public int ConnectedCount {
        get {
            return connectedCount;
        }
        // ConnectedCount and the other plain setters raise no change event, so bound views will
        // not refresh when they change.
        private set {
            connectedCount = value;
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
            return StaticHolder460.krl(bpv.kwr(this));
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
    public byte[] BtAddress {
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
    /// Handle stays -1 for every instance because nothing in this class assigns it after
    /// construction.
    /// </summary>
    private readonly int handle = -1;
    public TelemetryTester profileData = bpw.kwt();
    public DualSenseTelemetryWriter configData = bpx.kwv();
    /// <summary>
    /// Length comes from ArrayStore; the array is readonly, so BtAddress always hands out this same
    /// instance and callers can change its bytes.
    /// </summary>
    private readonly byte[] btAddress = new byte[ArrayStore.GetInt(30)];
}
