/*
 * Runs each bus test against a fresh TestHost that is built but never started, so no MQTT is
 * involved. A test packs an event name and a JSON body into a byte frame and hands it to the
 * in-process ICapPublisher. That publisher awaits the matching subscriber methods before it
 * returns, so the records are already saved when the await ends. Results are read back from the
 * memory record store and from the captured log lines.
 */
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Text;
using VelraTro.CAP;
using VelraTro.Security.Model;

namespace VelraTro.Security.Hardware.SophGo.Tests;

/// <summary>AISubscriberService, fed device frames on the in-process bus as the host feeds them.</summary>
[Collection("host")]
public class BusTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets an empty record store and its
    /// own temporary content root.
    /// </summary>
    private readonly TestHost _host;
    private readonly ICapPublisher _bus;

    public BusTests(MosquittoFixture broker)
    {
        _host = new TestHost(broker.Port);
        _bus = _host.Host.Services.GetRequiredService<ICapPublisher>();
    }

    /// <summary>
    /// A frame is the event name, a NUL character, then the body. By default the body is the
    /// Base-64 of the UTF-8 JSON; base64: false sends the JSON text as it is.
    /// </summary>
    private Task PublishFrameAsync(string name, object body, bool base64 = true)
    {
        var json = JsonConvert.SerializeObject(body);
        var content = base64 ? Convert.ToBase64String(Encoding.UTF8.GetBytes(json)) : json;
        return _bus.PublishAsync(name, Encoding.UTF8.GetBytes($"{name}\0{content}"));
    }

    /// <summary>
    /// A real JPEG of an 8 by 8 bitmap, so the test can hash the exact bytes it sends.
    /// </summary>
    private static byte[] Jpeg()
    {
        using var bitmap = new Bitmap(8, 8);
        using var stream = new MemoryStream();
        bitmap.Save(stream, ImageFormat.Jpeg);
        return stream.ToArray();
    }

    [Fact]
    public async Task Alarm_saves_its_image_a_realtime_record_and_the_stats_of_its_image_once()
    {
        var image = Jpeg();
        // Lower-case hex of the MD5 of the sent bytes; the saved file name and both records must
        // carry this same string.
        var md5 = Convert.ToHexStringLower(MD5.HashData(image));
        object Alarm(string type) => new
        {
            BoardId = "box1",
            ImageData = image,
            Media = new { MediaWidth = 1920, MediaHeight = 1080 },
            Result = new { Type = type, RelativeBox = new[] { 0.1, 0.2, 0.3, 0.4 } },
            Summary = $"{type} at gate",
            Time = new DateTime(2026, 12, 10, 13, 0, 0)
        };

        await PublishFrameAsync("PushAlarmBySophGo", Alarm("Fire"));

        var path = Path.Combine("images", "device", "ai", $"{md5}.jpg");
        Assert.True(File.Exists(Path.Combine(App.HostEnvironment.ContentRootPath, path)));
        // Record returns the first record of its data type, which here comes from this first
        // alarm.
        var item = _host.Record<AIListItem>("Realtime");
        Assert.Equal(("box1", AIType.Fire, md5, path, "Fire at gate"), (item.Channel, item.Type, item.ImageMD5, item.ImageUrl, item.Message));
        // The box [0.1, 0.2, 0.3, 0.4] is relative to the 1920 by 1080 media: 0.1×1920 = 192,
        // 0.2×1080 = 216, 0.3×1920 = 576 and 0.4×1080 = 432.
        Assert.Equal((1920, 1080, 192, 216, 576, 432), (item.ImageWidth, item.ImageHeight, item.PositionX, item.PositionY, item.Width, item.Height));
        var stats = _host.Record<AIStats>("Stats");
        Assert.Equal(("box1", md5, path, true, true, 0), (stats.Channel, stats.ImageMD5, stats.ImageUrl, stats.IsFire, stats.IsAlarm, stats.NoHats));

        await PublishFrameAsync("PushAlarmBySophGo", Alarm("NoHelmet"));
        // A second type on the same image must give stats that keep the earlier fire flag and now
        // count one missing helmet. Record would return the first stats, so the last record is
        // read here instead.
        stats = (AIStats)_host.Records.Last().Model;
        Assert.Equal((true, 1, false), (stats.IsFire, stats.NoHats, stats.IsSmoke));

        await PublishFrameAsync("PushAlarmBySophGo", Alarm("Fire"));
        // The repeated fire alarm on the same board and image must add no record; instead it logs
        // a line that names the board, the MD5 and the type.
        Assert.Equal(4, _host.Records.Count);
        Assert.Contains(_host.Logs, l => l == $"[SophGo][box1][{md5}][Fire] 重复告警，忽略处理");
    }

    [Fact]
    public async Task Heartbeat_sets_the_board_online()
    {
        // The heartbeat's BoardId becomes the channel, and its Time is kept as the online time.
        await PublishFrameAsync("PushHeartbeatBySophGo", new { BoardId = "box2", Time = new DateTime(2026, 12, 10, 13, 5, 0) });

        var record = _host.Record<DeviceOnlineRequest>("SetDeviceOnline");
        Assert.Equal(("box2", DeviceType.AI, new DateTime(2026, 12, 10, 13, 5, 0)), (record.Channel, record.Type, record.Time));
    }

    [Fact]
    public async Task Statistics_on_their_own_are_saved()
    {
        // A stats frame is saved as a Stats record holding the channel and the values it sends.
        await PublishFrameAsync("ReceiveAIStatsBySophGo", new { Channel = "box2", IsSmoke = true, NoVests = 2 });

        var stats = _host.Record<AIStats>("Stats");
        Assert.Equal(("box2", true, 2), (stats.Channel, stats.IsSmoke, stats.NoVests));
    }

    [Fact]
    public async Task A_frame_of_plain_json_is_logged_and_still_binds()
    {
        // This body is plain JSON, so Base-64 decoding fails. The test expects that failure in the
        // log and the JSON text to bind anyway.
        await PublishFrameAsync("PushHeartbeatBySophGo", new { BoardId = "box3" }, base64: false);

        Assert.Equal("box3", _host.Record<DeviceOnlineRequest>("SetDeviceOnline").Channel);
        Assert.Contains(_host.Logs, l => l.Contains("Base-64"));
    }
}
