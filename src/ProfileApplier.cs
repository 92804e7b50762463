/// <summary>
/// Builds and sends one telemetry event per applied profile, with session, device and host fields
/// followed by the profile's settings.
/// </summary>
internal class ProfileApplier : TelemetryManager
{
    internal enum ProfileSource : int
    {
        Primary = 0,
        Secondary = 1,
        Device = Primary,
        Saved = Secondary,
    }

    private string[] _sourceNames;
    private string[] _slotNames;

    public ProfileApplier()
    {
        // Order must follow ProfileSource: index 0 is Primary, index 1 is Secondary.
        _sourceNames = new string[] { Key(41443), Key(41345) };
        // Index 0 is left empty so slot numbers 1 to 4 index this array directly, with
        // out-of-range slots landing on the blank entry.
        _slotNames = new string[] { "", Key(41380), Key(41384), Key(41406), Key(42565) };
    }

    private static string Key(int id)
    {
        return StringResources.LookupString(id);
    }

    /// <summary>
    /// Every property name goes through the string table, so keyId is a table id, not a literal
    /// name.
    /// </summary>
    private void SetText(int keyId, string value)
    {
        StaticHolder515.SetString(ClientHandle, Key(keyId), value);
    }

    /// <summary>
    /// Writes true when the mask read from ArrayStore at flagId is present in the disabled set.
    /// </summary>
    private void SetDisabledFlag(ButtonMask disabled, int keyId, int flagId)
    {
        StaticHolder516.SetBoolean(ClientHandle, Key(keyId), disabled.HasFlag((ButtonMask)ArrayStore.GetInt(flagId)));
    }

    public void Apply(ProfileSource source, NorraLix.DualSenseEdgeProfile.ProfileData setting, NorraLix.Slot profileSlot) => ApplyProfile(source, setting, profileSlot);

