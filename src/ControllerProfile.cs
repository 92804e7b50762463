/*
 * Holds one controller profile in editable form and converts it to and from the raw
 * DualSenseEdgeProfile.ProfileData record. The editable form covers button remaps, stick curves
 * and deadzones, trigger deadbands, and vibration and trigger effect intensity. A new profile
 * starts from the property defaults, the two data constructors decode a raw record field by field,
 * and ToProfileData encodes the model back, with CreateStickTuningParam, GetCurvePoint and
 * GetCurveGain building each stick's curve points. Two settings have no raw field of their own:
 * stick swapping rides in the disable bit mask and the same-deadband flag rides in the left
 * stick's preset id word, so decoding and encoding must agree on those bits. The Data property
 * runs ToProfileData again on every read, so edits must go through the properties.
 */
using System;
using System.Text;
using NorraLix;
using DualSenseEdgeProfile = NorraLix.DualSenseEdgeProfile;

/// <summary>
/// Slot is fixed at construction. UniqueId comes from the stored record only in the slot-only data
/// constructor and is a fresh Guid in the other two.
/// </summary>
internal class ControllerProfile
{
    /// <summary>
    /// Only the constructors set this, and the Slot property exposes it read-only.
    /// </summary>
    private readonly Slot _Slot;
    private string _ProfileName;
    /// <summary>
    /// New profiles keep this default. The data constructors copy the stored version, and
    /// ToProfileData writes it back unchanged.
    /// </summary>
    private uint _ProfileVersion = AppPaths.DEFAULT_PROFILE_VERSION;
    /// <summary>
    /// Only the constructors set this, through the private setter of UniqueId.
    /// </summary>
    private Guid _UniqueId;
    /// <summary>
    /// Each button map holds the icon whose Code the button produces. The shared
    /// DeviceIcons.Disabled instance marks a button that is switched off, and the two rear buttons
    /// start that way.
    /// </summary>
    public DeviceIcon ButtonMapUp { get; set; } = DeviceIcons.Up;
    public DeviceIcon ButtonMapLeft { get; set; } = DeviceIcons.Left;
    public DeviceIcon ButtonMapDown { get; set; } = DeviceIcons.Down;
    public DeviceIcon ButtonMapRight { get; set; } = DeviceIcons.Right;
    public DeviceIcon ButtonMapCircle { get; set; } = DeviceIcons.Circle;
    public DeviceIcon ButtonMapCross { get; set; } = DeviceIcons.Cross;
    public DeviceIcon ButtonMapSquare { get; set; } = DeviceIcons.Square;
    public DeviceIcon ButtonMapTriangle { get; set; } = DeviceIcons.Triangle;
    public DeviceIcon ButtonMapL1 { get; set; } = DeviceIcons.L1;
    public DeviceIcon ButtonMapL2 { get; set; } = DeviceIcons.L2;
    public DeviceIcon ButtonMapL3 { get; set; } = DeviceIcons.L3;
    public DeviceIcon ButtonMapR1 { get; set; } = DeviceIcons.R1;
    public DeviceIcon ButtonMapR2 { get; set; } = DeviceIcons.R2;
    public DeviceIcon ButtonMapR3 { get; set; } = DeviceIcons.R3;
    public DeviceIcon ButtonMapRearLeft { get; set; } = DeviceIcons.Disabled;
    public DeviceIcon ButtonMapRearRight { get; set; } = DeviceIcons.Disabled;
    /// <summary>
    /// Raw bit mask in the record's layout. Besides the per-button disable bits it can carry
    /// StickLeftRightSwap, which ToProfileData always replaces from
    /// IsEnabledStickLeftRightSwapping.
    /// </summary>
    public ButtonMask DisabledButtons { get; set; } = (ButtonMask)ArrayStore.GetInt(183);
    public bool IsEnabledStickLeftRightSwapping { get; set; } = false;
    /// <summary>
    /// Each stick pairs a preset curve with an adjustment that scales the preset's high curve in
    /// GetCurvePoint and GetCurveGain. Its deadzone becomes the first curve point when the profile
    /// is written.
    /// </summary>
    public StickProfile StickSensitivityPresetCurveLeft { get; set; } = StickProfiles.DefaultProfile;
    public int StickSensitivityCurveAdjustmentLeft { get; set; } = 0;
    public int StickDeadzoneLeft { get; set; } = 0;
    public StickProfile StickSensitivityPresetCurveRight { get; set; } = StickProfiles.DefaultProfile;
    public int StickSensitivityCurveAdjustmentRight { get; set; } = 0;
    public int StickDeadzoneRight { get; set; } = 0;
    /// <summary>
    /// When true, both data constructors fill the right trigger deadbands from the record's left
    /// values and ignore the stored right values.
    /// </summary>
    public bool IsTriggerDeadbandSetSameSetting { get; set; } = false;
    public int TriggerReleaseDeadbandLeft { get; set; } = 0;
    /// <summary>
    /// Full-stroke deadbands start from ArrayStore entry 37, while release deadbands start at 0.
    /// </summary>
    public int TriggerFullStrokeDeadbandLeft { get; set; } = ArrayStore.GetInt(37);
    public int TriggerReleaseDeadbandRight { get; set; } = 0;
    public int TriggerFullStrokeDeadbandRight { get; set; } = ArrayStore.GetInt(37);
    /// <summary>
    /// Only the Value of these two entries reaches the raw record.
    /// </summary>
    public ValueLabelPair VibrationIntensity { get; set; } = IntensityLabels.PrimaryLabel;
    public ValueLabelEntry TriggerEffectIntensity { get; set; } = IntensityLabels.FirstTriggerLabel;
    /// <summary>
    /// Set to now by the new-profile constructor and copied from the record by the other two.
    /// Nothing in this class changes it afterwards, and ToProfileData writes it as held.
    /// </summary>
    public ulong TimeStamp { get; set; } = 0;

