/*
 * Turns one controller profile into a telemetry event and dispatches it. ApplyProfile holds the
 * shared session lock while it creates the event in the inherited EventHandle and copies
 * connection and identity fields from CurrentBundle. It then writes the profile id, version, slot,
 * intensities, stick curves, trigger deadbands, button assignments and one boolean per
 * disabled-button flag. DispatchEvent sends the result. Every property name and the event name are
 * resource strings fetched by numeric id through Key, so the ids decide what the event contains.
 */
using System;
using NorraLix.Model;
using NorraLix.Utils;

internal class ProfileApplier : TelemetryManager
{
    /// <summary>
    /// Device and Saved are aliases of Primary and Secondary, so each pair has the same value and
    /// selects the same entry in _sourceNames.
    /// </summary>
    internal enum ProfileSource : int
    {
        Primary = 0,
        Secondary = 1,
        Device = Primary,
        Saved = Secondary,
    }

    /// <summary>
    /// Indexed by ProfileSource value: 0 for Primary or Device, 1 for Secondary or Saved.
    /// </summary>
    private string[] _sourceNames;
    private string[] _slotNames;

    public ProfileApplier()
    {
        _sourceNames = new string[] { Key(41443), Key(41345) };
        // Entry 0 is the empty fallback used when a slot falls outside 1 to 4, so indexes 1 to 4
        // line up with the slot numbers.
        _slotNames = new string[] { "", Key(41380), Key(41384), Key(41406), Key(42565) };
    }

    private static string Key(int id)
    {
        return StringResources.LookupString(id);
    }

    private void SetText(int keyId, string value)
    {
        TelemetryModelApi.utSetString(EventHandle, Key(keyId), value);
    }

    private void SetDisabledFlag(ButtonMask disabled, int keyId, int flagId)
    {
        // flagId selects a stored int that is cast to a ButtonMask. HasFlag is true only when
        // every bit of that mask is also set in disabled: disabled 0b0110 against mask 0b0100
        // gives true, and against 0b1000 gives false. A stored value of 0 always gives true,
        // because HasFlag of zero is true.
        TelemetryModelApi.utSetBoolean(EventHandle, Key(keyId), disabled.HasFlag((ButtonMask)ArrayStore.GetInt(flagId)));
    }

    public void ApplyProfile(ProfileSource source, NorraLix.DualSenseEdgeProfile.ProfileData setting, NorraLix.Slot profileSlot)
    {
        // The event is built in the shared EventHandle, so creating, filling and dispatching must
        // happen under one lock or concurrent calls would write into each other's event.
        lock (SessionHandle)
        {
            // Values above 1 fall back to 0, e.g. source 1 reads _sourceNames[1] and source 5
            // reads _sourceNames[0].
            int sourceIndex = (int)source <= 1 ? (int)source : 0;

            // Common header
            CurrentBundle.Source = _sourceNames[sourceIndex];
            // The event has to exist before any property is set; every SetText and utSetNumber below
            // writes into the handle this call fills.
            TelemetryModelApi.utCreateEvent(out EventHandle, Key(15929));
            TelemetryServiceApi.utServiceGetEventsInQueueLength(ServiceHandle);
            SetText(18420, CurrentBundle.ServiceEndpoint);
            SetText(24044, CurrentBundle.ReportUrl);
            // This writes the source name chosen above through CurrentBundle.Source, which also
            // stays set on the shared bundle after the call returns.
            SetText(15425, CurrentBundle.Source);
            SetText(15895, CurrentBundle.Identity.Key);
            SetText(22457, CurrentBundle.Identity.Value);
            SetText(15907, CurrentBundle.Options.ProfileKey);
            SetText(16020, CurrentBundle.Options.ProfileValue);
            TelemetryModelApi.utSetBoolean(EventHandle, Key(16086), CurrentBundle.Options.IsEnabled);

            // Profile
            SetText(20895, BitConverter.ToString(setting.uniqueId));
            TelemetryModelApi.utSetNumber(EventHandle, Key(18382), setting.profileVersion);

            // Slots 1 to 4 map to themselves and anything else maps to 0. For example, slot 3
            // reads _slotNames[3], while slot 7 or slot 0 reads the empty string.
            int slotIndex = (int)profileSlot >= 1 && (int)profileSlot <= 4 ? (int)profileSlot : 0;

            SetText(4161, _slotNames[slotIndex]);
            // Both intensities are stored as text from ToString rather than as numbers, unlike the
            // stick values below.
            SetText(6133, setting.vibrationIntensity.ToString());
            SetText(57119, setting.triggerEffectIntensity.ToString());

            // Stick curves
            TelemetryModelApi.utSetNumber(EventHandle, Key(41222), setting.stickLeftCurvePresetId);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41253), setting.stickRightCurvePresetId);
            SetText(41411, setting.timestamp.ToString());

