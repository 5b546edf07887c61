/*
 * Listens on two MQTT topics for SophGo AI boards. Heartbeats on /board_ping become a
 * DeviceOnlineRequest, which goes to the inherited SetDeviceOnlineAsync. Replies on
 * /edge_app_controller_reply arrive as a raw JObject. The handler reads Event, BoardId and
 * BoardIp, picks a response type from the lowercased event name, and converts the JObject with the
 * serializer the MQTT client passes in. It then broadcasts the result over SignalR to every
 * connected client. A reply whose conversion fails, or whose event is not listed, is still
 * broadcast, with a null model.
 */
using VelraTro.Security.Hardware.SophGo.Request;
using VelraTro.Security.Hardware.SophGo.Response;
using VelraTro.Security.Model;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.SophGo.Services
{
    /// <summary>
    /// The producer string "SophGo" is the same one AISubscriberService.ExecuteAsync puts in
    /// DeviceModel.ProducerCode.
    /// </summary>
    [Description("算能云算力平台")]
    [HardwareProducer("SophGo")]
    [HardwareVersion("1.0.65")]
    public class AISubscribeService : AISubscribeServiceBase
    {
        /// <summary>
        /// The same provider instance is also passed to the AISubscribeServiceBase constructor.
        /// </summary>
        private readonly IServiceProvider       _provider;
        /// <summary>
        /// Carries both subscriptions; the controller-reply callback also gets a serializer from
        /// it, and every ToObject call below uses that serializer.
        /// </summary>
        private readonly IMQTTClient            _client;
        private readonly ILogger                _logger;
        /// <summary>
        /// Used to broadcast each controller reply to all SignalR clients, whichever board it came
        /// from.
        /// </summary>
        private readonly IHubContext<DeviceHub> _hubContext;

        public AISubscribeService(IServiceProvider provider,
                                  IMQTTClient client,
                                  IHubContext<DeviceHub> hubContext,
                                  ILogger<AISubscribeService> logger) : base(provider)
        {
            _client     = client;
            _provider   = provider;
            _hubContext = hubContext;
            _logger     = logger;
        }

        /// <summary>
        ///     执行
        /// </summary>
        protected override async Task SubscribeDeviceAsync(string channel, CancellationToken cancellationToken = default)
        {
            #region ====告警回调====

            // 订阅心跳数据
            await _client.SubscribeAsync<PushHeartbeatRequest>("/board_ping", async (result) =>
            {
                // BoardId becomes the device Channel, the reported Time is kept unchanged and the
                // type is fixed to AI. PushHeartbeatAsync in AISubscriberService builds the same
                // request on the CAP path.
                DeviceOnlineRequest model = new DeviceOnlineRequest
                {
                    Channel = result.BoardId,
                    Type    = DeviceType.AI,
                    Time    = result.Time
                };

                // The CAP heartbeat path instead goes through ExecuteAsync("SetDeviceOnline") and
                // throws FailException when that returns false.
                await SetDeviceOnlineAsync(model);
            });

            #endregion

            #region ====控制指令回复====

            // Subscribed as a JObject rather than a typed model, because the target type is known
            // only after Event has been read.
            await _client.SubscribeAsync<JObject>("/edge_app_controller_reply", (result, serializer) =>
            {
                // Every case label below is lowercase, so lowercasing here lets "/ALG_TASK_FETCH"
                // still match "/alg_task_fetch". These three reads run before the try block, so an
                // exception from a missing or null field is not caught by the catch below.
                string eventName = result.GetValue("Event", StringComparison.OrdinalIgnoreCase).Value<string>().ToLower();
                string channelNumber = result.GetValue("BoardId", StringComparison.OrdinalIgnoreCase).Value<string>();
                // BoardId and BoardIp are used as they arrive, with no lowercasing. They feed the
                // log prefix, and BoardId is also the channel argument of the broadcast.
                string ip            = result.GetValue("BoardIp", StringComparison.OrdinalIgnoreCase).Value<string>();

                // Stays null unless a case matches and its conversion succeeds; the broadcast
                // sends it either way.
                IReplyResponse model = null;

                try
                {
                    // There is no default case: an unlisted event leaves model null and still
                    // reaches the success log and the broadcast.
                    switch (eventName)
                    {
                        #region ====Schedule/PlayList====

                        // 算法升级
                        case "/app_upgrade_cmd":
                            model = result.ToObject<UpgradeResponse>(serializer);
                            break;

                        // 添加计划模版
                        case "/alg_schedule_create":
                            model = result.ToObject<AddScheduleTemplateResponse>(serializer);
                            break;

                        // 获取计划模版列表
                        case "/alg_schedule_fetch":
                            model = result.ToObject<FetchScheduleTemplateResponse>(serializer);
                            // This is a generic reply, so the template list sits inside Result as
                            // ResponseResult<IEnumerable<ScheduleTemplate>>, not in a top-level
                            // property.
                            break;

                        // 	获取能力集接口
                        case "/alg_ability_fetch":
                            // Unlike the generic fetch replies, FetchAbilityResponse holds its
                            // list in the Ability property.
                            model = result.ToObject<FetchAbilityResponse>(serializer);
                            break;

                        #endregion

                        #region ====Media/Image====

                        // 媒体配置参数
                        case "/alg_media_config":
                            model = result.ToObject<SetMediaConfigResponse>(serializer);
                            break;

                        // 删除媒体
                        case "/alg_media_delete":
                            model = result.ToObject<DeleteMediaResponse>(serializer);
                            break;

                        // 获取媒体列表
                        case "/alg_media_fetch":
                            model = result.ToObject<FetchMediaResponse>(serializer);
                            break;

                        #endregion

                        #region ====Task====

                        // 设置AlgTask配置
                        case "/alg_task_config":
                            model = result.ToObject<SetAlgTaskConfigResponse>(serializer);
                            break;

                        // 控制AlgTask会话运行状态
                        case "/alg_task_control":
                            model = result.ToObject<ControlAlgTaskResponse>(serializer);
                            break;

                        // 删除AlgTask会话
                        case "/alg_task_delete":
                            model = result.ToObject<DeleteAlgTaskResponse>(serializer);
                            break;

                        // 获取AlgTask会话列表
                        case "/alg_task_fetch":
                            model = result.ToObject<FetchAlgTaskResponse>(serializer);
                            break;

                        // 获取AlgTask会话快照
                        case "/alg_task_snap":
                            // FetchAlgTaskSnapshotResponse.Base64 is a byte[], which Newtonsoft
                            // fills by decoding a base64 JSON string.
                            model = result.ToObject<FetchAlgTaskSnapshotResponse>(serializer);
                            break;

                        // 查询当前设备网络状态
                        case "/app_network_query":
                            // QueryNetworkResponse carries Newtonsoft JsonProperty names such as
                            // ipaddr, and this Newtonsoft conversion reads those attributes, not
                            // the JsonPropertyName ones.
                            model = result.ToObject<QueryNetworkResponse>(serializer);
                            break;

                        #endregion

                        #region ====System====

                        // 下发重启和关机指令
                        case "/app_system_cmd":
                            model = result.ToObject<SendCommandResponse>(serializer);
                            break;

                        #endregion

                        #region ====Config/Import/Suit====

                        // 保存算法设备配置
                        case "/alg_config_save":
                            model = result.ToObject<SetConfigResponse>(serializer);
                            break;

                        // 导入算法设备配置配置
                        case "/alg_config_import":
                            model = result.ToObject<ImportConfigResponse>(serializer);
                            break;

                        // 删除算法设备配置
                        case "/alg_config_delete":
                            model = result.ToObject<DeleteConfigResponse>(serializer);
                            break;

                        // 获取算法设备配置列表
                        case "/alg_config_fetch":
                            model = result.ToObject<FetchConfigResponse>(serializer);
                            break;

                        // 请求算法设备日志
                        case "/app_log_fetch":
                            model = result.ToObject<FetchLogResponse>(serializer);
                            break;

                        #region ====Suit====

                        // 创建套件
                        case "/alg_suit_create":
                            model = result.ToObject<CreateSuitResponse>(serializer);
                            break;

                        // 删除套件
                        case "/alg_suit_group_remove":
                            // /alg_suit_group_remove maps to DeleteSuitResponse, while
                            // /alg_suit_remove below maps to DeleteSuitTemplateResponse; keep the
                            // two pairs apart when editing.
                            model = result.ToObject<DeleteSuitResponse>(serializer);
                            break;

                        // 添加能力到一个已有的功能套装
                        case "/alg_suit_append":
                            model = result.ToObject<AppendSuitResponse>(serializer);
                            break;

                        // 删除算法设备功能套餐
                        case "/alg_suit_remove":
                            model = result.ToObject<DeleteSuitTemplateResponse>(serializer);
                            break;

                        // 获取功能套装列表
                        case "/alg_suit_fetch":
                            model = result.ToObject<FetchSuitResponse>(serializer);
                            break;

                        #endregion

                        #region ====Network====

                        // 设置网络配置
                        case "/app_network_apply":
                            model = result.ToObject<SetNetworkResponse>(serializer);
                            break;

                        // 获取设备网IP地址组
                        case "/app_network_query_v2":
                            // The v2 query maps to FetchDeviceNetworkResponse, a different type
                            // from the /app_network_query reply.
                            model = result.ToObject<FetchDeviceNetworkResponse>(serializer);
                            break;

                        // 设置网络IP地址组
                        case "/app_network_apply_v2":
                            model = result.ToObject<SetDeviceNetworkResponse>(serializer);
                            break;

                        #endregion

                        #endregion
                    }

                    // Logged after the switch whether or not a case matched, so this line also
                    // appears for unlisted events.
                    _logger.LogInformation($"[SophGo][{channelNumber}][{ip}][ControllerReply] 解析消息成功");
                }
                catch (Exception e)
                {
                    // The exception is logged and swallowed. model stays null because the failed
                    // assignment never completed, and the broadcast still runs. That SendAsync
                    // call is not awaited, so the callback returns without waiting for delivery.
                    _logger.LogError(e, $"[SophGo][{channelNumber}][{ip}][ControllerReply] 解析消息失败: {e.Message}");
                }

                // SignalR 推送
                _hubContext.Clients.All.SendAsync("ReceiveMessage", channelNumber, eventName, model, cancellationToken);
            }, cancellationToken);

            #endregion
        }
    }
}
