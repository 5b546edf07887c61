using VelraTro.Model;
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace VelraTro.Security.Hardware.SophGo.Response
{
    public abstract class BaseResponse : IResponse
    {
        /// <summary>
        /// 设备返回信息
        ///
        /// 成功返回:
        /// 解析状态
        ///  0表示解析正常
        /// 非0表示解析异常
        ///  3002 没有当前会话
        ///  3003 没有下发的计划id
        ///  3004 录像没有这一天
        ///  3005 无权访问
        ///  4001 写入失败
        ///  4002 没有数据
        ///  4003 没有权限
        /// 失败返回: 详细可参照错误码
        /// </summary>
        public ResponseResult Result { get; set; }

        /// <summary>
        /// A null Result counts as failure. Only an explicit code 0 is success, so every non-zero
        /// code listed above is a failure.
        /// </summary>
        public bool IsSuccessful => Result is { Code: 0 };
    }

    public abstract class BaseResponse<TContent> : IResponse
    {
        public ResponseResult<TContent> Result { get; set; }

        public bool IsSuccessful => Result is { Code: 0 };
    }
}
