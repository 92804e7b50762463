using static Common;

internal class DualSenseFirmwareUpdater : ControllerDevice
{
    public override string Name => LocalizedStrings.GetString(StringResources.LookupString(20458));

    /// <summary>
    /// Bluetooth update is reported as supported when this device's firmware version is at least
    /// AppPaths.MinimumBtUpdateFwVersion.
    /// </summary>
    public override bool IsBTUpdateSupported => AppPaths.MinimumBtUpdateFwVersion <= this.FwVersion;

    public override int ProductType => 2;

    public DualSenseFirmwareUpdater(int path, int userId) : base(path, userId)
    {
        TransportType = GetTransportType(path);

        // Pid picks the product string and model; an unmatched Pid gets a fallback string and
        // leaves ControllerType unset.
        if (Pid == ArrayStore.GetInt(4))
        {
            ProductStr = StringResources.LookupString(11031);
            ControllerType = (ControllerKind)ArrayStore.GetInt(0);
        }
        else if (Pid == ArrayStore.GetInt(47))
        {
            ProductStr = StringResources.LookupString(12589);
            ControllerType = (ControllerKind)ArrayStore.GetInt(1);
        }
        else if (Pid == ArrayStore.GetInt(50))
        {
            ProductStr = StringResources.LookupString(12587);
            ControllerType = (ControllerKind)ArrayStore.GetInt(2);
        }
        else
        {
            ProductStr = StringResources.LookupString(14255);
        }

        NorraLix.LibFWupdater.TelemetryDataDualSense telemetryDataDualSense = default;

        NorraLix.Utils.DebugLog.OutLog(StringResources.LookupString(14270));
        // Telemetry is read into the default struct before telemetryWriter.WriteDualSenseTelemetry,
        // so the stored data reflects this read.
        HandleMessageFromController(Handle, ref telemetryDataDualSense);
        telemetryWriter.WriteDualSenseTelemetry(Handle, telemetryDataDualSense);
    }
}
