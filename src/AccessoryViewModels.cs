internal class ErasableItem : DisposableComponent
{
    public override bool Erasable => true;
}

/// <summary>
/// Erasable like ErasableItem, and also holds the commands that open the connection guide and the
/// Bluetooth settings.
/// </summary>
internal class HowToConnectPanel : DisposableComponent
{
    private readonly RelayCommand showHowToConnectDialog;
    private readonly RelayCommand goToBluetoothSettings;
    public RelayCommand ShowHowToConnectDialog => showHowToConnectDialog;
    public RelayCommand GoToBluetoothSettings => goToBluetoothSettings;
    public override bool Erasable => true;

    /// <summary>
    /// Both commands are stored as given and never replaced after construction.
    /// </summary>
    public HowToConnectPanel(RelayCommand showHowToConnectDialog, RelayCommand goToBluetoothSettings)
    {
        this.showHowToConnectDialog = showHowToConnectDialog;
        this.goToBluetoothSettings = goToBluetoothSettings;
    }
}
