/*
 * Checks three rules on AlarmUploadRequest objects built by hand, with no host: how the alarm type
 * is read, how the image MD5 is read and how the label box is derived. Each test sets only the
 * fields its rule reads. The other fields stay null, so the rules have to cope with that.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using VelraTro.Security.Hardware.SophGo.Request;
using VelraTro.Security.Model;

namespace VelraTro.Security.Hardware.SophGo.Tests;

/// <summary>The rules that turn an alarm into a record: its type, its image md5 and its label box.</summary>
public class AlarmRuleTests
{
    /// <summary>
    /// Names match without regard to case, but only as whole names: "Helmet" is not read as
    /// NoHelmet and gives null.
    /// </summary>
    [Theory]
    [InlineData("NoHelmet", AIType.NoHelmet)]
    [InlineData("novest", AIType.NoVest)]
    [InlineData("INTRUDE", AIType.Intrude)]
    [InlineData("peopleCross", AIType.PeopleCross)]
    [InlineData("fire", AIType.Fire)]
    [InlineData("Smoke", AIType.Smoke)]
    [InlineData("FallDown", AIType.Falldown)]
    [InlineData("peoplegather", AIType.PeopleGather)]
    [InlineData("Helmet", null)]
    public void GetAIType_reads_each_name_in_any_case(string type, AIType? expected)
        => Assert.Equal(expected, new AlarmUploadRequest { Result = new AlarmResult { Type = type } }.GetAIType());

    /// <summary>
    /// The labeled path wins. A labeled path that is present but not named by an MD5 gives an empty
    /// string and does not fall back to the raw path. An upper-case MD5 name keeps its case.
    /// </summary>
    [Theory]
    [InlineData("/data/labeled/50e9104383c3f36fa9e9be6148e6fdf3.jpg", "/data/raw/alarm.jpg", "50e9104383c3f36fa9e9be6148e6fdf3")]
    [InlineData(null, "/data/raw/50E9104383C3F36FA9E9BE6148E6FDF3.jpg", "50E9104383C3F36FA9E9BE6148E6FDF3")]
    [InlineData("/data/labeled/alarm.jpg", "/data/raw/50e9104383c3f36fa9e9be6148e6fdf3.jpg", "")]
    [InlineData(null, null, "")]
    public void GetImageMd5_takes_an_md5_file_name_labeled_first(string? labeled, string? raw, string expected)
        => Assert.Equal(expected, new AlarmUploadRequest { LocalLabeledPath = labeled, LocalRawPath = raw }.GetImageMd5());

    /// <summary>
    /// A box of fewer than four values, or a request with no Media, must leave all four numbers at
    /// zero and not throw.
    /// </summary>
    [Fact]
    public void Label_box_needs_four_values_and_the_media_size()
    {
        var media = new Media { MediaWidth = 1920, MediaHeight = 1080 };
        var threeValues = new AlarmUploadRequest { Media = media, Result = new AlarmResult { RelativeBox = [0.1, 0.2, 0.3] } };
        var noMedia = new AlarmUploadRequest { Result = new AlarmResult { RelativeBox = [0.1, 0.2, 0.3, 0.4] } };

        foreach (var request in new[] { threeValues, noMedia })
        {
            Assert.Equal((0, 0, 0, 0), (request.GetLabelPositionX(), request.GetLabelPositionY(), request.GetLabelWidth(), request.GetLabelHeight()));
        }
    }
}
