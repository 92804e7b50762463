internal class ErasableItem : DisposableComponent
{
    public override bool Erasable => true;
}

/// <summary>
/// Erasable like ErasableItem, and also holds the commands that open and close the connection
/// guide.
/// </summary>
internal class HowToConnectPanel : DisposableComponent
{
    private readonly RelayCommand showHowToConnectDialog;
    private readonly RelayCommand closeHowToConnectDialog;
    public RelayCommand ShowHowToConnectDialog => showHowToConnectDialog;
    public RelayCommand CloseHowToConnectDialog => closeHowToConnectDialog;
    public override bool Erasable => true;

    /// <summary>
    /// Both commands are stored as given and never replaced after construction.
    /// </summary>
    public HowToConnectPanel(RelayCommand showHowToConnectDialog, RelayCommand closeHowToConnectDialog)
    {
        this.showHowToConnectDialog = showHowToConnectDialog;
        this.closeHowToConnectDialog = closeHowToConnectDialog;
    }
}
