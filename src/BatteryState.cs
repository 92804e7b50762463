/// <summary>
/// Power state of a controller's battery, in the order the controller reports it; any other value
/// shows the unknown-battery icon.
/// </summary>
internal enum BatteryState
{
    Discharging,
    Charging,
    Complete
}
