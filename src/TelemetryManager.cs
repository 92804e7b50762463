/*
 * Sets up one telemetry client and service pair per process, and reports the user's consent before
 * each event is sent. The first constructed instance finds the shared SessionHandle null, creates
 * it, then runs ApplyConfiguration to create, link, configure and start the handles. It then runs
 * PrepareSettingsBundle to fill the static CurrentBundle and CurrentState. Later instances skip
 * that setup and reuse the same static handles. SetHost and SetAppSettings each store their
 * argument once, and ReportConsentStatus reads those values on every DispatchEvent before the
 * client dispatches EventHandle.
 */
using System;
using System.Security.Cryptography;
using NorraLix.Common;
using NorraLix.Model;
using NorraLix.Utils;
using static NorraLix.Model.TelemetryServiceApi;
using System.Text;

internal class TelemetryManager
{
    /// <summary>
    /// When this flag is true, LogMessage drops every message it is given.
    /// </summary>
    private static readonly bool _isLogSuppressed = ArrayStore.GetInt(0) != 0;
    /// <summary>
    /// Sets the starting capacity of each instance's _stateBuffer, and is the length passed to the
    /// second utGetServiceState read.
    /// </summary>
    private static readonly int _bufferCapacity = ArrayStore.GetInt(56);
    private static readonly string _environment = StringResources.LookupString(858);
    /// <summary>
    /// Null until the first constructor runs. After that it marks setup as done and serves as the
    /// lock object that TelemetryTester uses.
    /// </summary>
    protected static object SessionHandle;
    private static readonly string _identityKey = StringResources.LookupString(3349);
    /// <summary>
    /// Holds the same string as _identityKey, so Identity.Key and both Options.ProfileKey fields
    /// end up equal.
    /// </summary>
    private static readonly string _profileKey = _identityKey;
    private static readonly bool _isProfileEnabled = ArrayStore.GetInt(0) != 0;
    private static readonly string _serviceEndpoint = StringResources.LookupString(868);
    private static readonly string _reportUrl = StringResources.LookupString(3366);
    protected static readonly string ProductCode = StringResources.LookupString(3374);
    protected static readonly string AppName = StringResources.LookupString(791);
    protected static readonly string AppVersion = StringResources.LookupString(3328);
    protected static readonly string ProcessorName = StringResources.LookupString(848);
    protected static readonly bool IsJsProcessorEnabled = ArrayStore.GetInt(0) != 0;
    protected static readonly bool IsDebugMode = ArrayStore.GetInt(0) != 0;
    protected static readonly bool IsSqlQueueEnabled = ArrayStore.GetInt(1) != 0;
    protected static readonly string ClientKey = StringResources.LookupString(848);
    protected static readonly string ClientSecret = StringResources.LookupString(848);
    protected static readonly string ServiceName = StringResources.LookupString(677);
    public static readonly string AppId = StringResources.LookupString(854);
    /// <summary>
    /// A value of -1 marks a handle that has not been filled in yet; ApplyConfiguration passes
    /// these as out arguments to be set.
    /// </summary>
    private static nint _clientHandle = -1;
    protected static nint ServiceHandle = -1;
    protected static nint EventHandle = -1;
    /// <summary>
    /// CurrentState and CurrentBundle are structs held in static fields, so the member assignments
    /// in PrepareSettingsBundle change the stored values in place, and every instance shares them.
    /// </summary>
    protected static ServiceState CurrentState;
    protected static SettingsBundle CurrentBundle;
    /// <summary>
    /// Set only by ApplyConfiguration, which links it to ServiceHandle and the client.
    /// </summary>
    private NorraLix.Model.TelemetryClientApi.utTransport_t _transport;
    protected static MainViewModel Host;
    protected static AppSettings Settings;
    private StringBuilder _stateBuffer = new StringBuilder(_bufferCapacity);
    // Held for as long as the service may call it back.
    private static readonly UtLogCallbackDelegate _logCallback = OnServiceLogPopulate;

