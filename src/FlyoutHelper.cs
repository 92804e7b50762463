/*
 * Provides attached properties that let a binding open and close a Flyout, and that keep the flag
 * in step with the flyout's own state. Setting the button property on a flyout subscribes to its
 * Opened and Closed events, which write IsFlyoutOpen back. Changing IsFlyoutOpen shows the flyout
 * at that button or hides it. Both properties must be set on the same Flyout.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

internal static class FlyoutHelper
{
    public static readonly DependencyProperty IsFlyoutOpen =
        DependencyProperty.RegisterAttached("IsFlyoutOpen", typeof(bool), typeof(FlyoutHelper), new PropertyMetadata(false, OnIsFlyoutOpenChanged));

    public static readonly DependencyProperty FlyoutButton =
        DependencyProperty.RegisterAttached("FlyoutInvokeButton", typeof(Button), typeof(FlyoutHelper), new PropertyMetadata(null, BindFlyout));

    public static void SetIsFlyoutOpen(DependencyObject element, bool value) => element.SetValue(IsFlyoutOpen, value);

    public static bool GetIsFlyoutOpen(DependencyObject element) => (bool)element.GetValue(IsFlyoutOpen);

    public static void SetFlyoutButton(DependencyObject element, Button value) => element.SetValue(FlyoutButton, value);

    public static Button GetFlyoutButton(DependencyObject element) => (Button)element.GetValue(FlyoutButton);

    private static void BindFlyout(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        var flyout = sender as Flyout;

        if (flyout != null)
        {
            // Writing the flag back when the flyout opens or is dismissed keeps a two-way binding
            // in step. The change callback that follows calls ShowAt or Hide on a flyout already
            // in that state.
            flyout.Opened += (s, a) => flyout.SetValue(IsFlyoutOpen, true);
            flyout.Closed += (s, a) => flyout.SetValue(IsFlyoutOpen, false);
        }
    }

    private static void OnIsFlyoutOpenChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        var flyout = sender as Flyout;
        // Without a button, the flag change is stored but nothing is shown or hidden.
        var button = (Button)sender.GetValue(FlyoutButton);

        if (flyout != null && button != null)
        {
            if ((bool)e.NewValue)
            {
                flyout.ShowAt(button);
            }
            else
            {
                flyout.Hide();
            }
        }
    }
}
