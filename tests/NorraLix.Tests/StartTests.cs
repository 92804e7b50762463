using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Data;
using NorraLix.Common;
using Xunit;

namespace NorraLix.Tests;

/// <summary>
/// The start and its first screens: the consent question and its answer, and the pages the main
/// window is given. Each test runs the app's code up to its first WinUI call.
/// </summary>
[Collection("AppSettings file")]
public class StartTests
{
    /// <summary>
    /// The start's version check asks the update server, a hidden address: pointed here, before
    /// anything reads AppPaths, at a loopback server that has no version to offer.
    /// </summary>
    [ModuleInitializer]
    internal static void PointUpdateServerAtLoopback()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var prefix = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var server = new HttpListener();
        server.Prefixes.Add(prefix);
        server.Start();
        Task.Run(async () =>
        {
            while (true)
            {
                var context = await server.GetContextAsync();
                // A download of the version "held" is left unanswered, so that it can be cancelled.
                if (context.Request.Url.AbsolutePath.Contains("held"))
                {
                    continue;
                }
                context.Response.StatusCode = 404;
                context.Response.Close();
            }
        });
        StringResources.Set(15782, prefix);
    }

    [Fact]
    public void ConsentAnswerIsSavedAndTheNextStartReadsItBack()
    {
        if (File.Exists(AppPaths.AppSettingsPath))
        {
            File.Delete(AppPaths.AppSettingsPath);
        }
        // The first start finds no settings, makes them unanswered and shows the consent question.
        var core = new AppCore();
        Assert.False(core.Online);
        Assert.False(core.AppSettings.IsAnsweredDataCollection);
        Assert.True(File.Exists(AppPaths.AppSettingsPath));

        foreach (var (index, full) in new[] { (1, false), (0, true) })
        {
            var consent = (AboutDeviceDataDisplayModel)new DataCollection(core.AppSettings).TargetPage;
            consent.SelectedIndex = index;
            // The answer is saved first; going back then needs the WinUI application.
            Assert.Throws<DllNotFoundException>(() => consent.ConfirmAndContinue.Execute(null));

            core = new AppCore();
            Assert.True(core.AppSettings.IsAnsweredDataCollection);
            Assert.Equal(full, core.AppSettings.IsAgreedFullDataCollection);
            Assert.Equal(index, ((AboutDeviceDataDisplayModel)new DataCollection(core.AppSettings).TargetPage).SelectedIndex);
        }
    }

    [Fact]
    public void AboutDeviceDataOpensAndReturnsToTheSameConsentChoice()
    {
        var dataCollection = new DataCollection(new AppSettings());
        var changes = new List<string>();
        dataCollection.PropertyChanged += (_, e) => changes.Add(e.PropertyName);
        var consent = (AboutDeviceDataDisplayModel)dataCollection.TargetPage;
        consent.SelectedIndex = 1;

        consent.AboutDeviceData.Execute(null);
        Assert.IsType<AboutDeviceDataDisplayOKModel>(dataCollection.TargetPage).AboutDeviceDataOK.Execute(null);

        Assert.Same(consent, dataCollection.TargetPage);
        Assert.Equal(1, consent.SelectedIndex);
        Assert.Equal(new[] { nameof(DataCollection.TargetPage), nameof(DataCollection.TargetPage) }, changes);
    }

    [Fact]
    public void EachScreenModelIsGivenItsPage()
    {
        var settings = new AppSettings();
        var dataCollection = new DataCollection(settings);
        var consent = dataCollection.TargetPage;
        ((AboutDeviceDataDisplayModel)consent).AboutDeviceData.Execute(null);
        var shown = new (IValueConverter Converter, object Model, Type Page)[]
        {
            (new TopPageConverter(), dataCollection, typeof(NorraLix.View.DataYouProvide.Top)),
            (new TopPageConverter(), new WelcomeFlowViewModel(settings), typeof(NorraLix.View.EdgeWelcomeFlow.Top)),
            (new DataPageConverter(), consent, typeof(NorraLix.View.DataYouProvide.DataYouProvide)),
            (new DataPageConverter(), dataCollection.TargetPage, typeof(NorraLix.View.DataYouProvide.AboutDeviceData)),
        };

        foreach (var (converter, model, page) in shown)
        {
            // A model without a page fails the lookup; a mapped one gets as far as making its page,
            // which needs WinUI.
            var e = Assert.Throws<TargetInvocationException>(() => converter.Convert(model, typeof(object), null, ""));
            Assert.IsType<DllNotFoundException>(e.InnerException);
            Assert.Contains(page.FullName + "..ctor", e.InnerException.StackTrace);
        }
    }
}
