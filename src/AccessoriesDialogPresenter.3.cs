internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    /// <summary>
    /// Each command property returns its slot field as it stands when read, so a binding that reads
    /// before a slot is assigned gets whatever that field held at that moment.
    /// </summary>
    public RelayCommand SetRight => settingSlot07;
    public RelayCommand SetL3 => settingSlot08;
    public RelayCommand SetR2 => settingSlot09;
    public RelayCommand SetR1 => settingSlot10;
    public RelayCommand SetTriangle => settingSlot11;
    public RelayCommand SetCircle => settingSlot12;
    public RelayCommand SetCross => settingSlot13;
    public RelayCommand SetSquare => settingSlot14;
    public RelayCommand SetR3 => settingSlot15;
    /// <summary>
    /// Create, touch, touch button, PS and options each have an Enabled/Disabled pair backed by
    /// separate slots, so each state can carry its own command.
    /// </summary>
    public RelayCommand SetCreateEnabled => settingSlot16;
    public RelayCommand SetCreateDisabled => settingSlot17;
    public RelayCommand SetTouchEnabled => settingSlot18;
    public RelayCommand SetTouchDisabled => settingSlot19;
    public RelayCommand SetTouchButtonEnabled => settingSlot20;
    public RelayCommand SetTouchButtonDisabled => settingSlot21;
    public RelayCommand SetPsEnabled => settingSlot22;
    public RelayCommand SetPsDisabled => settingSlot23;
    public RelayCommand SetOptionsEnabled => settingSlot24;
    public RelayCommand SetOptionsDisabled => settingSlot25;
    public RelayCommand SetRearLeft => settingSlot26;
    public RelayCommand SetRearRight => settingSlot27;

    #region Overlay Condition Will Go Dark

    /// <summary>
    /// Matching is by reference, so the selector must return the very DeviceIcons instance and not
    /// an equal copy. If it returns any other object or null, every property in this group yields
    /// GetDouble(4).
    /// </summary>
    public double OpacityCheckL2L2 => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon12) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// The icon-to-button pairing here, such as Icon11 for L1 and Icon0 for Up, is repeated in the
    /// Up and L1 groups. Change all three tables together or their overlays will disagree.
    /// </summary>
    public double OpacityCheckL2L1 => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon11) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Up => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon0) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Left => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Down => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Right => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2L3 => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon13) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2TouchButton => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon17) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R2 => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon9) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R1 => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon8) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Options => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon16) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Triangle => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon7) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Circle => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon4) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Cross => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon5) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Square => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon6) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R3 => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon10) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// If the DeviceIcons fields are distinct instances, at most one property in this group yields
    /// GetDouble(2) for a given selector result.
    /// </summary>
    public double OpacityCheckL2Disabled => ReferenceEquals(L2IconSelector.GetIcon(this), DeviceIcons.Icon18) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion

    #region Create Button
    /// <summary>
    /// The uint step goes through C#'s default unchecked conversion. A negative stored int keeps
    /// its bits, so -1 becomes 0xFFFFFFFF before the cast to ButtonMask.
    /// </summary>
    public double OpacityCheckCreateCreate => DisabledButtons.HasFlag((ButtonMask)(uint)ArrayStore.GetInt(52)) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityCheckCreateDisabled => DisabledButtons.HasFlag((ButtonMask)(uint)ArrayStore.GetInt(52)) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion

    internal void LoadStrings()
    {
        // The two lookups apply their text to this presenter one after the other, in this order.
        OnPropertyChanged(StringResources.LookupString(71891));
        OnPropertyChanged(StringResources.LookupString(71914));
    }

    #region Up Button
    /// <summary>
    /// This is the same table as the L2 group, but it reads UpIconSelector. Every property
    /// re-evaluates the selector on each read and caches nothing.
    /// </summary>
    public double OpacityCheckUpL2 => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon12) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpL1 => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon11) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpUp => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon0) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpLeft => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpDown => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpRight => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpL3 => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon13) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpTouchButton => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon17) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR2 => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon9) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR1 => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon8) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpOptions => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon16) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpTriangle => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon7) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpCircle => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon4) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpCross => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon5) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpSquare => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon6) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR3 => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon10) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpDisabled => ReferenceEquals(UpIconSelector.GetIcon(this), DeviceIcons.Icon18) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion

    #region L1 Button
    /// <summary>
    /// This is the same table again, read through L1IconSelector. A new icon must be added to all
    /// three groups to be marked on every overlay.
    /// </summary>
    public double OpacityCheckL1L2 => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon12) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1L1 => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon11) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Up => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon0) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Left => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Down => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Right => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1L3 => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon13) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1TouchButton => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon17) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R2 => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon9) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R1 => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon8) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Options => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon16) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Triangle => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon7) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Circle => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon4) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Cross => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon5) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Square => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon6) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R3 => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon10) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Disabled => ReferenceEquals(L1IconSelector.GetIcon(this), DeviceIcons.Icon18) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion
}
