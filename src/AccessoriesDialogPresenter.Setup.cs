/*
 * Builds the accessories page's commands and loads the button assignments it shows. The
 * constructor creates one DialogActions holding this presenter and its editor, and wraps its
 * handlers in RelayCommands. Circle, Cross, Square, R3 and the two rear buttons go through
 * OnOptionChanged instead, each passing a number-table index for its disabled-mask bit plus
 * setters for its icon and its flyout. Reload copies a profile's assignments and mask into the
 * backing fields, then raises a single change for every property.
 */
using System;
using NorraLix.Model;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    /// <summary>
    /// Every command of the page runs a handler of one DialogActions that knows this page and the
    /// editor of its slot.
    /// </summary>
    public AccessoriesDialogPresenter(ProfileSlotEditor editor) : base(editor)
    {
        // All commands share this one actions object, so every handler acts on the same Owner and
        // Editor.
        var actions = new DialogActions { Owner = this, Editor = editor };
        CustomButton = new ButtonCustom(this);
        resetCommand = new RelayCommand(actions.ResetButtonMapping);
        setL2Command = new RelayCommand(actions.SetL2);
        setL1Command = new RelayCommand(actions.SetL1);
        setUpCommand = new RelayCommand(actions.SetUp);
        setLeftCommand = new RelayCommand(actions.SetLeft);
        setDownCommand = new RelayCommand(actions.SetDown);
        setRightCommand = new RelayCommand(actions.SetRight);
        setL3Command = new RelayCommand(actions.SetL3);
        setR2Command = new RelayCommand(actions.SetR2);
        setR1Command = new RelayCommand(actions.SetR1);
        setTriangleCommand = new RelayCommand(actions.SetTriangle);
        // The command parameter is passed on as value; 162 is the number-table index whose entry
        // becomes the ButtonMask bit for Circle, and the two lambdas let OnOptionChanged set this
        // page's icon and close its flyout.
        setCircleCommand = new RelayCommand(value => actions.OnOptionChanged(value, 162, icon => ButtonMapCircle = icon, isOpen => IsFlyoutOpenCircle = isOpen));
        setCrossCommand = new RelayCommand(value => actions.OnOptionChanged(value, 163, icon => ButtonMapCross = icon, isOpen => IsFlyoutOpenCross = isOpen));
        setSquareCommand = new RelayCommand(value => actions.OnOptionChanged(value, 96, icon => ButtonMapSquare = icon, isOpen => IsFlyoutOpenSquare = isOpen));
        setR3Command = new RelayCommand(value => actions.OnOptionChanged(value, 170, icon => ButtonMapR3 = icon, isOpen => IsFlyoutOpenR3Stick = isOpen));
        setCreateEnabledCommand = new RelayCommand(actions.SetCreateEnabled);
        setCreateDisabledCommand = new RelayCommand(actions.SetCreateDisabled);
        setTouchEnabledCommand = new RelayCommand(actions.SetTouchEnabled);
        setTouchDisabledCommand = new RelayCommand(actions.SetTouchDisabled);
        setTouchButtonEnabledCommand = new RelayCommand(actions.SetTouchButtonEnabled);
        setTouchButtonDisabledCommand = new RelayCommand(actions.SetTouchButtonDisabled);
        setPsEnabledCommand = new RelayCommand(actions.SetPsEnabled);
        setPsDisabledCommand = new RelayCommand(actions.SetPsDisabled);
        setOptionsEnabledCommand = new RelayCommand(actions.SetOptionsEnabled);
        setOptionsDisabledCommand = new RelayCommand(actions.SetOptionsDisabled);
        // The rear buttons take the same path as Circle, each with its own number-table index and
        // its own icon and flyout properties.
        setRearLeftCommand = new RelayCommand(value => actions.OnOptionChanged(value, 175, icon => ButtonMapRearLeft = icon, isOpen => IsFlyoutOpenRearLeft = isOpen));
        setRearRightCommand = new RelayCommand(value => actions.OnOptionChanged(value, 176, icon => ButtonMapRearRight = icon, isOpen => IsFlyoutOpenRearRight = isOpen));
        // Apply runs ApplyDialogState on the shared actions object.
        Apply = new RelayCommand(actions.ApplyDialogState);
    }

    private ButtonCustom CustomButton { get; }

    /// <summary>
    /// Shows the assignments of Profile; with no profile yet, those a new profile starts with.
    /// </summary>
    public override void Reload()
    {
        // With Profile null, a new unnamed profile for the editor's slot supplies the starting
        // assignments, so the fields below are never read from null.
        ControllerProfile profile = Profile ?? new ControllerProfile(string.Empty, Editor.Slot);
        // The backing fields are written, not the properties, so no per-property notifications are
        // raised here.
        buttonMapUp = profile.ButtonMapUp;
        buttonMapLeft = profile.ButtonMapLeft;
        buttonMapDown = profile.ButtonMapDown;
        buttonMapRight = profile.ButtonMapRight;
        buttonMapCircle = profile.ButtonMapCircle;
        buttonMapCross = profile.ButtonMapCross;
        buttonMapSquare = profile.ButtonMapSquare;
        buttonMapTriangle = profile.ButtonMapTriangle;
        buttonMapL1 = profile.ButtonMapL1;
        buttonMapL2 = profile.ButtonMapL2;
        buttonMapL3 = profile.ButtonMapL3;
        buttonMapR1 = profile.ButtonMapR1;
        buttonMapR2 = profile.ButtonMapR2;
        buttonMapR3 = profile.ButtonMapR3;
        buttonMapRearLeft = profile.ButtonMapRearLeft;
        buttonMapRearRight = profile.ButtonMapRearRight;
        // The swap has its own switch, so its bit stays out of the mask that Apply writes back.
        disabledButtons = profile.DisabledButtons & ~ButtonMask.StickLeftRightSwap;
        isEnabledStickLeftRightSwapping = profile.IsEnabledStickLeftRightSwapping;
        // An empty property name signals that all properties changed, so the bindings refresh once
        // after every field is set.
        OnPropertyChanged(string.Empty);
    }

    internal sealed partial class DialogActions
    {
        /// <summary>
        /// Circle, Cross, Square, R3 and the rear buttons take the steps of the handlers above, with
        /// the bit their ButtonMap setter sets in the disabled mask.
        /// </summary>
        internal void OnOptionChanged(object value, int flagIndex, Action<DeviceIcon> assign, Action<bool> setFlyoutOpen)
        {
            // A parameter that is not a DeviceIcon is ignored; nothing changes and the flyout
            // stays open.
            if (value is DeviceIcon icon)
            {
                ButtonMask flag = (ButtonMask)ArrayStore.GetInt(flagIndex);
                // Choosing the Disabled icon (same instance) ORs the bit into DisabledButtons; any
                // other icon clears it, so reselecting a real button re-enables it.
                Owner.DisabledButtons = ReferenceEquals(icon, DeviceIcons.Disabled) ? Owner.DisabledButtons | flag : Owner.DisabledButtons & ~flag;
                assign(icon);
                // Bindings refresh before the flyout is closed.
                Owner.OnPropertyChanged(string.Empty);
                setFlyoutOpen(false);
            }
        }
    }
}
