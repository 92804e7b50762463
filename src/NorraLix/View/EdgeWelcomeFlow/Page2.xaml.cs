/*
 * Code-behind for a welcome-flow page that fills its info text from localized resources. It offers
 * two actions: navigating to Page3, or confirming a dialog that ends the welcome flow through the
 * view model set as the hosting Frame's DataContext.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace NorraLix.View.EdgeWelcomeFlow
{
    public sealed partial class Page2 : Page
    {
        public Page2()
        {
            InitializeComponent();
            // InfoText exists only after InitializeComponent runs, so this assignment must come
            // after it.
            InfoText.Text = "Welcome_Edge_Page2_InfoText".GetLocalized();
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            this.Frame.Navigate(typeof(Page3));
        }

        private async void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ContentDialog dialog = new ContentDialog()
            {
                XamlRoot = App.MainWindow.Content.XamlRoot,
                Title = "Newly_TestPurposeOnlyDialog_Title".GetLocalized(),
                Content = "Newly_TestPurposeOnlyDialog_Msg".GetLocalized(),
                PrimaryButtonText = "OK".GetLocalized(),
                Style = (Style)Microsoft.UI.Xaml.Application.Current.Resources["DefaultContentDialogStyle"],

            };
            // The await returns once the dialog closes; WinUI 3 dialogs need the XamlRoot set
            // above to be shown.
            ContentDialogResult result = await dialog.ShowAsync();

            // Closing the dialog any other way, such as with Escape, leaves the flow running. The
            // cast throws if the Frame's DataContext is not a WelcomeFlowViewModel.
            if (result == ContentDialogResult.Primary)
            {
                ((WelcomeFlowViewModel)this.Frame.DataContext).CompleteWelcomeFlow();
            }
        }
    }
}