            // Each stick sends nine numbers: the point count, four points and four gains. Left and
            // right use different name ids, so the two sets stay distinct in one event.
            TelemetryModelApi.utSetNumber(EventHandle, Key(56725), setting.stickSensitivitySetting.left.pointNum);
            TelemetryModelApi.utSetNumber(EventHandle, Key(56756), setting.stickSensitivitySetting.left.point1);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41557), setting.stickSensitivitySetting.left.point2);
            TelemetryModelApi.utSetNumber(EventHandle, Key(4884), setting.stickSensitivitySetting.left.point3);
            TelemetryModelApi.utSetNumber(EventHandle, Key(4917), setting.stickSensitivitySetting.left.point4);
            TelemetryModelApi.utSetNumber(EventHandle, Key(5078), setting.stickSensitivitySetting.left.gain1);
            TelemetryModelApi.utSetNumber(EventHandle, Key(57140), setting.stickSensitivitySetting.left.gain2);
            TelemetryModelApi.utSetNumber(EventHandle, Key(57316), setting.stickSensitivitySetting.left.gain3);
            TelemetryModelApi.utSetNumber(EventHandle, Key(57222), setting.stickSensitivitySetting.left.gain4);

            TelemetryModelApi.utSetNumber(EventHandle, Key(41172), setting.stickSensitivitySetting.right.pointNum);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41202), setting.stickSensitivitySetting.right.point1);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41106), setting.stickSensitivitySetting.right.point2);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41079), setting.stickSensitivitySetting.right.point3);
            TelemetryModelApi.utSetNumber(EventHandle, Key(40983), setting.stickSensitivitySetting.right.point4);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41011), setting.stickSensitivitySetting.right.gain1);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41935), setting.stickSensitivitySetting.right.gain2);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41952), setting.stickSensitivitySetting.right.gain3);
            TelemetryModelApi.utSetNumber(EventHandle, Key(41857), setting.stickSensitivitySetting.right.gain4);

            // Trigger deadband
            TelemetryModelApi.utSetNumber(EventHandle, Key(56656), setting.triggerDeadband.left.releaseDeadband);
            // Each trigger gets a release deadband and a full-stroke deadband, with the left pair
            // written before the right pair.
            TelemetryModelApi.utSetNumber(EventHandle, Key(56698), setting.triggerDeadband.left.fullStrokeDeadband);
            TelemetryModelApi.utSetNumber(EventHandle, Key(56609), setting.triggerDeadband.right.releaseDeadband);
            TelemetryModelApi.utSetNumber(EventHandle, Key(56377), setting.triggerDeadband.right.fullStrokeDeadband);

            // Button assignment
            SetText(56455, setting.buttonMap.up.ToString());
            // Assignments are stored as ToString text, one property per physical button, including
            // the two rear buttons.
            SetText(56646, setting.buttonMap.left.ToString());
            SetText(56778, setting.buttonMap.down.ToString());
            SetText(56804, setting.buttonMap.right.ToString());
            SetText(56829, setting.buttonMap.circle.ToString());
            SetText(41590, setting.buttonMap.cross.ToString());
            SetText(41487, setting.buttonMap.square.ToString());
            SetText(41511, setting.buttonMap.triangle.ToString());
            SetText(4944, setting.buttonMap.r1.ToString());
            SetText(4972, setting.buttonMap.r2.ToString());
            SetText(4984, setting.buttonMap.r3.ToString());
            SetText(15443, setting.buttonMap.l1.ToString());
            SetText(4776, setting.buttonMap.l2.ToString());
            SetText(4932, setting.buttonMap.l3.ToString());
            SetText(41603, setting.buttonMap.rearLeft.ToString());
            SetText(41625, setting.buttonMap.rearRight.ToString());

            // Disabled buttons
            ButtonMask disabled = (ButtonMask)setting.disableButtons;
            // The mask for each property comes from ArrayStore by id rather than from a literal,
            // so the bit tested is whatever that store holds for the id.
            SetDisabledFlag(disabled, 5096, 1);
            SetDisabledFlag(disabled, 5020, 2);
            SetDisabledFlag(disabled, 4995, 4);
            SetDisabledFlag(disabled, 41890, 44);
            SetDisabledFlag(disabled, 41914, 52);
            SetDisabledFlag(disabled, 41041, 67);
            SetDisabledFlag(disabled, 41855, 96);
            SetDisabledFlag(disabled, 41750, 161);
            SetDisabledFlag(disabled, 41771, 169);
            SetDisabledFlag(disabled, 41533, 171);
            SetDisabledFlag(disabled, 41680, 174);
            SetDisabledFlag(disabled, 41707, 172);
            SetDisabledFlag(disabled, 57240, 173);
            SetDisabledFlag(disabled, 57274, 166);
            SetDisabledFlag(disabled, 56405, 167);
            SetDisabledFlag(disabled, 41662, 170);
            SetDisabledFlag(disabled, 41801, 164);
            SetDisabledFlag(disabled, 41828, 165);
            SetDisabledFlag(disabled, 41138, 168);
            SetDisabledFlag(disabled, 41293, 175);
            SetDisabledFlag(disabled, 41314, 176);
            SetDisabledFlag(disabled, 56416, 158);

            // ServiceName is the last property written before the event is dispatched.
            SetText(56330, ServiceName);
            DebugLog.OutLog(Key(56347));

            // Dispatch stays inside the lock so that EventHandle still refers to the event built
            // above when it is sent.
            DispatchEvent();
        }
    }
}
