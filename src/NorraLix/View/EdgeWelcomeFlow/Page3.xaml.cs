/*
 * Code-behind for a welcome-flow page that shows localized info text. It either marks the flow's
 * step as finished and advances to Page4, or ends the flow once a dialog is confirmed. The two
 * handlers reach the flow's view model by different routes: the "MainViewModel" app resource in
 * one, and the Frame's DataContext in the other.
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
    public sealed partial class Page3 : Page
    {
        public Page3()
        {
            InitializeComponent();
            InfoText.Text = "Welcome_Edge_Page3_InfoText".GetLocalized();
        }

        private void NavigateToPage4_Click(object sender, RoutedEventArgs e)
        {
            ((WelcomeFlowViewModel)(Microsoft.UI.Xaml.Application.Current.Resources["MainViewModel"] as MainViewModel).MainContentViewModel).CurrentStep = WelcomeStep.Finish;
            // The step is set to Finish before navigating, so Page4 opens with the flow already on
            // its final step. If the resource is not a MainViewModel, the as-cast yields null and
            // the line above throws.
            this.Frame.Navigate(typeof(Page4));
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
            ContentDialogResult result = await dialog.ShowAsync();

            if (result == ContentDialogResult.Primary)
            {
                ((WelcomeFlowViewModel)this.Frame.DataContext).CompleteWelcomeFlow();
            }
        }
    }
}
