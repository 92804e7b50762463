using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using NorraLix.Model;
using Xunit;

namespace NorraLix.Tests;

/// <summary>
/// The answers to an app-update offer, through AppUpdateViewModel's own commands against the
/// loopback update server of StartTests, which refuses every download it answers.
/// </summary>
public class AppUpdateTests
{
    [Fact]
    public void CancelledDownloadAnsweredYesIsIdleWithNoInstallerLeft()
    {
        var update = new AppUpdateViewModel(new VersionsInfo { ApplicationLatestVersion = "held" });
        var steps = PostedSteps.Run(update.UpdateApplicationYes);
        File.WriteAllText(AppPaths.InstallerPath, "");
        update.DownloadCancel.Execute();
        steps.RunNext();
        Assert.Equal(UpdateStatus.Cancel, update.Model.AppUpdateState);

        update.DownloadCancelYes.Execute();
        Assert.Equal(UpdateStatus.Idle, update.Model.AppUpdateState);
        Assert.False(File.Exists(AppPaths.InstallerPath));
    }

    [Fact]
    public void RefusedDownloadEndsInErrorInsteadOfStartingAnInstaller()
    {
        var update = new AppUpdateViewModel(new VersionsInfo { ApplicationLatestVersion = "refused" });
        // The method then stops at Application.Current, whose throw is posted as a next step.
        PostedSteps.Run(update.UpdateApplicationYes).RunNext();
        Assert.Equal(UpdateStatus.Error, update.Model.AppUpdateState);
        Assert.Equal(Error.ErrorDictionary[ErrorCodes.ErrorCode06], update.Model.ErrorCode);
    }

    /// <summary>
    /// Collects what an async void command posts, so that the test runs its next step itself.
    /// </summary>
    private class PostedSteps : SynchronizationContext
    {
        private readonly BlockingCollection<Action> steps = new();

        public static PostedSteps Run(RelayCommand command)
        {
            var previous = Current;
            var posted = new PostedSteps();
            SetSynchronizationContext(posted);
            command.Execute();
            SetSynchronizationContext(previous);
            return posted;
        }

        public override void Post(SendOrPostCallback d, object state) => steps.Add(() => d(state));

        public void RunNext()
        {
            Assert.True(steps.TryTake(out var step, 10000));
            step();
        }
    }
}
