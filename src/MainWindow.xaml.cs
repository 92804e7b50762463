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
    /// Returns from a profile editor page to the profile hub.
    /// </summary>
    public void ProfilesNavigation() => mainViewModel.GoBack();
}
