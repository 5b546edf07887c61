// Stand-in for the VelraTro.Security platform: the records that hardware services save.
using VelraTro.Model;

namespace VelraTro.Security.Model
{
    public interface IHardwareEntity : IEntity
    {
    }

    public enum DeviceType
    {
        AI
    }

    public enum AIType
    {
        NoHelmet,
        NoVest,
        Intrude,
        PeopleCross,
        Fire,
        Smoke,
        Falldown,
        PeopleGather,
        NoHats = NoHelmet,
        NoVests = NoVest,
        IsInside = Intrude,
        IsCross = PeopleCross,
        IsFire = Fire,
        IsSmoke = Smoke,
        IsOfficersDown = Falldown,
        IsPeopleGathered = PeopleGather
    }

    public class DeviceModel
    {
        public DeviceType DeviceType { get; set; }

        public string ProducerCode { get; set; }
    }

    public class DeviceOnlineRequest : IHardwareEntity
    {
        public string Channel { get; set; }

        public DeviceType Type { get; set; }

        public DateTime Time { get; set; }
    }

    public class AIListItem : IHardwareEntity
    {
        public string Channel { get; set; }

        public AIType? Type { get; set; }

        public string ImageUrl { get; set; }

        public string ImageMD5 { get; set; }

        public int ImageWidth { get; set; }

        public int ImageHeight { get; set; }

        public int PositionX { get; set; }

        public int PositionY { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public string Location => $"{PositionX},{PositionY},{Width},{Height}";

        public string Message { get; set; }

        public DateTime Time { get; set; }
    }

    public class AIStats : IHardwareEntity
    {
        public string Channel { get; set; }

        public string ImageUrl { get; set; }

        public string ImageMD5 { get; set; }

        public int ImageWidth { get; set; }

        public int ImageHeight { get; set; }

        public int NoHats { get; set; }

        public int NoVests { get; set; }

        public bool IsInside { get; set; }

        public bool IsCross { get; set; }

        public bool IsFire { get; set; }

        public bool IsSmoke { get; set; }

        public bool IsOfficersDown { get; set; }

        public bool IsPeopleGathered { get; set; }

        public bool IsAlarm { get; set; }

        public string Message { get; set; }

        public DateTime Time { get; set; }
    }
}
