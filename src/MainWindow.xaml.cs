using Microsoft.UI.Xaml;

/// <summary>
/// The main window: shows the main view model's current content through TopPageConverter.
/// </summary>
public sealed partial class MainWindow : Window
{
    private readonly MainViewModel mainViewModel;

    internal MainWindow(MainViewModel mainViewModel)
    {
        this.mainViewModel = mainViewModel;
        InitializeComponent();
        Root.DataContext = mainViewModel;
    }

    /// <summary>
    /// Returns from a profile editor page to the profile hub's menu, in the hub the main window
    /// shows.
    /// </summary>
    public void ProfilesNavigation() => ((ProfileSlotEditor)mainViewModel.MainContentViewModel).ShowProfileMenu();
}
