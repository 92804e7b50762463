using NorraLix;
using NorraLix.View.EdgeCustomProfiles.Dialog;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    #region property binding on CheckSquare
    /// <summary>
    /// Each getter in this group reads ButtonMapSquare for the icon currently assigned to the
    /// square slot. The getter returns the entry at index 2 of ArrayStore on a match and the entry
    /// at index 4 otherwise. The value is recomputed on every read and nothing here stores it.
    /// </summary>
    public double OpacityCheckSquareL2
    {
        // The DeviceIcons.L2 comparison decides L2. At most one property in the group can match a given
        // state, so only that option shows at the index 2 value. If ButtonMapSquare holds an icon
        // that no property in the group tests, every option gets the index 4 value.
        get => ButtonMapSquare == DeviceIcons.L2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareL1
    {
        get => ButtonMapSquare == DeviceIcons.L1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareUp
    {
        // Each direction button is paired with the DeviceIcons entry of the same name.
        get => ButtonMapSquare == DeviceIcons.Up ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareLeft
    {
        get => ButtonMapSquare == DeviceIcons.Left ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareDown
    {
        get => ButtonMapSquare == DeviceIcons.Down ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareRight
    {
        get => ButtonMapSquare == DeviceIcons.Right ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareL3
    {
        get => ButtonMapSquare == DeviceIcons.L3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareTouchButton
    {
        get => ButtonMapSquare == DeviceIcons.TouchButton ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareR2
    {
        get => ButtonMapSquare == DeviceIcons.R2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareR1
    {
        get => ButtonMapSquare == DeviceIcons.R1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareOptions
    {
        get => ButtonMapSquare == DeviceIcons.Options ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareTriangle
    {
        get => ButtonMapSquare == DeviceIcons.Triangle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareCircle
    {
        get => ButtonMapSquare == DeviceIcons.Circle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareCross
    {
        get => ButtonMapSquare == DeviceIcons.Cross ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareSquare
    {
        get => ButtonMapSquare == DeviceIcons.Square ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckSquareR3
    {
        get => ButtonMapSquare == DeviceIcons.R3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    /// <summary>
    /// Disabled is treated as an ordinary choice, tied to DeviceIcons.Disabled. When a slot is unassigned this
    /// way, the Disabled option is the one shown at the index 2 value.
    /// </summary>
    public double OpacityCheckSquareDisabled
    {
        // If this comparison is changed, make the same change in the other three groups, because
        // they all repeat this mapping.
        get => ButtonMapSquare == DeviceIcons.Disabled ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion

    #region property binding on CheckSquareR3
    /// <summary>
    /// This group is identical to the square group except that it reads ButtonMapR3. Its icon
    /// for each button must stay the same as in the other groups, or one button will light up under
    /// different options depending on the slot.
    /// </summary>
    public double OpacityCheckR3L2
    {
        get => ButtonMapR3 == DeviceIcons.L2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3L1
    {
        get => ButtonMapR3 == DeviceIcons.L1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Up
    {
        get => ButtonMapR3 == DeviceIcons.Up ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Left
    {
        get => ButtonMapR3 == DeviceIcons.Left ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Down
    {
        get => ButtonMapR3 == DeviceIcons.Down ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Right
    {
        get => ButtonMapR3 == DeviceIcons.Right ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3L3
    {
        get => ButtonMapR3 == DeviceIcons.L3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3TouchButton
    {
        get => ButtonMapR3 == DeviceIcons.TouchButton ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3R2
    {
        get => ButtonMapR3 == DeviceIcons.R2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3R1
    {
        get => ButtonMapR3 == DeviceIcons.R1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Options
    {
        get => ButtonMapR3 == DeviceIcons.Options ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Triangle
    {
        get => ButtonMapR3 == DeviceIcons.Triangle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Circle
    {
        get => ButtonMapR3 == DeviceIcons.Circle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Cross
    {
        get => ButtonMapR3 == DeviceIcons.Cross ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Square
    {
        get => ButtonMapR3 == DeviceIcons.Square ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    /// <summary>
    /// This tests whether R3 is assigned to itself, using DeviceIcons.R3, the same icon the other groups
    /// use for R3.
    /// </summary>
    public double OpacityCheckR3R3
    {
        get => ButtonMapR3 == DeviceIcons.R3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckR3Disabled
    {
        get => ButtonMapR3 == DeviceIcons.Disabled ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion

    #region property binding on CheckSquareRearLeft
    /// <summary>
    /// This group has the same mapping but reads the rear-left slot's state from
    /// ButtonMapRearLeft.
    /// </summary>
    public double OpacityCheckRearLeftL2
    {
        get => ButtonMapRearLeft == DeviceIcons.L2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftL1
    {
        get => ButtonMapRearLeft == DeviceIcons.L1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftUp
    {
        get => ButtonMapRearLeft == DeviceIcons.Up ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftLeft
    {
        get => ButtonMapRearLeft == DeviceIcons.Left ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftDown
    {
        get => ButtonMapRearLeft == DeviceIcons.Down ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftRight
    {
        get => ButtonMapRearLeft == DeviceIcons.Right ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftL3
    {
        get => ButtonMapRearLeft == DeviceIcons.L3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftTouchButton
    {
        get => ButtonMapRearLeft == DeviceIcons.TouchButton ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftR2
    {
        get => ButtonMapRearLeft == DeviceIcons.R2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftR1
    {
        get => ButtonMapRearLeft == DeviceIcons.R1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftOptions
    {
        get => ButtonMapRearLeft == DeviceIcons.Options ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftTriangle
    {
        get => ButtonMapRearLeft == DeviceIcons.Triangle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftCircle
    {
        get => ButtonMapRearLeft == DeviceIcons.Circle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftCross
    {
        get => ButtonMapRearLeft == DeviceIcons.Cross ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftSquare
    {
        get => ButtonMapRearLeft == DeviceIcons.Square ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearLeftR3
    {
        get => ButtonMapRearLeft == DeviceIcons.R3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    /// <summary>
    /// DeviceIcons.Disabled marks Disabled here as well. The dimming rule has no separate case for an empty slot.
    /// </summary>
    public double OpacityCheckRearLeftDisabled
    {
        get => ButtonMapRearLeft == DeviceIcons.Disabled ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion
    #region property binding on CheckSquareRearRight
    /// <summary>
    /// This group has the same mapping but reads ButtonMapRearRight. Each of the four groups
    /// depends only on its own ButtonMap, so changing one slot leaves the opacities of the other
    /// slots as they were.
    /// </summary>
    public double OpacityCheckRearRightL2
    {
        get => ButtonMapRearRight == DeviceIcons.L2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightL1
    {
        get => ButtonMapRearRight == DeviceIcons.L1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightUp
    {
        get => ButtonMapRearRight == DeviceIcons.Up ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightLeft
    {
        get => ButtonMapRearRight == DeviceIcons.Left ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightDown
    {
        get => ButtonMapRearRight == DeviceIcons.Down ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightRight
    {
        get => ButtonMapRearRight == DeviceIcons.Right ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightL3
    {
        get => ButtonMapRearRight == DeviceIcons.L3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightTouchButton
    {
        get => ButtonMapRearRight == DeviceIcons.TouchButton ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightR2
    {
        // R2 and R1 are paired with DeviceIcons.R2 and DeviceIcons.R1 in every group.
        get => ButtonMapRearRight == DeviceIcons.R2 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightR1
    {
        get => ButtonMapRearRight == DeviceIcons.R1 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightOptions
    {
        get => ButtonMapRearRight == DeviceIcons.Options ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightTriangle
    {
        get => ButtonMapRearRight == DeviceIcons.Triangle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightCircle
    {
        get => ButtonMapRearRight == DeviceIcons.Circle ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightCross
    {
        get => ButtonMapRearRight == DeviceIcons.Cross ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightSquare
    {
        get => ButtonMapRearRight == DeviceIcons.Square ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightR3
    {
        get => ButtonMapRearRight == DeviceIcons.R3 ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }

    public double OpacityCheckRearRightDisabled
    {
        // This is the last property of the last group. A new button needs one property in each of
        // the four groups, each with the same icon.
        get => ButtonMapRearRight == DeviceIcons.Disabled ? ArrayStore.GetDouble(2) : ArrayStore.GetDouble(4);
    }
    #endregion

    internal sealed partial class DialogActions
    {
        /// <summary>
        /// Owner and Editor are public fields, and the constructor leaves both unset. They stay null
        /// until a caller assigns them.
        /// </summary>
        public AccessoriesDialogPresenter Owner;
        public ProfileSlotEditor Editor;

        /// <summary>
        /// The constructor does nothing, so an instance is usable only after a caller fills in
        /// Owner and Editor.
        /// </summary>
        public DialogActions()
        {
        }
    }
}