    public Slot Slot
    {
        get => _Slot;
    }
    public string ProfileName
    {
        get => _ProfileName;
        set => _ProfileName = value;
    }
    public uint ProfileVersion
    {
        get => _ProfileVersion;
        private set => _ProfileVersion = value;
    }
    public Guid UniqueId
    {
        get => _UniqueId;
        private set => _UniqueId = value;
    }

    // The profile as raw data, as the views and editors read it.
    public DualSenseEdgeProfile.ProfileData Data => this.ToProfileData();

    /// <summary>
    /// Starts a blank profile. Every setting keeps its property default, and only the name, slot,
    /// timestamp and a fresh identity are set here.
    /// </summary>
    public ControllerProfile(string presetName, Slot slot)
    {
        this._Slot = slot;
        // The name is stored as given and is only fitted into the raw name block when
        // ToProfileData runs.
        this.ProfileName = presetName;
        // Uses the current time because no stored record exists yet.
        this.TimeStamp = Misc_CommonLib.GetCurrentTimeStamp();
        this.UniqueId = Guid.NewGuid();
    }
    /// <summary>
    /// Builds a profile from raw settings under a caller-given name and a new UniqueId, so the
    /// result is a distinct profile even when the record came from an existing one. The record's
    /// name block and uniqueId bytes are not read, but its version and timestamp are kept.
    /// </summary>
    public ControllerProfile(string profileName, DualSenseEdgeProfile.ProfileData profileData, Slot slot)
    {
        _Slot = slot;

        this.ProfileName = profileName;
        this.ProfileVersion = profileData.profileVersion;
        this.UniqueId = Guid.NewGuid();
        // The whole raw mask is cast, so the StickLeftRightSwap bit stays in DisabledButtons as
        // well. The button lines below test only each button's own bit, and they must run after
        // this assignment.
        this.DisabledButtons = (ButtonMask)profileData.disableButtons;

        // ButtonMaps
        this.ButtonMapUp = !(this.DisabledButtons.HasFlag(ButtonMask.Up)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.up) : DeviceIcons.Disabled;
        this.ButtonMapLeft = !(this.DisabledButtons.HasFlag(ButtonMask.Left)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.left) : DeviceIcons.Disabled;
        this.ButtonMapDown = !(this.DisabledButtons.HasFlag(ButtonMask.Down)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.down) : DeviceIcons.Disabled;
        this.ButtonMapRight = !(this.DisabledButtons.HasFlag(ButtonMask.Right)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.right) : DeviceIcons.Disabled;
        this.ButtonMapCircle = !(this.DisabledButtons.HasFlag(ButtonMask.Circle)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.circle) : DeviceIcons.Disabled;
        this.ButtonMapCross = !(this.DisabledButtons.HasFlag(ButtonMask.Cross)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.cross) : DeviceIcons.Disabled;
        this.ButtonMapSquare = !(this.DisabledButtons.HasFlag(ButtonMask.Square)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.square) : DeviceIcons.Disabled;
        this.ButtonMapTriangle = !(this.DisabledButtons.HasFlag(ButtonMask.Triangle)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.triangle) : DeviceIcons.Disabled;
        this.ButtonMapL1 = !(this.DisabledButtons.HasFlag(ButtonMask.L1)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.l1) : DeviceIcons.Disabled;
        this.ButtonMapL2 = !(this.DisabledButtons.HasFlag(ButtonMask.L2)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.l2) : DeviceIcons.Disabled;
        this.ButtonMapL3 = !(this.DisabledButtons.HasFlag(ButtonMask.L3)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.l3) : DeviceIcons.Disabled;
        this.ButtonMapR1 = !(this.DisabledButtons.HasFlag(ButtonMask.R1)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.r1) : DeviceIcons.Disabled;
        this.ButtonMapR2 = !(this.DisabledButtons.HasFlag(ButtonMask.R2)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.r2) : DeviceIcons.Disabled;
        this.ButtonMapR3 = !(this.DisabledButtons.HasFlag(ButtonMask.R3)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.r3) : DeviceIcons.Disabled;
        this.ButtonMapRearLeft = !(this.DisabledButtons.HasFlag(ButtonMask.RearLeft)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.rearLeft) : DeviceIcons.Disabled;
        this.ButtonMapRearRight = !(this.DisabledButtons.HasFlag(ButtonMask.RearRight)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.rearRight) : DeviceIcons.Disabled;
        // Stick
        this.StickSensitivityPresetCurveLeft = StickProfiles.FromId((ushort)(profileData.stickLeftCurvePresetId & ArrayStore.GetInt(51)));
        // Uses the same masked id as the preset lookup above, so the flag bits never reach
        // GetCurveAdjustment. StickProfiles recovers the adjustment from that id and the stored
        // tuning parameters.
        this.StickSensitivityCurveAdjustmentLeft = StickProfiles.GetCurveAdjustment(profileData.stickLeftCurvePresetId & ArrayStore.GetInt(51), profileData.stickSensitivitySetting.left);
        this.StickDeadzoneLeft = StickProfiles.GetDeadzone(profileData.stickSensitivitySetting.left);
        // The right preset id is used unmasked, since only the left word carries the extra flag.
        this.StickSensitivityPresetCurveRight = StickProfiles.FromId(profileData.stickRightCurvePresetId);
        this.StickSensitivityCurveAdjustmentRight = StickProfiles.GetCurveAdjustment(profileData.stickRightCurvePresetId, profileData.stickSensitivitySetting.right);
        this.StickDeadzoneRight = StickProfiles.GetDeadzone(profileData.stickSensitivitySetting.right);
        // Read from the raw mask rather than from DisabledButtons; at this point both hold the
        // same bits.
        this.IsEnabledStickLeftRightSwapping = ((ButtonMask)profileData.disableButtons).HasFlag(ButtonMask.StickLeftRightSwap);
        // The same-deadband flag shares the left stick's preset id word with the preset number.
        // Here it is read from the bits above the preset id, and the left stick lines above mask
        // those bits off before the id is used. ToProfileData sets the flag again through mask_SameDeadband, so
        // both sides must change together.
        this.IsTriggerDeadbandSetSameSetting = ((profileData.stickLeftCurvePresetId >> ArrayStore.GetInt(51)) == 1);

        // TriggerDeadband
        if (this.IsTriggerDeadbandSetSameSetting)
        {
            // With the shared setting every right field is taken from the record's left values, so
            // both sides read the same after load. ToProfileData writes these fields through
            // GetThi320.
            this.TriggerReleaseDeadbandLeft = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.releaseDeadband);
            this.TriggerFullStrokeDeadbandLeft = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.fullStrokeDeadband);
            this.TriggerReleaseDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.releaseDeadband);
            this.TriggerFullStrokeDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.fullStrokeDeadband);
        }
        else
        {
            // Otherwise each side reads its own stored values.
            this.TriggerReleaseDeadbandLeft = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.releaseDeadband);
            this.TriggerFullStrokeDeadbandLeft = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.fullStrokeDeadband);
            this.TriggerReleaseDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.right.releaseDeadband);
            this.TriggerFullStrokeDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.right.fullStrokeDeadband);
        }

        // Looks up the table entry for the raw vibration value. ToProfileData writes back the
        // entry's Value, so a load and save keep the setting only while that Value equals the
        // index it was found under; the trigger effect table below follows the same rule.
        this.VibrationIntensity = DeviceManager_Global.dm.s_VibrationTriggerIntensityXtoI[profileData.vibrationIntensity];
        this.TriggerEffectIntensity = DeviceManager_Global.dm.s_VibrationTriggerIntensityYtoI[profileData.triggerEffectIntensity];

        // Keeps the record's timestamp instead of stamping the current time as the new-profile
        // constructor does.
        this.TimeStamp = profileData.timestamp;
    }

    /// <summary>
    /// Loads a stored profile as it is. The identity comes from the record's uniqueId bytes, so
    /// loading the same record twice gives the same UniqueId, and the name comes from the record
    /// except in the common slot.
    /// </summary>
    public ControllerProfile(DualSenseEdgeProfile.ProfileData profileData, Slot slot)
    {
        _Slot = slot;

        // The common slot always gets the localized common name and ignores the stored name. Other
        // slots read the stored name from its fixed block, which ProfileNameUtility.ToNameBlock
        // builds again in ToProfileData.
        this.ProfileName = (this.Slot == Slot.SlotCommon) ? LocalizedStrings.GetString($"{ReservedProfileNames.s_Common}/{ReservedProfileNames.s_Custom}") : ProfileNameUtility.FromNameBlock(profileData.profileName);
        this.ProfileVersion = profileData.profileVersion;
        // new Guid(byte[]) needs exactly 16 bytes and throws ArgumentException for any other
        // length. ToProfileData writes this field with ToByteArray, which gives those 16 bytes.
        this.UniqueId = new Guid(profileData.uniqueId);
        // Must be set before the button maps below, which test these bits.
        this.DisabledButtons = (ButtonMask)profileData.disableButtons;

        // Disabled buttons come back as DeviceIcons.Disabled whatever code is stored for them, matching what
        // ToProfileData writes.
        this.ButtonMapUp = !(this.DisabledButtons.HasFlag(ButtonMask.Up)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.up) : DeviceIcons.Disabled;
        this.ButtonMapLeft = !(this.DisabledButtons.HasFlag(ButtonMask.Left)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.left) : DeviceIcons.Disabled;
        this.ButtonMapDown = !(this.DisabledButtons.HasFlag(ButtonMask.Down)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.down) : DeviceIcons.Disabled;
        this.ButtonMapRight = !(this.DisabledButtons.HasFlag(ButtonMask.Right)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.right) : DeviceIcons.Disabled;
        this.ButtonMapCircle = !(this.DisabledButtons.HasFlag(ButtonMask.Circle)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.circle) : DeviceIcons.Disabled;
        this.ButtonMapCross = !(this.DisabledButtons.HasFlag(ButtonMask.Cross)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.cross) : DeviceIcons.Disabled;
        this.ButtonMapSquare = !(this.DisabledButtons.HasFlag(ButtonMask.Square)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.square) : DeviceIcons.Disabled;
        this.ButtonMapTriangle = !(this.DisabledButtons.HasFlag(ButtonMask.Triangle)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.triangle) : DeviceIcons.Disabled;
        this.ButtonMapL1 = !(this.DisabledButtons.HasFlag(ButtonMask.L1)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.l1) : DeviceIcons.Disabled;
        this.ButtonMapL2 = !(this.DisabledButtons.HasFlag(ButtonMask.L2)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.l2) : DeviceIcons.Disabled;
        this.ButtonMapL3 = !(this.DisabledButtons.HasFlag(ButtonMask.L3)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.l3) : DeviceIcons.Disabled;
        this.ButtonMapR1 = !(this.DisabledButtons.HasFlag(ButtonMask.R1)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.r1) : DeviceIcons.Disabled;
        this.ButtonMapR2 = !(this.DisabledButtons.HasFlag(ButtonMask.R2)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.r2) : DeviceIcons.Disabled;
        this.ButtonMapR3 = !(this.DisabledButtons.HasFlag(ButtonMask.R3)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.r3) : DeviceIcons.Disabled;
        this.ButtonMapRearLeft = !(this.DisabledButtons.HasFlag(ButtonMask.RearLeft)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.rearLeft) : DeviceIcons.Disabled;
        this.ButtonMapRearRight = !(this.DisabledButtons.HasFlag(ButtonMask.RearRight)) ? DeviceIcons.FromButtonCode(profileData.buttonMap.rearRight) : DeviceIcons.Disabled;
        // Stick
        this.StickSensitivityPresetCurveLeft = StickProfiles.FromId((ushort)(profileData.stickLeftCurvePresetId & ArrayStore.GetInt(51)));
        // Masked like the preset lookup above, so the flag bits do not reach GetCurveAdjustment.
        this.StickSensitivityCurveAdjustmentLeft = StickProfiles.GetCurveAdjustment(profileData.stickLeftCurvePresetId & ArrayStore.GetInt(51), profileData.stickSensitivitySetting.left);
        this.StickSensitivityPresetCurveRight = StickProfiles.FromId(profileData.stickRightCurvePresetId);
        this.StickSensitivityCurveAdjustmentRight = StickProfiles.GetCurveAdjustment(profileData.stickRightCurvePresetId, profileData.stickSensitivitySetting.right);
        this.StickDeadzoneLeft = StickProfiles.GetDeadzone(profileData.stickSensitivitySetting.left);
        this.StickDeadzoneRight = StickProfiles.GetDeadzone(profileData.stickSensitivitySetting.right);
        this.IsEnabledStickLeftRightSwapping = ((ButtonMask)profileData.disableButtons).HasFlag(ButtonMask.StickLeftRightSwap);
        // The same-deadband flag is read from the left preset id word, not from its own field. The
        // left stick lines above mask it off before the preset lookup.
        this.IsTriggerDeadbandSetSameSetting = ((profileData.stickLeftCurvePresetId >> ArrayStore.GetInt(51)) == 1);
        // TriggerDeadband
        this.TriggerReleaseDeadbandLeft = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.releaseDeadband);
        // The left release value is read before the branch because both cases take it from the
        // left side. Only the other three fields depend on the flag.
        if (this.IsTriggerDeadbandSetSameSetting)
        {
            this.TriggerFullStrokeDeadbandLeft = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.fullStrokeDeadband);
            this.TriggerReleaseDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.releaseDeadband);
            this.TriggerFullStrokeDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.fullStrokeDeadband);
        }
        else
        {
            this.TriggerFullStrokeDeadbandLeft = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.left.fullStrokeDeadband);
            this.TriggerReleaseDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.right.releaseDeadband);
            this.TriggerFullStrokeDeadbandRight = Misc_CommonLib.GetPS5Utility(profileData.triggerDeadband.right.fullStrokeDeadband);
        }
        // Same table lookups as in the named constructor, so either load path gives the same
        // intensity entries for one record.
        this.VibrationIntensity = DeviceManager_Global.dm.s_VibrationTriggerIntensityXtoI[profileData.vibrationIntensity];
        this.TriggerEffectIntensity = DeviceManager_Global.dm.s_VibrationTriggerIntensityYtoI[profileData.triggerEffectIntensity];
        this.TimeStamp = profileData.timestamp;
    }

    /// <summary>
    /// Encodes the model into a new record and sets every field the constructors read. It changes
    /// nothing in this object, so it can be called any number of times.
    /// </summary>
    public DualSenseEdgeProfile.ProfileData ToProfileData()
    {
        // Any field of the record not assigned below keeps its default value.
        DualSenseEdgeProfile.ProfileData profileData = default;

        // Zero when swapping is off, so the OR below then leaves the bit cleared.
        ButtonMask mask_StickSwap = this.IsEnabledStickLeftRightSwapping ? ButtonMask.StickLeftRightSwap : 0;
        // The loaders detect the flag by shifting the left preset id word right by ArrayStore
        // entry 51 and comparing the result to 1. They also mask the id with that same entry. The
        // entry 179 value and every profileId must therefore make that test pass when the flag is
        // set and fail when it is not.
        ushort mask_SameDeadband = (ushort)(this.IsTriggerDeadbandSetSameSetting ? ArrayStore.GetInt(179) : 0);

        // In the common slot this writes the localized common name, which the slot-only
        // constructor ignores on load.
        profileData.profileName = ProfileNameUtility.ToNameBlock(this.ProfileName);
        profileData.profileVersion = this.ProfileVersion;
        // The slot-only constructor turns these bytes back into the same UniqueId; the named
        // constructor does not read them.
        profileData.uniqueId = this.UniqueId.ToByteArray();
        // The stick swap setting has no field of its own in the raw format. It travels as the
        // StickLeftRightSwap bit in disableButtons, which is why the constructors test that bit on
        // the raw value. The bit that loading left in DisabledButtons is dropped, so the setting
        // alone decides it.
        profileData.disableButtons = (uint)(this.DisabledButtons & ~ButtonMask.StickLeftRightSwap) | (uint)mask_StickSwap;

        // A disabled button holds DeviceIcons.Disabled in the model, which has no button code of its own.
        // Each such button is written with a fixed default code from the list below instead. On
        // load, the disable bit makes the constructors show Disabled again and ignore the stored
        // code.
        profileData.buttonMap = new DualSenseEdgeProfile.ButtonMapInfo()
        {
            up = ReferenceEquals(this.ButtonMapUp, DeviceIcons.Disabled) ? DeviceIcons.Up.Code : this.ButtonMapUp.Code,
            left = ReferenceEquals(this.ButtonMapLeft, DeviceIcons.Disabled) ? DeviceIcons.Left.Code : this.ButtonMapLeft.Code,
            down = ReferenceEquals(this.ButtonMapDown, DeviceIcons.Disabled) ? DeviceIcons.Down.Code : this.ButtonMapDown.Code,
            right = ReferenceEquals(this.ButtonMapRight, DeviceIcons.Disabled) ? DeviceIcons.Right.Code : this.ButtonMapRight.Code,
            circle = ReferenceEquals(this.ButtonMapCircle, DeviceIcons.Disabled) ? DeviceIcons.Circle.Code : this.ButtonMapCircle.Code,
            cross = ReferenceEquals(this.ButtonMapCross, DeviceIcons.Disabled) ? DeviceIcons.Cross.Code : this.ButtonMapCross.Code,
            square = ReferenceEquals(this.ButtonMapSquare, DeviceIcons.Disabled) ? DeviceIcons.Square.Code : this.ButtonMapSquare.Code,
            triangle = ReferenceEquals(this.ButtonMapTriangle, DeviceIcons.Disabled) ? DeviceIcons.Triangle.Code : this.ButtonMapTriangle.Code,
            r1 = ReferenceEquals(this.ButtonMapR1, DeviceIcons.Disabled) ? DeviceIcons.R1.Code : this.ButtonMapR1.Code,
            r2 = ReferenceEquals(this.ButtonMapR2, DeviceIcons.Disabled) ? DeviceIcons.R2.Code : this.ButtonMapR2.Code,
            r3 = ReferenceEquals(this.ButtonMapR3, DeviceIcons.Disabled) ? DeviceIcons.R3.Code : this.ButtonMapR3.Code,
            l1 = ReferenceEquals(this.ButtonMapL1, DeviceIcons.Disabled) ? DeviceIcons.L1.Code : this.ButtonMapL1.Code,
            l2 = ReferenceEquals(this.ButtonMapL2, DeviceIcons.Disabled) ? DeviceIcons.L2.Code : this.ButtonMapL2.Code,
            l3 = ReferenceEquals(this.ButtonMapL3, DeviceIcons.Disabled) ? DeviceIcons.L3.Code : this.ButtonMapL3.Code,
            rearLeft = ReferenceEquals(this.ButtonMapRearLeft, DeviceIcons.Disabled) ? DeviceIcons.RearLeft.Code : this.ButtonMapRearLeft.Code,
            rearRight = ReferenceEquals(this.ButtonMapRearRight, DeviceIcons.Disabled) ? DeviceIcons.RearRight.Code : this.ButtonMapRearRight.Code
        };

        // Stick
        profileData.stickLeftCurvePresetId = (ushort)(this.StickSensitivityPresetCurveLeft.profileId | mask_SameDeadband);
        // Written as it is, because the loaders use this word without masking.
        profileData.stickRightCurvePresetId = this.StickSensitivityPresetCurveRight.profileId;
        // Each side's deadzone and adjustment are folded into the curve points here. The loaders
        // recover them from these parameters through StickProfiles.GetDeadzone and
        // GetCurveAdjustment.
        profileData.stickSensitivitySetting = new DualSenseEdgeProfile.StickSensitivitySetting()
        {
            left = CreateStickTuningParam(this.StickSensitivityPresetCurveLeft, this.StickDeadzoneLeft, this.StickSensitivityCurveAdjustmentLeft),
            right = CreateStickTuningParam(this.StickSensitivityPresetCurveRight, this.StickDeadzoneRight, this.StickSensitivityCurveAdjustmentRight)
        };

        // TriggerDeadband
        profileData.triggerDeadband = new DualSenseEdgeProfile.TriggerTuningParam()
        {
            left = new DualSenseEdgeProfile.TriggerParam()
            {
                releaseDeadband = Misc_CommonLib.GetThi320(this.TriggerReleaseDeadbandLeft),
                fullStrokeDeadband = Misc_CommonLib.GetThi320(this.TriggerFullStrokeDeadbandLeft)
            },
            right = new DualSenseEdgeProfile.TriggerParam()
            {
                releaseDeadband = Misc_CommonLib.GetThi320(this.TriggerReleaseDeadbandRight),
                fullStrokeDeadband = Misc_CommonLib.GetThi320(this.TriggerFullStrokeDeadbandRight)
            }
        };

        // Writes the Value of the chosen entry, which the loaders then use as the index into the
        // DeviceManager_Global.dm tables.
        profileData.vibrationIntensity = this.VibrationIntensity.Value;
        profileData.triggerEffectIntensity = this.TriggerEffectIntensity.Value;
        // Saving does not refresh the timestamp.
        profileData.timestamp = this.TimeStamp;
        return profileData;
    }

    /// <summary>
    /// Builds one stick's four curve points. The first sits at the deadzone with zero gain, and the
    /// other three come from the preset's curve entries 0 to 2, shifted by the adjustment. pointNum
    /// takes the preset's axisMode.
    /// </summary>
    private static DualSenseEdgeProfile.StickTuningParam CreateStickTuningParam(StickProfile preset, int deadzone, int adjustment)
    {
        // Convert.ToByte throws OverflowException for a deadzone below 0 or above 255 instead of
        // wrapping it.
        byte deadzoneValue = Convert.ToByte(deadzone);
        return new DualSenseEdgeProfile.StickTuningParam()
        {
            pointNum = preset.axisMode,
            point1 = deadzoneValue,
            gain1 = 0,
            point2 = GetCurvePoint(preset, 0, deadzoneValue, adjustment),
            gain2 = GetCurveGain(preset, 0, adjustment),
            point3 = GetCurvePoint(preset, 1, deadzoneValue, adjustment),
            gain3 = GetCurveGain(preset, 1, adjustment),
            point4 = GetCurvePoint(preset, 2, deadzoneValue, adjustment),
            gain4 = GetCurveGain(preset, 2, adjustment)
        };
    }

    /// <summary>
    /// Computes the stick position of one curve point in raw byte units. The preset's low-curve Point
    /// is remapped so that the preset's curve starts at the deadzone instead of at its own lower
    /// bound. Then the high-curve Point, scaled by the adjustment, shifts it. Example: a remapped point
    /// of 10.4 with a high Point of 0.5 and an adjustment of 3 gives 10.4 + 1.5 = 11.9, which is
    /// written as 12.
    /// </summary>
    private static byte GetCurvePoint(StickProfile preset, int index, byte deadzone, int adjustment)
    {
        // The second and fourth range arguments are both ArrayStore double 22, and the deadzone
        // takes the place of ArrayStore double 4, so only the lower end of the range changes.
        double point = Misc_CommonLib.Remap(preset.gainCurveLow[index].Point, ArrayStore.GetDouble(4), ArrayStore.GetDouble(22), deadzone, ArrayStore.GetDouble(22));
        // A midpoint such as 11.5 becomes 12 before the cast to byte.
        return (byte)Math.Round(point + preset.gainCurveHigh[index].Point * adjustment, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// The gain at one curve point is the low-curve Gain plus the high-curve Gain times the adjustment,
    /// rounded away from zero. Example: a low Gain of 20, a high Gain of 2 and an adjustment of 3 give
    /// 26. An adjustment of 0 leaves the preset gain unchanged.
    /// </summary>
    private static byte GetCurveGain(StickProfile preset, int index, int adjustment)
    {
        // With the same low Gain of 20 and high Gain of 2, an adjustment of -2 gives 20 - 4 = 16,
        // and a sum of 22.5 would round to 23.
        return (byte)Math.Round(preset.gainCurveLow[index].Gain + preset.gainCurveHigh[index].Gain * adjustment, MidpointRounding.AwayFromZero);
    }
}
