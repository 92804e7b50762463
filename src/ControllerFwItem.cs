/*
 * Backs one controller's entry in a firmware update list, turning the wrapped ControllerDevice's
 * battery, connection and firmware version into icons, readiness flags and guide text for binding.
 * The controller lives in the inherited Device property, and a FirmwareUpdater built for it
 * supplies the view model the update dialog binds to. The constructor and OnControllerChanged
 * subscribe to controller property changes and raise the matching notifications. The FwUpdate
 * command goes through RequestUpdate to UpdateAsync, which starts the updater in the background
 * and shows the dialog. ShowConfirmDialogAsync then refreshes the app's controllers once the
 * dialog closes, depending on the updater's final state.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using NorraLix;
using NorraLix.View.Accessories;
using System;
using System.Threading.Tasks;

/// <summary>
/// 控制器固件更新项
/// </summary>
internal class ControllerFwItem : DisposableComponent
{
    #region Fields

    /// <summary>
    /// Set to null by Dispose; ShowConfirmDialogAsync checks for null to tell that the item was
    /// disposed.
    /// </summary>
    private FirmwareUpdater _controllerFwUpdater;

    private FirmwareUpdateViewModel _viewModel;

    private readonly String _fwVersionText;

    #endregion Fields

    #region Properties

    /// <summary>
    /// The item may be removed only while no update is in progress.
    /// </summary>
    public override Boolean Erasable
        => ControllerFwUpdater.FwUpdateState != FwUpdateState.Updating;

    public FirmwareUpdater ControllerFwUpdater
    {
        get => _controllerFwUpdater;
        protected set => _controllerFwUpdater = value;
    }

    /// <summary>
    /// 获取当前Controller
    /// </summary>
    public ControllerDevice Controller
        => Device as ControllerDevice;

    public BitmapImage UserIcon
    {
        get
        {
            // ProductType 1, 2 and 3 each pick their own resource key; any other value falls back
            // to the playstation_controller image.
            if (Controller.ProductType == 1)
                return (BitmapImage)App.Current.Resources["edge_controller"];
            else if (Controller.ProductType == 2)
                return (BitmapImage)App.Current.Resources["dualSense_controller"];
            else if (Controller.ProductType == 3)
                return (BitmapImage)App.Current.Resources["dualsense_dash"];
            return (BitmapImage)App.Current.Resources["playstation_controller"];
        }
    }

    public BitmapImage BatteryIcon
    {
        get
        {
            if (Controller.BatteryState == BatteryState.Charging)
            {
                // Bounds are inclusive and checked in ascending order, so a charging level of 50
                // fails the first test (50 > 46), passes the second (50 <= 66) and yields
                // battery_charging1_icon.
                if (Controller.BatteryLevel <= 46)
                    return (BitmapImage)App.Current.Resources["battery_charging0_icon"];
                else if (Controller.BatteryLevel <= 66)
                    return (BitmapImage)App.Current.Resources["battery_charging1_icon"];
                else if (Controller.BatteryLevel <= 102)
                    return (BitmapImage)App.Current.Resources["battery_charging2_icon"];
                else
                    return (BitmapImage)App.Current.Resources["battery_charging3_icon"];
            }
            else if (Controller.BatteryState == BatteryState.Discharging)
            {
                // The discharging scale has a lower first bound than the charging one: a level of
                // 29 maps to discharging0, while 30 maps to discharging1.
                if (Controller.BatteryLevel <= 29)
                    return (BitmapImage)App.Current.Resources["battery_discharging0_icon"];
                else if (Controller.BatteryLevel <= 66)
                    return (BitmapImage)App.Current.Resources["battery_discharging1_icon"];
                else if (Controller.BatteryLevel <= 102)
                    return (BitmapImage)App.Current.Resources["battery_discharging2_icon"];
                else
                    return (BitmapImage)App.Current.Resources["battery_discharging3_icon"];
            }
            else if (Controller.BatteryState == BatteryState.Complete)
                return (BitmapImage)App.Current.Resources["battery_fullOK_icon"];
            else
                return (BitmapImage)App.Current.Resources["battery_x_icon"];
        }
    }

    public virtual String FwVersionText
        => _fwVersionText;

    /// <summary>
    /// Compares against the firmware slot chosen by the controller's type. The enum value must be a
    /// valid index into FirmwareLoader.Slots.
    /// </summary>
    public bool UpToDate
        => Controller.FwVersion >= FirmwareLoader.Slots[(Int32)Controller.ControllerType].Version;

    /// <summary>
    /// Ready only when the firmware is behind, the battery level is strictly above
    /// AppPaths.LowBatteryLevel, and the link is not Bluetooth alone; a controller on both USB and
    /// Bluetooth still qualifies.
    /// </summary>
    public bool IsUpdateReady
        => !UpToDate
        && AppPaths.LowBatteryLevel < Controller.BatteryLevel
        && (!Controller.IsConnectedWithBluetooth || Controller.IsConnectedWithUSB);

    /// <summary>
    /// Mirrors the IsUpdateReady checks to explain why an outdated controller is not ready. A
    /// Bluetooth-only link is reported before low battery, so only one message shows at a time; it
    /// is empty when the firmware is current or the update can proceed.
    /// </summary>
    public String GuideMessage
    {
        get
        {
            if (UpToDate)
                return "";

            if (!Controller.IsConnectedWithUSB && Controller.IsConnectedWithBluetooth)
                return "ControllerFw_Guide_Message_USB".GetLocalized();

            if (AppPaths.LowBatteryLevel >= Controller.BatteryLevel)
                return "ControllerFw_Guide_Message_Lastest".GetLocalized();

            return "";
        }
    }

    /// <summary>
    /// Uses the same version comparison as UpToDate, so the Ready text appears exactly when
    /// UpToDate is true.
    /// </summary>
    public String AvailableText
        => Controller.FwVersion >= FirmwareLoader.Slots[(Int32)Controller.ControllerType].Version
        ? "ControllerFw_Guide_Ready".GetLocalized()
        : "ControllerFw_Guide_Available".GetLocalized();

    #endregion Properties

    /// <summary>
    /// Device must be assigned first, because Controller and the WhenChanged subscriptions below
    /// read it.
    /// </summary>
    public ControllerFwItem(ControllerDevice controller)
    {
        Device = controller;
        ControllerFwUpdater = new FirmwareUpdater(controller);
        _viewModel = ControllerFwUpdater.ViewModel;
        FwUpdate = new RelayCommand(RequestUpdate);

        // Battery level feeds the icon, readiness and guide; battery state affects only the icon;
        // the Bluetooth flag affects the controller binding, readiness and guide.
        BindingHelpers.WhenChanged(Controller, c => c.BatteryLevel, _ =>
        {
            OnPropertyChanged(nameof(BatteryIcon));
            OnPropertyChanged(nameof(IsUpdateReady));
            OnPropertyChanged(nameof(GuideMessage));
        });
        BindingHelpers.WhenChanged(Controller, c => c.BatteryState, _ =>
        {
            OnPropertyChanged(nameof(BatteryIcon));
        });
        BindingHelpers.WhenChanged(Controller, c => c.IsConnectedWithBluetooth, _ =>
        {
            OnPropertyChanged(nameof(Controller));
            OnPropertyChanged(nameof(IsUpdateReady));
            OnPropertyChanged(nameof(GuideMessage));
        });
    }

    /// <summary>
    /// Clearing the updater after base disposal sends any later ShowConfirmDialogAsync down its
    /// refresh-and-return path.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
        base.Dispose(disposing);
        ControllerFwUpdater = null;
    }

    /// <summary>
    /// Moves the item to a new controller object: it subscribes to the new device, reattaches the
    /// existing updater, then raises change notifications for every derived property so bindings
    /// re-read the new values.
    /// </summary>
    public void OnControllerChanged(ControllerDevice controller)
    {
        Device = controller;

        BindingHelpers.WhenChanged(Controller, c => c.BatteryLevel, _ =>
        {
            OnPropertyChanged(nameof(BatteryIcon));
            OnPropertyChanged(nameof(IsUpdateReady));
            OnPropertyChanged(nameof(GuideMessage));
        });
        BindingHelpers.WhenChanged(Controller, c => c.BatteryState, _ =>
        {
            OnPropertyChanged(nameof(BatteryIcon));
        });
        BindingHelpers.WhenChanged(Controller, c => c.IsConnectedWithBluetooth, _ =>
        {
            OnPropertyChanged(nameof(Controller));
            OnPropertyChanged(nameof(IsUpdateReady));
            OnPropertyChanged(nameof(GuideMessage));
        });

        ControllerFwUpdater.AttachController(controller);

        OnPropertyChanged(nameof(Controller));
        OnPropertyChanged(nameof(UserIcon));
        OnPropertyChanged(nameof(BatteryIcon));
        OnPropertyChanged(nameof(UpToDate));
        OnPropertyChanged(nameof(FwVersionText));
        OnPropertyChanged(nameof(GuideMessage));
        OnPropertyChanged(nameof(IsUpdateReady));
        OnPropertyChanged(nameof(AvailableText));
        OnPropertyChanged(nameof(Erasable));
    }

    /// <summary>
    /// The dialog is told whether the controller is a BluetoothController, and its Close command
    /// hides it.
    /// </summary>
    protected async Task UpdateAsync()
    {
        var dialog = new ControllerFwUpdaterDialog(Controller is BluetoothController)
        {
            DataContext = _viewModel,
            XamlRoot = App.MainWindow.Content.XamlRoot
        };
        _viewModel.Close = new RelayCommand(dialog.Hide);
        // Gives the updater a delegate that shows the same dialog again through the confirm path.
        ControllerFwUpdater.ShowDialogAction = async () => await ShowConfirmDialogAsync(dialog);
        // The update runs on the thread pool without being awaited, so the dialog can be shown
        // while it proceeds.
        _ = Task.Run(ControllerFwUpdater.RunUpdateAsync);

        await ShowConfirmDialogAsync(dialog);
    }

    /// <summary>
    /// Runs after the dialog closes. The app's controllers are refreshed when the updater is gone,
    /// or when the update finished or is waiting for the controller to reconnect.
    /// </summary>
    public async Task ShowConfirmDialogAsync(ContentDialog dialog)
    {
        await dialog.ShowAsync();

        if (ControllerFwUpdater is null)
        {
            App.RefreshControllers();
            return;
        }

        if (ControllerFwUpdater.FwUpdateState == FwUpdateState.Complete
            || ControllerFwUpdater.FwUpdateState == FwUpdateState.WaitingRecconection)
            App.RefreshControllers();
    }

    /// <summary>
    /// Bridges the command's synchronous Action to the asynchronous update flow.
    /// </summary>
    private async void RequestUpdate()
    {
        await UpdateAsync();
    }
}
