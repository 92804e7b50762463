internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    /// <summary>
    /// Each command property returns its command field as it stands when read, so a binding that
    /// reads before the field is assigned gets whatever that field held at that moment.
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
    /// separate fields, so each state can carry its own command.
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
    public double OpacityCheckL2L2 => ReferenceEquals(ButtonMapL2, DeviceIcons.L2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// The icon-to-button pairing here, such as DeviceIcons.L1 for L1 and DeviceIcons.Up for Up, is repeated in the
    /// Up and L1 groups. Change all three tables together or their overlays will disagree.
    /// </summary>
    public double OpacityCheckL2L1 => ReferenceEquals(ButtonMapL2, DeviceIcons.L1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Up => ReferenceEquals(ButtonMapL2, DeviceIcons.Up) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Left => ReferenceEquals(ButtonMapL2, DeviceIcons.Left) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Down => ReferenceEquals(ButtonMapL2, DeviceIcons.Down) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Right => ReferenceEquals(ButtonMapL2, DeviceIcons.Right) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2L3 => ReferenceEquals(ButtonMapL2, DeviceIcons.L3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2TouchButton => ReferenceEquals(ButtonMapL2, DeviceIcons.TouchButton) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R2 => ReferenceEquals(ButtonMapL2, DeviceIcons.R2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R1 => ReferenceEquals(ButtonMapL2, DeviceIcons.R1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Options => ReferenceEquals(ButtonMapL2, DeviceIcons.Options) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Triangle => ReferenceEquals(ButtonMapL2, DeviceIcons.Triangle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Circle => ReferenceEquals(ButtonMapL2, DeviceIcons.Circle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Cross => ReferenceEquals(ButtonMapL2, DeviceIcons.Cross) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2Square => ReferenceEquals(ButtonMapL2, DeviceIcons.Square) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL2R3 => ReferenceEquals(ButtonMapL2, DeviceIcons.R3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    /// <summary>
    /// If the DeviceIcons fields are distinct instances, at most one property in this group yields
    /// GetDouble(2) for a given icon.
    /// </summary>
    public double OpacityCheckL2Disabled => ReferenceEquals(ButtonMapL2, DeviceIcons.Disabled) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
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
    public double OpacityCheckUpL2 => ReferenceEquals(ButtonMapUp, DeviceIcons.L2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpL1 => ReferenceEquals(ButtonMapUp, DeviceIcons.L1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpUp => ReferenceEquals(ButtonMapUp, DeviceIcons.Up) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpLeft => ReferenceEquals(ButtonMapUp, DeviceIcons.Left) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpDown => ReferenceEquals(ButtonMapUp, DeviceIcons.Down) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpRight => ReferenceEquals(ButtonMapUp, DeviceIcons.Right) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpL3 => ReferenceEquals(ButtonMapUp, DeviceIcons.L3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpTouchButton => ReferenceEquals(ButtonMapUp, DeviceIcons.TouchButton) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR2 => ReferenceEquals(ButtonMapUp, DeviceIcons.R2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR1 => ReferenceEquals(ButtonMapUp, DeviceIcons.R1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpOptions => ReferenceEquals(ButtonMapUp, DeviceIcons.Options) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpTriangle => ReferenceEquals(ButtonMapUp, DeviceIcons.Triangle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpCircle => ReferenceEquals(ButtonMapUp, DeviceIcons.Circle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpCross => ReferenceEquals(ButtonMapUp, DeviceIcons.Cross) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpSquare => ReferenceEquals(ButtonMapUp, DeviceIcons.Square) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpR3 => ReferenceEquals(ButtonMapUp, DeviceIcons.R3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckUpDisabled => ReferenceEquals(ButtonMapUp, DeviceIcons.Disabled) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion

    #region L1 Button
    /// <summary>
    /// This is the same table again, read from ButtonMapL1. A new icon must be added to all
    /// three groups to be marked on every overlay.
    /// </summary>
    public double OpacityCheckL1L2 => ReferenceEquals(ButtonMapL1, DeviceIcons.L2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1L1 => ReferenceEquals(ButtonMapL1, DeviceIcons.L1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Up => ReferenceEquals(ButtonMapL1, DeviceIcons.Up) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Left => ReferenceEquals(ButtonMapL1, DeviceIcons.Left) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Down => ReferenceEquals(ButtonMapL1, DeviceIcons.Down) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Right => ReferenceEquals(ButtonMapL1, DeviceIcons.Right) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1L3 => ReferenceEquals(ButtonMapL1, DeviceIcons.L3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1TouchButton => ReferenceEquals(ButtonMapL1, DeviceIcons.TouchButton) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R2 => ReferenceEquals(ButtonMapL1, DeviceIcons.R2) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R1 => ReferenceEquals(ButtonMapL1, DeviceIcons.R1) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Options => ReferenceEquals(ButtonMapL1, DeviceIcons.Options) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Triangle => ReferenceEquals(ButtonMapL1, DeviceIcons.Triangle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Circle => ReferenceEquals(ButtonMapL1, DeviceIcons.Circle) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Cross => ReferenceEquals(ButtonMapL1, DeviceIcons.Cross) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Square => ReferenceEquals(ButtonMapL1, DeviceIcons.Square) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1R3 => ReferenceEquals(ButtonMapL1, DeviceIcons.R3) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);

    public double OpacityCheckL1Disabled => ReferenceEquals(ButtonMapL1, DeviceIcons.Disabled) ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    #endregion
}
