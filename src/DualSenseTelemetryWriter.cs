/*
 * Turns one controller telemetry snapshot into one dispatched telemetry event, with one method for
 * the DualSense and one for the DualSense Edge. Each method picks a firmware-version text by
 * transport and creates an event on the inherited EventHandle. It then writes the shared
 * environment fields from CurrentState, the firmware text, the serial number and the controller's
 * counters, and finally calls DispatchEvent. The DualSense method receives its snapshot from the
 * caller, while the Edge method obtains its own snapshot under the lock. The firmwareVersion field
 * is shared by both methods and keeps its value between calls.
 */
using NorraLix.Model;
using NorraLix.Utils;

/// <summary>
/// Builds and queues one telemetry event per call for a DualSense or DualSense Edge controller.
/// Both writers share the inherited EventHandle, so every step runs under the SessionHandle lock.
/// </summary>
internal class DualSenseTelemetryWriter : TelemetryManager
{
    /// <summary>
    /// Set by the transport check at the start of each write and then sent as a string field. It is
    /// an instance field, not a local. If a device is reported as neither USB nor Bluetooth, the
    /// write sends whatever the previous call on this instance stored, from either method, or the
    /// initial value if no call has set it.
    /// </summary>
    private string firmwareVersion = string.Empty;

    /// <summary>
    /// Only logs a message looked up from StringResources. SessionHandle, EventHandle,
    /// ServiceHandle and CurrentState, which the writes use, are not declared in this class.
    /// </summary>
    public DualSenseTelemetryWriter()
    {
        DebugLog.OutLog(StringResources.LookupString(16603));
    }

