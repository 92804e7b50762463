/*
 * Downloads the installer for the version given to the constructor, saves it to the installer
 * path, then starts it and exits the application. Progress is shown through AppUpdateState and
 * ErrorCode, which raise change notifications via SetField. When the download fails, the code sets
 * an error state and error text, calls ShowPostAnswer on the main view model held in application
 * resources, and passes dialog texts to Reporter. CancelDownload uses the token source that
 * RunDownloadAsync creates, and DiscardDownload deletes the saved file and returns the state to
 * Idle.
 */
using Microsoft.UI.Xaml;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

internal class AppUpdateModel : NotifyPropertyChangedBase
{
    private UpdateStatus _appUpdateState;

    public UpdateStatus AppUpdateState
    {
        get { return _appUpdateState; }
        // The setter is private, so the state changes only inside this class.
        private set { SetField(ref _appUpdateState, value, StringResources.LookupString(32445)); }
    }

    HttpClient _httpClient;

    /// <summary>
    /// Используется для отмены запроса
    /// </summary>
    public CancellationTokenSource? CancellationSource;

    string? _errorCode;

    public string? ErrorCode
    {
        get { return _errorCode; }
        private set { SetField(ref _errorCode, value, StringResources.LookupString(31765)); }
    }

    private string _version = "";

    /// <summary>
    /// Receives the dialog texts built when the download fails.
    /// </summary>
    public SwitchProfileHandler Reporter = new SwitchProfileHandler();

    public AppUpdateModel(string version)
    {
        _httpClient = new HttpClient();
        _version = version;
    }

    /// <summary>
    /// Because this is async void, callers cannot await it and learn the outcome only from
    /// AppUpdateState, ErrorCode and Reporter. Exceptions raised before the try block, such as from
    /// building the URL or creating the directory, are not handled by the catch blocks below.
    /// </summary>
    public async void RunDownloadAsync()
    {
        AppUpdateState = UpdateStatus.Updating;

        // The server URL, the installer path segment, the version, a looked-up string and the file
        // name are joined in that order, so _version becomes part of the request path.
        var requestUrl = new Uri(string.Concat(
            AppPaths.UpdateServerUrl,
            AppPaths.InstallerUrlPath,
            _version,
            StringResources.LookupString(31981),
            AppPaths.InstallerFileName));

        var filePath = AppPaths.InstallerPath;

        // The directory is created first so that File.Open with FileMode.Create can create the
        // file even when its folder does not exist yet.
        if (!Directory.Exists(Path.GetDirectoryName(filePath)))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
        }

        try
        {
            // A new token source is made on each run, and CancelDownload cancels the most recent
            // one.
            CancellationSource = new CancellationTokenSource();

            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            using (var response = await _httpClient.SendAsync(httpRequestMessage, CancellationSource.Token))
            {
                // Any non-success status throws HttpRequestException, which the second catch
                // handles. The file is written only when the status also equals the configured
                // value.
                response.EnsureSuccessStatusCode();
                if ((int)response.StatusCode == ArrayStore.GetInt(205))
                {
                    using (var content = response.Content)
                    using (var responseStream = content.ReadAsStream())
                    using (var fileStream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // The copy is synchronous, and FileMode.Create overwrites any installer
                        // saved earlier.
                        responseStream.CopyTo(fileStream);
                    }
                }
            }
        }
        catch (OperationCanceledException)
        {
            // A cancelled download sets no error code and sends no report.
            AppUpdateState = UpdateStatus.Cancel;
            return;
        }
        catch (HttpRequestException e)
        {
            AppUpdateState = UpdateStatus.Error;
            var httpStatusCode = e.StatusCode;
            int errorCode;

            // Two configured status codes map to ErrorCode02. Any other status, or a missing one,
            // maps to ErrorCode06.
            if (httpStatusCode.HasValue &&
                ((int)httpStatusCode.Value == ArrayStore.GetInt(206) ||
                 (int)httpStatusCode.Value == ArrayStore.GetInt(207)))
            {
                ErrorCode = NorraLix.Model.Error.ErrorDictionary[ErrorCodes.ErrorCode02];
                errorCode = ErrorCodes.ErrorCode02;
            }
            else
            {
                ErrorCode = NorraLix.Model.Error.ErrorDictionary[ErrorCodes.ErrorCode06];
                errorCode = ErrorCodes.ErrorCode06;
            }

            (Application.Current.Resources[StringResources.LookupString(31918)] as MainViewModel).ShowPostAnswer();

            var texts = default(SwitchProfileHandler.SwitchProfileTexts);
            // The numeric error code is formatted with a looked-up format string.
            texts.ProfileNameFrom = errorCode.ToString(StringResources.LookupString(16492));
            texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(32079));
            texts.DialogTitle = StringResources.LookupString(17356);
            texts.DialogMessage = e.Message
                                  + StringResources.LookupString(17212)
                                  + e.StatusCode
                                  + StringResources.LookupString(17358);
            Debug.WriteLine(StringResources.LookupString(17308));
            Reporter.Report(texts);
            return;
        }
        catch (Exception ex)
        {
            // Any other failure maps to ErrorCode07, and the dialog shows the raw exception
            // message.
            AppUpdateState = UpdateStatus.Error;
            ErrorCode = NorraLix.Model.Error.ErrorDictionary[ErrorCodes.ErrorCode07];

            (Application.Current.Resources[StringResources.LookupString(31918)] as MainViewModel).ShowPostAnswer();

            var texts = default(SwitchProfileHandler.SwitchProfileTexts);
            texts.ProfileNameFrom = ErrorCodes.ErrorCode07.ToString(StringResources.LookupString(16492));
            texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(32079));
            texts.DialogTitle = StringResources.LookupString(17356);
            texts.DialogMessage = ex.Message;
            Debug.WriteLine(StringResources.LookupString(17418));
            Reporter.Report(texts);
            return;
        }

        // The code waits for a configured delay before it launches the installer.
        await Task.Delay(ArrayStore.GetInt(204));

        var process = new Process();
        process.StartInfo.FileName = AppPaths.InstallerPath;
        process.StartInfo.Arguments = StringResources.LookupString(17432);
        // With shell execute, the operating system opens the installer file itself.
        process.StartInfo.UseShellExecute = true;

        try
        {
            process.Start();
        }
        catch (Exception)
        {
            // The installer did not start, so the app stays open and shows the error.
            AppUpdateState = UpdateStatus.Error;
            ErrorCode = NorraLix.Model.Error.ErrorDictionary[ErrorCodes.ErrorCode07];
            return;
        }

        Application.Current.Exit();
    }

    public void CancelDownload()
    {
        CancellationSource.Cancel();
    }

    public void DiscardDownload()
    {
        // File.Delete does not throw when the file is already missing, so this step also works
        // after a failed or cancelled download.
        File.Delete(AppPaths.InstallerPath);
        AppUpdateState = UpdateStatus.Idle;
    }
}
