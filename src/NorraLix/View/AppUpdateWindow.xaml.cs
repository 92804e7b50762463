/*
 * Sets up a fixed-size, centered window that cannot be maximized, minimized or resized, and colors
 * its system title bar where supported. It then replaces the title bar with the XAML element
 * AppTitleBar, which shows a localized title. The window sizes and color shades are read from
 * ArrayStore by index, and the title text comes from StringResources through LocalizedStrings.
 */
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using WinRT.Interop;

namespace NorraLix.View
{
    public sealed partial class AppUpdateWindow : Window
    {
        public AppUpdateWindow()
        {
            this.InitializeComponent();

            // The native handle is needed because the WindowHelper calls and the AppWindow lookup
            // both work from it.
            nint hWnd = WindowNative.GetWindowHandle(this);
            WindowHelper.SetWindowSize(hWnd, ArrayStore.GetInt(156), ArrayStore.GetInt(157));
            WindowHelper.CenterWindow(hWnd);
            WindowHelper.SetWindowIcon(hWnd);
            AppWindow appWindow = AppWindow.GetFromWindowId(Win32Interop.GetWindowIdFromWindow(hWnd));

            // Turning off maximize, minimize and resize keeps the window at the size set above.
            OverlappedPresenter presenter = OverlappedPresenter.Create();
            presenter.IsMaximizable = false;
            presenter.IsMinimizable = false;
            presenter.IsResizable = false;
            appWindow.SetPresenter(presenter);

            // Where the system does not allow title bar customization, these colors are skipped
            // and the defaults remain.
            if (AppWindowTitleBar.IsCustomizationSupported())
            {
                // Each shade byte fills all three RGB channels, so every color is a grey, and the
                // first byte also serves as alpha for every color.
                byte opaque = (byte)ArrayStore.GetInt(33);
                byte hoverShade = (byte)ArrayStore.GetInt(34);
                byte inactiveShade = (byte)ArrayStore.GetInt(35);
                byte pressedShade = (byte)ArrayStore.GetInt(36);

                appWindow.TitleBar.BackgroundColor = ColorHelper.FromArgb(opaque, 0, 0, 0);
                appWindow.TitleBar.ForegroundColor = ColorHelper.FromArgb(opaque, opaque, opaque, opaque);
                appWindow.TitleBar.InactiveBackgroundColor = ColorHelper.FromArgb(opaque, hoverShade, hoverShade, hoverShade);
                appWindow.TitleBar.InactiveForegroundColor = ColorHelper.FromArgb(opaque, inactiveShade, inactiveShade, inactiveShade);
                appWindow.TitleBar.ButtonBackgroundColor = ColorHelper.FromArgb(opaque, 0, 0, 0);
                appWindow.TitleBar.ButtonForegroundColor = ColorHelper.FromArgb(opaque, opaque, opaque, opaque);
                appWindow.TitleBar.ButtonHoverBackgroundColor = ColorHelper.FromArgb(opaque, hoverShade, hoverShade, hoverShade);
                appWindow.TitleBar.ButtonHoverForegroundColor = ColorHelper.FromArgb(opaque, opaque, opaque, opaque);
                appWindow.TitleBar.ButtonPressedBackgroundColor = ColorHelper.FromArgb(opaque, pressedShade, pressedShade, pressedShade);
                appWindow.TitleBar.ButtonPressedForegroundColor = ColorHelper.FromArgb(opaque, opaque, opaque, opaque);
                appWindow.TitleBar.ButtonInactiveForegroundColor = ColorHelper.FromArgb(opaque, inactiveShade, inactiveShade, inactiveShade);
            }

            // The title goes on the window and into AppTitle, and SetTitleBar makes AppTitleBar
            // the drag region now that content extends into the title bar.
            Title = LocalizedStrings.GetString(StringResources.LookupString(30859));
            AppTitle.Text = Title;
            ExtendsContentIntoTitleBar = true;
            SetTitleBar(AppTitleBar);
        }
    }
}
