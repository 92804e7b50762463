using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;
using NorraLix;
using NorraLix.Model.EdgeCustomProfiles.Profiles;

internal class ProfileSlotEditor : ContentViewModel
{
    private readonly BluetoothController controller;

    private Slot slot;

    private ControllerProfile profile;

    private ProfileTopViewModelBase edgeProfileContentViewModel;

    private CreateProfileViewModel createProfileViewModel;

    private ProfileSlotViewModel profileSlotViewModel;

    private EdgeProfileMenuViewModel profileMenuViewModel;

    private EditorTopViewModel editorTopViewModel;

    private AccessoriesDialogPresenter buttonAssignmentsPresenter;

    private StickCurveControl stickSensitivityDeadzone;

    private TriggerDeadzoneViewModel triggerDeadzone;

    private GenericDeviceModel vibrationTriggerIntensity;

    private ControllerDiagramViewModel testControllerViewModel;

    private readonly bool isCreatedNew;

    private string createdProfileName = "";

    private RelayCommand back;

    private readonly ControllerButtonViewModel preview = new ControllerButtonViewModel(null);

    public BluetoothController Controller
    {
        get => controller;
    }

    public Slot Slot
    {
        get => slot;
        private set => slot = value;
    }

    public ControllerProfile Profile
    {
        get => profile;
        set => profile = value;
    }

    public ProfileTopViewModelBase EdgeProfileContentViewModel
    {
        get { return edgeProfileContentViewModel; }
        set => SetField(ref edgeProfileContentViewModel, value, StringResources.LookupString(29357));
    }

    public bool IsCreatedNew
    {
        get { return isCreatedNew; }
    }

    public string CreatedProfileName { get => createdProfileName; private set => createdProfileName = value; }

    public BitmapImage SlotIcon
    {
        get
        {
            // Slot2 gets its own icon here, but FocusedImage has no Slot2 case, so Slot2 and the
            // first slot share one focused image.
            if (Slot == Slot.Slot4)
            {
                return (BitmapImage)Application.Current.Resources[StringResources.LookupString(30231)];
            }
            if (Slot == Slot.Slot3)
            {
                return (BitmapImage)Application.Current.Resources[StringResources.LookupString(30577)];
            }
            if (Slot == Slot.Slot2)
            {
                return (BitmapImage)Application.Current.Resources[StringResources.LookupString(30655)];
            }
            return (BitmapImage)Application.Current.Resources[StringResources.LookupString(29701)];
        }
    }

    public BitmapImage FocusedImage
    {
        get
        {
            if (Slot == Slot.Slot4)
            {
                return (BitmapImage)Application.Current.Resources[StringResources.LookupString(29925)];
            }
            if (Slot == Slot.Slot3)
            {
                return (BitmapImage)Application.Current.Resources[StringResources.LookupString(29841)];
            }
            return (BitmapImage)Application.Current.Resources[StringResources.LookupString(30029)];
        }
    }

    public bool IsActive { get => Controller.ActiveSlot == Slot; }

    public RelayCommand Back
    {
        get { return back; }
        private set => back = value;
    }

    /// <summary>
    /// The preview of the profile that the menu and the edit pages show.
    /// </summary>
    public ControllerButtonViewModel Preview => preview;

    /// <summary>
    /// The name and the saved copy of this slot's profile.
    /// </summary>
    public ProfileSummary Summary => ProfileFileTransferHelper.GetSummary(DeviceId, SlotIndex);

    /// <summary>
    /// The controller's path, which the profile library takes as its handle.
    /// </summary>
    public int DeviceId => Common.GetPath(Controller.Device);

    /// <summary>
    /// The slot number of the profile library, 1 to 4.
    /// </summary>
    public int SlotIndex => (int)Slot;

    /// <summary>
    /// The first slot holds the default profile, which is written to the controller but not
    /// reported as a profile of the user.
    /// </summary>
    public bool IsDefault => Slot == Slot.SlotCommon;

    /// <summary>
    /// The controller uses another slot, so the user has to switch to this one to use it.
    /// </summary>
    public bool IsSwitchRequired => Controller.ActiveSlot != Slot;

    /// <summary>
    /// Runs once the profile of this slot is deleted.
    /// </summary>
    public RelayCommand DeletedCommand { get; private set; }

    private MainViewModel Owner => Application.Current.Resources["MainViewModel"] as MainViewModel;

    public ProfileSlotEditor(BluetoothController controller)
    {
        this.controller = controller;
        InitializePages();
        // Slot is set after InitializePages, so the page view models are built while Slot
        // still holds its default value.
        Slot = Slot.Slot4;
        isCreatedNew = true;
        SubscribeToController();
        ShowCreatePage();
    }

    public ProfileSlotEditor(BluetoothController controller, Slot slot)
    {
        this.controller = controller;
        Slot = slot;
        InitializePages();

        // Profiles is read with (int)slot - 1, so the Slot values start at 1; a value below 1 or
        // above the array length throws.
        if (controller.Profiles[(int)slot - 1] == null)
        {
            // An empty slot gets no Profile, only the back command, controller observers and the
            // create page, and is treated as a new profile.
            isCreatedNew = true;
            SubscribeToController();
            ShowCreatePage();
            return;
        }

        // An occupied slot never calls SubscribeToController, so Back stays null and changes to
        // the active slot or connection are not observed here.
        isCreatedNew = false;
        Profile = controller.Profiles[(int)slot - 1];
        InitializeContent();
        UpdateContent();
    }

    private void SubscribeToController()
    {
        Back = new RelayCommand(() => (Application.Current.Resources[StringResources.LookupString(29547)] as MainViewModel).ShowPostAnswer());
        BindingHelpers.WhenChanged(Controller, c => c.ActiveSlot, OnActiveSlotChanged);
        BindingHelpers.WhenChanged(Controller, c => c.IsConnected, OnControllerConnectionChanged);
    }

