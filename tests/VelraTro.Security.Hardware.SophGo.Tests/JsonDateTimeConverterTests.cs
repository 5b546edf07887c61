/*
 * Feeds single JSON tokens to JsonDateTimeConverter through a nullable DateTime property, one
 * assertion for each accepted input form.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data.SqlTypes;

namespace VelraTro.Security.Hardware.SophGo.Tests;

public class JsonDateTimeConverterTests
{
    private class Stamp
    {
        public DateTime? Time { get; set; }
    }

    /// <summary>
    /// The argument is raw JSON, so string forms must bring their own quotes.
    /// </summary>
    private static DateTime? Read(string time)
        => JsonConvert.DeserializeObject<Stamp>($$"""{"Time":{{time}}}""", new JsonDateTimeConverter()).Time;

    [Fact]
    public void Reads_epoch_milliseconds_date_strings_blanks_and_nulls()
    {
        var epoch = DateTimeOffset.FromUnixTimeMilliseconds(1796909423750).LocalDateTime;
        Assert.Equal(epoch, Read("1796909423750"));
        Assert.Equal(epoch, Read("\"1796909423750\""));
        // A time with Z comes back converted to local time. A plain date string keeps its clock
        // time. A blank string gives SqlDateTime.MinValue, not null.
        Assert.Equal(new DateTime(2026, 12, 10, 13, 5, 0, DateTimeKind.Utc).ToLocalTime(), Read("\"2026-12-10T13:05:00Z\""));
        Assert.Equal(new DateTime(2026, 12, 10, 13, 5, 0), Read("\"2026/12/10 13:05:00\""));
        Assert.Equal(SqlDateTime.MinValue.Value, Read("\" \""));
        Assert.Null(Read("null"));
    }
}
