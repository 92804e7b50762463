/*
 * Sets up the app's shared state at start. It loads or creates the saved settings, passes them to
 * telemetry, and asks the update server for the latest versions. Then it brings each of four
 * firmware slots up to date. The version check must run first, because it sets Online and
 * VersionsInfo and every firmware step reads both. If the server fails, or a newer application
 * exists, Online becomes false and no firmware is fetched. Each firmware file is loaded only when
 * its download succeeded.
 */
using NorraLix.Common;
using NorraLix.Model;

using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization.Json;

internal class AppCore : NotifyPropertyChangedBase
{
    private Error? _error;

    /// <summary>
    /// One client is reused for the version request and for every firmware download.
    /// </summary>
    private HttpClient _httpClient;

    //IsOnline?
    public bool Online { get; private set; }

    //VersionsInfo
    public VersionsInfo? VersionsInfo { get; private set; }

    //New Application Available?
    public bool NewApplicationAvailable { get; private set; }

    //Errors?
    public Error? Error
    {
        get => _error;
        private set => SetField(ref _error, value);
    }

    //AppSettings
    public AppSettings AppSettings { get; }

    //AppUpdateModel
    public AppUpdateModel AppUpdateModel { get; }

    private static AppCore? sharedCore;

    /// <summary>
    /// The one core of the running app, made on first request: its settings and the start's
    /// version check are shared by everything that asks for it.
    /// </summary>
    public static AppCore GetSharedCore() => sharedCore ??= new AppCore();

    public AppCore()
    {
        // Online starts true and CheckAppVersion clears it on any failure; each firmware step
        // below is gated on it.
        Online = true;
        _httpClient = new HttpClient();

        AppSettings = JsonFileStorage.LoadFromJsonFile<AppSettings>(AppPaths.AppSettingsPath);
        // When no settings could be read, defaults are created and written at once, so the next
        // start finds a file.
        if (AppSettings is null)
        {
            AppSettings = new AppSettings();
            JsonFileStorage.SaveToJsonFile(AppSettings, AppPaths.AppSettingsPath);
        }

        TelemetryManager.SetAppSettings(AppSettings);

        CheckAppVersion();

        // Latest versions come as hex strings parsed in base 16, so "1A" becomes 26. A slot below
        // that version is downloaded and loaded only if the download succeeded. If the check
        // failed, Online is false and the && stops before VersionsInfo is read. The four blocks
        // are independent, so one failed download does not stop the next.
        if (Online && FirmwareLoader.Slots[0].Version < Convert.ToInt32(VersionsInfo.FwUpdate0004LatestVersion, 16))
        {
            if (DownloadFile(ControllerKind.Slot1))
                FirmwareLoader.LoadImage(ControllerKind.Slot1);
        }

        if (Online && FirmwareLoader.Slots[1].Version < Convert.ToInt32(VersionsInfo.FwUpdate000BLatestVersion, 16))
        {
            if (DownloadFile(ControllerKind.Slot2))
                FirmwareLoader.LoadImage(ControllerKind.Slot2);
        }

        if (Online && FirmwareLoader.Slots[2].Version < Convert.ToInt32(VersionsInfo.FwUpdate000ELatestVersion, 16))
        {
            if (DownloadFile(ControllerKind.Slot3))
                FirmwareLoader.LoadImage(ControllerKind.Slot3);
        }

        if (Online && FirmwareLoader.Slots[3].Version < Convert.ToInt32(VersionsInfo.FwUpdate0044LatestVersion, 16))
        {
            if (DownloadFile(ControllerKind.Slot4))
                FirmwareLoader.LoadImage(ControllerKind.Slot4);
        }
    }

    private void CheckAppVersion()
    {
        Uri uri = new Uri(AppPaths.UpdateServerUrl + AppPaths.VersionsInfoUrlPath);

        try
        {
            using HttpRequestMessage request = new(HttpMethod.Get, uri);
            using HttpResponseMessage response = _httpClient.Send(request);

            // Any status other than 200 counts as offline, and so does any exception from the
            // request or the parsing.
            if (response.StatusCode is System.Net.HttpStatusCode.OK)
            {
                using HttpContent content = response.Content;
                using Stream stream = content.ReadAsStream();

                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(VersionsInfo));

                VersionsInfo = (VersionsInfo?)serializer.ReadObject(stream);
                string? localVersion = Process.GetCurrentProcess().MainModule!.FileVersionInfo.FileVersion;

                // System.Version compares component by component, so "1.10.0" is newer than
                // "1.9.0", unlike a plain text comparison.
                if (System.Version.Parse(VersionsInfo.ApplicationLatestVersion) > System.Version.Parse(localVersion))
                {
                    // A newer application also turns Online off, which skips every firmware update
                    // in the constructor.
                    NewApplicationAvailable = true;
                    Online = false;
                }
            }
            else
            {
                Online = false;
            }
        }
        catch (Exception)
        {
            Online = false;
        }
    }

    /// <summary>
    /// Returns true only when the server answered 200 and the body was written to the slot's local
    /// file. A non-200 reply or any exception gives false, and the caller then does not load that
    /// slot.
    /// </summary>
    private bool DownloadFile(ControllerKind kind)
    {
        string fileName = "";
        Uri? url = null;

        switch (kind)
        {
            case ControllerKind.Slot1:
                // The URL joins the server, the slot's path, the slot's latest version string, a
                // resource string and the file name, so each slot requests the file for its
                // advertised version.
                url = new Uri(string.Concat(AppPaths.UpdateServerUrl, AppPaths.ProfilesFirmwareUrlPath, VersionsInfo.FwUpdate0004LatestVersion, StringResources.LookupString(32123), AppPaths.ProfilesFileName));
                fileName = AppPaths.ProfilesPath;
                break;
            case ControllerKind.Slot2:
                url = new Uri(string.Concat(AppPaths.UpdateServerUrl, AppPaths.SettingsFirmwareUrlPath, VersionsInfo.FwUpdate000BLatestVersion, StringResources.LookupString(32123), AppPaths.SettingsFileName));
                fileName = AppPaths.SettingsPath;
                break;
            case ControllerKind.Slot3:
                url = new Uri(string.Concat(AppPaths.UpdateServerUrl, AppPaths.DefaultsFirmwareUrlPath, VersionsInfo.FwUpdate000ELatestVersion, StringResources.LookupString(32123), AppPaths.DefaultsFileName));
                fileName = AppPaths.DefaultsPath;
                break;
            case ControllerKind.Slot4:
                url = new Uri(string.Concat(AppPaths.UpdateServerUrl, AppPaths.LedFirmwareUrlPath, VersionsInfo.FwUpdate0044LatestVersion, StringResources.LookupString(32123), AppPaths.LedFileName));
                fileName = AppPaths.LedPath;
                break;
        }

        // The target folder is created when it is missing, so File.Open below can create the file.
        if (!Directory.Exists(Path.GetDirectoryName(fileName)))
            Directory.CreateDirectory(Path.GetDirectoryName(fileName)!);

        try
        {
            using HttpRequestMessage request = new(HttpMethod.Get, url);
            using HttpResponseMessage response = _httpClient.Send(request);

            if (response.StatusCode is System.Net.HttpStatusCode.OK)
            {
                // FileMode.Create truncates an existing file, so a new download fully replaces the
                // previous image.
                using (FileStream fileStream = File.Open(path: fileName, mode: FileMode.Create))
                    response.Content.ReadAsStream().CopyTo(fileStream);

                return true;
            }
            else return false;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
