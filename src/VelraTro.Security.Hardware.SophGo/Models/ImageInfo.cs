/*
 * Carries an image's MD5, its path, and its width and height as one entity.
 */
using VelraTro.Model;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    public class ImageInfo : IEntity
    {
        public string Md5 { get; set; }

        public string Path { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
