using Microsoft.UI.Xaml;

internal static class AppManager
{
    /// <summary>
    /// Dialogs of the profile pages open over the main window, whose pages share its XamlRoot.
    /// </summary>
    public static XamlRoot Dialog_XamlRoot_EdgeCustomProfiles_RightLinearPanel => App.MainWindow.Content.XamlRoot;
}
