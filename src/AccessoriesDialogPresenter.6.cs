using NorraLix;
using NorraLix.View.EdgeCustomProfiles.Dialog;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    #region property binding on CheckSquare
    /// <summary>
    /// Each getter in this group asks SquareStateResolver for the icon currently assigned to the
    /// square slot. The getter returns the entry at index 2 of ArrayStore on a match and the entry
    /// at index 4 otherwise. The value is recomputed on every read and nothing here stores it.
    /// </summary>
    public double OpacityCheckSquareL2
    {
        // The Icon12 comparison decides L2. At most one property in the group can match a given
        // state, so only that option shows at the index 2 value. If the resolver returns an icon
        // that no property in the group tests, every option gets the index 4 value.
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon12 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareL1
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon11 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareUp
    {
        // The pairing of direction buttons to icons is Up to Icon0, Left to Icon1, Down to Icon2
        // and Right to Icon3. These icon numbers do not follow the order of the properties.
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon0 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareLeft
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareDown
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareRight
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareL3
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon13 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareTouchButton
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon17 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareR2
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon9 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareR1
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon8 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareOptions
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon16 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareTriangle
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon7 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareCircle
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon4 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareCross
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon5 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareSquare
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon6 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareR3
    {
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon10 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    /// <summary>
    /// Disabled is treated as an ordinary choice, tied to Icon18. When a slot is unassigned this
    /// way, the Disabled option is the one shown at the index 2 value.
    /// </summary>
    public double OpacityCheckSquareDisabled
    {
        // If this comparison is changed, make the same change in the other three groups, because
        // they all repeat this mapping.
        get => SquareStateResolver.GetState(this) == DeviceIcons.Icon18 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion

    #region property binding on CheckSquareR3
    /// <summary>
    /// This group is identical to the square group except that it reads R3StateResolver. Its icon
    /// for each button must stay the same as in the other groups, or one button will light up under
    /// different options depending on the slot.
    /// </summary>
    public double OpacityCheckR3L2
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon12 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3L1
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon11 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Up
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon0 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Left
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Down
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Right
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3L3
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon13 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3TouchButton
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon17 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3R2
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon9 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3R1
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon8 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Options
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon16 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Triangle
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon7 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Circle
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon4 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Cross
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon5 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Square
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon6 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    /// <summary>
    /// This tests whether R3 is assigned to itself, using Icon10, the same icon the other groups
    /// use for R3.
    /// </summary>
    public double OpacityCheckR3R3
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon10 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Disabled
    {
        get => R3StateResolver.GetState(this) == DeviceIcons.Icon18 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion

    #region property binding on CheckSquareRearLeft
    /// <summary>
    /// This group has the same mapping but reads the rear-left slot's state from
    /// RearLeftStateResolver.
    /// </summary>
    public double OpacityCheckRearLeftL2
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon12 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftL1
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon11 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftUp
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon0 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftLeft
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftDown
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftRight
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftL3
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon13 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftTouchButton
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon17 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftR2
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon9 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftR1
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon8 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftOptions
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon16 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftTriangle
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon7 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftCircle
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon4 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftCross
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon5 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftSquare
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon6 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftR3
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon10 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    /// <summary>
    /// Icon18 marks Disabled here as well. The dimming rule has no separate case for an empty slot.
    /// </summary>
    public double OpacityCheckRearLeftDisabled
    {
        get => RearLeftStateResolver.GetState(this) == DeviceIcons.Icon18 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion
    #region property binding on CheckSquareRearRight
    /// <summary>
    /// This group has the same mapping but reads RearRightStateResolver. Each of the four groups
    /// depends only on its own resolver, so changing one slot leaves the opacities of the other
    /// slots as they were.
    /// </summary>
    public double OpacityCheckRearRightL2
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon12 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightL1
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon11 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightUp
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon0 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightLeft
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightDown
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightRight
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightL3
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon13 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightTouchButton
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon17 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightR2
    {
        // R2 is Icon9 and R1 is Icon8 in every group. L2 and L1 use the higher numbers Icon12 and
        // Icon11.
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon9 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightR1
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon8 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightOptions
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon16 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightTriangle
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon7 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightCircle
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon4 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightCross
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon5 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightSquare
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon6 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightR3
    {
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon10 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightDisabled
    {
        // This is the last property of the last group. A new button needs one property in each of
        // the four groups, each with the same icon.
        get => RearRightStateResolver.GetState(this) == DeviceIcons.Icon18 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion

    internal sealed partial class DialogActions
    {
        /// <summary>
        /// Owner and State are public fields, and the constructor leaves both unset. They stay null
        /// until a caller assigns them.
        /// </summary>
        public AccessoriesDialogPresenter Owner;
        public ProfileSlotEditor State;

        /// <summary>
        /// The constructor does nothing, so an instance is usable only after a caller fills in
        /// Owner and State.
        /// </summary>
        public DialogActions()
        {
        }
    }
}