    private void InitializePages()
    {
        // The slot is empty now, so the hub is left.
        DeletedCommand = new RelayCommand(() => Owner.ShowPostAnswer());
        profileMenuViewModel = new EdgeProfileMenuViewModel(this);
        stickSensitivityDeadzone = new StickCurveControl(this);
        editorTopViewModel = new EditorTopViewModel(this);
        triggerDeadzone = new TriggerDeadzoneViewModel(this);
        buttonAssignmentsPresenter = new AccessoriesDialogPresenter(this);
        vibrationTriggerIntensity = new GenericDeviceModel(this);
        testControllerViewModel = new ControllerDiagramViewModel(this);
    }

    public int ActivateSlot(Slot slot)
    {
        Slot = slot;
        // The name stored by ShowSlotAssignment is passed on here, so that page should run before
        // a slot is activated for a new profile.
        int index = Controller.SetActiveSlot(Slot, CreatedProfileName);
        // Profile is read again after SetActiveSlot so that it matches what the controller now
        // holds for this slot.
        Profile = Controller.Profiles[(int)Slot - 1];
        UpdateContent();
        return index;
    }

    public void ShowCreatePage()
    {
        // The create and slot-assignment pages are built on first use. The other pages are built once
        // in InitializePages.
        if (createProfileViewModel == null)
        {
            createProfileViewModel = new CreateProfileViewModel(this);
        }
        ShowPage(createProfileViewModel);
    }

    public void ShowSlotAssignment(string name)
    {
        if (profileSlotViewModel == null)
        {
            profileSlotViewModel = new ProfileSlotViewModel(this);
        }
        CreatedProfileName = name;
        ShowPage(profileSlotViewModel);
    }

    public void ShowEditorTop()
    {
        ShowPage(editorTopViewModel);
    }

    public void ShowButtonAssignments()
    {
        ShowPage(buttonAssignmentsPresenter);
        (EdgeProfileContentViewModel as CustomProfileBase).Reload();
        (EdgeProfileContentViewModel as CustomProfileBase).IsSelected = true;
    }

    public void ShowStickSensitivityDeadzone()
    {
        // Every content refresh below casts EdgeProfileContentViewModel to CustomProfileBase with
        // "as"; if it is null or of another type, the next member access throws
        // NullReferenceException.
        ShowPage(stickSensitivityDeadzone);
        (EdgeProfileContentViewModel as CustomProfileBase).Reload();
        (EdgeProfileContentViewModel as CustomProfileBase).IsSelected = true;
    }

    public void ShowTriggerDeadzone()
    {
        // Unlike the other pages, IsSelected is set here before Reload rather than after it.
        ShowPage(triggerDeadzone);
        (EdgeProfileContentViewModel as CustomProfileBase).IsSelected = true;
        (EdgeProfileContentViewModel as CustomProfileBase).Reload();
    }

    public void ShowVibrationTriggerIntensity()
    {
        ShowPage(vibrationTriggerIntensity);
        (EdgeProfileContentViewModel as CustomProfileBase).Reload();
        (EdgeProfileContentViewModel as CustomProfileBase).IsSelected = true;
    }

    public void ShowProfileMenu()
    {
        ShowPage(profileMenuViewModel);
    }

    public void ShowCopy()
    {
        // A new copy page is built on every call instead of being reused.
        ShowPage(CreateCopyViewModel());
    }

    public void ShowTestController()
    {
        ShowPage(testControllerViewModel);
    }

    /// <summary>
    /// Reads this slot's profile from the controller again and opens its menu.
    /// </summary>
    public void Load()
    {
        Profile = Controller.Profiles[(int)Slot - 1];
        InitializeContent();
        UpdateContent();
    }

    /// <summary>
    /// Back from an edit page: the profile is read as the controller holds it and the edit menu
    /// shows again.
    /// </summary>
    public void ReturnToEditorTop()
    {
        Profile = Controller.Profiles[(int)Slot - 1];
        UpdateContent();
        ShowEditorTop();
    }

    /// <summary>
    /// Leaving the hub: the controller goes back from any preview to its saved profiles.
    /// </summary>
    public void Release()
    {
        Controller.StopStickPreview();
    }

    private ProfileDialogViewModel CreateCopyViewModel()
    {
        return new ProfileDialogViewModel(this);
    }

    private void ShowPage(ProfileTopViewModelBase viewModel)
    {
        // An edit page works on the slot's profile, which it reads in its Reload.
        if (viewModel is CustomProfileBase page)
        {
            page.Profile = Profile;
        }
        EdgeProfileContentViewModel = viewModel;
    }

    private void InitializeContent()
    {
        ShowPage(profileMenuViewModel);
    }

    /// <summary>
    /// The preview and the summary follow the profile that the slot holds now.
    /// </summary>
    private void UpdateContent()
    {
        Summary.Name = Profile?.ProfileName;
        Preview.Profile = Profile;
        Preview.Initialize();
    }

    private void OnControllerConnectionChanged(BluetoothController controller)
    {
        // When the controller disconnects, every open dialog is closed and the owner's content is
        // cleared, so nothing stays bound to a device that is gone.
        if (!controller.IsConnected)
        {
            DialogManager.CloseAll();
            Owner.SetContent(null);
        }
    }

    private void OnActiveSlotChanged(BluetoothController controller)
    {
        // Raised so that bindings re-read values that depend on Controller.ActiveSlot, such as
        // IsActive.
        OnPropertyChanged(StringResources.LookupString(31309));
    }
}
