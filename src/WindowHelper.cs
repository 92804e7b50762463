using System.IO;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Windows.Graphics;

/// <summary>
/// Sizes, centres and gives the app's icon to a window, found by its native handle.
/// </summary>
internal static class WindowHelper
{
    private static AppWindow GetAppWindow(nint hWnd) => AppWindow.GetFromWindowId(Win32Interop.GetWindowIdFromWindow(hWnd));

    public static void SetWindowSize(nint hWnd, int width, int height) => GetAppWindow(hWnd).Resize(new SizeInt32(width, height));

    /// <summary>
    /// Centres the window in the work area of the display it is on.
    /// </summary>
    public static void CenterWindow(nint hWnd)
    {
        AppWindow appWindow = GetAppWindow(hWnd);
        RectInt32 area = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Nearest).WorkArea;
        appWindow.Move(new PointInt32(area.X + (area.Width - appWindow.Size.Width) / 2, area.Y + (area.Height - appWindow.Size.Height) / 2));
    }

    public static void SetWindowIcon(nint hWnd) => GetAppWindow(hWnd).SetIcon(Path.Combine(App.Running_Path, "Assets", "AppIcon.ico"));
}
