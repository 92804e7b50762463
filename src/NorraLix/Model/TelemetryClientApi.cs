/*
 * Declares P/Invoke entry points into native telemetry libraries. A client is created into an out
 * handle, initialized, given a transport, used to dispatch event handles, and then destroyed.
 * utCreateStaticServiceTransport comes from the service library and yields a utTransport_t, the
 * same type utSetClientTransport accepts, so a service-side transport can be handed to a client.
 * The int results are returned to callers unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Windows.System.Diagnostics;

namespace NorraLix.Model
{
    public class TelemetryClientApi
    {
        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utCreateClient(out IntPtr client);

        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utDestroyClient(IntPtr client);

        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utInitClient(IntPtr client);

        /// <summary>
        /// A ref Byte parameter passes the address of one byte. Passing ref buf[0] of a byte array
        /// gives native code the array's start, and the array must be large enough for what it
        /// writes, since this call takes no length.
        /// </summary>
        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utGetUserClockTimestamp(ref Byte buffer);

        /// <summary>
        /// Only utDispatch declares Cdecl; the other declarations here use the platform default
        /// calling convention.
        /// </summary>
        [DllImport("UnifiedTelemetry.Client", CallingConvention = CallingConvention.Cdecl)]
        public static extern int utDispatch(IntPtr client, IntPtr utEvent);

        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utUserDispatch(IntPtr client, int localUserId, IntPtr utEvent);

        /// <summary>
        /// After the client handle, this takes the same five record buffers as utTransport_t, so a
        /// transport callback's arguments line up with it one to one.
        /// </summary>
        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utDispatchRecord(IntPtr client, ref Byte id, ref Byte eventData, ref Byte eventState, ref Byte commonData, ref Byte queueState);

        [DllImport("UnifiedTelemetry.Client")]
        public static extern void utGetCommonPropertiesObject(IntPtr client, out IntPtr commonPropertiesPtr);

        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utCreateObject(out IntPtr utObject);

        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utApplyObjectToEvent(IntPtr source, IntPtr target);

        /// <summary>
        /// The delegate is marshaled to a native function pointer. The caller must keep a reference
        /// to it for as long as the client may call it, or the garbage collector can reclaim it.
        /// </summary>
        [DllImport("UnifiedTelemetry.Client")]
        public static extern int utSetClientTransport(IntPtr client, utTransport_t transport);

        [DllImport("UnifiedTelemetry.Service")]
        public static extern int utCreateStaticServiceTransport(out utTransport_t transport, IntPtr service);


        /// <summary>
        /// Unified Telemetry Transport Abstractions
        /// </summary>

        /// <summary>
        /// Callback to dispatch generic record traffic through the transport.
        /// </summary>
        public delegate int utTransport_t(ref Byte id, ref Byte eventData, ref Byte eventState, ref Byte common, ref Byte queueState);
    }
}
