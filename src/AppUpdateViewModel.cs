/*
 * Exposes the update dialog's button actions as commands that drive an AppUpdateModel built from
 * the latest application version. Download actions go to the model. Declining the update and
 * acknowledging an error both close the update window through a shared helper.
 */
using Microsoft.Windows.AppLifecycle;
using Microsoft.Windows.AppNotifications;
using Microsoft.Windows.AppNotifications.Builder;
using NorraLix.Model;
using NorraLix.Utils;
using Windows.System;
using WinRT.Interop;

internal class AppUpdateViewModel
{
    public AppUpdateModel Model { get; private set; }

    public RelayCommand UpdateApplicationYes { get; }


    public RelayCommand UpdateApplicationNo { get; }

    public RelayCommand DownloadCancel { get; }

    public RelayCommand DownloadCancelYes { get; }

    public RelayCommand DownloadCancelNo { get; }

    public RelayCommand ErrorOK { get; }

    public AppUpdateViewModel(VersionsInfo model)
    {
        // Only ApplicationLatestVersion is passed on; the rest of the VersionsInfo is not kept.
        Model = new AppUpdateModel(model.ApplicationLatestVersion);

        UpdateApplicationYes = new RelayCommand(() => Model.RunDownloadAsync());

        UpdateApplicationNo = new RelayCommand(CloseDialog);

        DownloadCancel = new RelayCommand(() => Model.CancelDownload());

        DownloadCancelYes = new RelayCommand(() => Model.DiscardDownload());

        // Answering no to the cancel prompt calls RunDownloadAsync again, the same action as
        // accepting the update.
        DownloadCancelNo = new RelayCommand(() => Model.RunDownloadAsync());

        ErrorOK = new RelayCommand(CloseDialog);
    }

    /// <summary>
    /// The window is closed first, then AppUtil is notified that the dialog closed.
    /// </summary>
    private void CloseDialog()
    {
        WindowingInterop.CloseUpdateWindow();
        AppUtil.OnUpdateDialogClosed();
    }
}
