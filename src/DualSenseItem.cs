/// <summary>
/// Shows a controller backed by a firmware updater. Its version text joins localized and resource
/// strings with the controller's firmware prefix and version. Each change in the Bluetooth
/// connection state raises a notification for one resource-named property.
/// </summary>
internal class DualSenseItem : ControllerFwItem
{
    public override string FwVersionText =>
        $"{LocalizedStrings.GetString(StringResources.LookupString(19293))}{StringResources.LookupString(17185)}{Controller.FwPrefix}{StringResources.LookupString(31146)}{Controller.FwVersion.ToString(StringResources.LookupString(17199))}";

    public DualSenseItem(DualSenseFirmwareUpdater updater) : base(updater)
    {
        BindingHelpers.WhenChanged(Controller, controller => controller.IsConnectedWithBluetooth, OnConnectedWithBluetoothChanged);
    }

    private void OnConnectedWithBluetoothChanged(ControllerDevice controller)
    {
        OnPropertyChanged(StringResources.LookupString(19979));
    }
}
