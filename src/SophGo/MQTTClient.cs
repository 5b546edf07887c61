using VelraTro.Security;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using MQTTnet;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.SophGo
{
    public class MQTTClient : IMQTTClient, IDisposable
    {
        private readonly IHostApplicationLifetime _appLifetime;
        private readonly IMqttClient _client;
        private readonly MqttClientOptions _options;
        private readonly ILogger _logger;

        private bool _disposed;
        private bool _initialized;
        private int _reconnectAttempts;
        private readonly JsonSerializerSettings _serializerSettings;
        private readonly JsonSerializerSettings _deserializerSettings;
        private readonly ConcurrentDictionary<string, Action<string>> _subscribes = new();
        private readonly SemaphoreSlim _connectLock = new(1, 1);

        public MQTTClient(
            IHostApplicationLifetime appLifetime,
            MqttClientFactory factory,
            ILogger<MQTTClient> logger,
            string server = "mqtt.broker.example",
            int port = 1883,
            string username = "mqtt",
            string password = "CHANGE_ME"
            )
        {
            _appLifetime = appLifetime;
            _logger = logger;

            // 配置客户端
            _client = factory.CreateMqttClient();
            // Clean session means the broker keeps no subscriptions across reconnects, so
            // OnDisconnected re-subscribes them. Under MQTT, a second client connecting with this
            // same fixed client ID makes the broker drop the first one.
            _options = new MqttClientOptionsBuilder()
                .WithTcpServer(server, port, AddressFamily.Unspecified)
                .WithCredentials(username, password)
                .WithClientId("RenneVik.IoT.SophGo")
                .WithCleanSession(true)
                .Build();

            _serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.None
            };

            // Ignoring nulls here means JSON nulls leave target members at their defaults instead
            // of overwriting them.
            _deserializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Formatting = Formatting.None,
            };

            _deserializerSettings.Converters.Add(new JsonDateTimeConverter());
        }

        public async Task<bool> PublishAsync<TBody>(string topicName, TBody body, CancellationToken cancellationToken = default)
        {
            // A null body sends nothing and still counts as success.
            if (body is null)
            {
                return true;
            }

            // Simple types go out as plain text through ToString, and everything else as compact
            // JSON without null members.
            var value = typeof(TBody).IsSimpleType() ? body.ToString() : JsonConvert.SerializeObject(body, _serializerSettings);
            return await PublishAsync(topicName, value, cancellationToken);
        }

        public async Task<bool> PublishAsync(string topicName, string body, CancellationToken cancellationToken = default)
        {
            // Whitespace-only topic or body is rejected without contacting the broker.
            if (string.IsNullOrWhiteSpace(topicName) || string.IsNullOrWhiteSpace(body))
            {
                return false;
            }

            try
            {
                // ConnectAsync logs connection failures and swallows them, so a failed connect
                // surfaces as a publish exception and returns false.
                await ConnectAsync();

                // At-most-once has no broker acknowledgement, so Success means the client sent the
                // message, not that it was delivered.
                var message = new MqttApplicationMessageBuilder()
                    .WithTopic(topicName.Trim())
                    .WithPayload(body)
                    .WithQualityOfServiceLevel(MQTTnet.Protocol.MqttQualityOfServiceLevel.AtMostOnce)
                    .Build();

                var result = await _client.PublishAsync(message, cancellationToken);

                if (result?.ReasonCode == MqttClientPublishReasonCode.Success)
                {
                    _logger.LogDebug("发布消息成功 -> 主题: {Topic}, 内容: {Body}", topicName, body);
                    return true;
                }

                _logger.LogWarning("发布消息失败 -> 主题: {Topic}, 原因: {Reason}", topicName, result?.ReasonString);
                return false;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "消息发布异常 -> 主题: {Topic}", topicName);
                return false;
            }
        }

        public Task SubscribeAsync(string topicName, Action<string> callback, CancellationToken cancellationToken = default)
        {
            return SubscribeAsync<string>(topicName, callback, cancellationToken);
        }

        public Task SubscribeAsync<TBody>(string topicName, Action<TBody> callback, CancellationToken cancellationToken = default)
        {
            var type = typeof(TBody);
            return SubscribeInternalAsync(topicName, body =>
            {
                // Empty or whitespace payloads are dropped and the callback is not invoked.
                if (!string.IsNullOrWhiteSpace(body))
                {
                    try
                    {
                        TBody value = default;

                        if (type.IsSimpleType())
                        {
                            value = body.ChangeType<TBody>();
                        }
                        else
                        {
                            value = JsonConvert.DeserializeObject<TBody>(body, _deserializerSettings);
                        }

                        callback(value);
                    }
                    catch (JsonException ex)
                    {
                        // Only JSON errors are logged here. ChangeType or callback exceptions
                        // propagate to OnMessageReceived, which logs them per callback.
                        _logger.LogError(ex, "消息反序列化失败 -> 主题: {Topic}, 内容: {Body}", topicName, body);
                    }
                }
            }, cancellationToken);
        }

        public Task SubscribeAsync<TBody>(string topicName, Action<TBody, JsonSerializer> callback, CancellationToken cancellationToken = default)
        {
            var type = typeof(TBody);
            // Built once per subscription, so the callback gets the same settings, including the
            // date converter, that this method uses.
            var serializer = JsonSerializer.CreateDefault(_deserializerSettings);

            return SubscribeInternalAsync(topicName, body =>
            {
                if (!string.IsNullOrWhiteSpace(body))
                {
                    try
                    {
                        TBody value = default;

                        if (type.IsSimpleType())
                        {
                            value = body.ChangeType<TBody>();
                        }
                        else if (type == typeof(Newtonsoft.Json.Linq.JObject))
                        {
                            value = Newtonsoft.Json.Linq.JObject.Parse(body).Value<TBody>();
                        }
                        else
                        {
                            value = JsonConvert.DeserializeObject<TBody>(body, _deserializerSettings);
                        }

                        callback(value, serializer);
                    }
                    catch (JsonException ex)
                    {
                        _logger.LogError(ex, "消息反序列化失败 -> 主题: {Topic}, 内容: {Body}", topicName, body);
                    }
                }
            }, cancellationToken);
        }

        public async Task UnsubscribeAsync(string topicName, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(topicName))
            {
                return;
            }

            await ConnectAsync();

            var topic = topicName.Trim();
            await _client.UnsubscribeAsync(topic, cancellationToken);
            // Removes every callback combined under this topic, not just one.
            _subscribes.TryRemove(topic, out _);

            _logger.LogInformation("取消订阅成功 -> 主题: {Topic}", topic);
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            // Set before disconnecting so the DisconnectedAsync event raised here does not
            // schedule a reconnect.
            _disposed = true;

            try
            {
                if (_client.IsConnected)
                {
                    _client.DisconnectAsync(
                        new MqttClientDisconnectOptions() { Reason = MqttClientDisconnectOptionsReason.NormalDisconnection },
                        _appLifetime.ApplicationStopping
                        ).GetAwaiter().GetResult();

                    _logger.LogInformation("MQTT 连接已主动断开");
                }

                _client.Dispose();
                _connectLock.Dispose();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "断开连接时发生异常");
            }

            GC.SuppressFinalize(this);
        }

        // ====================== 私有方法 ======================
        private async Task ConnectAsync()
        {
            // 快速路径：已连接则直接返回
            if (_client.IsConnected)
            {
                return;
            }

            // The lock keeps concurrent callers and the reconnect task from connecting twice or
            // attaching the event handlers twice.
            await _connectLock.WaitAsync();
            try
            {
                // 双重检查防止并发重复连接
                if (_client.IsConnected)
                {
                    return;
                }

                // 首次注册事件回调
                if (!_initialized)
                {
                    // Handlers are attached only once per client. Attaching them again would raise
                    // each event, and so each callback, several times.
                    _client.DisconnectedAsync += OnDisconnected;
                    _client.ConnectedAsync += OnConnected;
                    _client.ApplicationMessageReceivedAsync += OnMessageReceived;
                    _initialized = true;
                }

                // 执行连接
                var result = await _client.ConnectAsync(_options, _appLifetime.ApplicationStopping);
                LogConnectionResult(result, "连接结果");
                // Reset whenever ConnectAsync returns, even with a non-Success result code. Only
                // an exception skips it.
                _reconnectAttempts = 0; // 重置重连计数

            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "MQTT 连接异常");
            }
            finally
            {
                _connectLock.Release();
            }
        }

        private Task OnDisconnected(MqttClientDisconnectedEventArgs e)
        {
            _logger.LogWarning("MQTT 连接断开 -> 原因: {Reason}", e.Reason);

            if (_disposed)
            {
                return Task.CompletedTask;
            }

            // 带指数退避的重连逻辑
            _ = Task.Run(async () =>
            {
                try
                {
                    // Backoff is 2^attempts seconds capped at 30: attempts 0, 1, 2, 3, 4 wait 1,
                    // 2, 4, 8, 16 s, and attempt 5 onward waits 30 s.
                    var delay = TimeSpan.FromSeconds(Math.Min(Math.Pow(2, _reconnectAttempts), 30));
                    _reconnectAttempts++;

                    await Task.Delay(delay, _appLifetime.ApplicationStopping);
                    await ConnectAsync();

                    // Clean Session 重连后代理不保留订阅，需重新订阅
                    if (_client.IsConnected)
                    {
                        foreach (var topic in _subscribes.Keys)
                        {
                            await _client.SubscribeAsync(new MqttTopicFilterBuilder().WithTopic(topic).WithAtMostOnceQoS().Build(), _appLifetime.ApplicationStopping);
                        }
                    }
                }
                catch (TaskCanceledException)
                {
                    // Fires when the application stops during the backoff delay.
                    _logger.LogInformation("重连任务已取消");
                }
            });

            return Task.CompletedTask;
        }

        private Task OnConnected(MqttClientConnectedEventArgs e)
        {
            _logger.LogInformation("MQTT 连接成功 -> 服务端: {Server}", _options.ChannelOptions.ToString());
            return Task.CompletedTask;
        }

        #region 工具方法
        private void LogConnectionResult(MqttClientConnectResult result, string prefix)
        {
            if (result.ResultCode == MqttClientConnectResultCode.Success)
            {
                _logger.LogDebug("{Prefix}: 成功 -> 客户端ID: {ClientId}", prefix, _options.ClientId);
            }
            else
            {
                _logger.LogWarning("{Prefix}: 失败 -> 代码: {Code}, 原因: {Reason}",
                    prefix, result.ResultCode, result.ReasonString);
            }
        }

        private Task OnMessageReceived(MqttApplicationMessageReceivedEventArgs e)
        {
            var topic = e.ApplicationMessage.Topic;
            var content = e.ApplicationMessage.ConvertPayloadToString();

            // Each stored key is treated as a topic filter, so wildcard keys match and one message
            // can invoke several entries.
            foreach (var callback in _subscribes.Where(s => MqttTopicFilterComparer.Compare(topic, s.Key) == MqttTopicFilterCompareResult.IsMatch).Select(s => s.Value))
            {
                try
                {
                    callback?.Invoke(content);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "消息处理回调异常 -> 主题: {Topic}", topic);
                }
            }

            return Task.CompletedTask;
        }

        private async Task SubscribeInternalAsync(string topicName, Action<string> callback, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(topicName))
            {
                return;
            }

            await ConnectAsync();

            // 线程安全地更新回调
            var topic = topicName.Trim();
            // Repeated subscriptions to the same topic combine delegates rather than replacing the
            // earlier callback.
            _subscribes.AddOrUpdate(topic, callback, (_, existing) => existing += callback);

            var topicFilter = new MqttTopicFilterBuilder()
                   .WithTopic(topic)
                   .WithAtMostOnceQoS()
                   .Build();

            // The callback is stored before subscribing so messages arriving right after the
            // broker accepts are not missed and reconnects re-subscribe it. With no token passed,
            // this waits on the application-stopping token.
            await _client.SubscribeAsync(topicFilter, cancellationToken == default ? _appLifetime.ApplicationStopping : cancellationToken);
            _logger.LogInformation("订阅成功 -> 主题: {Topic}", topic);
        }
        #endregion
    }
}
