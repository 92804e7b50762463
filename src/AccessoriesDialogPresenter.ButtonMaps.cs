internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    /// <summary>
    /// Holds the disabled-button bits for this profile; the setters below only add to it through
    /// DisabledButtons, so no shown setter ever clears a bit.
    /// </summary>
    private ButtonMask disabledButtons;
    /// <summary>
    /// One open flag per button flyout, kept as separate booleans so each flyout's state is set and
    /// read apart from the others.
    /// </summary>
    private bool isEnabledStickLeftRightSwapping;
    private bool flyoutOpenL2;
    private bool flyoutOpenL1;
    private bool flyoutOpenCreate;
    private bool flyoutOpenUp;
    private bool flyoutOpenLeft;
    private bool flyoutOpenDown;
    private bool flyoutOpenRight;
    private bool flyoutOpenL3Stick;
    private bool flyoutOpenTouchPad;
    private bool flyoutOpenPs;
    private bool flyoutOpenR2;
    private bool flyoutOpenR1;
    private bool flyoutOpenOptions;
    private bool flyoutOpenTriangle;
    private bool flyoutOpenCircle;
    private bool flyoutOpenCross;
    private bool flyoutOpenSquare;
    private bool flyoutOpenR3Stick;
    private bool flyoutOpenRearLeft;
    private bool flyoutOpenRearRight;

    private DeviceIcon buttonMapCross;
    private DeviceIcon buttonMapSquare;
    private DeviceIcon buttonMapR3;
    private DeviceIcon buttonMapRearLeft;
    private DeviceIcon buttonMapRearRight;

    /// <summary>
    /// These commands are readonly, so each must be assigned in a field initializer or a
    /// constructor of this class. They cannot be swapped after construction, so anything bound to
    /// them sees the same instance for the presenter's lifetime.
    /// </summary>
    private readonly RelayCommand resetCommand;
    private readonly RelayCommand setL2Command;
    private readonly RelayCommand setL1Command;
    private readonly RelayCommand setUpCommand;
    private readonly RelayCommand setLeftCommand;
    private readonly RelayCommand setDownCommand;
    private readonly RelayCommand setRightCommand;
    private readonly RelayCommand setL3Command;
    private readonly RelayCommand setR2Command;
    private readonly RelayCommand setR1Command;
    private readonly RelayCommand setTriangleCommand;
    private readonly RelayCommand setCircleCommand;
    private readonly RelayCommand setCrossCommand;
    private readonly RelayCommand setSquareCommand;
    private readonly RelayCommand setR3Command;
    /// <summary>
    /// Create, touch, touch button, PS and Options get paired enabled and disabled commands instead
    /// of the single set command used for the face, shoulder, stick and direction buttons.
    /// </summary>
    private readonly RelayCommand setCreateEnabledCommand;
    private readonly RelayCommand setCreateDisabledCommand;
    private readonly RelayCommand setTouchEnabledCommand;
    private readonly RelayCommand setTouchDisabledCommand;
    private readonly RelayCommand setTouchButtonEnabledCommand;
    private readonly RelayCommand setTouchButtonDisabledCommand;
    private readonly RelayCommand setPsEnabledCommand;
    private readonly RelayCommand setPsDisabledCommand;
    private readonly RelayCommand setOptionsEnabledCommand;
    private readonly RelayCommand setOptionsDisabledCommand;
    private readonly RelayCommand setRearLeftCommand;
    private readonly RelayCommand setRearRightCommand;

    /// <summary>
    /// Both are created inline with new(), so each presenter gets its own objects. As public
    /// fields, callers can replace them without raising any change notification.
    /// </summary>
    public ProfileApplier ProfileTelemetry = new();
    public SwitchProfileHandler ErrorDialogTelemetry = new();

    private bool isSelected;
    /// <summary>
    /// The property name given to SetField comes from a runtime string lookup instead of nameof.
    /// The looked-up text must match the property name, or bindings to IsSelected will not refresh.
    /// </summary>
    public override bool IsSelected { get => isSelected; set => SetField(ref isSelected, value, StringResources.LookupString(29566)); }

    private DeviceIcon buttonMapL2;
    /// <summary>
    /// Each ButtonMap setter follows the same order: identity check, store, notify, mark modified,
    /// then set the disabled bit only for DeviceIcons.Disabled. Keep new button properties in this order so that
    /// notification and modification tracking stay consistent.
    /// </summary>
    public DeviceIcon ButtonMapL2
    {
        get => buttonMapL2;
        set
        {
            // Assigning the instance already stored stops here, with no notification and no
            // IsSelected change. For example, setting ButtonMapL2 to DeviceIcons.Disabled twice
            // raises one notification and adds the bit once. If both the value and the field are
            // null, this also returns early.
            if (ReferenceEquals(value, buttonMapL2)) return;
            buttonMapL2 = value;
            // The notified name is also looked up by number. Each setter's lookup must yield its
            // own property's name, or views bound to that property will not update.
            OnPropertyChanged(StringResources.LookupString(29685));
            // This runs before the disabled test, so picking any new icon, Disabled included, sets
            // IsSelected.
            IsSelected = true;
            // Only the DeviceIcons.Disabled instance disables a button; the test is by reference, so an equal
            // but separate icon object does not count.
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // The OR only adds bits. If the mask already holds L2's bit, the result equals the old
            // mask, so disabling the same button again leaves the mask unchanged.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(165));
        }
    }


    private DeviceIcon buttonMapL1;
    public DeviceIcon ButtonMapL1
    {
        get => buttonMapL1;
        set
        {
            if (ReferenceEquals(value, buttonMapL1)) return;
            buttonMapL1 = value;
            OnPropertyChanged(StringResources.LookupString(28798));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // The index passed to ArrayStore.GetInt selects this button's bit. Each setter uses a
            // different index; reusing one would make two buttons share a disabled bit.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(164));
        }
    }


    private DeviceIcon buttonMapUp;
    public DeviceIcon ButtonMapUp
    {
        get => buttonMapUp;
        set
        {
            if (ReferenceEquals(value, buttonMapUp)) return;
            buttonMapUp = value;
            OnPropertyChanged(StringResources.LookupString(28898));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // Indexes do not follow button order. Up, Left and Down use 1, 2 and 4, Right uses 44,
            // and the shoulder and stick buttons use 164 to 168. Copy the index together with its
            // button instead of inferring it from its neighbours.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(1));
        }
    }


    private DeviceIcon buttonMapLeft;
    public DeviceIcon ButtonMapLeft
    {
        get => buttonMapLeft;
        set
        {
            if (ReferenceEquals(value, buttonMapLeft)) return;
            buttonMapLeft = value;
            OnPropertyChanged(StringResources.LookupString(32320));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(2));
        }
    }


    private DeviceIcon buttonMapDown;
    public DeviceIcon ButtonMapDown
    {
        get => buttonMapDown;
        set
        {
            if (ReferenceEquals(value, buttonMapDown)) return;
            buttonMapDown = value;
            OnPropertyChanged(StringResources.LookupString(31900));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // Down's bit is added only when the Disabled instance is assigned. Assigning any other
            // icon afterwards stops at the return above, so the mask is left as it was.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(4));
        }
    }


    private DeviceIcon buttonMapRight;
    public DeviceIcon ButtonMapRight
    {
        get => buttonMapRight;
        set
        {
            if (ReferenceEquals(value, buttonMapRight)) return;
            buttonMapRight = value;
            OnPropertyChanged(StringResources.LookupString(32023));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(44));
        }
    }


    private DeviceIcon buttonMapL3;
    public DeviceIcon ButtonMapL3
    {
        get => buttonMapL3;
        set
        {
            if (ReferenceEquals(value, buttonMapL3)) return;
            buttonMapL3 = value;
            OnPropertyChanged(StringResources.LookupString(16919));
            IsSelected = true;
            // Null is not DeviceIcons.Disabled, so clearing the L3 mapping to null stops here and
            // leaves the mask alone.
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // Moving the icon away from DeviceIcons.Disabled later does not clear this bit; it stays set until
            // the mask is written elsewhere.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(168));
        }
    }


    private DeviceIcon buttonMapR2;
    public DeviceIcon ButtonMapR2
    {
        get => buttonMapR2;
        set
        {
            if (ReferenceEquals(value, buttonMapR2)) return;
            buttonMapR2 = value;
            OnPropertyChanged(StringResources.LookupString(17027));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // R2 follows the same steps as L2, with index 167. Its icon field still holds the
            // Disabled instance, so the view and the mask both show the button as disabled.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(167));
        }
    }


    private DeviceIcon buttonMapR1;
    public DeviceIcon ButtonMapR1
    {
        get => buttonMapR1;
        set
        {
            if (ReferenceEquals(value, buttonMapR1)) return;
            buttonMapR1 = value;
            OnPropertyChanged(StringResources.LookupString(17067));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // R1 uses index 166, next to L1's 164 and R2's 167. Keep this pairing when adding or
            // moving setters so each shoulder button keeps its own bit.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(166));
        }
    }


    private DeviceIcon buttonMapTriangle;
    public DeviceIcon ButtonMapTriangle
    {
        get => buttonMapTriangle;
        set
        {
            if (ReferenceEquals(value, buttonMapTriangle)) return;
            buttonMapTriangle = value;
            OnPropertyChanged(StringResources.LookupString(17266));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // Triangle and Circle use the neighbouring indexes 161 and 162. Each face-button
            // setter must keep its own index so a disabled Triangle cannot set Circle's bit.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(161));
        }
    }


    private DeviceIcon buttonMapCircle;
    public DeviceIcon ButtonMapCircle
    {
        get => buttonMapCircle;
        set
        {
            if (ReferenceEquals(value, buttonMapCircle)) return;
            buttonMapCircle = value;
            OnPropertyChanged(StringResources.LookupString(17196));
            IsSelected = true;
            if (!ReferenceEquals(value, DeviceIcons.Disabled)) return;
            // The casts to int and back let the int from ArrayStore be ORed into the ButtonMask
            // value. C# allows any int in an enum, so the result may hold bits that are not named
            // ButtonMask members.
            DisabledButtons = (ButtonMask)((int)DisabledButtons | ArrayStore.GetInt(162));
        }
    }
}
