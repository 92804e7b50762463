internal class MainViewModel : NotifyPropertyChangedBase
{

    #region Properties

    public AppCore AppCore { get; } = AppCore.GetSharedCore();

    public ControllerManager ControllerManager { get; } = ControllerManager.GetSharedManager();

    #endregion Properties

    private DataCollection? dataCollection;

    public AppUpdateViewModel? AppUpdateViewModel { get; set; }

    public AccessoriesViewModel AccessoriesVM { get; }

    #region Current Content View Model

    private ContentViewModel mainContentViewModel;

    public ContentViewModel MainContentViewModel
    {
        get => mainContentViewModel;
        // Raises change notification under a name looked up from string resources, so the binding
        // depends on that lookup matching the property.
        private set => SetField(ref mainContentViewModel, value, StringResources.LookupString(28397));
    }

    #endregion Current Content View Model

    public MainViewModel()
    {
        AccessoriesVM = new AccessoriesViewModel(ControllerManager);
        // Consent must be answered before anything else is shown; unanswered settings start on the
        // data-collection page instead of the main screen.
        if (AppCore.AppSettings.IsAnsweredDataCollection)
        {
            ShowPostAnswer();
        }
        else
        {
            dataCollection = new DataCollection(AppCore.AppSettings);
            MainContentViewModel = dataCollection;
        }
    }

    public void SetMainContent(ContentViewModel vm)
    {
        MainContentViewModel = vm;
    }

    /// <summary>
    /// Cleared content (null) leaves the home screen showing.
    /// </summary>
    public void SetContent(ContentViewModel vm) => SetMainContent(vm ?? AccessoriesVM);

    public void ShowWelcome()
    {
        MainContentViewModel = new WelcomeFlowViewModel(AppCore.AppSettings);
    }

    /// <summary>
    /// Every page left by its back action returns to the main screen.
    /// </summary>
    public void ShowPostAnswer()
    {
        MainContentViewModel = AccessoriesVM;
    }

    /// <summary>
    /// Reuses the page made at startup when there is one, so its state carries over; otherwise one
    /// is built on first request.
    /// </summary>
    public void ShowCollectedData()
    {
        if (dataCollection is null)
        {
            dataCollection = new DataCollection(AppCore.AppSettings);
        }
        MainContentViewModel = dataCollection;
    }
}

/// <summary>
/// View Model to display the view corresponding to the Model
/// </summary>
internal abstract class ContentViewModel : NotifyPropertyChangedBase
{
    protected ContentViewModel() : base() { }
}
