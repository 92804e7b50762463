/*
 * Declares the managed bindings to a native telemetry service library. The service lives as an
 * opaque IntPtr handle that utCreateService writes out, and every other entry point takes that
 * handle as its first argument. Configuration travels in two sequential structs whose strings and
 * arrays are fixed-size inline buffers. Text arguments are passed either as marshaled strings or
 * as references to the first byte of a caller-owned byte buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace NorraLix.Model
{
    public partial class TelemetryServiceApi
    {

        /// <summary>
        /// Native code invokes this through utServiceSetLogCallback, so the caller must keep the
        /// delegate instance referenced for as long as the service may log; a collected delegate
        /// leaves native code holding a dead function pointer.
        /// </summary>
        public delegate void UtLogCallbackDelegate(byte level, string message);

        /// <summary>
        /// Inline buffer sizes for utServiceConfig strings; ByValTStr keeps room for the
        /// terminating null, so env carries at most 15 characters and longer values are truncated.
        /// </summary>
        public const int MAX_ENV_LENGTH = 16;
        public const int MAX_URL_LENGTH = 256;
        public const int MAX_PATH_LENGTH = 512;

        /// <summary>
        /// Levels run from 0 (most severe) up to 7; the sbyte type matches utServiceConfig.logLevel
        /// so the -1 value fits.
        /// </summary>
        public const sbyte UT_LOGLEVEL_NONE = -1;
        public const sbyte UT_LOGLEVEL_EMERGENCY = 0;
        public const sbyte UT_LOGLEVEL_ALERT = 1;
        public const sbyte UT_LOGLEVEL_CRITICAL = 2;
        public const sbyte UT_LOGLEVEL_ERROR = 3;
        public const sbyte UT_LOGLEVEL_WARNING = 4;
        public const sbyte UT_LOGLEVEL_NOTICE = 5;
        public const sbyte UT_LOGLEVEL_INFO = 6;
        public const sbyte UT_LOGLEVEL_DEBUG = 7;

        /// <summary>
        /// Byte length of utTestConfig.testCaseId; the arrays assigned there must match these
        /// lengths for marshaling to succeed.
        /// </summary>
        public const int TEST_CASE_ID_LENGTH = 17;
        //TEST_SESSION_ID_LENGTH = UUID_LEN + 1;
        public const int TEST_SESSION_ID_LENGTH = 37;
        //TEST_TEST_TYPE_LENGTH = UUID_LEN + 1;
        public const int TEST_TEST_TYPE_LENGTH = 37;

        /// <summary>
        /// The int result is the call's status; the handle written here is what the other functions
        /// expect.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utCreateService(out IntPtr service);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utDestroyService(IntPtr service);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceInit(IntPtr service);

        /// <summary>
        /// The marshaler allocates the struct's string and array fields from the native buffers on
        /// return.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utGetServiceConfig(IntPtr service, out utServiceConfig serviceProps);

        /// <summary>
        /// The struct is copied into the call, so platform and subPlatform must each hold exactly
        /// 256 bytes or marshaling throws.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utSetServiceConfig(IntPtr service, utServiceConfig serviceProps);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utApplyServiceConfigEventSchema(IntPtr service, string schema);

        /// <summary>
        /// Each ref byte is the first element of a caller buffer, so native code receives a pointer
        /// to its start and no length travels with it.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceDispatchRecord(IntPtr service, ref byte id, ref byte eventData,
            ref byte eventState, ref byte common, ref byte queueState);

        /// <summary>
        /// Passed by ref so native code can fill the caller's struct in place.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utGetTestConfig(IntPtr service, ref utTestConfig testConfig);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utSetTestConfig(IntPtr service, ref utTestConfig testConfig);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceGetEventsInQueueLength(IntPtr service);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceSetDeviceWs1Setting(IntPtr service, string ws1Setting);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceSetUserInt(IntPtr service, int localUserId, ref byte key, long value);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceSetUserString(IntPtr service, int localUserId, ref byte key, ref byte value);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceSetUserBoolean(IntPtr service, int localUserId, ref byte key, bool value);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceRemoveUser(IntPtr service, int localUserId);

        /// <summary>
        /// bufSize is pointer-sized to match a native size type; the StringBuilder's capacity
        /// should be at least bufSize so the native write fits.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utGetServiceState(IntPtr service, StringBuilder buf, IntPtr bufSize);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceStart(IntPtr service);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceStop(IntPtr service);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utSetAuthToken(IntPtr service, ref byte bearerToken);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServiceSetLogCallback(IntPtr service, UtLogCallbackDelegate logCallback);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utServicePushAdobeReportSuite(IntPtr service, ref byte appName, ref byte fqEventName, ref byte reportSuiteId);

        /// <summary>
        /// Field order and sizes here form the native layout; adding, reordering or resizing a
        /// field shifts every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct utServiceConfig
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ENV_LENGTH)]
            public string env;
            public sbyte logLevel;
            public byte dispatchThreadCount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_URL_LENGTH)]
            public string telemetryDebuggerUrl;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_URL_LENGTH)]
            public string dispatchOverrideUrl;
            //bool
            [MarshalAs(UnmanagedType.I1)]
            public bool disableRemoteConfig;
            [MarshalAs(UnmanagedType.I1)]
            public bool disableSampling;
            [MarshalAs(UnmanagedType.I1)]
            public bool useJsProcessor;
            [MarshalAs(UnmanagedType.I1)]
            public bool useSqlQueue;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH_LENGTH)]
            public string sqlQueuePath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH_LENGTH)]
            public string sqlQueueKeyPath;
            /// <summary>
            /// Raw bytes rather than a string, so the caller controls the encoding and termination
            /// of these 256-byte buffers.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] platform;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] subPlatform;
        }

        //test fields
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct utTestConfig
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TelemetryServiceApi.TEST_CASE_ID_LENGTH)]
            public byte[] testCaseId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TelemetryServiceApi.TEST_SESSION_ID_LENGTH)]
            public byte[] testSessionId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TelemetryServiceApi.TEST_TEST_TYPE_LENGTH)]
            public byte[] testType;
        }
        /// <summary>
        /// Unlike the other calls this returns no status; the pointer comes back only through the
        /// ref argument.
        /// </summary>
        [DllImport("UnifiedTelemetry.Service")]
        public static extern void utServiceGetCommonPropertiesObject(IntPtr service, ref IntPtr commonPropertiesPtr);
    }
}
