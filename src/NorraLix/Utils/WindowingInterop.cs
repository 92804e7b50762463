namespace NorraLix.Utils;

internal static class WindowingInterop
{
    /// <summary>
    /// Closes the app-update window that the start opened over the main window.
    /// </summary>
    public static void CloseUpdateWindow() => App.UpdateWindow.Close();
}
