/*
 * Supplies the host tests' infrastructure. MosquittoFixture runs one real broker for the whole
 * "host" collection. Each TestHost builds a generic host with the plug-in added by AddSophGo,
 * records kept in a MemoryAIHandle, the in-process CapPublisher and a mocked hub context. A
 * TestHost is also its own logger provider, so log lines from every category are kept as text.
 * Tests read results through Records, Record<T>, Logs and HubMessages, and Eventually lets them
 * wait for work finished on other threads. Building a TestHost overwrites the static App globals,
 * so two hosts must not be used side by side.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Moq;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading.Channels;
using VelraTro;
using VelraTro.CAP;
using VelraTro.Security;

namespace VelraTro.Security.Hardware.SophGo.Tests;

/// <summary>The broker of the host tests: a real mosquitto on a free port, stopped after the tests.</summary>
public sealed class MosquittoFixture : IDisposable
{
    private readonly Process _broker;

    public MosquittoFixture()
    {
        // Binding to port 0 lets the OS pick a free port. The listener is stopped at once so
        // mosquitto can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        _broker = Process.Start(new ProcessStartInfo("mosquitto", $"-p {Port}") { RedirectStandardError = true })!;
        // The broker counts as ready once a TCP connect succeeds. A refused connect is retried
        // until Eventually's ten seconds run out.
        TestHost.Eventually(() =>
        {
            try { using var client = new TcpClient("127.0.0.1", Port); return true; }
            catch (SocketException) { return false; }
        });
    }

    public int Port { get; }

    public void Dispose()
    {
        // Waits for the process to exit after killing it, so the broker is gone when the fixture
        // is done.
        _broker.Kill();
        _broker.WaitForExit();
    }
}

/// <summary>The host tests share the broker and the platform's globals (App), so they run one at a time.</summary>
[CollectionDefinition("host")]
public class HostCollection : ICollectionFixture<MosquittoFixture>
{
}

/// <summary>The platform's part, as examples/SophGo.Host joins it, in a generic host; the hub is a fake.</summary>
public sealed class TestHost : ILoggerProvider, ILogger
{
    public TestHost(int port)
    {
        var builder = Microsoft.Extensions.Hosting.Host.CreateApplicationBuilder(new HostApplicationBuilderSettings
        {
            ContentRootPath = Directory.CreateTempSubdirectory().FullName
        });
        // Points the plug-in's MQTT settings at the local broker.
        builder.Configuration["SophGo:MQTT:Server"] = "127.0.0.1";
        builder.Configuration["SophGo:MQTT:Port"] = port.ToString();
        // The host's logging also goes to this object, which feeds Logs.
        builder.Logging.AddProvider(this);

        // SignalR's SendAsync extensions all end in SendCoreAsync. Capturing that one call records
        // every hub send as a method name and arguments.
        var proxy = new Mock<IClientProxy>();
        proxy.Setup(p => p.SendCoreAsync(It.IsAny<string>(), It.IsAny<object[]>(), It.IsAny<CancellationToken>()))
             .Callback<string, object[], CancellationToken>((method, args, _) => HubMessages.Writer.TryWrite((method, args)))
             .Returns(Task.CompletedTask);
        var hub = new Mock<IHubContext<DeviceHub>>();
        // Setting up the path through Clients lets Moq supply the intermediate Clients object, so
        // only All needs a value.
        hub.Setup(h => h.Clients.All).Returns(proxy.Object);

        builder.Services.AddSingleton(hub.Object);
        // Records casts the service back to MemoryAIHandle, so this registration must stay that
        // type.
        builder.Services.AddSingleton<IAIHandle, MemoryAIHandle>();
        builder.Services.AddSingleton<ICapPublisher, CapPublisher>();
        builder.Services.AddSophGo(builder.Configuration);

        Host = builder.Build();
        // The static App globals now point at this host; the next TestHost replaces them.
        App.HostEnvironment = Host.Services.GetRequiredService<IHostEnvironment>();
        App.Services = Host.Services;
    }

    public IHost Host { get; }

    public Channel<(string Method, object[] Args)> HubMessages { get; } = Channel.CreateUnbounded<(string, object[])>();

    public ConcurrentQueue<string> Logs { get; } = new();

    public ConcurrentQueue<(string DataType, object Model)> Records
        => ((MemoryAIHandle)Host.Services.GetRequiredService<IAIHandle>()).Records;

    /// <summary>
    /// Waits until a record of the data type exists, then returns the first one. The cast throws if
    /// that record's model is another type.
    /// </summary>
    public T Record<T>(string dataType)
    {
        Eventually(() => Records.Any(r => r.DataType == dataType));
        return (T)Records.First(r => r.DataType == dataType).Model;
    }

    /// <summary>
    /// The condition is checked before each 20 ms sleep, so one that is already true costs no wait.
    /// After ten seconds the assertion fails with "timed out".
    /// </summary>
    public static void Eventually(Func<bool> condition)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out");
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Every category gets this same logger, and IsEnabled is true for all levels, so this logger
    /// filters nothing itself.
    /// </summary>
    public ILogger CreateLogger(string categoryName) => this;

    public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;

    public bool IsEnabled(LogLevel logLevel) => true;

    /// <summary>
    /// Only the formatted text is kept. Level, event id and the exception are dropped unless the
    /// formatter puts them into the text.
    /// </summary>
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        => Logs.Enqueue(formatter(state, exception));

    public void Dispose()
    {
    }
}
