// Stand-in for the VelraTro.Security platform: the host's globals and the small helpers the plug-in calls.
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace VelraTro
{
    public static class App
    {
        public static IWebHostEnvironment WebHostEnvironment { get; set; }

        public static IHostEnvironment HostEnvironment { get; set; }

        public static IServiceProvider Services { get; set; }
    }

    public static class ConvertHelper
    {
        public static T Convert<T>(object source) => App.Services.GetRequiredService<IMapper>().Map<T>(source);
    }

    public class FailException : Exception
    {
        public FailException(string message) : base(message)
        {
        }
    }

    public static class ObjectExtensions
    {
        public static bool HasVal(this object? value) => value switch
        {
            null => false,
            string text => !string.IsNullOrWhiteSpace(text),
            IEnumerable items => items.GetEnumerator().MoveNext(),
            _ => true
        };

        public static T ChangeType<T>(this object value)
            => value is T typed ? typed : (T)System.Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));

        public static bool IsSimpleType(this Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        public static int MultiplyInt32(this double value, int multiplier) => (int)Math.Round(value * multiplier);

        public static string GetFileMD5Hash(this byte[] bytes) => System.Convert.ToHexStringLower(MD5.HashData(bytes));

        public static bool SaveToFile(this Image image, string path, int quality)
        {
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using var parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
            image.Save(path, codec, parameters);
            return File.Exists(path);
        }
    }
}
