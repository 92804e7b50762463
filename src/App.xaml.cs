using System;
using Microsoft.UI.Xaml;
using Microsoft.Windows.ApplicationModel.Resources;

/// <summary>
/// The program's start: creates the one MainViewModel, registers it under every key the code reads
/// it with, and shows the main window.
/// </summary>
public partial class App : Application
{
    /// <summary>
    /// Keys under which the code reads the one MainViewModel from the application resources.
    /// </summary>
    private static readonly int[] MainViewModelKeys = { 9987, 22006, 22009, 27479, 27737, 28507, 28918, 29547, 30752, 31403, 31918, 32231 };

    public static MainWindow MainWindow { get; private set; }

    public static ResourceLoader DialogResourceLoader { get; private set; }

    /// <summary>
    /// The folder the program runs from, ending with a separator.
    /// </summary>
    public static string Running_Path { get; } = AppContext.BaseDirectory;

    public App()
    {
        InitializeComponent();
    }

    public static MainWindow GetMainWindow() => MainWindow;

    public static MainWindow ProvideMainWindow() => MainWindow;

    public static void RefreshControllers() => ((MainViewModel)Current.Resources["MainViewModel"]).ControllerManager.Refresh();

    protected override void OnLaunched(LaunchActivatedEventArgs args)
    {
        DialogResourceLoader = new ResourceLoader();
        var mainViewModel = new MainViewModel();
        Resources["MainViewModel"] = mainViewModel;
        foreach (var key in MainViewModelKeys)
        {
            Resources[StringResources.LookupString(key)] = mainViewModel;
        }
        MainWindow = new MainWindow(mainViewModel);
        MainWindow.Activate();
    }
}
