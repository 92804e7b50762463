internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    /// <summary>
    /// Each command property returns its slot field as it stands when read, so a binding that reads
    /// before a slot is assigned gets whatever that field held at that moment.
    /// </summary>
    public RelayCommand SetRight => setRightCommand;
    public RelayCommand SetL3 => setL3Command;
    public RelayCommand SetR2 => setR2Command;
    public RelayCommand SetR1 => setR1Command;
    public RelayCommand SetTriangle => setTriangleCommand;
    public RelayCommand SetCircle => setCircleCommand;
    public RelayCommand SetCross => setCrossCommand;
    public RelayCommand SetSquare => setSquareCommand;
    public RelayCommand SetR3 => setR3Command;
    /// <summary>
    /// Create, touch, touch button, PS and options each have an Enabled/Disabled pair backed by
    /// separate slots, so each state can carry its own command.
    /// </summary>
    public RelayCommand SetCreateEnabled => setCreateEnabledCommand;
    public RelayCommand SetCreateDisabled => setCreateDisabledCommand;
    public RelayCommand SetTouchEnabled => setTouchEnabledCommand;
    public RelayCommand SetTouchDisabled => setTouchDisabledCommand;
    public RelayCommand SetTouchButtonEnabled => setTouchButtonEnabledCommand;
    public RelayCommand SetTouchButtonDisabled => setTouchButtonDisabledCommand;
    public RelayCommand SetPsEnabled => setPsEnabledCommand;
    public RelayCommand SetPsDisabled => setPsDisabledCommand;
    public RelayCommand SetOptionsEnabled => setOptionsEnabledCommand;
    public RelayCommand SetOptionsDisabled => setOptionsDisabledCommand;
    public RelayCommand SetRearLeft => setRearLeftCommand;
    public RelayCommand SetRearRight => setRearRightCommand;

    #region Overlay Condition Will Go Dark

    /// <summary>
    /// Matching is by reference, so ButtonMapL2 must hold the very DeviceIcons instance and not
    /// an equal copy. If it holds any other object or null, every property in this group yields
    /// GetDouble(4).
    /// </summary>
    public double OpacityCheckL2L2 => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon12) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// The icon-to-button pairing here, such as Icon11 for L1 and Icon0 for Up, is repeated in the
    /// Up and L1 groups. Change all three tables together or their overlays will disagree.
    /// </summary>
    public double OpacityCheckL2L1 => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon11) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Up => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon0) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Left => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Down => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Right => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2L3 => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon13) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2TouchButton => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon17) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R2 => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon9) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R1 => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon8) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Options => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon16) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Triangle => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon7) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Circle => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon4) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Cross => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon5) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Square => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon6) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R3 => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon10) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// If the DeviceIcons fields are distinct instances, at most one property in this group yields
    /// GetDouble(2) for a given icon.
    /// </summary>
    public double OpacityCheckL2Disabled => ReferenceEquals(ButtonMapL2, DeviceIcons.Icon18) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion

    #region Create Button
    public double OpacityCheckCreateCreate => DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(52)) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityCheckCreateDisabled => DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(52)) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion

    internal void RaiseCreateOpacityChanged()
    {
        // The two looked-up property names are raised one after the other, in this order.
        OnPropertyChanged(StringResources.LookupString(71891));
        OnPropertyChanged(StringResources.LookupString(71914));
    }

    #region Up Button
    /// <summary>
    /// This is the same table as the L2 group, but it reads ButtonMapUp. Every property
    /// re-reads it on each read and caches nothing.
    /// </summary>
    public double OpacityCheckUpL2 => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon12) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpL1 => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon11) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpUp => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon0) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpLeft => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpDown => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpRight => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpL3 => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon13) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpTouchButton => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon17) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR2 => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon9) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR1 => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon8) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpOptions => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon16) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpTriangle => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon7) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpCircle => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon4) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpCross => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon5) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpSquare => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon6) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR3 => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon10) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpDisabled => ReferenceEquals(ButtonMapUp, DeviceIcons.Icon18) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion

    #region L1 Button
    /// <summary>
    /// This is the same table again, read from ButtonMapL1. A new icon must be added to all
    /// three groups to be marked on every overlay.
    /// </summary>
    public double OpacityCheckL1L2 => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon12) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1L1 => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon11) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Up => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon0) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Left => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Down => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Right => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1L3 => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon13) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1TouchButton => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon17) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R2 => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon9) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R1 => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon8) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Options => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon16) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Triangle => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon7) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Circle => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon4) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Cross => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon5) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Square => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon6) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R3 => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon10) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Disabled => ReferenceEquals(ButtonMapL1, DeviceIcons.Icon18) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion
}