    /// <summary>
    /// Writes the snapshot exactly as passed in and reads nothing from the controller. deviceId is
    /// used only for the transport check, so the caller is expected to pass the id of the same
    /// device the snapshot came from.
    /// </summary>
    public void WriteDualSenseTelemetry(int deviceId, NorraLix.LibFWupdater.TelemetryDataDualSense telemetry)
    {
        // The lock covers everything from utCreateEvent to DispatchEvent. Without it, a second
        // writer could start a new event on the shared EventHandle while this one is still adding
        // fields.
        lock (SessionHandle)
        {
            // NOTE(2022/11/11) Display firmware version.
            if (ControllerTransport.IsUsb(deviceId))
            {
                // USB is tested before Bluetooth, so a device for which both checks were true
                // would get the USB text. If neither check is true, the field is left unchanged.
                firmwareVersion = StringResources.LookupString(16564);
            }
            else if (ControllerTransport.IsBluetooth(deviceId))
            {
                // Reached only when the USB check fails. The Edge method uses different lookup
                // numbers for its two transport texts, so changing these numbers does not affect
                // it.
                firmwareVersion = StringResources.LookupString(16571);
            }

            // The event has to exist before any utSetString or utSetNumber call, because each of
            // them writes into the event that EventHandle currently refers to.
            TelemetryModelApi.utCreateEvent(out EventHandle, StringResources.LookupString(18012));
            // The service's queue length is read before the shared environment fields below are
            // added.
            TelemetryServiceApi.utServiceGetEventsInQueueLength(ServiceHandle);
            // Both methods here and ProfileTelemetryWriter write the same five environment fields
            // from CurrentState first, in the same order. Each key is looked up by its own number
            // on its own line, and the Edge method uses a separate set of numbers, so the two
            // events' keys are changed independently.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(23116), CurrentState.EndpointUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(23046), CurrentState.ReportUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(15216), CurrentState.Options.ProfileKey);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(15106), CurrentState.Options.ProfileValue);
            // IsEnabled is the only boolean field in this event; every controller value below is
            // sent as a string or a number.
            TelemetryModelApi.utSetBoolean(EventHandle, StringResources.LookupString(15121), CurrentState.Options.IsEnabled);
            // Written after the environment fields and before the serial number. The value is
            // whichever text the transport check above left in the field.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(9269), firmwareVersion);
            // SerialNumber.ToText turns the serial number into text, and utSetString sends it, so
            // it is stored as a string field rather than as a number like the counters that
            // follow.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(9408), SerialNumber.ToText(telemetry.peripheralSerialNumber));
            // From here to micPushCount, each value is a numeric field copied from the snapshot
            // field of the same name. They are grouped as overall times, haptic and trigger times,
            // charging and USB detection, headset and headphone detection, connections,
            // authentication, sticks and buttons.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(13768), telemetry.totalRecordCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(18283), telemetry.totalActiveTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(18311), telemetry.totalChargeTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(18395), telemetry.hapticDeviceActiveTime);
            // The left trigger is written before the right, the same order the Edge method uses.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15628), telemetry.adaptiveTriggerLeftActiveTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15662), telemetry.adaptiveTriggerRightActiveTime);
            // Charging and USB-detection counters follow, with one counter for each detected port
            // kind plus one for unknown. Adding a kind means adding both a snapshot field and a
            // line here.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(617), telemetry.batteryChargeCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(2950), telemetry.usbSdpDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(2195), telemetry.usbCdpDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(2464), telemetry.usbDcpDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(9335), telemetry.usbTypec15DetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(9217), telemetry.usbTypec30DetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(9243), telemetry.usbUnknownDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3531), telemetry.batteryChargerConnectCount);
            // The three charge error counters are separate fields and are followed by the
            // full-charge count.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3552), telemetry.batteryChargeVoltageErrorCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3471), telemetry.batteryChargeTemperatureErrorCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(10070), telemetry.batteryChargePmicErrorCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(10090), telemetry.batteryFullChargeCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(10006), telemetry.headsetDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3773), telemetry.headphoneDetectCount);
            // USB and Bluetooth connection counts come first, then the Bluetooth connect timeout
            // count and subcpuStartupErrorCount.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3159), telemetry.usbConnectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3430), telemetry.bluetoothConnectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(14958), telemetry.bluetoothConnectTimeoutCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(14887), telemetry.subcpuStartupErrorCount);
            // The three authentication counters are each sent exactly as the snapshot reports
            // them.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(14911), telemetry.authChallengeCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(13799), telemetry.authSuccessCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(13697), telemetry.authFailCount);
            // Each stick axis contributes two values, a round-trip count and a dynamic range
            // value, in the order left X, left Y, right X, right Y. The Edge method has no such
            // block and reports stick data per stick module instead.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(13739), telemetry.analogStickLeftDirectionXRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(17946), telemetry.analogStickLeftDirectionXDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(18127), telemetry.analogStickLeftDirectionYRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(18167), telemetry.analogStickLeftDirectionYDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15067), telemetry.analogStickRightDirectionXRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(14999), telemetry.analogStickRightDirectionXDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15177), telemetry.analogStickRightDirectionYRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15166), telemetry.analogStickRightDirectionYDynamicRangeValue);
            // D-pad push counts come first (up, down, left, right), then triangle, cross, square
            // and circle.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15249), telemetry.dpadUpPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15592), telemetry.dpadDownPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(18327), telemetry.dpadLeftPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(17476), telemetry.dpadRightPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(17489), telemetry.trianglePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15530), telemetry.crossPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15724), telemetry.squarePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(15740), telemetry.circlePushCount);
            // Shoulder, trigger and stick-press buttons each have a single push count here. The
            // Edge event replaces the L2 and R2 counts with three stroke-depth counts and has no
            // L3 or R3 count.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(10019), telemetry.l1PushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(10039), telemetry.l2PushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(9302), telemetry.l3PushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(1245), telemetry.r1PushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(1504), telemetry.r2PushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(2803), telemetry.r3PushCount);
            // Touch pad touch and touch pad press are separate counters. The options, create, PS
            // and mic buttons follow, and micPushCount is the last field before dispatch.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(530), telemetry.touchPadTouchDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(754), telemetry.touchPadPushDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(839), telemetry.optionsPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3440), telemetry.createPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3380), telemetry.psPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(3384), telemetry.micPushCount);
            // DispatchEvent must stay last. The event is handed off complete, so any field added
            // after this point would miss the queued record.
            DebugLog.OutLog(StringResources.LookupString(4727));
            // This call is still inside the lock, so the next writer's utCreateEvent cannot
            // replace EventHandle until this event has been handed off.
            DispatchEvent();
        }
    }

