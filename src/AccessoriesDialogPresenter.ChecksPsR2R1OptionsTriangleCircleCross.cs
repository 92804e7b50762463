internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    /// <summary>
    /// PS按鈕停用顯示方式
    /// </summary>
    public double OpacityCheckPsDisabled {
        // Computed on every read and never cached, so the value follows the flags as they stand
        // when the binding reads it.
        get {
            // PS has no ButtonMap. Its disabled state is taken from this dialog's flags, and it
            // counts as disabled only when they contain the mask read from ArrayStore slot 174.
            if (!DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(174)))
            {
                // Flag absent gives the same value a ButtonMap check gets when it is not the current
                // assignment. The PS check therefore uses the same two-value scheme as the button
                // getters below.
                return ArrayStore.GetDouble(4);

            }
            // Flag present gives the highlighted value, slot 2.
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Raises the change of two looked-up property names on this dialog, 128222 first and then
    /// 128237.
    /// </summary>
    internal void RaisePsOpacityChanged()
    {
        OnPropertyChanged(StringResources.LookupString(128222));
        OnPropertyChanged(StringResources.LookupString(128237));
    }
    /// <summary>
    /// R2按鈕顯示方式
    /// </summary>
    public double OpacityCheckR2L2 {
        // Every ButtonMap getter pairs each target with the DeviceIcons entry of the same name:
        // Up, Left, Down, Right, Circle, Cross, Square, Triangle, R1, R2, R3, L1, L2, L3, Options,
        // TouchButton and Disabled. Adding a target means changing this pairing in every button
        // group.
        get {
            // Shared rule: the target equal to the button's current mapping returns
            // ArrayStore.GetDouble(2), and every other target returns GetDouble(4). A mapping
            // holds one value, so at most one check per button is highlighted.
            if (ButtonMapR2 != DeviceIcons.L2)
            {
                // RearLeft and RearRight have no getter. If a ButtonMap holds either of them, or any
                // value outside the pairing, every check of that button returns slot 4 and none is
                // highlighted.
                return ArrayStore.GetDouble(4);

            }
            // Example: R2 mapped to L2 gives OpacityCheckR2L2 slot 2, and the other sixteen R2
            // checks give slot 4.
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2L1 {
        get {
            if (ButtonMapR2 != DeviceIcons.L1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Up {
        get {
            if (ButtonMapR2 != DeviceIcons.Up)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Left {
        get {
            if (ButtonMapR2 != DeviceIcons.Left)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Down {
        get {
            if (ButtonMapR2 != DeviceIcons.Down)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Right {
        get {
            if (ButtonMapR2 != DeviceIcons.Right)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2L3 {
        get {
            if (ButtonMapR2 != DeviceIcons.L3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2TouchButton {
        get {
            if (ButtonMapR2 != DeviceIcons.TouchButton)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Self target: DeviceIcons.R2 is R2's own entry in the pairing, so this check is highlighted when R2
    /// keeps its own function.
    /// </summary>
    public double OpacityCheckR2R2 {
        get {
            if (ButtonMapR2 != DeviceIcons.R2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2R1 {
        get {
            if (ButtonMapR2 != DeviceIcons.R1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Options {
        get {
            if (ButtonMapR2 != DeviceIcons.Options)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Triangle {
        get {
            if (ButtonMapR2 != DeviceIcons.Triangle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Circle {
        get {
            if (ButtonMapR2 != DeviceIcons.Circle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Cross {
        get {
            if (ButtonMapR2 != DeviceIcons.Cross)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2Square {
        get {
            if (ButtonMapR2 != DeviceIcons.Square)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR2R3 {
        get {
            if (ButtonMapR2 != DeviceIcons.R3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Disabled is a target with its own icon, DeviceIcons.Disabled. A disabled R2 therefore highlights this
    /// check and dims all sixteen remapping targets.
    /// </summary>
    public double OpacityCheckR2Disabled {
        get {
            if (ButtonMapR2 != DeviceIcons.Disabled)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// R1按鈕顯示方式
    /// </summary>
    public double OpacityCheckR1L2 {
        // R1 reads ButtonMapR1 instead of ButtonMapR2. Apart from that, each target uses the
        // same icon as in the R2 group, so the two groups must change together.
        get {
            if (ButtonMapR1 != DeviceIcons.L2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1L1 {
        get {
            if (ButtonMapR1 != DeviceIcons.L1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Up {
        get {
            if (ButtonMapR1 != DeviceIcons.Up)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Left {
        get {
            if (ButtonMapR1 != DeviceIcons.Left)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Down {
        get {
            if (ButtonMapR1 != DeviceIcons.Down)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Right {
        get {
            if (ButtonMapR1 != DeviceIcons.Right)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1L3 {
        get {
            if (ButtonMapR1 != DeviceIcons.L3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1TouchButton {
        get {
            if (ButtonMapR1 != DeviceIcons.TouchButton)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1R2 {
        get {
            if (ButtonMapR1 != DeviceIcons.R2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Self target for R1 is DeviceIcons.R1.
    /// </summary>
    public double OpacityCheckR1R1 {
        get {
            if (ButtonMapR1 != DeviceIcons.R1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Options {
        get {
            if (ButtonMapR1 != DeviceIcons.Options)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Triangle {
        get {
            if (ButtonMapR1 != DeviceIcons.Triangle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Circle {
        get {
            if (ButtonMapR1 != DeviceIcons.Circle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Cross {
        get {
            if (ButtonMapR1 != DeviceIcons.Cross)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1Square {
        get {
            if (ButtonMapR1 != DeviceIcons.Square)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckR1R3 {
        get {
            if (ButtonMapR1 != DeviceIcons.R3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// DeviceIcons.Disabled here means R1 itself is disabled, and then only this R1 check is highlighted.
    /// </summary>
    public double OpacityCheckR1Disabled {
        get {
            if (ButtonMapR1 != DeviceIcons.Disabled)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Options按鈕顯示方式
    /// </summary>
    public double OpacityCheckOptionsOptions {
        // Options has no ButtonMap. Like PS, it is driven by a bit in this dialog's flags, here the
        // mask from ArrayStore slot 67, so it has two checks rather than seventeen.
        get {
            // The mask bit being present (Options disabled) takes the slot 4 branch, so exactly
            // one of this check and the Disabled check below is highlighted.
            if (DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(67)))
            {
                return ArrayStore.GetDouble(4);

            }
            // Mask bit absent gives the highlighted value, slot 2.
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckOptionsDisabled {
        get {
            if (!DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(67)))
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Raises 120729 and then 119997 on this dialog, in the same pattern as the PS options.
    /// </summary>
    internal void RaiseOptionsOpacityChanged()
    {
        OnPropertyChanged(StringResources.LookupString(120729));
        OnPropertyChanged(StringResources.LookupString(119997));
    }
    /// <summary>
    /// 三角按鈕顯示方式
    /// </summary>
    public double OpacityCheckTriangleL2 {
        // Triangle reads ButtonMapTriangle. The icon for each target matches the R2 and R1
        // groups.
        get {
            if (ButtonMapTriangle != DeviceIcons.L2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleL1 {
        get {
            if (ButtonMapTriangle != DeviceIcons.L1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleUp {
        get {
            if (ButtonMapTriangle != DeviceIcons.Up)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleLeft {
        get {
            if (ButtonMapTriangle != DeviceIcons.Left)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleDown {
        get {
            if (ButtonMapTriangle != DeviceIcons.Down)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleRight {
        get {
            if (ButtonMapTriangle != DeviceIcons.Right)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleL3 {
        get {
            if (ButtonMapTriangle != DeviceIcons.L3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleTouchButton {
        get {
            if (ButtonMapTriangle != DeviceIcons.TouchButton)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleR2 {
        get {
            if (ButtonMapTriangle != DeviceIcons.R2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleR1 {
        get {
            if (ButtonMapTriangle != DeviceIcons.R1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleOptions {
        get {
            if (ButtonMapTriangle != DeviceIcons.Options)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Self target for Triangle is DeviceIcons.Triangle.
    /// </summary>
    public double OpacityCheckTriangleTriangle {
        get {
            if (ButtonMapTriangle != DeviceIcons.Triangle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleCircle {
        get {
            if (ButtonMapTriangle != DeviceIcons.Circle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleCross {
        get {
            if (ButtonMapTriangle != DeviceIcons.Cross)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleSquare {
        get {
            if (ButtonMapTriangle != DeviceIcons.Square)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckTriangleR3 {
        get {
            if (ButtonMapTriangle != DeviceIcons.R3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// DeviceIcons.Disabled marks Triangle as disabled. It dims the sixteen remapping checks the same way as for
    /// R2 and R1.
    /// </summary>
    public double OpacityCheckTriangleDisabled {
        get {
            if (ButtonMapTriangle != DeviceIcons.Disabled)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// 圈圈按鈕顯示方式
    /// </summary>
    public double OpacityCheckCircleL2 {
        // Circle reads ButtonMapCircle, with the same icon for each target as the groups above.
        get {
            if (ButtonMapCircle != DeviceIcons.L2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleL1 {
        get {
            if (ButtonMapCircle != DeviceIcons.L1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleUp {
        get {
            if (ButtonMapCircle != DeviceIcons.Up)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleLeft {
        get {
            if (ButtonMapCircle != DeviceIcons.Left)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleDown {
        get {
            if (ButtonMapCircle != DeviceIcons.Down)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleRight {
        get {
            if (ButtonMapCircle != DeviceIcons.Right)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleL3 {
        get {
            if (ButtonMapCircle != DeviceIcons.L3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleTouchButton {
        get {
            if (ButtonMapCircle != DeviceIcons.TouchButton)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleR2 {
        get {
            if (ButtonMapCircle != DeviceIcons.R2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleR1 {
        get {
            if (ButtonMapCircle != DeviceIcons.R1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleOptions {
        get {
            if (ButtonMapCircle != DeviceIcons.Options)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleTriangle {
        get {
            if (ButtonMapCircle != DeviceIcons.Triangle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Self target for Circle is DeviceIcons.Circle.
    /// </summary>
    public double OpacityCheckCircleCircle {
        get {
            if (ButtonMapCircle != DeviceIcons.Circle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleCross {
        get {
            if (ButtonMapCircle != DeviceIcons.Cross)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleSquare {
        get {
            if (ButtonMapCircle != DeviceIcons.Square)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleR3 {
        get {
            if (ButtonMapCircle != DeviceIcons.R3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCircleDisabled {
        get {
            if (ButtonMapCircle != DeviceIcons.Disabled)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// 叉叉按鈕顯示方式
    /// </summary>
    public double OpacityCheckCrossL2 {
        // Cross reads ButtonMapCross, with the same icon for each target as the groups above.
        get {
            if (ButtonMapCross != DeviceIcons.L2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossL1 {
        get {
            if (ButtonMapCross != DeviceIcons.L1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossUp {
        get {
            if (ButtonMapCross != DeviceIcons.Up)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossLeft {
        get {
            if (ButtonMapCross != DeviceIcons.Left)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossDown {
        get {
            if (ButtonMapCross != DeviceIcons.Down)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossRight {
        get {
            if (ButtonMapCross != DeviceIcons.Right)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossL3 {
        get {
            if (ButtonMapCross != DeviceIcons.L3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossTouchButton {
        get {
            if (ButtonMapCross != DeviceIcons.TouchButton)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossR2 {
        get {
            if (ButtonMapCross != DeviceIcons.R2)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossR1 {
        get {
            if (ButtonMapCross != DeviceIcons.R1)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossOptions {
        get {
            if (ButtonMapCross != DeviceIcons.Options)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossTriangle {
        get {
            if (ButtonMapCross != DeviceIcons.Triangle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossCircle {
        get {
            if (ButtonMapCross != DeviceIcons.Circle)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Self target for Cross is DeviceIcons.Cross.
    /// </summary>
    public double OpacityCheckCrossCross {
        get {
            if (ButtonMapCross != DeviceIcons.Cross)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossSquare {
        get {
            if (ButtonMapCross != DeviceIcons.Square)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    public double OpacityCheckCrossR3 {
        get {
            if (ButtonMapCross != DeviceIcons.R3)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
    /// <summary>
    /// Cross mapped to DeviceIcons.Disabled highlights only this check. Any mapping outside the pairing leaves
    /// all seventeen Cross checks at slot 4.
    /// </summary>
    public double OpacityCheckCrossDisabled {
        get {
            if (ButtonMapCross != DeviceIcons.Disabled)
            {
                return ArrayStore.GetDouble(4);

            }
            return ArrayStore.GetDouble(2);
        }
    }
}
