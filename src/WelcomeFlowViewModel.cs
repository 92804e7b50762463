/*
 * Ends the welcome flow by marking its step Completed, saving the completion flag, and then
 * switching the main view model to its post-answer view.
 */
using Microsoft.UI.Xaml;
using NorraLix.Common;

internal class WelcomeFlowViewModel : ContentViewModel
{
    private readonly AppSettings appSettings;
    public WelcomeStep CurrentStep;

    public WelcomeFlowViewModel(AppSettings appSettings)
    {
        this.appSettings = appSettings;
    }

    public void CompleteWelcomeFlow()
    {
        var mainViewModel = Application.Current.Resources[StringResources.LookupString(28507)] as MainViewModel;

        CurrentStep = WelcomeStep.Completed;

        appSettings.IsCompletedEdgeWelcomeFlow = true;
        // Saved before switching views, so the flag is stored first.
        appSettings.Save();
        mainViewModel.ShowPostAnswer();
    }
}
