using System.IO;
using System.Runtime.CompilerServices;

namespace NorraLix.Tests;

internal static class TestSetup
{
    /// <summary>
    /// Points the app's folder and the app update's download folder (hidden strings) at a temporary
    /// folder before any test touches AppPaths, so settings, profiles and the installer go there.
    /// </summary>
    public static readonly string AppFolder = Path.Combine(Path.GetTempPath(), "NorraLix.Tests-" + Path.GetRandomFileName());

    [ModuleInitializer]
    internal static void PointTablesAtThisMachine()
    {
        StringResources.Set(865, AppFolder);
        StringResources.Set(15471, AppFolder);
    }
}
