using System.IO;
using System.Runtime.CompilerServices;

namespace NorraLix.Tests;

internal static class TestSetup
{
    /// <summary>
    /// Points the app's folder (a hidden string) at a temporary folder before any test touches
    /// AppPaths, so settings and profiles are written there.
    /// </summary>
    public static readonly string AppFolder = Path.Combine(Path.GetTempPath(), "NorraLix.Tests-" + Path.GetRandomFileName());

    [ModuleInitializer]
    internal static void PointTablesAtThisMachine()
    {
        StringResources.Set(865, AppFolder);
    }
}