    /// <summary>
    /// Unlike the DualSense method, this takes only the device id and obtains the Edge snapshot
    /// itself through Common.HandleMessageFromController. Each call therefore both gathers a
    /// snapshot and dispatches one event.
    /// </summary>
    public void WriteDualSenseEdgeTelemetry(int deviceId)
    {
        // The lock is taken before the snapshot is obtained, so gathering it also waits for any
        // other writer on the same SessionHandle to finish dispatching.
        lock (SessionHandle)
        {
            // Starts as the default struct, so any numeric field the next call leaves unset is
            // sent as zero.
            NorraLix.LibFWupdater.TelemetryDataDualSenseEdge telemetry = default;
            // Passed by ref so the called method fills this local struct in place before any field
            // is read from it.
            Common.HandleMessageFromController(deviceId, ref telemetry);

            // NOTE(2022/11/11) Display firmware version.
            if (ControllerTransport.IsUsb(deviceId))
            {
                // Same USB-before-Bluetooth choice as the DualSense method, but with this method's
                // own lookup numbers.
                firmwareVersion = StringResources.LookupString(4177);
            }
            else if (ControllerTransport.IsBluetooth(deviceId))
            {
                firmwareVersion = StringResources.LookupString(4470);
            }

            // The Edge event gets its own event name and keys. The steps from here through the
            // authentication counters match the DualSense method one for one.
            TelemetryModelApi.utCreateEvent(out EventHandle, StringResources.LookupString(5744));
            TelemetryServiceApi.utServiceGetEventsInQueueLength(ServiceHandle);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(7436), CurrentState.EndpointUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(7455), CurrentState.ReportUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(7471), CurrentState.Options.ProfileKey);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(33986), CurrentState.Options.ProfileValue);
            TelemetryModelApi.utSetBoolean(EventHandle, StringResources.LookupString(34256), CurrentState.Options.IsEnabled);
            // The firmware text and the main serial number are sent as strings, as in the
            // DualSense event. The Edge snapshot carries four more serial numbers, one for each
            // stick module block below.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(35566), firmwareVersion);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(36607), SerialNumber.ToText(telemetry.peripheralSerialNumber));
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(48972), telemetry.totalRecordCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(33639), telemetry.totalActiveTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(32886), telemetry.totalChargeTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(32774), telemetry.hapticDeviceActiveTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7996), telemetry.adaptiveTriggerLeftActiveTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(8158), telemetry.adaptiveTriggerRightActiveTime);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(8191), telemetry.batteryChargeCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(8076), telemetry.usbSdpDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7473), telemetry.usbCdpDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7631), telemetry.usbDcpDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7657), telemetry.usbTypec15DetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7555), telemetry.usbTypec30DetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57466), telemetry.usbUnknownDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57364), telemetry.batteryChargerConnectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57406), telemetry.batteryChargeVoltageErrorCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57569), telemetry.batteryChargeTemperatureErrorCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(8090), telemetry.batteryChargePmicErrorCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7274), telemetry.batteryFullChargeCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7191), telemetry.headsetDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7219), telemetry.headphoneDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(5649), telemetry.usbConnectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(5665), telemetry.bluetoothConnectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(5843), telemetry.bluetoothConnectTimeoutCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(5691), telemetry.subcpuStartupErrorCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58942), telemetry.authChallengeCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(59127), telemetry.authSuccessCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(59019), telemetry.authFailCount);
            // No analog stick axes are written at this point, unlike the DualSense event; that
            // data comes later inside the stick module blocks.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(59055), telemetry.dpadUpPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57190), telemetry.dpadDownPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57204), telemetry.dpadLeftPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57090), telemetry.dpadRightPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57302), telemetry.trianglePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58731), telemetry.crossPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58843), telemetry.squarePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(56899), telemetry.circlePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57170), telemetry.l1PushCount);
            // L2 is reported as three push counts by stroke depth (short, middle, full) in place
            // of a single L2 count, and there is no L3 count.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7615), telemetry.l2ShortStrokePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57881), telemetry.l2MiddleStrokePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58072), telemetry.l2FullStrokePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58108), telemetry.r1PushCount);
            // R2 follows the same three-count pattern as L2, after R1, and there is no R3 count.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57994), telemetry.r2ShortStrokePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58261), telemetry.r2MiddleStrokePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58299), telemetry.r2FullStrokePushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57429), telemetry.touchPadTouchDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(56559), telemetry.touchPadPushDetectCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(56467), telemetry.optionsPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(56482), telemetry.createPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(56498), telemetry.psPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(47076), telemetry.micPushCount);
            // The two back-button counts exist only in the Edge event and come after the mic
            // count.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(46326), telemetry.backButtonLeftPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(47242), telemetry.backButtonRightPushCount);
            // Four stick module blocks follow, in the order current left, current right, history
            // 1, history 2. Each block writes the module's serial number as a string, then six
            // numbers: X round trips, X dynamic range, Y round trips, Y dynamic range, button
            // pushes and function button pushes.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(47520), SerialNumber.ToText(telemetry.stickModuleCurrentLeftSerialNumber));
            // The current-left snapshot fields are named with XDirection and YDirection, while the
            // other three blocks use DirectionX and DirectionY. The values are written in the same
            // slot order either way.
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7374), telemetry.stickModuleCurrentLeftXDirectionRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7423), telemetry.stickModuleCurrentLeftXDirectionDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7341), telemetry.stickModuleCurrentLeftYDirectionRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7518), telemetry.stickModuleCurrentLeftYDirectionDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(32816), telemetry.stickModuleCurrentLeftButtonPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(34693), telemetry.stickModuleCurrentLeftFunctionButtonPushCount);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(34743), SerialNumber.ToText(telemetry.stickModuleCurrentRightSerialNumber));
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(33908), telemetry.stickModuleCurrentRightDirectionXRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57498), telemetry.stickModuleCurrentRightDirectionXDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(57737), telemetry.stickModuleCurrentRightDirectionYRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58968), telemetry.stickModuleCurrentRightDirectionYDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58901), telemetry.stickModuleCurrentRightButtonPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58442), telemetry.stickModuleCurrentRightFunctionButtonPushCount);
            // The history blocks use the same six-value layout as the current-module blocks, so
            // each block's lines match those above.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(58384), SerialNumber.ToText(telemetry.stickModuleHistory1SerialNumber));
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58605), telemetry.stickModuleHistory1DirectionXRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(58533), telemetry.stickModuleHistory1DirectionXDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(45456), telemetry.stickModuleHistory1DirectionYRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(46915), telemetry.stickModuleHistory1DirectionYDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(46964), telemetry.stickModuleHistory1ButtonPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(46865), telemetry.stickModuleHistory1FunctionButtonPushCount);
            // History 2 is the last block, and its function button count is the final field before
            // the log call and DispatchEvent.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(59205), SerialNumber.ToText(telemetry.stickModuleHistory2SerialNumber));
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(59136), telemetry.stickModuleHistory2DirectionXRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(59192), telemetry.stickModuleHistory2DirectionXDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(59282), telemetry.stickModuleHistory2DirectionYRoundTripCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(6795), telemetry.stickModuleHistory2DirectionYDynamicRangeValue);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(7864), telemetry.stickModuleHistory2ButtonPushCount);
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(8037), telemetry.stickModuleHistory2FunctionButtonPushCount);
            // Logging and dispatch happen under the lock, exactly as at the end of the DualSense
            // method.
            DebugLog.OutLog(StringResources.LookupString(7946));
            DispatchEvent();
        }
    }
}
