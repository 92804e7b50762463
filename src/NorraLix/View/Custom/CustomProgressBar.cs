/*
 * Keeps the Grid and Rectangle elements inside this progress bar's visual tree reset to a fresh,
 * empty TranslateTransform, once on each load and again on every Foreground change while loaded.
 * The load handler stores the callback token that the unload handler needs to unregister it.
 */
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;

namespace NorraLix.View.Custom;

public partial class CustomProgressBar : ProgressBar
{
    private long _refreshToken;

    public CustomProgressBar()
    {
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        _refreshToken = RegisterPropertyChangedCallback(ProgressBar.ForegroundProperty, OnRefreshNeeded);
        RefreshProgressBar();
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Without this, each new load would add another Foreground callback on top of the ones
        // from earlier loads.
        UnregisterPropertyChangedCallback(ProgressBar.ForegroundProperty, _refreshToken);
    }

    private void RefreshProgressBar()
    {
        foreach (var element in this.FindDescendants().OfType<FrameworkElement>().Where(x => x is Grid or Microsoft.UI.Xaml.Shapes.Rectangle))
        {
            element.RenderTransform = new TranslateTransform();
        }
    }

    private void OnRefreshNeeded(DependencyObject sender, DependencyProperty dp)
    {
        RefreshProgressBar();
    }
}
