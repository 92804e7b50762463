using System.Diagnostics;

namespace NorraLix.Utils
{
    /// <summary>
    /// The firmware update's progress messages, written to the debug output.
    /// </summary>
    internal static class DebugLog
    {
        public static void OutLog(string message) => Debug.WriteLine(message);
    }
}
