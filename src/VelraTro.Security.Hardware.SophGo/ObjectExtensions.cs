/*
 * Derives values from an AlarmUploadRequest for the AutoMapper map and stores the request's image
 * bytes on disk. The AI type comes from a case-insensitive name match. The image hash comes from a
 * stored file name. The label box comes from relative coordinates scaled by the media size. Each
 * of these falls back to null, an empty string or 0 when inputs are missing. SaveImageAsync stores
 * each image under a name derived from its bytes and replaces the request's byte arrays with the
 * stored relative paths, which the hash and image URL later read.
 */
using VelraTro.Security.Hardware.SophGo.Models;
using VelraTro.Security.Hardware.SophGo.Request;
using VelraTro.Security.Model;
using System.Text.RegularExpressions;

namespace VelraTro.Security.Hardware.SophGo;

static class ObjectExtensions
{
    /// <summary>
    /// The whole file name must be exactly 32 hex digits, in either case.
    /// </summary>
    const string MD5_PATTERN = @"^[a-fA-F0-9]{32}$";

    public static AIType? GetAIType(this AlarmUploadRequest request)
    {
        // A missing result, or a type outside the eight names below, yields null. Case is ignored,
        // so "fire" gives Fire.
        if (request.Result == null) return null;

        if (string.Equals(request.Result.Type, "NoHelmet", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.NoHelmet;
        }

        if (string.Equals(request.Result.Type, "NoVest", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.NoVest;
        }

        if (string.Equals(request.Result.Type, "Intrude", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.Intrude;
        }

        if (string.Equals(request.Result.Type, "PeopleCross", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.PeopleCross;
        }

        if (string.Equals(request.Result.Type, "Fire", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.Fire;
        }

        if (string.Equals(request.Result.Type, "Smoke", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.Smoke;
        }

        if (string.Equals(request.Result.Type, "Falldown", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.Falldown;
        }

        if (string.Equals(request.Result.Type, "PeopleGather", StringComparison.OrdinalIgnoreCase))
        {
            return AIType.PeopleGather;
        }

        return null;
    }

    public static string GetImageMd5(this AlarmUploadRequest request)
    {
        string filename = string.Empty;
        // The labeled path wins over the raw one. Only the name without its extension is tested,
        // so ".../<32 hex>.jpg" yields those 32 characters.
        if (!string.IsNullOrWhiteSpace(request.LocalLabeledPath))
        {
            filename = Path.GetFileNameWithoutExtension(request.LocalLabeledPath);
        }
        else if (!string.IsNullOrWhiteSpace(request.LocalRawPath))
        {
            filename = Path.GetFileNameWithoutExtension(request.LocalRawPath);
        }

        // Any other name returns an empty string, never a partial value.
        if (string.IsNullOrWhiteSpace(filename) || !Regex.IsMatch(filename.Trim(), MD5_PATTERN))
        {
            return string.Empty;
        }

        return filename.Trim();
    }

    public static int GetLabelPositionX(this AlarmUploadRequest request)
    {
        var value = 0;
        // The guard needs a positive width and at least four box entries. Index 0 and index 2
        // scale by MediaWidth, and index 1 and index 3 scale by MediaHeight. If any check fails,
        // the result is 0.
        if (request.Media != null
            && request.Media.MediaWidth > 0
            && request.Result.HasVal()
            && request.Result!.RelativeBox.HasVal()
            && request.Result.RelativeBox!.Count() > 3)
        {
            value = request.Result!.RelativeBox!.ToArray()[0].MultiplyInt32(request.Media.MediaWidth);
        }

        return value;
    }

    public static int GetLabelPositionY(this AlarmUploadRequest request)
    {
        var value = 0;
        // This is the same guard as for X, but it uses MediaHeight and reads index 1.
        if (request.Media != null
            && request.Media.MediaHeight > 0
            && request.Result.HasVal()
            && request.Result!.RelativeBox.HasVal()
            && request.Result!.RelativeBox!.Count() > 3)
        {
            value = request.Result!.RelativeBox!.ToArray()[1].MultiplyInt32(request.Media.MediaHeight);
        }

        return value;
    }

    public static int GetLabelWidth(this AlarmUploadRequest request)
    {
        var value = 0;
        if (request.Media != null
            && request.Media.MediaWidth > 0
            && request.Result.HasVal()
            && request.Result!.RelativeBox.HasVal()
            && request.Result!.RelativeBox!.Count() > 3)
        {
            value = request.Result!.RelativeBox!.ToArray()[2].MultiplyInt32(request.Media.MediaWidth);
        }

        return value;
    }

    public static int GetLabelHeight(this AlarmUploadRequest request)
    {
        var value = 0;
        if (request.Media != null
            && request.Media.MediaHeight > 0
            && request.Result.HasVal()
            && request.Result!.RelativeBox.HasVal()
            && request.Result!.RelativeBox!.Count() > 3)
        {
            value = request.Result!.RelativeBox!.ToArray()[3].MultiplyInt32(request.Media.MediaHeight);
        }

        return value;
    }

    public static async Task SaveImageAsync(this AlarmUploadRequest request, CancellationToken cancellationToken = default)
    {
        // The raw and labeled images are handled independently. Each byte array is cleared and its
        // path replaced only when a stored path comes back, so a failed save leaves the bytes on
        // the request.
        if (request.ImageData != null && request.ImageData.Length > 0)
        {
            // The current raw path is passed only for its extension, because the stored name comes
            // from the hash.
            var imageInfo = await SaveFileAsync(request.ImageData, request.LocalRawPath, cancellationToken: cancellationToken).ConfigureAwait(false);
            if (imageInfo != null && !string.IsNullOrWhiteSpace(imageInfo.Path))
            {
                request.ImageData = null;
                request.LocalRawPath = imageInfo.Path;
            }
        }

        if (request.ImageDataLabeled != null && request.ImageDataLabeled.Length > 0)
        {
            var imageInfo = await SaveFileAsync(request.ImageDataLabeled, request.LocalLabeledPath, cancellationToken: cancellationToken).ConfigureAwait(false);
            if (imageInfo != null && !string.IsNullOrWhiteSpace(imageInfo.Path))
            {
                request.ImageDataLabeled = null;
                request.LocalLabeledPath = imageInfo.Path;
            }
        }
    }

    /// <summary>
    /// The method runs synchronously and returns an already completed Task.
    /// </summary>
    static Task<ImageInfo> SaveFileAsync(byte[] bytes, string? filename, CancellationToken cancellationToken = default)
    {
        var imageInfo = new ImageInfo();
        if (bytes != null && bytes.Length > 0)
        {
            // The extension of the old name is kept when one is given; otherwise .jpg is used. The
            // dot is stripped before the name is rebuilt.
            var ext = ".jpg";
            if (!string.IsNullOrWhiteSpace(filename))
            {
                ext = Path.GetExtension(filename);
            }

            imageInfo.Md5 = bytes.GetFileMD5Hash();
            // This relative path is what ends up on the request. The file is placed under the web
            // host's content root when there is one, and under the generic host's content root
            // otherwise.
            var path = Path.Combine("images", "device", "ai", $"{imageInfo.Md5}.{ext.TrimStart('.')}");
            var fi = new FileInfo(Path.Combine(App.WebHostEnvironment != null ? App.WebHostEnvironment.ContentRootPath : App.HostEnvironment.ContentRootPath, path));
            if (!fi.Directory.Exists) fi.Directory.Create();

            // Identical bytes give the same name, so a file already on disk is reused without
            // decoding, and Width and Height stay unset.
            if (!fi.Exists)
            {
                using (var stream = new MemoryStream(bytes))
                {
                    // FromStream throws on bytes it cannot decode, and that exception reaches
                    // SaveImageAsync's caller.
                    using (var img = System.Drawing.Image.FromStream(stream))
                    {
                        imageInfo.Width = img.Width;
                        imageInfo.Height = img.Height;
                        // Path is set only on success, and that is what tells SaveImageAsync to
                        // swap the bytes for the path.
                        if (img.SaveToFile(fi.FullName, 95))
                        {
                            imageInfo.Path = path;
                        }
                    }
                }
            }
            else
            {
                imageInfo.Path = path;
            }
        }

        return Task.FromResult(imageInfo);
    }
}
