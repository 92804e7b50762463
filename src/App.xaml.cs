using System;
using Microsoft.UI.Xaml;
using NorraLix.View;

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

    /// <summary>
    /// Resources the code reads under hidden keys, each with the resource of App.xaml that serves
    /// it: dialog styles, images and line brushes.
    /// </summary>
    private static readonly (int Key, string Resource)[] HiddenKeyResources =
    {
        (21285, "DefaultContentDialogStyle"), (28760, "DefaultContentDialogStyle"), (28810, "DefaultContentDialogStyle"), (32499, "DefaultContentDialogStyle"),
        (7645, "placeholder"), (9476, "placeholder"), (9488, "placeholder"), (9573, "placeholder"), (9640, "placeholder"), (9676, "placeholder"),
        (29701, "placeholder"), (29841, "placeholder"), (29925, "placeholder"), (30029, "placeholder"), (30231, "placeholder"), (30577, "placeholder"), (30655, "placeholder"),
        (57452, "placeholder"), (57905, "placeholder"), (57928, "placeholder"), (57970, "placeholder"), (58164, "placeholder"), (58285, "placeholder"),
        (58305, "placeholder"), (58333, "placeholder"), (58347, "placeholder"), (58361, "placeholder"),
        (59691, "#20c997"), (61145, "#20c997"), (62544, "#20c997"), (62844, "#20c997"), (63918, "#20c997"),
    };

    public static MainWindow MainWindow { get; private set; }

    /// <summary>
    /// The window that offers a newer version of the app, open while the offer is answered.
    /// </summary>
    public static AppUpdateWindow UpdateWindow { get; private set; }

    /// <summary>
    /// The folder the program runs from, ending with a separator.
    /// </summary>
    public static string Running_Path { get; } = AppContext.BaseDirectory;

    public App()
    {
        InitializeComponent();
    }

    public static void RefreshControllers() => ((MainViewModel)Current.Resources["MainViewModel"]).ControllerManager.Refresh();

    protected override void OnLaunched(LaunchActivatedEventArgs args)
    {
        foreach (var (key, resource) in HiddenKeyResources)
        {
            // A hidden key that names a resource of App.xaml already keeps that resource.
            if (!Resources.ContainsKey(StringResources.LookupString(key)))
            {
                Resources[StringResources.LookupString(key)] = Resources[resource];
            }
        }
        // The test diagram's trigger lines read their brush under an empty key.
        Resources[""] = Resources["#20c997"];
        // The start's version check and the saved settings are read here, before any window.
        var mainViewModel = new MainViewModel();
        Resources["MainViewModel"] = mainViewModel;
        foreach (var key in MainViewModelKeys)
        {
            Resources[StringResources.LookupString(key)] = mainViewModel;
        }
        TelemetryManager.SetHost(mainViewModel);
        // The first TelemetryManager sets up the telemetry session, once for the whole run.
        new TelemetryManager();
        MainWindow = new MainWindow(mainViewModel);
        MainWindow.Activate();

        // A newer version found by the start's check is offered in its own window over the main one.
        if (mainViewModel.AppCore.NewApplicationAvailable)
        {
            mainViewModel.AppUpdateViewModel = new AppUpdateViewModel(mainViewModel.AppCore.VersionsInfo);
            UpdateWindow = new AppUpdateWindow();
            ((FrameworkElement)UpdateWindow.Content).DataContext = mainViewModel.AppUpdateViewModel;
            UpdateWindow.Activate();
        }
    }
}
