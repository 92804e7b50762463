using System.Text;
using NorraLix.Model;
using Xunit;

namespace NorraLix.Tests;

public class TelemetryNativeTests
{
    [Fact]
    public void EventDispatchedByAClientReachesTheRunningServiceQueueAndDestroyedHandlesFail()
    {
        Assert.Equal(0, TelemetryServiceApi.utCreateService(out var service));
        Assert.Equal(0, TelemetryServiceApi.utSetServiceConfig(service, new TelemetryServiceApi.utServiceConfig { env = "test", dispatchThreadCount = 2 }));
        Assert.Equal(0, TelemetryServiceApi.utGetServiceConfig(service, out var config));
        Assert.Equal(("test", (byte)2), (config.env, config.dispatchThreadCount));
        Assert.Equal(0, TelemetryClientApi.utCreateStaticServiceTransport(out var transport, service));
        Assert.Equal(0, TelemetryClientApi.utCreateClient(out var client));
        Assert.Equal(0, TelemetryClientApi.utSetClientTransport(client, transport));
        Assert.Equal(0, TelemetryClientApi.utInitClient(client));
        Assert.Equal(0, TelemetryServiceApi.utServiceInit(service));
        Assert.Equal(0, TelemetryServiceApi.utServiceStart(service));
        Assert.Equal(0, TelemetryModelApi.utCreateEvent(out var utEvent, "controller"));
        Assert.Equal(0, TelemetryModelApi.utSetString(utEvent, "firmware", "0104"));

        Assert.Equal(0, TelemetryClientApi.utDispatch(client, utEvent));
        Assert.Equal(1, TelemetryServiceApi.utServiceGetEventsInQueueLength(service));

        // A stopped service takes no more records.
        Assert.Equal(0, TelemetryServiceApi.utServiceStop(service));
        var state = new StringBuilder(64);
        Assert.Equal(0, TelemetryServiceApi.utGetServiceState(service, state, state.Capacity));
        Assert.Equal("{\"state\":\"stopped\",\"eventsInQueue\":1,\"ws1\":\"\"}", state.ToString());
        Assert.NotEqual(0, TelemetryClientApi.utDispatch(client, utEvent));

        Assert.Equal(0, TelemetryClientApi.utDestroyClient(client));
        Assert.Equal(0, TelemetryModelApi.utDestroyEvent(utEvent));
        Assert.Equal(0, TelemetryServiceApi.utDestroyService(service));
        Assert.NotEqual(0, TelemetryClientApi.utInitClient(client));
        Assert.NotEqual(0, TelemetryModelApi.utSetString(utEvent, "firmware", "0104"));
        Assert.NotEqual(0, TelemetryServiceApi.utServiceStart(service));
        Assert.NotEqual(0, TelemetryServiceApi.utServiceGetEventsInQueueLength(service));
    }
}
