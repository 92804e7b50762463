/*
 * Produces one opacity value per pairing of a controller side with a candidate assigned button,
 * and these values are meant to be bound as check-mark opacities in the accessories dialog. Each
 * getter asks CustomButton.GetButton for the side's current assignment. It returns 1.0 when that
 * assignment equals the property's button and 0.25 otherwise, so the current choice shows at full
 * strength and every alternative shows dimmed. Nothing is cached: every read queries CustomButton
 * again. A view therefore refreshes only when a change notification is raised, which
 * RaiseTouchButtonOpacityChanged does for the touch-button pair.
 */
using NorraLix.Model;
using static NorraLix.Model.ButtonCustom;
using static NorraLix.Model.Common;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    /// <summary>
    /// The seventeen Left properties from here to OpacityCheckLeftDisabled cover L2, L1, Up, Left,
    /// Down, Right, L3, TouchButton, R2, R1, Options, Triangle, Circle, Cross, Square, R3 and
    /// Disabled, in that order. If GetButton(Side.Left) returns L2, this one yields 1.0 and the
    /// other sixteen yield 0.25. If it returns a value outside these seventeen, all of them yield
    /// 0.25.
    /// </summary>
    public double OpacityCheckLeftL2
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.L2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftL1
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.L1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftUp
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Up ? 1.0 : 0.25; }
    }

    /// <summary>
    /// Side.Left compared with AssignedButton.Left is the case where the side keeps a button of the
    /// same name; it still goes through the same equality test as any other pairing.
    /// </summary>
    public double OpacityCheckLeftLeft
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Left ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftDown
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Down ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftRight
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Right ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftL3
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.L3 ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftTouchButton
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.TouchButton ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftR2
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.R2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftR1
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.R1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftOptions
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Options ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftTriangle
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Triangle ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftCircle
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Circle ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftCross
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Cross ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftSquare
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Square ? 1.0 : 0.25; }
    }

    public double OpacityCheckLeftR3
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.R3 ? 1.0 : 0.25; }
    }

    /// <summary>
    /// Disabled is handled as just one more enum value, so a disabled side lights this check mark
    /// and dims all sixteen button choices.
    /// </summary>
    public double OpacityCheckLeftDisabled
    {
        get { return CustomButton.GetButton(Side.Left) == AssignedButton.Disabled ? 1.0 : 0.25; }
    }

    /// <summary>
    /// The Down group repeats the Left pattern with the same seventeen buttons in the same order,
    /// reading GetButton(Side.Down) instead. Any change to the opacity values or the button list
    /// has to be made in each side's group to keep them matching.
    /// </summary>
    public double OpacityCheckDownL2
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.L2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownL1
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.L1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownUp
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Up ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownLeft
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Left ? 1.0 : 0.25; }
    }

    /// <summary>
    /// Side.Down assigned to AssignedButton.Down gives 1.0 here, which is how a side that keeps a
    /// button of the same name appears in the dialog.
    /// </summary>
    public double OpacityCheckDownDown
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Down ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownRight
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Right ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownL3
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.L3 ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownTouchButton
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.TouchButton ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownR2
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.R2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownR1
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.R1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownOptions
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Options ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownTriangle
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Triangle ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownCircle
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Circle ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownCross
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Cross ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownSquare
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Square ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownR3
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.R3 ? 1.0 : 0.25; }
    }

    public double OpacityCheckDownDisabled
    {
        get { return CustomButton.GetButton(Side.Down) == AssignedButton.Disabled ? 1.0 : 0.25; }
    }

    /// <summary>
    /// The Right group follows the same layout and reads GetButton(Side.Right). For example, if
    /// Right is assigned Circle, OpacityCheckRightCircle is 1.0 and the rest of this group stay at
    /// 0.25.
    /// </summary>
    public double OpacityCheckRightL2
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.L2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightL1
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.L1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightUp
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Up ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightLeft
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Left ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightDown
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Down ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightRight
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Right ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightL3
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.L3 ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightTouchButton
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.TouchButton ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightR2
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.R2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightR1
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.R1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightOptions
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Options ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightTriangle
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Triangle ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightCircle
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Circle ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightCross
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Cross ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightSquare
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Square ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightR3
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.R3 ? 1.0 : 0.25; }
    }

    public double OpacityCheckRightDisabled
    {
        get { return CustomButton.GetButton(Side.Right) == AssignedButton.Disabled ? 1.0 : 0.25; }
    }

    /// <summary>
    /// The L3 group reads GetButton(Side.L3) and offers the same seventeen choices, including L3
    /// itself and Disabled.
    /// </summary>
    public double OpacityCheckL3L2
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.L2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3L1
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.L1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Up
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Up ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Left
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Left ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Down
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Down ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Right
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Right ? 1.0 : 0.25; }
    }

    /// <summary>
    /// This pairs Side.L3 with AssignedButton.L3, so it is 1.0 when that side keeps a button of the
    /// same name.
    /// </summary>
    public double OpacityCheckL3L3
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.L3 ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3TouchButton
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.TouchButton ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3R2
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.R2 ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3R1
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.R1 ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Options
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Options ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Triangle
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Triangle ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Circle
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Circle ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Cross
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Cross ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Square
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Square ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3R3
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.R3 ? 1.0 : 0.25; }
    }

    public double OpacityCheckL3Disabled
    {
        get { return CustomButton.GetButton(Side.L3) == AssignedButton.Disabled ? 1.0 : 0.25; }
    }

    /// <summary>
    /// Side.TouchButton offers only two choices, the same-named button or Disabled. Any other value
    /// returned by GetButton leaves both of these properties at 0.25.
    /// </summary>
    public double OpacityCheckTouchButtonTouchButton
    {
        get
        {
            return (CustomButton.GetButton(Side.TouchButton) == AssignedButton.TouchButton) ? 1.0 : 0.25;
        }
    }

    /// <summary>
    /// This is the other half of the touch-button pair. When Side.TouchButton is Disabled it reads
    /// 1.0, and OpacityCheckTouchButtonTouchButton drops to 0.25.
    /// </summary>
    public double OpacityCheckTouchButtonDisabled
    {
        get
        {
            return (CustomButton.GetButton(Side.TouchButton) == AssignedButton.Disabled) ? 1.0 : 0.25;
        }
    }

    /// <summary>
    /// Call this after the touch-button assignment changes. The two getters above compute their
    /// values on demand, so a bound view keeps showing stale opacities until OnPropertyChanged is
    /// raised.
    /// </summary>
    internal void RaiseTouchButtonOpacityChanged()
    {
        // The property names come from StringResources lookups rather than literals, so the two
        // keys used here must resolve to the names that bindings listen for, or the notification
        // has no visible effect.
        OnPropertyChanged(StringResources.LookupString(128017));
        OnPropertyChanged(StringResources.LookupString(128062));
    }

    /// <summary>
    /// Side.Ps has a single choice. This property is 1.0 only while Ps is assigned to itself and
    /// 0.25 for any other assignment, including Disabled, and no Disabled check is offered for this
    /// side.
    /// </summary>
    public double OpacityCheckPsPs
    {
        get
        {
            return (CustomButton.GetButton(Side.Ps) == AssignedButton.Ps) ? 1.0 : 0.25;
        }
    }
}
