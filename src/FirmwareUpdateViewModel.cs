/// <summary>
/// Wraps a firmware updater for the update view. Progress truncates UpdateProgress to an int, and
/// every change to UpdateProgress raises a notification for Progress so bound controls refresh.
/// </summary>
internal class FirmwareUpdateViewModel : NotifyPropertyChangedBase
{
    public FirmwareUpdater ControllerFwUpdater { get; private set; }

    public int Progress => (int)ControllerFwUpdater.UpdateProgress;

    //Close Button
    public RelayCommand Close { get; set; }

    public FirmwareUpdateViewModel(FirmwareUpdater updater)
    {
        ControllerFwUpdater = updater;

        BindingHelpers.WhenChanged(updater, model => model.UpdateProgress, OnUpdateProgressChanged);
    }

    private void OnUpdateProgressChanged(FirmwareUpdater model)
    {
        OnPropertyChanged(nameof(Progress));
    }
}
