using System.IO;
using NorraLix.Common;
using Xunit;

namespace NorraLix.Tests;

[Collection("AppSettings file")]
public class SettingsStorageTests
{
    [Fact]
    public void SavedSettingsLoadBackFromTheCacheFile()
    {
        var settings = new AppSettings { IsAnsweredDataCollection = true, IsAgreedFullDataCollection = true, IsCompletedEdgeWelcomeFlow = true };

        settings.Save();
        var loaded = JsonFileStorage.LoadFromJsonFile<AppSettings>(AppPaths.CachePath);

        Assert.StartsWith(TestSetup.AppFolder, AppPaths.CachePath);
        Assert.True(loaded.IsAnsweredDataCollection);
        Assert.True(loaded.IsAgreedFullDataCollection);
        Assert.True(loaded.IsCompletedEdgeWelcomeFlow);
        Assert.False(loaded.IsCheckedDisabledButtonMessage);
    }

    [Fact]
    public void MissingOrMalformedFilesLoadAsNothingAndUnwritablePathsReportFailure()
    {
        var folder = Path.Combine(TestSetup.AppFolder, "storage");
        Directory.CreateDirectory(folder);
        var malformed = Path.Combine(folder, "malformed.json");
        File.WriteAllText(malformed, "{ not json");

        Assert.Null(JsonFileStorage.LoadFromJsonFile<AppSettings>(Path.Combine(folder, "missing.json")));
        Assert.Null(JsonFileStorage.LoadFromJsonFile<AppSettings>(malformed));
        Assert.Equal(-1, new AppSettings().SaveToJsonFile(folder));
    }
}
