/*
 * Sets up a custom profile page from its slot editor. It takes the editor's controller and starts
 * a three-second timer that closes the saved info bar on the UI thread. It also builds the Back
 * command, which asks for confirmation while IsSelected is true and otherwise returns to the
 * profiles view and the top of the editor.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using Windows.Storage.Streams;
using Timer = System.Timers.Timer;

abstract internal partial class CustomProfileBase
{
    public CustomProfileBase(ProfileSlotEditor editor)
        : base(editor)
    {
        Controller = editor.Controller;

        // The interval is 3000 ms. The IsSavedInfoBarOpen setter restarts it each time the bar
        // opens.
        closer = new Timer(3000);

        // This is captured on the constructing thread. The Elapsed handler runs on a thread-pool
        // thread, so it must enqueue the property change back onto this queue.
        dispatcher = DispatcherQueue.GetForCurrentThread();

        closer.Elapsed += (s, e) =>
        {
            dispatcher.TryEnqueue(DispatcherQueuePriority.Normal, () =>
            {
                IsSavedInfoBarOpen = false;
            });
        };

        Back = new RelayCommand(async () =>
        {
            if (IsSelected)
            {
                ContentDialog dialog = new()
                {
                    XamlRoot = App.MainWindow.Content.XamlRoot,
                    Title = ExplorerResources.SwitchingTabsCTitle,
                    Content = ExplorerResources.SwitchingTabsCContent,
                    PrimaryButtonText = ExplorerResources.CancelSwitchingTabsCPrimaryButtonText,
                    SecondaryButtonText = ExplorerResources.CancelSwitchingTabsCSecondaryButtonText,
                    PrimaryButtonStyle = (Style)Application.Current.Resources[nameof(ThemeStyle.BlueAccentButtonStyle)]
                };

                // The primary button cancels leaving. The page stays open and IsSelected keeps its
                // value.
                if (await dialog.ShowAsync() == ContentDialogResult.Primary)
                {
                    return;
                }
            }

            // This runs both when nothing is selected and when the user confirms leaving, so the
            // check is cleared before navigating away.
            IsSelected = false;
            App.MainWindow.ProfilesNavigation();
            editor.ReturnToEditorTop();
        });
    }
}
