/*
 * Reads and writes dates as Unix milliseconds for Newtonsoft.Json. Reading accepts four inputs:
 * native date tokens, integer millisecond counts, numeric millisecond strings and formatted date
 * strings, and each result is given in local time. Blank, unparseable or out-of-range input yields
 * SqlDateTime.MinValue instead of an error. Writing clamps earlier values to SqlDateTime.MinValue
 * and emits the count as a JSON string.
 */
using Newtonsoft.Json;
using System;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Newtonsoft.Json.Converters
{
    [ExcludeFromCodeCoverage]
    internal class JsonDateTimeConverter : DateTimeConverterBase
    {
        /// <summary>
        /// The pattern allows an optional sign and then digits only, so "-1500" is numeric but
        /// "1.5" or "+" is not.
        /// </summary>
        const string REGEX_NUMERIC = @"^[+-]?[0-9]+$";

        public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null!;

            if (reader.TokenType == JsonToken.Date)
            {
                DateTime dt = (DateTime)reader.Value;
                return dt.ToLocalTime();
            }

            try
            {
                if (reader.TokenType == JsonToken.Integer)
                {
                    // A null value reads as 0, which is the Unix epoch. A value that is not boxed
                    // as long fails the cast and is caught below.
                    long value = (reader.Value == null ? 0 : (long)reader.Value);
                    return ToDateTime(value);
                }

                if (reader.TokenType == JsonToken.String)
                {
                    string str = (reader.Value.ToString());
                    if (string.IsNullOrWhiteSpace(str))
                    {
                        // Blank text maps to 1753-01-01 rather than throwing.
                        return SqlDateTime.MinValue.Value;
                    }

                    if (IsNumeric(str))
                    {
                        // A digit string too long for a long overflows here and is swallowed by
                        // the catch.
                        long value = Convert.ToInt64(str);
                        return ToDateTime(value);
                    }


                    DateTime dt = SqlDateTime.MinValue.Value;
                    if (DateTime.TryParse(str, CultureInfo.CurrentCulture.DateTimeFormat, DateTimeStyles.AssumeLocal, out dt))
                    {
                        return dt.ToLocalTime();
                    }
                    else
                    {
                        return dt;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Booleans, floats, other token kinds and any swallowed exception all end here.
            return SqlDateTime.MinValue.Value;
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            long timestamp = 0;
            if (value is DateTime)
            {
                var dt = (DateTime)value;
                if (dt < SqlDateTime.MinValue.Value)
                {
                    dt = SqlDateTime.MinValue.Value;
                }
                // The DateTime's Kind sets the offset. A Utc 1970-01-01T00:00:01 writes "1000",
                // while Local and Unspecified values use the machine's offset.
                timestamp = new DateTimeOffset(dt).ToUnixTimeMilliseconds();
            }
            else if (value is DateTimeOffset)
            {
                var dto = (DateTimeOffset)value;
                if (dto.DateTime < SqlDateTime.MinValue.Value)
                {
                    dto = SqlDateTime.MinValue.Value;
                }
                timestamp = dto.ToUnixTimeMilliseconds();
            }
            else
            {
                throw new Exception("时间格式错误.2");
            }

            writer.WriteValue(timestamp.ToString());
        }

        private bool IsNumeric(string value)
        {
            Regex regex = new Regex(REGEX_NUMERIC);

            return regex.IsMatch(value);
        }

        private DateTime ToDateTime(long milliseconds)
        {
            DateTimeOffset dto = DateTimeOffset.FromUnixTimeMilliseconds(milliseconds);
            // A count outside the DateTimeOffset range throws here, and ReadJson catches it. For
            // example, 1000 becomes 00:00:01 UTC on 1970-01-01, shifted to local time.
            return dto.ToLocalTime().DateTime;
        }
    }
}
