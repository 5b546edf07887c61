namespace VelraTro.Security.Hardware.SophGo.Response
{
    /// <summary>
    /// 设备控制指令回复
    /// </summary>
    public interface IReplyResponse
    {
    }
}
