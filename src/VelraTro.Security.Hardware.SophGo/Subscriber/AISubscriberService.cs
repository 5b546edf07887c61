/*
 * Handles SophGo events that arrive on CAP topics. An alarm has its image saved, is converted to
 * an AIListItem and is checked against items already stored for the same channel and image. It is
 * then recorded as "Realtime" and folded with those items into an AIStats snapshot. That snapshot
 * is republished on ReceiveAIStatsBySophGo, which this class also consumes and records as "Stats".
 * Heartbeats become a device-online update. All three handlers write through ExecuteAsync and turn
 * a false result into a FailException.
 */
using DotNetCore.CAP;
using VelraTro.CAP;
using VelraTro.Security.Hardware.SophGo.Request;
using VelraTro.Security.Model;
using VelraTro.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.SophGo.Subscriber
{
    [HardwareProducer("SophGo")]
    [HardwareVersion("0.0.44")]
    public class AISubscriberService : BaseSubscriberService, IAISubscriberService
    {
        private readonly ILogger _logger;
        private readonly IServiceProvider _provider;
        private readonly VelraTro.CAP.ICapPublisher _capPublisher;
        private readonly IAIHandle _handle;

        public AISubscriberService(ILogger<AISubscriberService> logger,
                                   IAIHandle handle,
                                   VelraTro.CAP.ICapPublisher capPublisher,
                                   IServiceProvider provider) : base(provider)
        {
            _logger = logger;
            _handle = handle;
            _provider = provider;
            _capPublisher = capPublisher;
        }

        /// <summary>
        ///     告警接收
        /// </summary>
        [CapSubscribe("PushAlarmBySophGo")]
        public async Task PushAlarmAsync(AlarmUploadRequest request, CancellationToken cancellationToken = default)
        {
            if (!request.HasVal())
                return;

            // The image is saved before the duplicate check, so a duplicate alarm still has its
            // image saved.
            await request.SaveImageAsync(cancellationToken);

            // 转换
            AIListItem item = ConvertHelper.Convert<AIListItem>(request);

            // Loads the items already stored for this channel and image key (ImageMD5, read from
            // the fileName JSON field). When GetAsync returns null, ?.ToList() yields null, which
            // is replaced by an empty list further down.
            var list = (await _handle.GetAsync(item.Channel, item.ImageMD5, cancellationToken: cancellationToken))
                       ?.ToList();

            // A repeat means the same image with the same Type and Location. For example, a second
            // NoHats at an equal Location is dropped, but a NoVests on that image is kept.
            if (list.HasVal() && list.Exists(a => a.Type == item.Type && a.Location == item.Location))
            {
                _logger.LogInformation($"[SophGo][{item.Channel}][{item.ImageMD5}][{item.Type}] 重复告警，忽略处理");
                return;
            }

            // 记录
            if (!await ExecuteAsync("Realtime", item, cancellationToken))
                throw new FailException($"[SophGo][{item.Channel}][{item.ImageMD5}][{item.Type}] 记录失败");

            // 报表数据
            if (list == null)
                list = new List<AIListItem>();

            // The new item joins the earlier ones, so the stats cover every detection on this
            // image.
            list.Add(item);

            // For example, stored NoHats at t1 and NoHats at t2 plus a new NoVests at t3 give
            // NoHats 2, NoVests 1 and Time t3. Message comes from the new item alone, and IsAlarm
            // is always true.
            AIStats stats = new AIStats
            {
                Channel    = item.Channel,
                ImageUrl   = item.ImageUrl,
                ImageMD5   = item.ImageMD5,
                ImageWidth = item.ImageWidth,
                ImageHeight= item.ImageHeight,
                NoHats     = Count(list, AIType.NoHats),
                NoVests    = Count(list, AIType.NoVests),
                IsInside   = Exists(list, AIType.IsInside),
                IsCross    = Exists(list, AIType.IsCross),
                IsFire     = Exists(list, AIType.IsFire),
                IsSmoke    = Exists(list, AIType.IsSmoke),
                IsOfficersDown   = Exists(list, AIType.IsOfficersDown),
                IsPeopleGathered = Exists(list, AIType.IsPeopleGathered),
                IsAlarm    = true,
                Message    = item.Message,
                Time       = list.Max(a => a.Time)
            };

            // Published rather than recorded directly; ReceiveAIStatsAsync in this class receives
            // it and records it as "Stats".
            await _capPublisher.PublishAsync("ReceiveAIStatsBySophGo", stats, cancellationToken: cancellationToken);
        }

        /// <summary>
        ///     心跳
        /// </summary>
        [CapSubscribe("PushHeartbeatBySophGo")]
        public async Task PushHeartbeatAsync(PushHeartbeatRequest request, CancellationToken cancellationToken = default)
        {
            // Same mapping as the /board_ping handler in AISubscribeService: BoardId becomes
            // Channel, Time is kept and the type is AI.
            DeviceOnlineRequest model = new DeviceOnlineRequest
            {
                Channel = request.BoardId,
                Type    = DeviceType.AI,
                Time    = request.Time
            };

            // 更新设备在线状态
            if (!await ExecuteAsync("SetDeviceOnline", model, cancellationToken))
                throw new FailException("更新在线状态失败");
        }

        /// <summary>
        ///     识别统计
        /// </summary>
        [CapSubscribe("ReceiveAIStatsBySophGo")]
        public async Task ReceiveAIStatsAsync(AIStats stats, CancellationToken cancellationToken = default)
        {
            if (!stats.HasVal())
                return;

            // 记录
            if (!await ExecuteAsync("Stats", stats, cancellationToken))
                throw new FailException("记录失败");
        }

        #region ====Private====

        /// <summary>
        ///     硬件操作
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="model"></param>
        /// <param name="cancellationToken"></param>
        /// <typeparam name="TModel"></typeparam>
        /// <returns></returns>
        private async Task<bool> ExecuteAsync<TModel>(string dataType, TModel model, CancellationToken cancellationToken = default) where TModel : IHardwareEntity
        {
            // Each call resolves the AI hardware service for producer "SophGo". dataType picks the
            // operation, and the values used here are "Realtime", "SetDeviceOnline" and "Stats".
            DeviceModel device = new DeviceModel
            {
                DeviceType = DeviceType.AI,
                ProducerCode = "SophGo"
            };

            // The service's result is converted to bool with ChangeType; every caller treats false
            // as failure and throws.
            return (await _provider.GetHardwareService(device)
                                   .ExecuteAsync(dataType, model, cancellationToken)).ChangeType<bool>();
        }

        /// <summary>
        /// Counts matches across the whole list, the new item included.
        /// </summary>
        private int Count(IEnumerable<AIListItem> list, AIType type)
        {
            return list.Count(x => x.Type == type);
        }

        private bool Exists(IEnumerable<AIListItem> list, AIType type)
        {
            return list.Any(a => a.Type == type);
        }

        #endregion
    }
}
