/*
 * Exposes a controller profile's button mappings and a disabled-button bitmask as bindable
 * properties, and derives per-button images and focus opacities from them. All state funnels into
 * the disabledButtons mask: ButtonMap setters OR bits into it, the IsEnabled toggles set or clear
 * bits, and every Image and Opacity getter re-reads it through HasDisabledFlag on each access.
 * Writes go through the DisabledButtons setter rather than the field, because that setter raises
 * the empty-name notification that makes bindings re-read the derived getters. Mask bits and
 * resource names come from ArrayStore and StringResources lookups by index.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;

internal partial class AccessoriesDialogPresenter : CustomProfileBase {
    /// <summary>
    /// Each ButtonMap setter raises its change notification only when the value actually changes.
    /// If the new mapping equals DeviceIcons.Disabled, the disabled-button notice is shown and this
    /// button's bit is OR-ed into the disabled mask, so mapping to that icon also disables the
    /// button.
    /// </summary>
    public DeviceIcon ButtonMapCross {
        get => buttonMapCross;
        set {
            // The equality guard means choosing Disabled again for a mapping that is already
            // Disabled neither shows the notice again nor touches the mask.
            if (value != buttonMapCross) {
                buttonMapCross = value;
                OnPropertyChanged(StringResources.LookupString(16710));
                if (value == DeviceIcons.Disabled) {
                    ShowDisabledButtonMessage();
                    // This only ORs bits in, and no ButtonMap setter clears them, so remapping
                    // away from Disabled later leaves the bit set. Going through the
                    // DisabledButtons property rather than the field triggers its refresh of the
                    // derived getters.
                    DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(163);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as ButtonMapCross. Its bit comes from index 96, the same index
    /// OpacityFocusSquare tests, so disabling through the mapping also drops that highlight.
    /// </summary>
    public DeviceIcon ButtonMapSquare {
        get => buttonMapSquare;
        set {
            if (value != buttonMapSquare) {
                buttonMapSquare = value;
                OnPropertyChanged(StringResources.LookupString(16673));
                if (value == DeviceIcons.Disabled) {
                    ShowDisabledButtonMessage();
                    DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(96);
                }
            }
        }
    }

    public DeviceIcon ButtonMapR3 {
        get => buttonMapR3;
        set {
            if (value != buttonMapR3) {
                buttonMapR3 = value;
                OnPropertyChanged(StringResources.LookupString(21762));
                if (value == DeviceIcons.Disabled) {
                    ShowDisabledButtonMessage();
                    DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(170);
                }
            }
        }
    }

    public DeviceIcon ButtonMapRearLeft {
        get => buttonMapRearLeft;
        set {
            if (value != buttonMapRearLeft) {
                buttonMapRearLeft = value;
                OnPropertyChanged(StringResources.LookupString(21810));
                if (value == DeviceIcons.Disabled) {
                    ShowDisabledButtonMessage();
                    DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(175);
                }
            }
        }
    }

    public DeviceIcon ButtonMapRearRight {
        get => buttonMapRearRight;
        set {
            if (value != buttonMapRearRight) {
                buttonMapRearRight = value;
                OnPropertyChanged(StringResources.LookupString(21900));
                if (value == DeviceIcons.Disabled) {
                    ShowDisabledButtonMessage();
                    DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(176);
                }
            }
        }
    }

    public ButtonMask DisabledButtons {
        get => disabledButtons;
        set {
            if (value != disabledButtons) {
                disabledButtons = value;
                OnPropertyChanged(StringResources.LookupString(21948));
            }
            // The empty-name notification is raised even when the mask did not change. Under the
            // INotifyPropertyChanged convention an empty name means all properties, so bindings
            // refresh every image and opacity.
            OnPropertyChanged(string.Empty);
        }
    }

    public bool IsEnabledTouch {
        // HasDisabledFlag is turned into 0 or 1 and compared with the int stored at index 0. The
        // property reports enabled only when that comparison holds.
        get => (HasDisabledFlag(172) ? 1 : 0) == ArrayStore.GetInt(0);
        set {
            if (value) {
                // Enabling ANDs with the value at index 180, while disabling ORs in the one at
                // 172, the same flag the getter and ImageTouch test. Both writes pass through
                // DisabledButtons, so the refresh happens in either case.
                DisabledButtons = DisabledButtons & (ButtonMask)ArrayStore.GetInt(180);
            } else {
                DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(172);
            }

            // These notifications fire on every set, even when the mask is unchanged, so the
            // empty-name refresh here comes on top of the one DisabledButtons already raised.
            OnPropertyChanged(StringResources.LookupString(23147));
            OnPropertyChanged(StringResources.LookupString(23062));
            OnPropertyChanged(string.Empty);
        }
    }

    public bool IsEnabledStickLeftRightSwapping {
        get => isEnabledStickLeftRightSwapping;
        set {
            // SetField handles the field and its own notification. The four lookups and the
            // empty-name refresh that follow run whether or not the value changed, so the stick
            // images re-evaluate after every assignment.
            this.SetField(ref isEnabledStickLeftRightSwapping, value, StringResources.LookupString(23202));
            OnPropertyChanged(StringResources.LookupString(10202));
            OnPropertyChanged(StringResources.LookupString(10189));
            OnPropertyChanged(StringResources.LookupString(10041));
            OnPropertyChanged(StringResources.LookupString(10231));
            OnPropertyChanged(string.Empty);
        }
    }

    public bool IsEnabledLStick {
        // Uses flag 169, the same one ImageLStick tests. Enabling ANDs with the value at index 181
        // and disabling ORs in 169, mirroring IsEnabledTouch.
        get => (HasDisabledFlag(169) ? 1 : 0) == ArrayStore.GetInt(0);
        set {
            if (value) {
                DisabledButtons = DisabledButtons & (ButtonMask)ArrayStore.GetInt(181);
            } else {
                DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(169);
            }

            OnPropertyChanged(StringResources.LookupString(10129));
            OnPropertyChanged(StringResources.LookupString(10160));
            OnPropertyChanged(string.Empty);
        }
    }

    public bool IsEnabledRStick {
        // Right-stick counterpart, with flag 171 shared with ImageRStick and the clearing value
        // taken from index 182.
        get => (HasDisabledFlag(171) ? 1 : 0) == ArrayStore.GetInt(0);
        set {
            if (value) {
                DisabledButtons = DisabledButtons & (ButtonMask)ArrayStore.GetInt(182);
            } else {
                DisabledButtons = DisabledButtons | (ButtonMask)ArrayStore.GetInt(171);
            }

            OnPropertyChanged(StringResources.LookupString(9306));
            OnPropertyChanged(StringResources.LookupString(9407));
            OnPropertyChanged(string.Empty);
        }
    }

    /// <summary>
    /// Each image getter looks up an application resource by key on every read. Here the first key
    /// is used when the flag is clear and the second when the Create flag at 52 is set.
    /// </summary>
    public BitmapImage ImageCreate => !HasDisabledFlag(52) ?
        GetResourceImage(9573) :
        GetResourceImage(9476);

    public BitmapImage ImageTouch => !HasDisabledFlag(172) ?
        GetResourceImage(9488) :
        GetResourceImage(9676);

    public BitmapImage ImageTouchButton => !HasDisabledFlag(173) ?
        GetResourceImage(9640) :
        GetResourceImage(7645);

    public BitmapImage ImagePs => !HasDisabledFlag(174) ?
        GetResourceImage(57928) :
        GetResourceImage(57970);

    /// <summary>
    /// The condition here is not negated, unlike the images above, so the first resource is
    /// returned when flag 67 is set.
    /// </summary>
    public BitmapImage ImageOptions => HasDisabledFlag(67) ?
        GetResourceImage(57905) :
        GetResourceImage(58164);

    /// <summary>
    /// A disabled stick always shows the disabled image, whatever the swap state. Only an enabled
    /// stick picks its image from IsEnabledStickLeftRightSwapping.
    /// </summary>
    public BitmapImage ImageLStick => HasDisabledFlag(169) ?
        GetResourceImage(58305) :
        IsEnabledStickLeftRightSwapping ? GetResourceImage(58333) : GetResourceImage(58347);

    /// <summary>
    /// Mirrors ImageLStick with flag 171. A disabled right stick ignores the swap setting.
    /// </summary>
    public BitmapImage ImageRStick => HasDisabledFlag(171) ?
        GetResourceImage(58361) :
        IsEnabledStickLeftRightSwapping ? GetResourceImage(58285) : GetResourceImage(57452);

    /// <summary>
    /// The focus highlight takes the opacity at index 4 only when the button is not disabled and
    /// its ButtonMap holds the button's own default icon. Any remap or disable falls back to the
    /// opacity at index 2.
    /// </summary>
    public double OpacityFocusTriangle => !HasDisabledFlag(161) && ButtonMapTriangle == DeviceIcons.Triangle ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusCircle => !HasDisabledFlag(162) && ButtonMapCircle == DeviceIcons.Circle ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    /// <summary>
    /// Example: with flag 163 clear but ButtonMapCross set to DeviceIcons.Square, the second test
    /// fails, so the result is the opacity at index 2 even though Cross is not disabled.
    /// </summary>
    public double OpacityFocusCross => !HasDisabledFlag(163) && ButtonMapCross == DeviceIcons.Cross ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusSquare => !HasDisabledFlag(96) && ButtonMapSquare == DeviceIcons.Square ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    /// <summary>
    /// The direction opacities test flags 1, 4, 2 and 44, which are separate from the indices the
    /// ButtonMap setters OR in.
    /// </summary>
    public double OpacityFocusUp => !HasDisabledFlag(1) && ButtonMapUp == DeviceIcons.Up ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusDown => !HasDisabledFlag(4) && ButtonMapDown == DeviceIcons.Down ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusLeft => !HasDisabledFlag(2) && ButtonMapLeft == DeviceIcons.Left ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusRight => !HasDisabledFlag(44) && ButtonMapRight == DeviceIcons.Right ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusL1 => !HasDisabledFlag(164) && ButtonMapL1 == DeviceIcons.L1 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusL2 => !HasDisabledFlag(165) && ButtonMapL2 == DeviceIcons.L2 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusR1 => !HasDisabledFlag(166) && ButtonMapR1 == DeviceIcons.R1 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    public double OpacityFocusR2 => !HasDisabledFlag(167) && ButtonMapR2 == DeviceIcons.R2 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    /// <summary>
    /// Every flag check reads the current mask through DisabledButtons, so the result always matches the
    /// latest write and is never cached.
    /// </summary>
    private bool HasDisabledFlag(int flagIndex) =>
        DisabledButtons.HasFlag((ButtonMask)ArrayStore.GetInt(flagIndex));

    /// <summary>
    /// Resolves the resource name through StringResources and reads the application-wide dictionary
    /// on every call. A resource of another type makes the explicit cast throw
    /// InvalidCastException, while a null entry passes through as null.
    /// </summary>
    private static BitmapImage GetResourceImage(int key) =>
        (BitmapImage)Application.Current.Resources[StringResources.LookupString(key)];
}
