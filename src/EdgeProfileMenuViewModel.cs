/*
 * Backs the menu page for one custom profile slot, taking its preview and summary from a
 * ProfileSlotEditor and turning the slot's actions into commands. Back releases the editor before
 * returning to the main view, while edit, test and copy are handed straight to the editor. Rename
 * and delete first ask for confirmation in a dialog, then write or remove the slot's files through
 * ProfileFileTransferHelper using the editor's device id and slot index. When that call does not
 * succeed, both report the outcome through ErrorDialogTelemetry and show an error dialog without
 * awaiting it.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml;
using NorraLix;
using NorraLix.Model.EdgeCustomProfiles.Profiles;
using System;
using NorraLix.Model;
using NorraLix.View;
using NorraLix.View.EdgeCustomProfiles.Dialog;
using static NorraLix.Model.Error;

internal class EdgeProfileMenuViewModel : ProfileTopViewModelBase
{
    private readonly ControllerButtonViewModel _edgeProfilePreviewViewModel;
    private readonly RelayCommand _back;
    private readonly RelayCommand _testYourController;
    private readonly RelayCommand _edit;
    private readonly RelayCommand _rename;
    private readonly RelayCommand _delete;
    private readonly RelayCommand _copy;

    public SwitchProfileHandler ErrorDialogTelemetry;

    public ControllerButtonViewModel EdgeProfilePreviewViewModel => _edgeProfilePreviewViewModel;
    /// <summary>
    /// Computed from the editor's summary with no backing field, so views only see a new name when
    /// OnPropertyChanged is raised for it.
    /// </summary>
    public string ProfileName => Editor.Summary.Name;
    public RelayCommand Back => _back;
    public RelayCommand TestYourController => _testYourController;
    public RelayCommand Edit => _edit;
    public RelayCommand Rename => _rename;
    public RelayCommand Delete => _delete;
    public RelayCommand Copy => _copy;

    public EdgeProfileMenuViewModel(ProfileSlotEditor editor)
        : base(editor)
    {
        _edgeProfilePreviewViewModel = editor.Preview;
        _back = new RelayCommand(() =>
        {
            // Release runs first, then the shared MainViewModel is asked to show its page.
            ReleaseProfile(editor);
            NavigateBack();
        });
        _testYourController = new RelayCommand(editor.ShowTestController);
        // Edit opens the editor's top page, the menu of the edit pages.
        _edit = new RelayCommand(editor.ShowEditorTop);
        _rename = new RelayCommand(() => RenameAsync(editor));
        _delete = new RelayCommand(() => DeleteAsync(editor));
        _copy = new RelayCommand(editor.ShowCopy);
        ErrorDialogTelemetry = new SwitchProfileHandler();
    }

    /// <summary>
    /// The MainViewModel is looked up by key in the application resources; the as cast gives null
    /// if that entry has another type.
    /// </summary>
    private static void NavigateBack()
    {
        (Application.Current.Resources["MainViewModel"] as MainViewModel).ShowPostAnswer();
    }

    private static void ReleaseProfile(ProfileSlotEditor editor)
    {
        editor.Release();
    }

    private async void RenameAsync(ProfileSlotEditor editor)
    {
        RenameDialog renameDialog = new(editor.Summary.Name);
        renameDialog.XamlRoot = AppManager.Dialog_XamlRoot_EdgeCustomProfiles_RightLinearPanel;
        renameDialog.PrimaryButtonText = LocalizedStrings.GetString("ButtonCancel");
        renameDialog.SecondaryButtonText = LocalizedStrings.GetString("ButtonChange");
        // Primary is the cancel button here, so only the secondary Change button goes on; closing
        // the dialog any other way also returns without writing.
        if (await renameDialog.ShowAsync() is not ContentDialogResult.Secondary)
        {
            return;
        }
        // Kept so the summary can be restored if the write below fails.
        string previousName = editor.Summary.Name;
        editor.Summary.Name = renameDialog.ProfileName;

        // Summary.Name is changed before this write; if the write fails it goes back to the name
        // the controller still holds.
        CommonResult writeProfileResult = ProfileFileTransferHelper.WriteSummaryProfileJsonFileAndChecksumFile(editor.DeviceId, editor.SlotIndex);
        if (writeProfileResult == CommonResult.Successful)
        {
            // Raised only after a successful write, because ProfileName reads Editor.Summary.Name
            // directly.
            OnPropertyChanged(nameof(ProfileName));
            return;
        }
        editor.Summary.Name = previousName;
        SwitchProfileHandler.SwitchProfileTexts texts = new()
        {
            DialogTitle = "RenameProfileFailed",
            ProfileNameFrom = writeProfileResult.ToString("D"),
            ProfileNameTo = LocalizedStrings.GetString("Error_CTAEdgeProfileWriteFailed"),
            DialogMessage = ""
        };
        // ErrorDialogTelemetry must be assigned before a save can fail; this call dereferences it
        // without a check.
        ErrorDialogTelemetry.Report(texts);
        // Error text is looked up by the result's integer value and shown together with the
        // localized message from texts.
        var commonErrorDialog = new CommonErrorDialog(
            ErrorDictionary[(int)writeProfileResult], texts.ProfileNameTo);
        commonErrorDialog.XamlRoot = AppManager.Dialog_XamlRoot_EdgeCustomProfiles_RightLinearPanel;
        commonErrorDialog.PrimaryButtonText = LocalizedStrings.GetString("ButtonCancel");
        // The dialog is started but not awaited, so the method ends while it is still open.
        _ = commonErrorDialog.ShowAsync();
    }

    private async void DeleteAsync(ProfileSlotEditor editor)
    {
        DeleteDialog deleteDialog = new();
        deleteDialog.XamlRoot = AppManager.Dialog_XamlRoot_EdgeCustomProfiles_RightLinearPanel;
        deleteDialog.DataContext = editor.Summary;
        deleteDialog.PrimaryButtonText = LocalizedStrings.GetString("ButtonCancel");
        deleteDialog.SecondaryButtonText = LocalizedStrings.GetString("ButtonDelete");
        // Same button layout as rename: only the secondary Delete button removes the profile.
        if (await deleteDialog.ShowAsync() is not ContentDialogResult.Secondary)
        {
            return;
        }
        CommonResult deleteProfileResult = ProfileFileTransferHelper
            .DeleteProfileFolderAndRelatedFilesAndInitializeSlots(editor.DeviceId, editor.SlotIndex);
        if (deleteProfileResult == CommonResult.Successful)
        {
            // On success the editor's DeletedCommand decides what happens next; nothing in this
            // class is updated.
            editor.DeletedCommand.Execute(null);
            return;
        }
        SwitchProfileHandler.SwitchProfileTexts texts = new()
        {
            DialogTitle = "DeleteProfileFailed",
            ProfileNameFrom = deleteProfileResult.ToString("D"),
            ProfileNameTo = LocalizedStrings.GetString("Error_CTAEdgeProfileDeleteFailed"),
            DialogMessage = ""
        };
        // Failure handling matches rename, but nothing is rolled back because no state was changed
        // before the call.
        ErrorDialogTelemetry.Report(texts);
        var commonErrorDialog = new CommonErrorDialog(
            ErrorDictionary[(int)deleteProfileResult], texts.ProfileNameTo);
        commonErrorDialog.XamlRoot = AppManager.Dialog_XamlRoot_EdgeCustomProfiles_RightLinearPanel;
        commonErrorDialog.PrimaryButtonText = LocalizedStrings.GetString("ButtonCancel");
        _ = commonErrorDialog.ShowAsync();
    }
}