    /// <summary>
    /// SessionHandle is assigned before ApplyConfiguration runs, so any later instance skips setup
    /// even if that call throws.
    /// </summary>
    public TelemetryManager()
    {
        DebugLog.OutLog(StringResources.LookupString(16994));
        if (SessionHandle == null)
        {
            DebugLog.OutLog(StringResources.LookupString(16923));
            SessionHandle = new object();
            ApplyConfiguration();
            PrepareSettingsBundle();
        }
    }

    public static void LogMessage(string message)
    {
        if (!_isLogSuppressed)
        {
            DebugLog.OutLog(message);
        }
    }

    /// <summary>
    /// Only the first non-null host is kept and later calls are ignored. Passing null leaves Host
    /// unset, so a later call can still fill it.
    /// </summary>
    public static void SetHost(MainViewModel host)
    {
        if (Host == null)
        {
            DebugLog.OutLog(StringResources.LookupString(17047));
            Host = host;
        }
    }

    /// <summary>
    /// Keeps the first non-null settings object, following the same rule as SetHost.
    /// </summary>
    public static void SetAppSettings(AppSettings settings)
    {
        if (Settings == null)
        {
            DebugLog.OutLog(StringResources.LookupString(17052));
            Settings = settings;
        }
    }

    /// <summary>
    /// Each call in the first block uses a handle filled by the one before it: the transport needs
    /// ServiceHandle, and the client is then bound to that transport.
    /// </summary>
    public void ApplyConfiguration()
    {
        DebugLog.OutLog(StringResources.LookupString(17249));
        TelemetryClientApi.utCreateClient(out _clientHandle);
        TelemetryServiceApi.utCreateService(out ServiceHandle);
        TelemetryClientApi.utCreateStaticServiceTransport(out _transport, ServiceHandle);
        TelemetryClientApi.utSetClientTransport(_clientHandle, _transport);

        // Built fresh here and applied only through utSetServiceConfig below, so fields set after
        // that call would not reach the service.
        utServiceConfig serviceConfig = new utServiceConfig();
        serviceConfig.telemetryDebuggerUrl = StringResources.LookupString(17175);
        serviceConfig.env = _environment;
        DebugLog.OutLog(StringResources.LookupString(17166));
        serviceConfig.useSqlQueue = ArrayStore.GetInt(1) != 0;
        // These casts narrow without a check, so a stored value of 300 would become (byte)300 = 44
        // threads.
        serviceConfig.dispatchThreadCount = (byte)ArrayStore.GetInt(46);
        serviceConfig.logLevel = (sbyte)ArrayStore.GetInt(43);

        TelemetryServiceApi.utApplyServiceConfigEventSchema(ServiceHandle, EventSchema.AnyObject());
        TelemetryServiceApi.utApplyServiceConfigEventSchema(ServiceHandle, EventSchema.AnyObject());

        // Set after the schema calls but still before utSetServiceConfig, so it is part of the
        // applied config.
        serviceConfig.useJsProcessor = ArrayStore.GetInt(0) != 0;
        TelemetryServiceApi.utSetServiceConfig(ServiceHandle, serviceConfig);
        TelemetryClientApi.utInitClient(_clientHandle);
        TelemetryServiceApi.utServiceInit(ServiceHandle);
        // The log callback is registered before the state buffer is read, so messages raised
        // from here on reach LogMessage's sink.
        TelemetryServiceApi.utServiceSetLogCallback(ServiceHandle, _logCallback);
        // The buffer is read twice, once before and once after the event handle is filled; both
        // reads use the same capacity the buffer was built with.
        TelemetryServiceApi.utGetServiceState(ServiceHandle, _stateBuffer, ArrayStore.GetInt(56));
        TelemetryServiceApi.utServiceStart(ServiceHandle);
        // EventHandle starts as the client's common properties object. DispatchEvent sends
        // whatever EventHandle holds at the time it is called.
        TelemetryClientApi.utGetCommonPropertiesObject(_clientHandle, out EventHandle);
        TelemetryServiceApi.utGetServiceState(ServiceHandle, _stateBuffer, _bufferCapacity);
    }

