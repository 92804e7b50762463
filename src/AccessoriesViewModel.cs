/*
 * Keeps a collection of accessory panel view models in step with the controller manager's device
 * list. It also exposes commands for dialogs, the support page and system settings. Each change to
 * the Controllers collection reruns UpdateDeviceList, and so does each firmware update that
 * reaches Failed. That method strips the filler panels, drops panels whose device is gone, rebinds
 * or adds panels for the current devices, then pads the list again. The how-to-connect dialog is
 * kept in a field so that a new panel or the close command can hide it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.Windows.ApplicationModel.Resources;
using NorraLix;
using NorraLix.View.Accessories;
using Windows.System;

internal class AccessoriesViewModel : ContentViewModel
{
    private ControllerManager? _controllerManager;
    private readonly ObservableCollection<DisposableComponent> _accessoryPanelViewModels;
    private bool _isAccessoryListEmpty;
    private readonly RelayCommand _aboutThisApp;
    private readonly RelayCommand _appDataSettings;
    private readonly RelayCommand _goToSupportPage;
    private readonly RelayCommand _showHowToConnectDialog;
    private readonly RelayCommand _closeHowToConnectDialog;
    private readonly RelayCommand _goToBluetoothSettings;
    private readonly RelayCommand _pairMultipleDevices;
    /// <summary>
    /// Replaced on each ShowHowToConnectDialogAction call and never cleared; UpdateDeviceList and
    /// CloseHowToConnectDialogAction read it to hide the dialog.
    /// </summary>
    private HowToConnectDialog? _howToConnectDialog;

    public ObservableCollection<DisposableComponent> AccessoryPanelViewModels => _accessoryPanelViewModels;

    public bool IsAccessoryListEmpty
    {
        get => _isAccessoryListEmpty;
        private set => SetField(ref _isAccessoryListEmpty, value);
    }

    public RelayCommand AboutThisApp => _aboutThisApp;

    public RelayCommand AppDataSettings => _appDataSettings;

    public RelayCommand GoToSupportPage => _goToSupportPage;

    public RelayCommand ShowHowToConnectDialog => _showHowToConnectDialog;

    public RelayCommand CloseHowToConnectDialog => _closeHowToConnectDialog;

    public RelayCommand GoToBluetoothSettings => _goToBluetoothSettings;

    public RelayCommand PairMultipleDevices => _pairMultipleDevices;

    public AccessoriesViewModel(ControllerManager controllerManager)
    {
        _accessoryPanelViewModels = [];
        _isAccessoryListEmpty = true;

        _controllerManager = controllerManager;
        // The constructor does not call UpdateDeviceList itself, so panels first appear on the
        // first change to Controllers.
        _controllerManager.Controllers.CollectionChanged += DeviceList_CollectionChanged;
        _aboutThisApp = new RelayCommand(() =>
        {
            AboutAppDialog aboutAppDialog = new()
            {
                XamlRoot = App.MainWindow!.Content.XamlRoot,
                PrimaryButtonText = new ResourceLoader().GetString("AboutAppDialog_PrimaryButtonText")
            };
            // The ShowAsync task is discarded, so the command returns while the dialog is still
            // open.
            _ = aboutAppDialog.ShowAsync();
        });
        _appDataSettings = new RelayCommand(() =>
            (Application.Current.Resources[StringResources.LookupString(30752)] as MainViewModel)!.ShowCollectedData());
        _goToSupportPage = new RelayCommand(async () => await Launcher.LaunchUriAsync(new Uri(AppPaths.SupportPageUrl)));
        _showHowToConnectDialog = new RelayCommand(ShowHowToConnectDialogAction);
        _closeHowToConnectDialog = new RelayCommand(CloseHowToConnectDialogAction);
        _goToBluetoothSettings = new RelayCommand(async () => await Launcher.LaunchUriAsync(new Uri(StringResources.LookupString(30779))));
        _pairMultipleDevices = new RelayCommand(async () => await Launcher.LaunchUriAsync(new Uri(AppPaths.PairMultipleDevicesUrl)));
    }

    private void DeviceList_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        UpdateDeviceList();
    }

    private void UpdateDeviceList()
    {
        bool newPanelAdded = false;
        var currentDeviceList = _controllerManager!.Controllers;
        // This pass removes every ErasableItem and HowToConnectPanel left by earlier padding, so
        // the padding step always starts from device panels alone and fillers never pile up.
        // Walking backwards keeps the indexes of unvisited items valid after RemoveAt.
        for (int i = _accessoryPanelViewModels.Count - 1; i >= 0; --i)
        {
            if ((_accessoryPanelViewModels[i] is not ErasableItem) &&
                (_accessoryPanelViewModels[i] is not HowToConnectPanel))
            {
                continue;
            }

            _accessoryPanelViewModels.RemoveAt(i);
        }

        // A panel is dropped only when its device has left the list and the panel reports
        // Erasable. Dispose runs before the panel leaves the collection.
        for (int i = _accessoryPanelViewModels.Count - 1; i >= 0; --i)
        {
            if (_accessoryPanelViewModels[i].Device is not ControllerDevice model)
            {
                continue;
            }

            if (!currentDeviceList.Contains(model) &&
                _accessoryPanelViewModels[i].Erasable)
            {
                _accessoryPanelViewModels[i].Dispose();
                _accessoryPanelViewModels.RemoveAt(i);
            }
        }

        // A device whose exact object already has a panel is skipped. Otherwise a panel whose
        // device has the same UniqId bytes counts as the same accessory seen again. Its old device
        // is disconnected, the panel is switched to the new object, and Edge items are refreshed.
        // A new panel is created only when no match exists.
        foreach (var device in currentDeviceList)
        {
            if (_accessoryPanelViewModels.Any((fc) => fc.Device == device))
            {
                continue;
            }

            var accessory = _accessoryPanelViewModels.FirstOrDefault((fc) =>
                fc.Device is ControllerDevice other && other.UniqId.SequenceEqual(device.UniqId));
            if (accessory is not null)
            {
                accessory.Device.Disconnect();
                (accessory as ControllerFwItem)!.OnControllerChanged(device);
                if (accessory is DualSenseEdgeItem edgeItem)
                {
                    edgeItem.Refresh();
                }
            }
            else
            {
                newPanelAdded = true;
                // DualSenseFirmwareUpdater devices get a DualSenseItem and BluetoothController
                // devices get a DualSenseEdgeItem. Adding an Edge item also shows the welcome flow
                // while the app settings say it is not yet completed.
                if (device is DualSenseFirmwareUpdater dualSense)
                {
                    _accessoryPanelViewModels.Add(new DualSenseItem(dualSense));
                }
                else if (device is BluetoothController controller)
                {
                    _accessoryPanelViewModels.Add(new DualSenseEdgeItem(controller));
                    MainViewModel mainViewModel = (Application.Current.Resources[StringResources.LookupString(31403)] as MainViewModel)!;
                    if (!mainViewModel.AppCore.AppSettings.IsCompletedEdgeWelcomeFlow)
                    {
                        mainViewModel.ShowWelcome();
                    }
                }
                // The panel just added is the last item, so its updater is the one watched. A
                // change of FwUpdateState to Failed reruns this method through
                // OnFwUpdateStateChanged.
                FirmwareUpdater firmwareUpdater = (_accessoryPanelViewModels.Last() as ControllerFwItem)!.ControllerFwUpdater;
                BindingHelpers.WhenChanged(firmwareUpdater, (updater) => updater.FwUpdateState, OnFwUpdateStateChanged);
            }
        }
        SetIfAccessoryListIsEmptyHelper();
        // Only a newly added panel hides the dialog; rebinding an existing panel leaves it open.
        if (newPanelAdded && _howToConnectDialog is not null)
        {
            _howToConnectDialog.Hide();
        }
    }

    private void SetIfAccessoryListIsEmptyHelper()
    {
        // Pads the device panels with fillers. One panel gets a HowToConnectPanel and an
        // ErasableItem, for three items. Two panels get the same pair, for four. Three get one
        // HowToConnectPanel, for four. Four or more get nothing, and an empty list only sets the
        // flag to true.
        if (_accessoryPanelViewModels.Count <= 0)
        {
            IsAccessoryListEmpty = true;
        }
        else
        {
            IsAccessoryListEmpty = false;
            if (_accessoryPanelViewModels.Count == 1)
            {
                _accessoryPanelViewModels.Add(new HowToConnectPanel(ShowHowToConnectDialog, GoToBluetoothSettings));
                _accessoryPanelViewModels.Add(new ErasableItem());
            }
            else if (_accessoryPanelViewModels.Count == 2)
            {
                _accessoryPanelViewModels.Add(new HowToConnectPanel(ShowHowToConnectDialog, GoToBluetoothSettings));
                _accessoryPanelViewModels.Add(new ErasableItem());
            }
            else if (_accessoryPanelViewModels.Count == 3)
            {
                _accessoryPanelViewModels.Add(new HowToConnectPanel(ShowHowToConnectDialog, GoToBluetoothSettings));
            }
        }
    }

    private void OnFwUpdateStateChanged(FirmwareUpdater updater)
    {
        // Other states are ignored, so only a failed update forces a rebuild.
        if (updater.FwUpdateState == FwUpdateState.Failed)
        {
            UpdateDeviceList();
        }
    }

    private async void ShowHowToConnectDialogAction()
    {
        // A new dialog is built on every call. With DataContext set to this, its bindings resolve
        // against this view model's commands.
        _howToConnectDialog = new HowToConnectDialog()
        {
            DataContext = this,
            XamlRoot = App.MainWindow!.Content.XamlRoot
        };
        await _howToConnectDialog.ShowAsync();
    }

    private void CloseHowToConnectDialogAction()
    {
        // Does nothing if the dialog has never been shown.
        if (_howToConnectDialog is not null)
        {
            _howToConnectDialog.Hide();
        }
    }
}
