/*
 * Runs a firmware update on a controller in four stages: begin, block-by-block write, end, then
 * restart and wait for the device to come back. RunUpdateAsync calls the stages in that order and
 * stops at the first failure. A failure goes through SetFwUpdateError, which builds an Error,
 * reports it and sets the state to Failed. Each stage writes one telemetry record. State, progress
 * and error notifications are posted to the dispatcher queue captured at construction. The shared
 * Pause flag holds or stops the progress ticker, the block writes and the restart wait.
 */
using Microsoft.UI.Dispatching;
using NorraLix;
using NorraLix.Model;
using NorraLix.Utils;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


internal class FirmwareUpdater : NotifyPropertyChangedBase
{
    #region Variables
    public ControllerDevice? TargetController { get; set; }
    public FirmwareUpdateViewModel ViewModel { get; }
    public Func<Task> ShowDialogAction { get; set; }

    #region Firmware Updating
    /// <summary>
    /// fwBin and bundledVersion come from the FirmwareLoader slot for the controller type.
    /// previousVersion is taken at the start of a run and compared after reconnect.
    /// deviceReconnected is set only by RestartDevice.
    /// </summary>
    byte[]? fwBin;
    int previousVersion;
    int bundledVersion;
    bool deviceReconnected;

    FwUpdateState fwUpdateState;
    public FwUpdateState FwUpdateState
    {
        get => fwUpdateState;
        private set
        {
            // The field is only assigned when the dispatcher runs the queued SetField, so reading
            // the getter right after setting can still return the old state. The TryEnqueue result
            // is discarded.
            _ = DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () => SetField(ref fwUpdateState, value, StringResources.LookupString(32024)));
        }
    }
    float updateProgress;
    public float UpdateProgress
    {
        get => updateProgress;
        private set
        {
            // The value is kept at once, so each increment reads the one before it; only the
            // change notification waits for the dispatcher thread.
            updateProgress = value;
            _ = DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () => OnPropertyChanged(StringResources.LookupString(32042)));
        }
    }

    Error? error;
    public Error? Error
    {
        get => error;
        set
        {
            // Same deferred storage as FwUpdateState: Error reads back the new value only after
            // the dispatcher runs the work item.
            _ = DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Normal, () => SetField(ref error, value, StringResources.LookupString(32059)));
        }
    }

    /// <summary>
    /// Taken from GetForCurrentThread in the constructor, so the updater must be built on a thread
    /// that has a dispatcher queue; every property setter posts through it.
    /// </summary>
    private readonly Microsoft.UI.Dispatching.DispatcherQueue DispatcherQueue;
    /// <summary>
    /// When set, MonitorProgress stops for good, the block loop and restart wait spin until it
    /// clears, and SetFwUpdateError returns null without changing state.
    /// </summary>
    public bool Pause { get; set; }
    #endregion

    /// <summary>
    /// statusReporter gets one record per stage from RunUpdateAsync; errorContext gets the code and
    /// message text on each failure.
    /// </summary>
    public ProfileTelemetryWriter statusReporter = new();
    public SwitchProfileHandler errorContext = new();

    #endregion

    public FirmwareUpdater(ControllerDevice? controller)
    {
        TargetController = controller;

        // The slot is picked by the numeric value of ControllerType, and its version and binary
        // are both read from it.
        bundledVersion = FirmwareLoader.Slots[(int)controller.ControllerType].Version;
        fwBin = FirmwareLoader.Slots[(int)controller.ControllerType].Binary;

        DispatcherQueue = DispatcherQueue.GetForCurrentThread();
        ViewModel = new FirmwareUpdateViewModel(this);
    }

    #region Suface Commnucation
    public void CloseDevice()
    {
        // Does nothing when no controller is attached, for example after DetachController or
        // during RestartDevice.
        if (TargetController != null)
        {
            TargetController.Device.Close();
        }
    }

    public void DetachController()
    {
        FwUpdateState = FwUpdateState.Idle;
        TargetController = null;
    }

    /// <summary>
    /// Only fills an empty slot, so a second attach while a controller is held is ignored.
    /// RestartDevice nulls TargetController so the reconnected controller can land here.
    /// </summary>
    public void AttachController(ControllerDevice? controller)
    {
        if (TargetController == null)
            TargetController = controller;
    }
    #endregion

    #region Private Method
    /// <summary>
    /// Adds a fixed step after each delay until progress passes the ArrayStore limit or Pause is
    /// set. It runs alongside SendFwBinaryData, which also adds to UpdateProgress.
    /// </summary>
    private async void MonitorProgress()
    {
        while (UpdateProgress <= ArrayStore.GetFloat(6) && !Pause)
        {
            await Task.Delay(ArrayStore.GetInt(208));
            UpdateProgress += ArrayStore.GetFloat(5);
        }
    }

    private int PrepareUpdate()
    {
        // Passes a reference to the first byte, so the device reads the bundled binary from the
        // start of the array.
        return TargetController.Device.BeginFirmwareUpdate(ref fwBin[0]);
    }

    private (int, int) SendFwBinaryData()
    {
        int count = 0;
        // The offset grows by a block size from ArrayStore. If that size were 4 and the binary 10
        // bytes long, writes would start at 0, 4 and 8, giving count 3.
        for (int offset = 0; offset < fwBin.Length; offset += ArrayStore.GetInt(179))
        {
            while (Pause)
            {
                Thread.Sleep(ArrayStore.GetInt(37));
            }

            int ret = TargetController.Device.WriteFirmwareBlock(ref fwBin[offset]);
            if (ret < 0)
            {
                // Returns the device's negative code along with the number of blocks already
                // written, which RunUpdateAsync stores as the transfer event count.
                return (ret, count);
            }

            UpdateProgress += ArrayStore.GetFloat(1);
            count++;
            Thread.Sleep(ArrayStore.GetInt(46));
        }
        return (0, count);
    }

    private int FinishUpdate()
    {
        return TargetController.Device.EndFirmwareUpdate();
    }

    private async Task<int> RestartDevice()
    {
        while (Pause)
        {
            Thread.Sleep(ArrayStore.GetInt(46));
        }

        // The index is saved before TargetController is nulled; a reconnected controller counts
        // only if its ConnectionIndex is larger.
        int index = TargetController.ConnectionIndex;
        int ret = TargetController.Device.Close();
        TargetController = null;
        if (ret < 0)
        {
            return ret;
        }

        await Task.Delay(ArrayStore.GetInt(204));

        using (var cts = new CancellationTokenSource())
        {
            cts.CancelAfter(ArrayStore.GetInt(209));
            // The token given to Task.Run only matters before the delegate starts. The loop checks
            // IsCancellationRequested itself after each poll delay, so the timeout is noticed
            // within one poll.
            ret = await Task.Run(async () =>
            {
                while (true)
                {
                    await Task.Delay(ArrayStore.GetInt(37));
                    if (TargetController != null && index < TargetController.ConnectionIndex)
                    {
                        deviceReconnected = true;
                        return 0;
                    }

                    if (cts.Token.IsCancellationRequested)
                    {
                        // Timeout with no reconnect gives ErrorCode16, which is not negative: the
                        // checks below then return 0, so the written update still counts as done.
                        // deviceReconnected is never cleared, though: after a reconnect in an
                        // earlier run of this updater, a timeout reads the version of
                        // TargetController, which is null here.
                        return ErrorCodes.ErrorCode16;
                    }
                }
            }, cts.Token);
        }

        if (ret < 0)
        {
            return ret;
        }

        // After a reconnect the new version must be higher. If previousVersion is 5, a device
        // reporting 5 gives ErrorCode13, while 6 gives 0.
        if (!deviceReconnected || TargetController.Device.FirmwareVersion > previousVersion)
        {
            return 0;
        }
        return ErrorCodes.ErrorCode13;
    }

    /// <summary>
    /// Returns null and does nothing while paused, so RunUpdateAsync then logs a null lastError but
    /// still stops. Otherwise it picks the error code from the controller's state.
    /// </summary>
    private Error? SetFwUpdateError(int errorCode)
    {
        if (Pause)
        {
            return null;
        }

        Thread.Sleep(ArrayStore.GetInt(37));

        Error? error = null;
        if (TargetController == null)
        {
            // The passed code is replaced here. A Close failure in RestartDevice happens after
            // TargetController is nulled, so it is reported as ErrorCode14.
            errorCode = ErrorCodes.ErrorCode14;
            error = new(Error.ErrorDictionary[errorCode],
                LocalizedStrings.GetString(StringResources.LookupString(32753)),
                false);
        }
        else if (!TargetController.IsConnected)
        {
            errorCode = ErrorCodes.ErrorCode16;
            error = new(Error.ErrorDictionary[errorCode],
                LocalizedStrings.GetString(StringResources.LookupString(32651)),
                false);
        }
        else
        {
            error = new(Error.ErrorDictionary[errorCode],
                LocalizedStrings.GetString(StringResources.LookupString(32753)),
                false);
            // The device is closed only when a controller is still attached and connected.
            CloseDevice();
        }

        SwitchProfileHandler.SwitchProfileTexts texts = default;
        texts.ProfileNameFrom = errorCode.ToString(StringResources.LookupString(32701));
        texts.ProfileNameTo = error.Message;
        texts.DialogTitle = StringResources.LookupString(31831);
        texts.DialogMessage = "";
        errorContext.Report(texts);

        Error = error;
        DebugLog.OutLog(StringResources.LookupString(31921));
        FwUpdateState = FwUpdateState.Failed;
        return error;
    }
    #endregion

    #region Public Method
    /// <summary>
    /// Runs the four stages in order with progress updates between them. Begin, write and end fail
    /// only on negative codes, but the restart stage fails on any nonzero code. Each stage writes
    /// its telemetry record before moving on or returning.
    /// </summary>
    public async Task RunUpdateAsync()
    {
        FwUpdateState = FwUpdateState.Updating;
        Pause = false;
        UpdateProgress = ArrayStore.GetFloat(2);
        previousVersion = TargetController.FwVersion;

        ProfileTelemetryWriter.ProfileRecord record = default;
        if (TargetController.Device.IsWirelessConnection)
        {
            record.titleText = StringResources.LookupString(32197);
        }
        else if (TargetController.Device.IsWiredConnection)
        {
            record.titleText = StringResources.LookupString(32192);
        }
        else
        {
            record.titleText = "";
        }

        if (!TargetController.Device.IsSimulated)
        {
            record.detailText = TelemetryManager.AppId;
        }
        else
        {
            record.detailText = "";
        }
        record.firstCount = previousVersion;
        record.secondCount = bundledVersion;
        record.category = ProfileTelemetryWriter.ProfileCategory.Prepare;
        record.eventCount = 0;

        // The progress ticker starts before the device is asked to begin, so progress moves during
        // the prepare call.
        new Task(MonitorProgress).Start();

        int ret = PrepareUpdate();
        if (ret < 0)
        {
            record.lastError = SetFwUpdateError(ret);
            DebugLog.OutLog(StringResources.LookupString(32203));
            statusReporter.Write(record);
            return;
        }
        record.lastError = null;
        DebugLog.OutLog(StringResources.LookupString(32234));
        statusReporter.Write(record);

        while (Pause)
        {
            await Task.Delay(ArrayStore.GetInt(37));
        }

        // Math.Max keeps progress from going backward if the ticker has already passed this level.
        UpdateProgress = Math.Max(UpdateProgress, ArrayStore.GetFloat(3));
        (ret, int count) = SendFwBinaryData();
        record.category = ProfileTelemetryWriter.ProfileCategory.Transfer;
        if (ret < 0)
        {
            record.lastError = SetFwUpdateError(ret);
            // Only the transfer record carries a block count; the other stages set eventCount to
            // 0.
            record.eventCount = count;
            DebugLog.OutLog(StringResources.LookupString(32134));
            statusReporter.Write(record);
            return;
        }
        record.lastError = null;
        record.eventCount = count;
        DebugLog.OutLog(StringResources.LookupString(32166));
        statusReporter.Write(record);

        UpdateProgress = ArrayStore.GetFloat(4);
        record.category = ProfileTelemetryWriter.ProfileCategory.Finish;
        record.eventCount = 0;
        ret = FinishUpdate();
        if (ret < 0)
        {
            record.lastError = SetFwUpdateError(ret);
            DebugLog.OutLog(StringResources.LookupString(16947));
            statusReporter.Write(record);
            return;
        }
        record.lastError = null;
        DebugLog.OutLog(StringResources.LookupString(17103));
        statusReporter.Write(record);

        // Restarting is set before the wait, so the UI can show it while RestartDevice polls for
        // the controller.
        FwUpdateState = FwUpdateState.Restarting;
        ret = await RestartDevice();
        record.category = ProfileTelemetryWriter.ProfileCategory.Restart;
        record.eventCount = 0;
        if (ret != 0)
        {
            record.lastError = SetFwUpdateError(ret);
            DebugLog.OutLog(StringResources.LookupString(17115));
            statusReporter.Write(record);
            return;
        }
        record.lastError = null;
        DebugLog.OutLog(StringResources.LookupString(17143));
        statusReporter.Write(record);

        await Task.Delay(ArrayStore.GetInt(37));
        // Completed is set only after the restart stage returns 0 and a short delay.
        FwUpdateState = FwUpdateState.Completed;
    }
    #endregion
}
