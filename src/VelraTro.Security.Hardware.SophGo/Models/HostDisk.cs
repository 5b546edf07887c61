using VelraTro.Model;

namespace VelraTro.Security.Hardware.SophGo.Models
{
    /// <summary>
    /// All three values are byte counts held as double. Available is stored separately and is not
    /// computed from Total minus Used.
    /// </summary>
    public class HostDisk : IEntity
    {
        /// <summary>
        /// 总量，字节数
        /// </summary>
        public double Total { get; set; }

        /// <summary>
        /// 使用量，字节数
        /// </summary>
        public double Used { get; set; }

        /// <summary>
        /// 可用量，字节数
        /// </summary>
        public double Available { get; set; }
    }
}