    public void ApplyProfile(ProfileSource source, NorraLix.DualSenseEdgeProfile.ProfileData setting, NorraLix.Slot profileSlot)
    {
        // The event is built in the shared ClientHandle, so creating, filling and dispatching must
        // happen under one lock or concurrent calls would write into each other's event.
        lock (SessionHandle)
        {
            // Only Primary and Secondary have names; any other value cast into the enum falls back
            // to index 0, so the lookup in _sourceNames cannot go out of range.
            int sourceIndex = (int)source <= 1 ? (int)source : 0;

            // Common header
            CurrentBundle.Source = _sourceNames[sourceIndex];
            // The event has to exist before any property is set; every SetText and SetNumber below
            // writes into the handle this call fills.
            StaticHolder513.CreateEvent(ref ClientHandle, Key(15929));
            StaticHolder514.Prepare(ServiceHandle);
            SetText(18420, CurrentBundle.ContextId);
            SetText(24044, CurrentBundle.SessionId);
            SetText(15425, CurrentBundle.Source);
            SetText(15895, CurrentBundle.Device.Id);
            SetText(22457, CurrentBundle.Device.Version);
            SetText(15907, CurrentBundle.Host.Name);
            SetText(16020, CurrentBundle.Host.Version);
            StaticHolder516.SetBoolean(ClientHandle, Key(16086), CurrentBundle.Host.Enabled);

            // Profile
            SetText(20895, StaticHolder511.Format(setting.uniqueId));
            StaticHolder519.SetNumber(ClientHandle, Key(18382), setting.profileVersion);

            // Slots 1 to 4 map to their own names; anything else, including 0, uses index 0, which
            // holds an empty string. For example slot 3 logs _slotNames[3], slot 7 logs "".
            int slotIndex = (int)profileSlot >= 1 && (int)profileSlot <= 4 ? (int)profileSlot : 0;

            SetText(4161, _slotNames[slotIndex]);
            SetText(6133, ValueBoxer.ToText(ref setting.vibrationIntensity));
            SetText(57119, ValueBoxer.ToText(ref setting.triggerEffectIntensity));

            // Stick curves
            StaticHolder519.SetNumber(ClientHandle, Key(41222), setting.stickLeftCurvePresetId);
            StaticHolder519.SetNumber(ClientHandle, Key(41253), setting.stickRightCurvePresetId);
            SetText(41411, TimestampFormatter.Format(ref setting.timestamp));

            StaticHolder519.SetNumber(ClientHandle, Key(56725), setting.stickSensitivitySetting.left.pointNum);
            StaticHolder519.SetNumber(ClientHandle, Key(56756), setting.stickSensitivitySetting.left.point1);
            StaticHolder519.SetNumber(ClientHandle, Key(41557), setting.stickSensitivitySetting.left.point2);
            StaticHolder519.SetNumber(ClientHandle, Key(4884), setting.stickSensitivitySetting.left.point3);
            StaticHolder519.SetNumber(ClientHandle, Key(4917), setting.stickSensitivitySetting.left.point4);
            StaticHolder519.SetNumber(ClientHandle, Key(5078), setting.stickSensitivitySetting.left.gain1);
            StaticHolder519.SetNumber(ClientHandle, Key(57140), setting.stickSensitivitySetting.left.gain2);
            StaticHolder519.SetNumber(ClientHandle, Key(57316), setting.stickSensitivitySetting.left.gain3);
            StaticHolder519.SetNumber(ClientHandle, Key(57222), setting.stickSensitivitySetting.left.gain4);

            StaticHolder519.SetNumber(ClientHandle, Key(41172), setting.stickSensitivitySetting.right.pointNum);
            StaticHolder519.SetNumber(ClientHandle, Key(41202), setting.stickSensitivitySetting.right.point1);
            StaticHolder519.SetNumber(ClientHandle, Key(41106), setting.stickSensitivitySetting.right.point2);
            StaticHolder519.SetNumber(ClientHandle, Key(41079), setting.stickSensitivitySetting.right.point3);
            StaticHolder519.SetNumber(ClientHandle, Key(40983), setting.stickSensitivitySetting.right.point4);
            StaticHolder519.SetNumber(ClientHandle, Key(41011), setting.stickSensitivitySetting.right.gain1);
            StaticHolder519.SetNumber(ClientHandle, Key(41935), setting.stickSensitivitySetting.right.gain2);
            StaticHolder519.SetNumber(ClientHandle, Key(41952), setting.stickSensitivitySetting.right.gain3);
            StaticHolder519.SetNumber(ClientHandle, Key(41857), setting.stickSensitivitySetting.right.gain4);

            // Trigger deadband
            StaticHolder519.SetNumber(ClientHandle, Key(56656), setting.triggerDeadband.left.releaseDeadband);
            StaticHolder519.SetNumber(ClientHandle, Key(56698), setting.triggerDeadband.left.fullStrokeDeadband);
            StaticHolder519.SetNumber(ClientHandle, Key(56609), setting.triggerDeadband.right.releaseDeadband);
            StaticHolder519.SetNumber(ClientHandle, Key(56377), setting.triggerDeadband.right.fullStrokeDeadband);

            // Button assignment
            SetText(56455, ValueBoxer.ToText(ref setting.buttonMap.up));
            SetText(56646, ValueBoxer.ToText(ref setting.buttonMap.left));
            SetText(56778, ValueBoxer.ToText(ref setting.buttonMap.down));
            SetText(56804, ValueBoxer.ToText(ref setting.buttonMap.right));
            SetText(56829, ValueBoxer.ToText(ref setting.buttonMap.circle));
            SetText(41590, ValueBoxer.ToText(ref setting.buttonMap.cross));
            SetText(41487, ValueBoxer.ToText(ref setting.buttonMap.square));
            SetText(41511, ValueBoxer.ToText(ref setting.buttonMap.triangle));
            SetText(4944, ValueBoxer.ToText(ref setting.buttonMap.r1));
            SetText(4972, ValueBoxer.ToText(ref setting.buttonMap.r2));
            SetText(4984, ValueBoxer.ToText(ref setting.buttonMap.r3));
            SetText(15443, ValueBoxer.ToText(ref setting.buttonMap.l1));
            SetText(4776, ValueBoxer.ToText(ref setting.buttonMap.l2));
            SetText(4932, ValueBoxer.ToText(ref setting.buttonMap.l3));
            SetText(41603, ValueBoxer.ToText(ref setting.buttonMap.rearLeft));
            SetText(41625, ValueBoxer.ToText(ref setting.buttonMap.rearRight));

            // Disabled buttons
            ButtonMask disabled = (ButtonMask)setting.disableButtons;
            // The order of these calls only sets the order of properties; each one reports true
            // when the matching bit is set in disableButtons.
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

            SetText(56330, ServiceName);
            StaticHolder410.Log(Key(56347));

            // Dispatch comes last so the event carries every property set above, including the
            // service name.
            StaticHolder517.Dispatch(this);
        }
    }
}
