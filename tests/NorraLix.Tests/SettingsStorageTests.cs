/*
 * Checks that loading settings from a missing or malformed JSON file yields null, and that saving
 * settings reports -1.
 */
using System.IO;
using NorraLix.Common;
using Xunit;

namespace NorraLix.Tests;

public class SettingsStorageTests
{
    [Fact]
    public void MissingOrMalformedFilesLoadAsNothingAndUnwritablePathsReportFailure()
    {
        var folder = Path.Combine(TestSetup.AppFolder, "storage");
        Directory.CreateDirectory(folder);
        var malformed = Path.Combine(folder, "malformed.json");
        File.WriteAllText(malformed, "{ not json");

        Assert.Null(JsonFileStorage.LoadFromJsonFile<AppSettings>(Path.Combine(folder, "missing.json")));
        Assert.Null(JsonFileStorage.LoadFromJsonFile<AppSettings>(malformed));
        // The folder itself is given as the file path, so the save cannot write.
        Assert.Equal(-1, new AppSettings().SaveToJsonFile(folder));
    }
}
