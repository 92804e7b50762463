namespace NorraLix.Model
{
    /// <summary>
    /// What one button of the page is assigned, as the option pickers name it: the DeviceIcons
    /// entries in the order of DeviceIcons.AllIcons, then PS, which has no icon.
    /// </summary>
    internal sealed class ButtonCustom(AccessoriesDialogPresenter owner)
    {
        internal enum AssignedButton { Up, Left, Down, Right, Circle, Cross, Square, Triangle, R1, R2, R3, L1, L2, L3, RearLeft, RearRight, Options, TouchButton, Disabled, Ps }

        /// <summary>
        /// The touch button and PS have no mapping, only the bit of the disabled mask that their
        /// images on the page read.
        /// </summary>
        public AssignedButton GetButton(Common.Side side) => side switch
        {
            Common.Side.Left => Of(owner.ButtonMapLeft),
            Common.Side.Down => Of(owner.ButtonMapDown),
            Common.Side.Right => Of(owner.ButtonMapRight),
            Common.Side.L3 => Of(owner.ButtonMapL3),
            Common.Side.TouchButton => owner.DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(173)) ? AssignedButton.Disabled : AssignedButton.TouchButton,
            _ => owner.DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(174)) ? AssignedButton.Disabled : AssignedButton.Ps,
        };

        private static AssignedButton Of(DeviceIcon icon) => (AssignedButton)DeviceIcons.AllIcons.IndexOf(icon);
    }

    internal static class Common
    {
        /// <summary>
        /// The buttons whose options the page shows through ButtonCustom.
        /// </summary>
        internal enum Side { Left, Down, Right, L3, TouchButton, Ps }
    }
}
