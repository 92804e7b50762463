/*
 * Keeps an observable list of connected controllers in step with device values that are read once,
 * when the manager is built. The constructor stores one value per player slot, captures the
 * constructing thread's DispatcherQueue and starts a repeating one-second timer. Each tick posts
 * renew_controller_devices back to that queue, so the collection changes only on that thread. Each
 * pass refreshes every listed controller and drops the disconnected ones, then adds a controller
 * for each accepted device value not yet listed. Refresh runs the same pass at once on the
 * caller's thread.
 */
using Microsoft.UI.Dispatching;
using NorraLix;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;

internal class ControllerManager : NotifyPropertyChangedBase
{
    /// <summary>
    /// Slot i holds the value returned for player i + 1. Only the constructor writes it, so every
    /// pass checks the same values.
    /// </summary>
    private int[] controller_devices;

    public ObservableCollection<ControllerDevice> Controllers => _controllers;
    private readonly ObservableCollection<ControllerDevice> _controllers;

    private Timer refreshTimer;

    /// <summary>
    /// Elapsed is raised on a thread-pool thread, so each tick goes through this queue instead of
    /// touching the collection directly.
    /// </summary>
    DispatcherQueue dispatcherQueue;

    private static ControllerManager sharedManager;

    /// <summary>
    /// The one manager of the app, made on first use on the calling thread (the UI thread).
    /// </summary>
    public static ControllerManager GetSharedManager() => sharedManager ??= new ControllerManager();

    public void Refresh() => renew_controller_devices();

    public ControllerManager()
    {
        controller_devices = new int[Constants.MAX_PLAYER_COUNT];

        _controllers = new ObservableCollection<ControllerDevice>();

        for( int i = 0; i < Constants.MAX_PLAYER_COUNT; i ++ )
        {
            controller_devices[ i ] = DeviceOperator.GetControllerByPlayerIndex(i + 1);
        }

        this.dispatcherQueue = DispatcherQueue.GetForCurrentThread();

        refreshTimer = new Timer(1000);
        refreshTimer.Elapsed += refreshTimer_Elapsed;
        refreshTimer.AutoReset = true;
        refreshTimer.Start();
        
        return;
    }


    private void renew_controller_devices()
    {
        var app = Microsoft.UI.Xaml.Application.Current;

        // With no current Application, or with a resource that is not a MainViewModel, the pass
        // returns without changing the list.
        var mainViewModel = (app == null ? null : app.Resources[StringResources.LookupString(32231)]) as MainViewModel;

        if (mainViewModel == null) return;

        if (mainViewModel.AppCore.AppSettings.IsAnsweredDataCollection == false) return;

        // Walks backwards so that a removal does not shift entries still to be visited. Each
        // controller is refreshed before IsConnected is read.
        for (int i = Controllers.Count -1; i >= 0; i--)
        {
            var controller = Controllers[i];

            controller.Refresh();

            if (controller.IsConnected == false)
            {
                _controllers.Remove(controller);
            }
        }

        for (int i = 0; i < controller_devices.Length; i++)
        {
            var path = controller_devices[i];

            if (DeviceOperator.CheckController(path) == true)
            {
                // Matching on Common.GetPath of each listed device keeps a value that is already
                // present from being added twice.
                if (Controllers.Any(x => Common.GetPath(x.Device) == path) == false)
                {
                    ControllerDevice controller = null;

                    // Platform 0 is created as a DualSense and 1 as a DualSense Edge. Any other
                    // value is ignored and no controller is added.
                    if (Common.GetPlatform(path) == 0)
                    {
                        controller = new DualSenseFirmwareUpdater( path, i + 1);
                    }
                    else if (Common.GetPlatform(path) == 1)
                    {
                        controller = new BluetoothController( path, i + 1);
                    }

                    if (controller != null)
                    {
                        controller.Refresh();
                        _controllers.Add(controller);
                    }
                }
            }
        }

        return;
    }

    private void refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // A false result from TryEnqueue is ignored, so that tick simply runs no pass.
        dispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, OnRefreshDispatched);

        return;
    }
    private void OnRefreshDispatched()
    {
        renew_controller_devices();

        return;
    }
}
