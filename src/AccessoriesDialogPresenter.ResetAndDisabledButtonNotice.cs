/*
 * Two dialog-driven actions on the presenter. `ResetButtonMapping` asks for confirmation, puts
 * every button mapping back to its default, then sends one change notification.
 * `ShowDisabledButtonMessage` shows a notice about disabled buttons only until a saved setting
 * records that it has been seen.
 */
using System;
using CommunityToolkit.WinUI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    internal sealed partial class DialogActions
    {
        /// <summary>
        /// Being async void, callers cannot await it. The reset fields are only written after the
        /// user confirms.
        /// </summary>
        internal async void ResetButtonMapping()
        {
            var dialog = new ContentDialog();
            dialog.PrimaryButtonText = StringResources.LookupString(29630).GetLocalized();
            dialog.SecondaryButtonText = StringResources.LookupString(28674).GetLocalized();
            dialog.CloseButtonText = StringResources.LookupString(28715).GetLocalized();
            dialog.XamlRoot = App.MainWindow.Content.XamlRoot;
            dialog.Style = (Style)Application.Current.Resources[StringResources.LookupString(28810)];

            // Any result other than Primary leaves every mapping untouched, including the
            // secondary button, the close button and a dismissal that yields None.
            if (await dialog.ShowAsync() != ContentDialogResult.Primary)
            {
                return;
            }

            Owner.buttonMapUp = DeviceIcons.Up;
            Owner.buttonMapLeft = DeviceIcons.Left;
            Owner.buttonMapDown = DeviceIcons.Down;
            Owner.buttonMapRight = DeviceIcons.Right;
            Owner.buttonMapCircle = DeviceIcons.Circle;
            Owner.buttonMapCross = DeviceIcons.Cross;
            Owner.buttonMapSquare = DeviceIcons.Square;
            Owner.buttonMapTriangle = DeviceIcons.Triangle;
            Owner.buttonMapR1 = DeviceIcons.R1;
            Owner.buttonMapR2 = DeviceIcons.R2;
            Owner.buttonMapR3 = DeviceIcons.R3;
            Owner.buttonMapL1 = DeviceIcons.L1;
            Owner.buttonMapL2 = DeviceIcons.L2;
            Owner.buttonMapL3 = DeviceIcons.L3;
            Owner.buttonMapRearLeft = DeviceIcons.Disabled;
            // Both rear buttons get the same DeviceIcons.Disabled value, unlike the front buttons, which each
            // get their own icon.
            Owner.buttonMapRearRight = DeviceIcons.Disabled;
            // Restores the disabled-button mask from the stored integer at index 183, cast to
            // ButtonMask.
            Owner.disabledButtons = (ButtonMask)ArrayStore.GetInt(183);
            Owner.isEnabledStickLeftRightSwapping = false;

            // An empty property name is the usual signal that all properties changed, so one
            // notification covers every field set above. It comes last so listeners read the new
            // values.
            Owner.OnPropertyChanged(string.Empty);
        }
    }

    internal async void ShowDisabledButtonMessage()
    {
        var viewModel = Application.Current.Resources[StringResources.LookupString(28918)] as MainViewModel;

        // Once this flag is true the notice never appears again.
        if (viewModel.AppCore.AppSettings.IsCheckedDisabledButtonMessage)
        {
            return;
        }

        var dialog = new ContentDialog();
        dialog.PrimaryButtonText = StringResources.LookupString(32285).GetLocalized();
        dialog.SecondaryButtonText = StringResources.LookupString(32485).GetLocalized();
        dialog.XamlRoot = App.MainWindow.Content.XamlRoot;
        dialog.Style = (Style)Application.Current.Resources[StringResources.LookupString(32499)];

        // The result is ignored, so whichever button closes the dialog, the flag below is still
        // set.
        await dialog.ShowAsync();

        viewModel.AppCore.AppSettings.IsCheckedDisabledButtonMessage = true;
        // Saving makes the flag persist, so the notice stays hidden in later sessions too.
        viewModel.AppCore.AppSettings.Save();
    }
}
