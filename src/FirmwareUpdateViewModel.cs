internal class FirmwareUpdateViewModel : NotifyPropertyChangedBase
{
    public FirmwareUpdater ControllerFwUpdater { get; private set; }

    public int Progress => (int)ControllerFwUpdater.UpdateProgress;

    //Close Button
    public RelayCommand Close { get; set; }
    public RelayCommand CloseCommand { get => Close; set => Close = value; }

    public FirmwareUpdateViewModel(FirmwareUpdater vm)
    {
        ControllerFwUpdater = vm;

        BindingHelpers.WhenChanged(vm, model => model.UpdateProgress, OnUpdateProgressChanged);
    }

    private void OnUpdateProgressChanged(FirmwareUpdater model)
    {
        OnPropertyChanged(nameof(Progress));
    }
}
