/*
 * Sets up the telemetry session the way the start does and checks what the app's writers send
 * through it to the native service. The nested Session class exposes TelemetryManager's protected
 * statics: the session handle, service handle, stored settings and last event handle. It also
 * reads native text into a buffer. Each test takes the queue length before a writer call and
 * compares it after. It then inspects the last event's JSON, a queued record or the service state.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using NorraLix.Common;
using NorraLix.DualSenseEdgeProfile;
using NorraLix.Model;
using Xunit;

namespace NorraLix.Tests;

/// <summary>
/// The telemetry session as the start sets it up, and the events the app's writers send through it
/// to the telemetry stand-in's service. Each test holds the session's lock, so no other writer's
/// record comes between its writes and its counts. One attaches a controller, so they share the
/// device stand-in's collection.
/// </summary>
[Collection("Device stand-in")]
public class TelemetryTests
{
    /// <summary>The session the app's telemetry classes share, as the service sees it.</summary>
    private sealed class Session : TelemetryManager
    {
        /// <summary>
        /// The session handle also serves as the lock object each test holds around its writes and
        /// counts.
        /// </summary>
        internal static object Lock => SessionHandle;
        internal static nint Service => ServiceHandle;
        internal static AppSettings StoredSettings => Settings;
        /// <summary>
        /// Asked fresh on every read; tests compare it before and after a writer call to count the
        /// records that call added.
        /// </summary>
        internal static int Queued => TelemetryServiceApi.utServiceGetEventsInQueueLength(ServiceHandle);

        /// <summary>
        /// Service state as text, searched for fragments such as "state":"running" or the "ws1"
        /// consent value.
        /// </summary>
        internal static string State => Read(buffer => TelemetryServiceApi.utGetServiceState(ServiceHandle, buffer, buffer.Capacity));

        /// <summary>The data of the queued record at index, the first queued being 0.</summary>
        internal static string Record(int index) => Read(buffer => utTestGetRecordData(ServiceHandle, index, buffer, buffer.Capacity));

        /// <summary>
        /// Native export that copies the data of the queued record at index into the buffer, up to
        /// size characters.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        private static extern int utTestGetRecordData(nint service, int index, StringBuilder buffer, nint size);

        /// <summary>The last event built, as JSON.</summary>
        internal static string LastEvent => Read(buffer => TelemetryModelApi.utGetEventJson(EventHandle, buffer, buffer.Capacity));

        /// <summary>
        /// Gives the native call an 8192-capacity buffer and asserts it returned 0, so a failing
        /// read fails the test instead of yielding empty or partial text.
        /// </summary>
        private static string Read(Func<StringBuilder, int> read)
        {
            var buffer = new StringBuilder(8192);
            Assert.Equal(0, read(buffer));
            return buffer.ToString();
        }
    }

    /// <summary>As the start does it: the settings handed on where they are loaded, then the session set up.</summary>
    private static AppSettings StartSession()
    {
        // Settings are handed on before the constructor runs, matching the start's order;
        // StoredSettings then returns whatever the manager kept.
        TelemetryManager.SetAppSettings(new AppSettings());
        _ = new TelemetryManager();
        return Session.StoredSettings;
    }

    /// <summary>
    /// Builds a "key":"value" fragment as it appears in the JSON, with the key looked up by id;
    /// Text(9408, "AB01") yields the looked-up key, quoted, then :"AB01".
    /// </summary>
    private static string Text(int id, string value) => $"\"{StringResources.LookupString(id)}\":\"{value}\"";

    [Fact]
    public void SessionIsSetUpOnceAndEachKindOfEventPutsOneRecordInTheServiceQueue()
    {
        StartSession();
        lock (Session.Lock)
        {
            nint service = Session.Service;
            Assert.Contains("\"state\":\"running\"", Session.State);
            int queued = Session.Queued;

            // The serial bytes 0xAB, 0x01 are expected back as the hex text "AB01", and the count
            // 7 as an unquoted number.
            var counters = new LibFWupdater.TelemetryDataDualSense { peripheralSerialNumber = new byte[] { 0xAB, 0x01 }, usbConnectCount = 7 };
            new DualSenseTelemetryWriter().WriteDualSenseTelemetry(-1, counters);
            // Each writer call must add exactly one record, so the running count is bumped before
            // each comparison.
            Assert.Equal(++queued, Session.Queued);
            Assert.Contains($"\"{StringResources.LookupString(3159)}\":7", Session.LastEvent);
            Assert.Contains(Text(9408, "AB01"), Session.LastEvent);

            var phase = new ProfileTelemetryWriter.ProfileRecord { titleText = "wired", category = ProfileTelemetryWriter.ProfileCategory.Transfer, eventCount = 12 };
            new ProfileTelemetryWriter().Write(phase);
            Assert.Equal(++queued, Session.Queued);
            Assert.Contains(Text(11085, "wired"), Session.LastEvent);
            Assert.Contains($"\"{StringResources.LookupString(24009)}\":12", Session.LastEvent);

            var texts = new SwitchProfileHandler.SwitchProfileTexts { ProfileNameFrom = "-101", ProfileNameTo = "header rejected", DialogTitle = "update", DialogMessage = "" };
            new SwitchProfileHandler().Report(texts);
            Assert.Equal(++queued, Session.Queued);
            Assert.Contains(Text(21824, "header rejected"), Session.LastEvent);

            var profile = new ProfileData { uniqueId = Guid.NewGuid().ToByteArray(), profileVersion = 3 };
            // The profile id is expected in BitConverter.ToString form, as dash-separated hex
            // pairs.
            new ProfileApplier().ApplyProfile(ProfileApplier.ProfileSource.Saved, profile, Slot.Cross);
            Assert.Equal(++queued, Session.Queued);
            Assert.Contains(Text(15425, StringResources.LookupString(41345)), Session.LastEvent);
            Assert.Contains(Text(20895, BitConverter.ToString(profile.uniqueId)), Session.LastEvent);
            Assert.Contains(Text(4161, StringResources.LookupString(41406)), Session.LastEvent);

            // Every writer joined the one session.
            Assert.Equal(service, Session.Service);
        }
    }

    [Fact]
    public void AConnectedEdgeQueuesItsConnectionRecordWithItsAddressThenItsCounters()
    {
        StartSession();
        // Bytes count up from 200, and the byte cast wraps 256 to 0, so a long id continues 255,
        // 0, 1 and so on.
        byte[] id = Enumerable.Range(200, ArrayStore.GetInt(30)).Select(i => (byte)i).ToArray();
        // The finally block detaches this path, so later tests in the shared collection do not see
        // the controller.
        int path = DeviceOperator.Attach(ArrayStore.GetInt(4), true, id, 0x0310, 80, wireless: true);
        try
        {
            lock (Session.Lock)
            {
                int queued = Session.Queued;
                // Constructing the controller queues two records: the connection record at index
                // queued, then the counters at queued + 1.
                _ = new BluetoothController(path, 1);
                Assert.Equal(queued + 2, Session.Queued);

                // The address is the BitConverter text with the looked-up string removed and
                // lowercased, unlike the counters record, which uses Convert.ToHexString's
                // uppercase form.
                string address = BitConverter.ToString(id).Replace(StringResources.LookupString(4648), string.Empty).ToLowerInvariant();
                Assert.Contains(Text(9274, address), Session.Record(queued));
                Assert.Contains(Text(16703, StringResources.LookupString(16642)), Session.Record(queued));
                Assert.Contains(Text(36607, Convert.ToHexString(id)), Session.Record(queued + 1));
            }
        }
        finally
        {
            DeviceOperator.Detach(path);
        }
    }

    [Fact]
    public void ConsentInTheSettingsReachesTheServiceWithEachEvent()
    {
        AppSettings settings = StartSession();
        lock (Session.Lock)
        {
            // The stored settings are shared by every test, so the original consent value is put
            // back in the finally block.
            bool agreed = settings.IsAgreedFullDataCollection;
            try
            {
                settings.IsAgreedFullDataCollection = true;
                // Report with default texts is only a trigger; the check is that the current
                // consent flag reaches the service state as "ws1".
                new SwitchProfileHandler().Report(default);
                Assert.Contains($"\"ws1\":\"{StringResources.LookupString(8557)}\"", Session.State);

                settings.IsAgreedFullDataCollection = false;
                new SwitchProfileHandler().Report(default);
                Assert.Contains($"\"ws1\":\"{StringResources.LookupString(609)}\"", Session.State);
            }
            finally
            {
                settings.IsAgreedFullDataCollection = agreed;
            }
        }
    }

    [Fact]
    public void FailedFirmwarePhaseSendsTheErrorsMessageAndCodeAndARefusedRecordIsDropped()
    {
        StartSession();
        lock (Session.Lock)
        {
            var writer = new ProfileTelemetryWriter();
            var record = new ProfileTelemetryWriter.ProfileRecord
            {
                category = ProfileTelemetryWriter.ProfileCategory.Finish,
                lastError = new Error(Error.ErrorDictionary[LibFWupdater.VERIFY_FW_BODY_CMAC_CHECK_ERROR], "verify failed", false),
            };
            writer.Write(record);
            // The doubled braces escape to literal ones, giving [{"k1":"v1","k2":"verify
            // failed","k3":"v3"}], with the keys and first and last values looked up by id.
            string detail = $"[{{{Text(23915, StringResources.LookupString(21653))},{Text(23933, "verify failed")},{Text(23949, StringResources.LookupString(16147))}}}]";
            Assert.Contains($"\"{StringResources.LookupString(11029)}\":{detail}", Session.LastEvent);

            // A service that is not running refuses the dispatch: the record is lost, the app goes on.
            int queued = Session.Queued;
            // A return of 0 means the stop succeeded; while stopped, the next write must leave the
            // queue length unchanged.
            Assert.Equal(0, TelemetryServiceApi.utServiceStop(Session.Service));
            try
            {
                writer.Write(record);
                Assert.Equal(queued, Session.Queued);
            }
            finally
            {
                // Restarted in finally so the session keeps running for the writes below and for
                // later tests, even if an assertion fails.
                Assert.Equal(0, TelemetryServiceApi.utServiceStart(Session.Service));
            }
            // After the restart the same writer queues again, which shows that the refused
            // dispatch did not break it.
            writer.Write(record);
            Assert.Equal(queued + 1, Session.Queued);
        }
    }
}
