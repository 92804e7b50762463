/*
 * Builds the first welcome-flow page, filling its header and body from localized resource keys.
 * Advancing sets the shared welcome view model's step to Connected before navigating the frame to
 * Page2. Skipping asks for confirmation in a styled dialog and completes the flow only on the
 * primary button.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Windows.System;

namespace NorraLix.View.EdgeWelcomeFlow;

public sealed partial class Page1 : Microsoft.UI.Xaml.Controls.Page
{
    public Page1()
    {
        this.InitializeComponent();
        headerText.Text = LocalizedStrings.GetString(StringResources.LookupString(25229));
        bodyText.Text = LocalizedStrings.GetString(StringResources.LookupString(25079));
    }

    private void NavigateToPage2(object sender, RoutedEventArgs e)
    {
        ((WelcomeFlowViewModel)(App.Current.Resources[StringResources.LookupString(27479)] as MainViewModel).MainContentViewModel).CurrentStep = WelcomeStep.Connected;
        this.Frame.Navigate(typeof(Page2));
    }

    private async void SkipGuide_button(object sender, RoutedEventArgs e)
    {
        var dialog = new ContentDialog
        {
            XamlRoot = App.MainWindow.Content.XamlRoot,
            PrimaryButtonText = LocalizedStrings.GetString(StringResources.LookupString(25348)),
            SecondaryButtonText = LocalizedStrings.GetString(StringResources.LookupString(29600)),
            Style = (Style)App.Current.Resources[StringResources.LookupString(28760)]
        };

        // Any other result, including dismissing the dialog, leaves the welcome flow unchanged.
        if (await dialog.ShowAsync() == ContentDialogResult.Primary)
            ((WelcomeFlowViewModel)this.Frame.DataContext).CompleteWelcomeFlow();
    }

    private async void LearnMore_button(object sender, RoutedEventArgs e)
    {
        // The launch result is discarded, so a failed launch produces no feedback.
        _ = await Launcher.LaunchUriAsync(new Uri(AppPaths.LearnMoreUrl));
    }
}
