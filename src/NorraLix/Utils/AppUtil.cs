namespace NorraLix.Utils;

internal static class AppUtil
{
    /// <summary>
    /// Once the app-update window is closed, the main window is brought back to the front.
    /// </summary>
    public static void OnUpdateDialogClosed() => App.MainWindow.Activate();
}
