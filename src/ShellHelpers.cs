using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

/// <summary>
/// The start and shell's one-line calls of WinUI members, kept out of line as the callers use them.
/// </summary>
internal static class DataContextSetter
{
    public static void SetData(FrameworkElement element, object value) => element.DataContext = value;

    public static void SetDataContext(FrameworkElement element, object value) => element.DataContext = value;
}

internal static class CommandFactory
{
    public static RelayCommand Create(Action action) => new RelayCommand(action);
}

/// <summary>
/// Lets an operation that is already running go on without waiting for it.
/// </summary>
internal static class ActionScheduler
{
    public static void Run(object operation) => _ = operation;

    public static void Schedule(object operation) => _ = operation;
}

internal static class ContentDialogFactory
{
    public static ContentDialog Create() => new ContentDialog();
}

internal static class ApplicationProvider
{
    public static Application GetCurrent() => Application.Current;

    public static Application GetApplication() => Application.Current;
}

internal static class ContextProvider
{
    public static ResourceDictionary GetResources(Application application) => application.Resources;
}

internal static class DialogSource
{
    public static object GetResource(ResourceDictionary resources, string key) => resources[key];

    public static object Lookup(ResourceDictionary resources, string key) => resources[key];
}

internal static class AppManager
{
    /// <summary>
    /// Dialogs of the profile pages open over the main window, whose pages share its XamlRoot.
    /// </summary>
    public static XamlRoot Dialog_XamlRoot_EdgeCustomProfiles_RightLinearPanel => App.MainWindow.Content.XamlRoot;
}

internal static class StaticHolder397
{
    /// <summary>
    /// Answering no to cancelling the download takes the download up again.
    /// </summary>
    public static void Invoke(AppUpdateModel model) => model.RunDownloadAsync();
}

internal static class NameValidator
{
    public static bool AreEqual(string name, string other) => string.Equals(name, other);
}
