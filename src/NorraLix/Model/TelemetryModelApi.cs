/*
 * Declares P/Invoke entry points for building telemetry events in native memory. utCreateEvent
 * fills an event handle under a fully qualified event name, and the utSet calls write named
 * properties into it. utCreateEventObject and utCreateEventArray add nested containers, which the
 * utPush calls fill, and utGetEventJson renders the result as text. A schema filter comes back as
 * an int id, is applied with utFilterEvent under a privacy level, and is released with
 * utDestroySchemaFilter, while utDestroyEvent releases event handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Windows.System.Diagnostics;


namespace NorraLix.Model
{
    public class TelemetryModelApi
    {
        [DllImport("UnifiedTelemetry.Model", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int utSetString(IntPtr utEvent, string propName, string value);

        /// <summary>
        /// Numbers cross as a 64-bit long, so any int-sized value widens without loss.
        /// </summary>
        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utSetNumber(IntPtr utEvent, string propName, long value);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utSetFloat(IntPtr utEvent, string propName, float value);

        /// <summary>
        /// A C# bool marshals by default as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utSetBoolean(IntPtr utEvent, string propName, bool value);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utSetDate(IntPtr utEvent, string propName, ref Byte value);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utSetCurrentDate(IntPtr utEvent, string propName);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utSetObject(IntPtr utEvent, string propName, int value);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utRemoveProperty(IntPtr utEvent, string propName);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utCreateEvent(out IntPtr utEvent, string fqEventName);

        /// <summary>
        /// The StringBuilder's capacity should be at least bufferSize characters, because the
        /// marshaler gives native code a buffer sized by that capacity. IntPtr keeps the size
        /// pointer-wide in both 32- and 64-bit processes.
        /// </summary>
        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utGetEventJson(IntPtr utEvent, StringBuilder jsonBuffer, IntPtr bufferSize);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utDestroyEvent(IntPtr utEvent);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utCreateEventObject(IntPtr utEvent, out IntPtr utObject, string propName);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utCreateEventArray(IntPtr utEvent, out IntPtr utArray, string propName);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utPushString(IntPtr utArray, string value);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utPushInt(IntPtr utArray, long value);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utPushFloat(IntPtr utArray, float value);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utPushObject(IntPtr utArray, IntPtr utObject);

        /// <summary>
        /// The filter comes back through the ref int, and that same int is the value later passed
        /// to utFilterEvent and utDestroySchemaFilter. jsonSchema is the first byte of the schema
        /// buffer.
        /// </summary>
        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utCreateSchemaFilter(ref int schemaFilter, ref Byte jsonSchema);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utDestroySchemaFilter(int schemaFilter);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utFilterEvent(IntPtr utEvent, int schemaFilter, utPlatformPrivacyLevel userWs1Setting);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utGetJsTime(ref Byte timeBuffer, IntPtr bufferSize);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utGetTracingId(ref Byte tracingIdBuffer, IntPtr bufferSize);

        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utCreateEventFromJson(ref IntPtr utEvent, ref Byte jsonEvent);


        /// <summary>
        /// As with the other buffer calls, sbahnUrlBuffer is the first byte of a caller array at
        /// least bufferSize bytes long.
        /// </summary>
        [DllImport("UnifiedTelemetry.Model")]
        public static extern int utGetSbahnDispatchUrl(IntPtr utEvent, ref Byte env, ref Byte sbahnUrlBuffer, IntPtr bufferSize);

        /// <summary>
        /// These values reach native code as ints, so they must keep their numbers: ALL is 1 and
        /// LIMITED is 0, which is not declaration order.
        /// </summary>
        public enum utPlatformPrivacyLevel
        {
            UNKNOWN = -1,
            ALL = 1,
            LIMITED = 0
        }

    }
}