    /// <summary>
    /// The identity value is SHA-256 over the UTF-8 bytes of the machine name, written as 64
    /// uppercase hex characters. The same value becomes ProfileValue in both structs.
    /// </summary>
    private void PrepareSettingsBundle()
    {
        CurrentBundle.Identity.Key = _identityKey;
        CurrentBundle.Identity.Value = "";
        CurrentBundle.Identity.Value = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)));
        // Chained assignments give CurrentState and CurrentBundle identical options and URLs.
        // CurrentBundle.Source is not set here.
        CurrentState.Options.ProfileKey = CurrentBundle.Options.ProfileKey = _profileKey;
        CurrentState.Options.IsEnabled = CurrentBundle.Options.IsEnabled = _isProfileEnabled;
        CurrentState.Options.ProfileValue = CurrentBundle.Options.ProfileValue = CurrentBundle.Identity.Value;
        CurrentState.EndpointUrl = CurrentBundle.ServiceEndpoint = _serviceEndpoint;
        CurrentState.ReportUrl = CurrentBundle.ReportUrl = _reportUrl;
    }

    /// <summary>
    /// Consent is reported first, so the service holds the current device setting before the event
    /// leaves the client.
    /// </summary>
    protected void DispatchEvent()
    {
        ReportConsentStatus();
        TelemetryClientApi.utDispatch(_clientHandle, EventHandle);
    }

    /// <summary>
    /// Settings takes priority over Host, and Host is read through AppCore.AppSettings. Only an
    /// agreed full-data-collection flag sends the first setting string. Disagreement, and the case
    /// where neither object is set, both send the same other string.
    /// </summary>
    protected void ReportConsentStatus()
    {
        if (Settings != null)
        {
            if (Settings.IsAgreedFullDataCollection)
            {
                DebugLog.OutLog(StringResources.LookupString(17397));
                TelemetryServiceApi.utServiceSetDeviceWs1Setting(ServiceHandle, StringResources.LookupString(8557));
            }
            else
            {
                DebugLog.OutLog(StringResources.LookupString(8569));
                TelemetryServiceApi.utServiceSetDeviceWs1Setting(ServiceHandle, StringResources.LookupString(609));
            }
        }
        else if (Host != null)
        {
            if (Host.AppCore.AppSettings.IsAgreedFullDataCollection)
            {
                DebugLog.OutLog(StringResources.LookupString(518));
                TelemetryServiceApi.utServiceSetDeviceWs1Setting(ServiceHandle, StringResources.LookupString(8557));
            }
            else
            {
                DebugLog.OutLog(StringResources.LookupString(553));
                TelemetryServiceApi.utServiceSetDeviceWs1Setting(ServiceHandle, StringResources.LookupString(609));
            }
        }
        else
        {
            TelemetryServiceApi.utServiceSetDeviceWs1Setting(ServiceHandle, StringResources.LookupString(609));
        }
    }

    /// <summary>
    /// Method: OnServiceLogPopulate
    /// LOG/TELEMETRY DEBUG CALLBACK FROM SERVICE
    /// </summary>
    /// <param name="UtLogLevel"></param>
    /// <param name="msg"></param>
    private static void OnServiceLogPopulate(byte UtLogLevel, string msg)
    {
        // A null message is logged as an empty string, and the level argument is not used.
        DebugLog.OutLog(msg ?? "");
    }

    public struct ProfileOptions
    {
        internal string Key;
        internal string Value;
    }

    public struct ConnectionOptions
    {
        internal string ProfileKey;
        internal string ProfileValue;
        internal bool IsEnabled;
    }

    /// <summary>
    /// Holds the values that TelemetryTester copies into each connection event.
    /// </summary>
    public struct ServiceState
    {
        internal ConnectionOptions Options;
        internal string EndpointUrl;
        internal string ReportUrl;
    }

    /// <summary>
    /// Identity and Source appear only here and not in ServiceState.
    /// </summary>
    public struct SettingsBundle
    {
        internal ProfileOptions Identity;
        internal ConnectionOptions Options;
        internal string ServiceEndpoint;
        internal string ReportUrl;
        internal string Source;
    }
}
