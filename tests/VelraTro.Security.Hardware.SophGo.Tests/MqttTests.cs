/*
 * Tests the plug-in's MQTT side against the real mosquitto broker that MosquittoFixture runs. Each
 * test starts its own TestHost, which brings up the plug-in's MQTT connection. A second MQTTnet
 * client with id "box" plays the device: it publishes device topics and collects what the plug-in
 * sends it. Device messages are checked through the memory record store and the log, replies
 * through the calls made on the fake hub, and the client's own API through round trips on test
 * topics. Every wait ends after ten seconds, so a lost message fails the test instead of hanging
 * it.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using MQTTnet;
using Newtonsoft.Json.Linq;
using System.Threading.Channels;
using VelraTro.Security.Hardware.SophGo.Models;
using VelraTro.Security.Hardware.SophGo.Request;
using VelraTro.Security.Hardware.SophGo.Response;
using VelraTro.Security.Model;

namespace VelraTro.Security.Hardware.SophGo.Tests;

/// <summary>The MQTT side of the plug-in, through the started host, with a second MQTTnet client in the box's place.</summary>
[Collection("host")]
public class MqttTests : IAsyncLifetime
{
    private readonly int _port;
    private readonly TestHost _host;
    /// <summary>
    /// This client stands in for the device; it subscribes only where a test asks it to.
    /// </summary>
    private readonly IMqttClient _box = new MqttClientFactory().CreateMqttClient();
    /// <summary>
    /// Every message the box receives, kept as topic and text in order of arrival.
    /// </summary>
    private readonly Channel<(string Topic, string Body)> _boxInbox = Channel.CreateUnbounded<(string, string)>();

    public MqttTests(MosquittoFixture broker)
    {
        _port = broker.Port;
        _host = new TestHost(broker.Port);
    }

    /// <summary>
    /// The plug-in's own client, taken from the host, so the tests publish and subscribe through
    /// the same code the plug-in uses.
    /// </summary>
    private IMQTTClient Client => _host.Host.Services.GetRequiredService<IMQTTClient>();

    /// <summary>
    /// The host starts before the box connects. The receive handler is attached before any
    /// subscription, so no message to the box is missed.
    /// </summary>
    public async Task InitializeAsync()
    {
        await _host.Host.StartAsync();
        _box.ApplicationMessageReceivedAsync += e =>
        {
            _boxInbox.Writer.TryWrite((e.ApplicationMessage.Topic, e.ApplicationMessage.ConvertPayloadToString()));
            return Task.CompletedTask;
        };
        await _box.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", _port).WithClientId("box").Build());
    }

    /// <summary>
    /// Only the box and this host go away. The broker keeps running for the other tests in the
    /// collection.
    /// </summary>
    public async Task DisposeAsync()
    {
        await _box.DisconnectAsync();
        _box.Dispose();
        _host.Host.Dispose();
    }

    /// <summary>
    /// If no item comes within ten seconds, the read is cancelled and throws
    /// OperationCanceledException, which fails the test.
    /// </summary>
    private static async Task<T> Next<T>(Channel<T> channel)
        => await channel.Reader.ReadAsync(new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token);

    [Fact]
    public async Task Heartbeat_on_board_ping_sets_the_board_online()
    {
        // Time is epoch milliseconds as a JSON number; the record must hold it as local time.
        await _box.PublishStringAsync("/board_ping", """{"BoardId":"box1","BoardIp":"127.0.0.1","Time":1796909423750}""");

        var record = _host.Record<DeviceOnlineRequest>("SetDeviceOnline");
        Assert.Equal(("box1", DeviceType.AI), (record.Channel, record.Type));
        Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(1796909423750).LocalDateTime, record.Time);
    }

    [Fact]
    public async Task Heartbeats_still_arrive_after_the_broker_drops_the_connection()
    {
        // A client that takes over the plug-in's client id makes the broker drop it; it reconnects with a clean session.
        using var takeover = new MqttClientFactory().CreateMqttClient();
        await takeover.ConnectAsync(new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", _port).WithClientId("RenneVik.IoT.SophGo").Build());
        // The takeover leaves at once, so the plug-in can reconnect under its id without being
        // dropped again.
        await takeover.DisconnectAsync();
        // Two connect-success lines are needed: one from host start and one from the reconnect
        // after the drop.
        TestHost.Eventually(() => _host.Logs.Count(l => l.StartsWith("MQTT 连接成功")) == 2);

        // With a clean session the broker forgets the plug-in's subscriptions, so a ping sent
        // before it subscribes again is lost. The box therefore keeps pinging every 200 ms until a
        // box4 record appears.
        TestHost.Eventually(() =>
        {
            _box.PublishStringAsync("/board_ping", """{"BoardId":"box4","Time":1796909423750}""").Wait();
            Thread.Sleep(200);
            return _host.Records.Any(r => r.Model is DeviceOnlineRequest { Channel: "box4" });
        });
    }

    [Fact]
    public async Task A_payload_that_is_not_json_is_logged_and_skipped()
    {
        // The first payload must be logged with its topic and dropped, and the client must go on
        // to the next message. That message's Time is epoch milliseconds as a string.
        await _box.PublishStringAsync("/board_ping", "not json");
        await _box.PublishStringAsync("/board_ping", """{"BoardId":"box3","Time":"1796909423750"}""");

        Assert.Equal("box3", _host.Record<DeviceOnlineRequest>("SetDeviceOnline").Channel);
        // Waiting for the box3 record first means both pings on the topic have been handled, so a
        // single record shows the bad one saved nothing.
        Assert.Single(_host.Records);
        Assert.Contains(_host.Logs, l => l.StartsWith("消息反序列化失败 -> 主题: /board_ping"));
    }

    [Fact]
    public async Task Replies_are_read_as_the_response_of_their_event_and_sent_to_the_hub()
    {
        // The hub must get ReceiveMessage with the board, the event and a response of the type
        // bound to that event.
        await _box.PublishStringAsync("/edge_app_controller_reply",
            """{"Event":"/alg_suit_fetch","BoardId":"box1","BoardIp":"127.0.0.1","Result":{"Code":0,"Content":[{"id":3,"name":"helmet"}]}}""");
        var (method, args) = await Next(_host.HubMessages);
        Assert.Equal(("ReceiveMessage", "box1", "/alg_suit_fetch"), (method, args[0], args[1]));
        // In the suit list, the JSON names id and name map to SuitId and Name.
        var suit = Assert.Single(Assert.IsType<FetchSuitResponse>(args[2]).Result.Content);
        Assert.Equal((3, "helmet"), (suit.SuitId, suit.Name));

        await _box.PublishStringAsync("/edge_app_controller_reply",
            """{"Event":"/APP_NETWORK_QUERY","BoardId":"box2","BoardIp":"127.0.0.1","ipaddr":"127.0.0.2","Result":{"Code":0}}""");
        (_, args) = await Next(_host.HubMessages);
        // The upper-case event is matched without regard to case and passed on in lower case. The
        // network response reads the top-level ipaddr field.
        Assert.Equal(("box2", "/app_network_query"), (args[0], args[1]));
        Assert.Equal("127.0.0.2", Assert.IsType<QueryNetworkResponse>(args[2]).Ipaddr);

        await _box.PublishStringAsync("/edge_app_controller_reply", """{"Event":"/no_such_event","BoardId":"box2","BoardIp":"127.0.0.1"}""");
        (_, args) = await Next(_host.HubMessages);
        // An unknown event still reaches the hub, with null in place of a response.
        Assert.Equal(("box2", "/no_such_event", null), (args[0], args[1], args[2]));
    }

    [Fact]
    public async Task Commands_reach_the_board_with_their_event_and_json_names()
    {
        // The box listens on the topic where the plug-in sends commands for board box2.
        await _box.SubscribeAsync("/box2/edge_app_controller");

        // The variable is typed as the base request, so the publish goes through the base type,
        // yet the body must still carry the derived type's fields.
        BaseMqttSetRequest request = new DeleteSuitTemplateRequest { BoardId = "box2", SuitId = 3, FeatureId = 7 };
        Assert.True(await Client.PublishAsync(request.Topic, request));
        var (topic, body) = await Next(_boxInbox);
        Assert.Equal("/box2/edge_app_controller", topic);
        // JToken.DeepEquals ignores property order. The expected object shows the command's event
        // name and that SuitId and FeatureId are written as sid and fid. The raw body serves as
        // the failure message.
        Assert.True(JToken.DeepEquals(JObject.Parse("""{"Event":"/alg_suit_remove","BoardId":"box2","sid":3,"fid":7}"""), JObject.Parse(body)), body);

        request = new UpgradeRequest { BoardId = "box2" };
        Assert.True(await Client.PublishAsync(request.Topic, request));
        // An upgrade command carries its own event name.
        Assert.Equal("/app_upgrade_cmd", (string)JObject.Parse((await Next(_boxInbox)).Body)["Event"]);
    }

    [Fact]
    public async Task Client_publishes_subscribes_in_three_forms_and_unsubscribes()
    {
        var strings = Channel.CreateUnbounded<string>();
        var suits = Channel.CreateUnbounded<SuitItem>();
        var objects = Channel.CreateUnbounded<SuitItem>();
        // There are three callback forms: one gets the raw string, one gets the body deserialized
        // as T, and one gets a JObject with the Newtonsoft serializer so it can finish the
        // conversion itself.
        await Client.SubscribeAsync("/test/string", value => strings.Writer.TryWrite(value));
        await Client.SubscribeAsync<SuitItem>("/test/typed", value => suits.Writer.TryWrite(value));
        await Client.SubscribeAsync<JObject>("/test/object", (value, serializer) => objects.Writer.TryWrite(value.ToObject<SuitItem>(serializer)));

        // A number is sent as its JSON text, so the string subscriber gets "42".
        Assert.True(await Client.PublishAsync("/test/string", 42));
        Assert.Equal("42", await Next(strings));
        Assert.True(await Client.PublishAsync("/test/typed", new SuitItem { SuitId = 5, Name = "a" }));
        var suit = await Next(suits);
        Assert.Equal((5, "a"), (suit.SuitId, suit.Name));
        Assert.True(await Client.PublishAsync("/test/object", new SuitItem { SuitId = 6 }));
        Assert.Equal(6, (await Next(objects)).SuitId);
        // A + wildcard filter receives a publish on a topic one level below it.
        await Client.SubscribeAsync("/test/wild/+", value => strings.Writer.TryWrite(value));
        Assert.True(await Client.PublishAsync("/test/wild/a", "wild"));
        Assert.Equal("wild", await Next(strings));

        // A blank topic or a blank string body is refused with false, while a null typed body is
        // accepted. The later wait for the item with id 7 shows that the null publish put nothing
        // into the typed channel.
        Assert.False(await Client.PublishAsync(" ", "body"));
        Assert.False(await Client.PublishAsync("/test/string", " "));
        Assert.True(await Client.PublishAsync<SuitItem>("/test/typed", null));

        // After the unsubscribe, the typed publish acts as a marker. Once its item arrives, the
        // string sent just before it must not have reached the string channel.
        await Client.UnsubscribeAsync("/test/string");
        await Client.PublishAsync("/test/string", "after");
        await Client.PublishAsync("/test/typed", new SuitItem { SuitId = 7 });
        Assert.Equal(7, (await Next(suits)).SuitId);
        Assert.False(strings.Reader.TryRead(out _));
    }
}
