/*
 * Builds and dispatches one telemetry event per ProfileRecord. The event carries environment
 * fields, the record's texts and counts, several state values not declared in this class, and a
 * one-entry array holding the category name and error details. Write runs every step under the
 * SessionHandle lock because the category text, the error texts and both array handles live in
 * fields that each call reuses.
 */
using NorraLix.Model;
using NorraLix.Utils;

internal class ProfileTelemetryWriter : TelemetryManager
{
    /// <summary>
    /// Indexed directly by the numeric value of ProfileCategory, so the five entries must stay in
    /// the order of its values 0 to 4. For example, Finish equals ThirdSlot, which is 2, and
    /// selects the third entry.
    /// </summary>
    private string[] categoryNames;
    private string categoryName;
    /// <summary>
    /// A record with no lastError sends the constructor defaults, not an earlier record's error.
    /// </summary>
    private string errorName;
    /// <summary>
    /// Starts empty and, like errorName, is reset by every Write whose record has no lastError.
    /// </summary>
    private string errorCode;
    /// <summary>
    /// Both handles are replaced on every Write: listHandle is the array created on the current
    /// event, and detailHandle is the single object pushed into it.
    /// </summary>
    private nint detailHandle;
    private nint listHandle;

    public ProfileTelemetryWriter()
    {
        categoryNames = new string[]
        {
            StringResources.LookupString(16767),
            StringResources.LookupString(21700),
            StringResources.LookupString(21653),
            StringResources.LookupString(21680),
            StringResources.LookupString(23441),
        };
        categoryName = "";
        errorName = StringResources.LookupString(23005);
        errorCode = "";
        DebugLog.OutLog(StringResources.LookupString(23669));
    }

    public void Write(ProfileRecord record)
    {
        lock (SessionHandle)
        {
            // An enum can hold any int, so a category value outside 0 to 4 makes this indexing
            // throw IndexOutOfRangeException before any event is created.
            categoryName = categoryNames[(int)record.category];
            if (record.lastError != null)
            {
                errorName = record.lastError.Message;
                errorCode = record.lastError.Code;
                // Both the message and the code are written to the debug log before they are sent.
                DebugLog.OutLog(string.Format(StringResources.LookupString(23757), record.lastError.Message));
                DebugLog.OutLog(string.Format(StringResources.LookupString(23798), record.lastError.Code));
            }
            else
            {
                errorName = StringResources.LookupString(23005);
                errorCode = "";
                DebugLog.OutLog(StringResources.LookupString(23743));
            }

            TelemetryModelApi.utCreateEvent(out EventHandle, StringResources.LookupString(23736));
            TelemetryServiceApi.utServiceGetEventsInQueueLength(ServiceHandle);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(23896), CurrentState.EndpointUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(10809), CurrentState.ReportUrl);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(10953), CurrentState.Options.ProfileKey);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(11255), CurrentState.Options.ProfileValue);
            TelemetryModelApi.utSetBoolean(EventHandle, StringResources.LookupString(12813), CurrentState.Options.IsEnabled);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(11085), record.titleText);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(11090), ProcessorName);
            TelemetryModelApi.utSetBoolean(EventHandle, StringResources.LookupString(11106), IsJsProcessorEnabled);
            TelemetryModelApi.utSetBoolean(EventHandle, StringResources.LookupString(11013), IsSqlQueueEnabled);
            TelemetryModelApi.utSetBoolean(EventHandle, StringResources.LookupString(10837), IsDebugMode);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(10857), record.detailText);
            // firstCount and secondCount are sent as strings made by int.ToString, while
            // eventCount below is sent as a number.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(11071), record.firstCount.ToString());
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(11211), record.secondCount.ToString());
            TelemetryModelApi.utSetNumber(EventHandle, StringResources.LookupString(24009), record.eventCount);
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(24060), ClientKey);
            // The detail fields are written to detailHandle between the utCreateObject and
            // utPushObject calls, so they end up in the entry that is joined to listHandle.
            TelemetryModelApi.utCreateEventArray(EventHandle, out listHandle, StringResources.LookupString(11029));
            TelemetryClientApi.utCreateObject(out detailHandle);
            TelemetryModelApi.utSetString(detailHandle, StringResources.LookupString(23915), categoryName);
            TelemetryModelApi.utSetString(detailHandle, StringResources.LookupString(23933), errorName);
            TelemetryModelApi.utSetString(detailHandle, StringResources.LookupString(23949), errorCode);
            // Exactly one object is pushed per call, so the array in each event has a single
            // entry.
            TelemetryModelApi.utPushObject(listHandle, detailHandle);
            // ClientSecret goes on EventHandle, not detailHandle, so it becomes a field of the
            // event itself even though it is written after the array.
            TelemetryModelApi.utSetString(EventHandle, StringResources.LookupString(10971), ClientSecret);
            DebugLog.OutLog(StringResources.LookupString(10880));
            DispatchEvent();
        }
    }

    /// <summary>
    /// The aliases share values with the first four slots, so Prepare and FirstSlot select the same
    /// categoryNames entry. FifthSlot has no alias.
    /// </summary>
    public enum ProfileCategory : int
    {
        FirstSlot = 0,
        SecondSlot = 1,
        ThirdSlot = 2,
        FourthSlot = 3,
        FifthSlot = 4,
        // The firmware update's phases, in the order it runs them.
        Prepare = FirstSlot,
        Transfer = SecondSlot,
        Finish = ThirdSlot,
        Restart = FourthSlot,
    }

    /// <summary>
    /// Passed by value into Write, which sends titleText and detailText unchanged.
    /// </summary>
    public struct ProfileRecord
    {
        public string titleText;
        public string detailText;
        public int firstCount;
        public int secondCount;
        public ProfileCategory category;
        /// <summary>
        /// A null value here means no error. The writer then sends its default error fields.
        /// </summary>
        public NorraLix.Model.Error lastError;
        public int eventCount;
    }
}
