/*
 * Logs and reports a profile switch. Report writes the four texts to the debug log. Then, under
 * the shared session lock, it creates an event in EventHandle, copies connection and identity
 * fields from CurrentBundle, adds the four texts and dispatches the event.
 */
using NorraLix.Model;
using NorraLix.Utils;

internal class SwitchProfileHandler : TelemetryManager
{
    public struct SwitchProfileTexts
    {
        public string ProfileNameFrom;
        public string ProfileNameTo;
        public string DialogTitle;
        public string DialogMessage;
    }

    /// <summary>
    /// Construction only writes a log line; no event is built until Report runs.
    /// </summary>
    public SwitchProfileHandler()
    {
        DebugLog.OutLog(Key(17751));
    }

    private static string Key(int id)
    {
        return StringResources.LookupString(id);
    }

    private void SetText(int keyId, string value)
    {
        TelemetryModelApi.utSetString(EventHandle, Key(keyId), value);
    }

    public void Report(SwitchProfileTexts texts)
    {
        DebugLog.OutLog(string.Format(Key(17790), texts.ProfileNameFrom));
        DebugLog.OutLog(string.Format(Key(17863), texts.ProfileNameTo));
        DebugLog.OutLog(string.Format(Key(17677), texts.DialogTitle));
        DebugLog.OutLog(string.Format(Key(17696), texts.DialogMessage));

        // Same shared EventHandle as other event builders; the lock keeps this event from mixing
        // with theirs.
        lock (SessionHandle)
        {
            TelemetryModelApi.utCreateEvent(out EventHandle, Key(17798));
            TelemetryServiceApi.utServiceGetEventsInQueueLength(ServiceHandle);
            DebugLog.OutLog(string.Format(Key(17852), CurrentBundle.ServiceEndpoint));

            SetText(17865, CurrentBundle.ServiceEndpoint);
            SetText(21444, CurrentBundle.ReportUrl);
            SetText(23970, CurrentBundle.Identity.Key);
            SetText(8826, CurrentBundle.Identity.Value);
            SetText(21460, CurrentBundle.Options.ProfileKey);
            SetText(8793, CurrentBundle.Options.ProfileValue);
            TelemetryModelApi.utSetBoolean(EventHandle, Key(21665), CurrentBundle.Options.IsEnabled);

            // The source profile name passes through a resource format template, while the target
            // name is stored as is. A null name formats as an empty string.
            SetText(17884, string.Format(Key(17913), texts.ProfileNameFrom));
            SetText(21824, texts.ProfileNameTo);
            SetText(22613, texts.DialogTitle);
            SetText(17820, texts.DialogMessage);

            DebugLog.OutLog(Key(21713));
            DispatchEvent();
        }
    }
}
