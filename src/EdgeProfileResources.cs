using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Media;

/// <summary>
/// Keys of the app's styles, by name.
/// </summary>
internal enum ThemeStyle
{
    BlueAccentButtonStyle
}

internal static class ResourceKey
{
    public const string Name_Style_ExitWelcomeDialog = "AccentButtonStyle";
}

/// <summary>
/// Opacity of a slot button: full when it is selected, none otherwise.
/// </summary>
internal static class OpacityUI
{
    public const double Full = 1;
    public const double Low = 0;
}

internal static class DialogManager
{
    /// <summary>
    /// Hides every dialog open over the main window.
    /// </summary>
    public static void CloseAll()
    {
        foreach (Popup popup in VisualTreeHelper.GetOpenPopupsForXamlRoot(App.MainWindow.Content.XamlRoot))
        {
            (popup.Child as ContentDialog)?.Hide();
        }
    }
}
