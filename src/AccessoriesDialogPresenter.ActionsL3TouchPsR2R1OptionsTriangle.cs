using System.Numerics;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    internal sealed partial class DialogActions
    {
        /// <summary>
        /// Every handler of a picked icon follows the same shape. It sets or clears one bit depending on
        /// whether the chosen icon is DeviceIcons.Disabled, stores the icon, and then raises the related
        /// notifications.
        /// </summary>
        internal void SetL3(object? value)
        {
            // A null argument or one that is not a DeviceIcon fails this test, and the method
            // returns without touching the mask or raising any notification.
            if (value is DeviceIcon icon)
            {
                // This compares identity, not equality. Only the exact DeviceIcons.Disabled instance
                // sets the bit. An equal but distinct DeviceIcon clears it instead.
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    // The bit is written to the mask before the icon is stored. Anything that
                    // reacts to the later notifications therefore sees the mask and the stored
                    // item already consistent.
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(168);
                }
                else
                {
                    // Clearing relies on the value from ArrayStore.GetInt(190) being the
                    // complement of a single bit. If it is not, this AND wipes other buttons in
                    // the mask as well.
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(190);
                }
                this.Owner.ButtonMapL3 = icon;
                this.Owner.OnPropertyChanged(string.Empty);
                this.Owner.OnPropertyChanged(StringResources.LookupString(29973));
                // ArrayStore.GetInt(0) != 0 turns a stored integer into a bool, so this passes
                // false only when that entry is zero.
                this.Owner.IsFlyoutOpenL3Stick = ArrayStore.GetInt(0) != 0;
            }
        }

        /// <summary>
        /// Each Set*Enabled method ANDs the mask with a value from ArrayStore, and each Set*Disabled
        /// method ORs it in. Applying either one twice leaves the same mask as applying it once.
        /// </summary>
        internal void SetTouchEnabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(180);
            this.Owner.OnPropertyChanged(StringResources.LookupString(30104));
            this.Owner.OnPropertyChanged(StringResources.LookupString(30125));
            this.Owner.OnPropertyChanged(string.Empty);
        }

        internal void SetTouchDisabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(172);
            this.Owner.OnPropertyChanged(string.Empty);
            this.Owner.OnPropertyChanged(StringResources.LookupString(31316));
            this.Owner.OnPropertyChanged(StringResources.LookupString(31356));
        }

        internal void SetTouchButtonEnabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(191);
            this.Owner.RaiseTouchButtonOpacityChanged();
            this.Owner.OnPropertyChanged(string.Empty);
            this.Owner.OnPropertyChanged(StringResources.LookupString(31250));
            this.Owner.OnPropertyChanged(StringResources.LookupString(31363));
            this.Owner.IsFlyoutOpenTouchPad = ArrayStore.GetInt(0) != 0;
        }

        internal void SetTouchButtonDisabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(173);
            this.Owner.OnPropertyChanged(StringResources.LookupString(31420));
            this.Owner.RaiseTouchButtonOpacityChanged();
            this.Owner.OnPropertyChanged(StringResources.LookupString(31563));
            this.Owner.IsFlyoutOpenTouchPad = ArrayStore.GetInt(0) != 0;
            this.Owner.OnPropertyChanged(string.Empty);
        }

        internal void SetPsEnabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(192);
            this.Owner.IsFlyoutOpenPs = ArrayStore.GetInt(0) != 0;
            this.Owner.RaisePsOpacityChanged();
            this.Owner.OnPropertyChanged(string.Empty);
            this.Owner.OnPropertyChanged(StringResources.LookupString(31590));
            this.Owner.OnPropertyChanged(StringResources.LookupString(31596));
        }

        internal void SetPsDisabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(174);
            this.Owner.OnPropertyChanged(StringResources.LookupString(31717));
            this.Owner.IsFlyoutOpenPs = ArrayStore.GetInt(0) != 0;
            this.Owner.OnPropertyChanged(string.Empty);
            this.Owner.OnPropertyChanged(StringResources.LookupString(30771));
            this.Owner.RaisePsOpacityChanged();
        }

        /// <summary>
        /// This follows the same pattern as SetL3, but it uses a different bit pair and
        /// a different button for the chosen icon.
        /// </summary>
        internal void SetR2(object? value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(167);
                }
                else
                {
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(193);
                }
                this.Owner.ButtonMapR2 = icon;
                this.Owner.OnPropertyChanged(string.Empty);
                this.Owner.OnPropertyChanged(StringResources.LookupString(16836));
                this.Owner.IsFlyoutOpenR2 = ArrayStore.GetInt(0) != 0;
            }
        }

        /// <summary>
        /// This follows the same pattern again, with its own bit pair and button. Keep the set
        /// and clear indices matched as a pair when you edit them.
        /// </summary>
        internal void SetR1(object? value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(166);
                }
                else
                {
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(194);
                }
                this.Owner.ButtonMapR1 = icon;
                this.Owner.OnPropertyChanged(string.Empty);
                this.Owner.OnPropertyChanged(StringResources.LookupString(18045));
                this.Owner.OnPropertyChanged(string.Empty);
                this.Owner.IsFlyoutOpenR1 = ArrayStore.GetInt(0) != 0;
            }
        }

        internal void SetOptionsEnabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(195);
            this.Owner.OnPropertyChanged(string.Empty);
            this.Owner.OnPropertyChanged(StringResources.LookupString(18264));
            this.Owner.OnPropertyChanged(StringResources.LookupString(17442));
            this.Owner.RaiseOptionsOpacityChanged();
            this.Owner.IsFlyoutOpenOptions = ArrayStore.GetInt(0) != 0;
        }

        internal void SetOptionsDisabled()
        {
            this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(67);
            this.Owner.RaiseOptionsOpacityChanged();
            this.Owner.OnPropertyChanged(string.Empty);
            this.Owner.IsFlyoutOpenOptions = ArrayStore.GetInt(0) != 0;
            this.Owner.OnPropertyChanged(StringResources.LookupString(17470));
            this.Owner.OnPropertyChanged(StringResources.LookupString(17610));
        }

        /// <summary>
        /// This follows the same pattern again. The bit taken from index 161 is set only for
        /// DeviceIcons.Disabled, and the value from index 196 clears it otherwise.
        /// </summary>
        internal void SetTriangle(object? value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(161);
                }
                else
                {
                    this.Owner.DisabledButtons = this.Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(196);
                }
                this.Owner.ButtonMapTriangle = icon;
                this.Owner.OnPropertyChanged(StringResources.LookupString(17656));
                this.Owner.OnPropertyChanged(string.Empty);
                this.Owner.IsFlyoutOpenTriangle = ArrayStore.GetInt(0) != 0;
            }
        }
    }
}
