/*
 * Declares the MQTT calls the SophGo code relies on: it can publish a typed or string body to a
 * topic, subscribe with string, typed or JsonSerializer-taking callbacks, and unsubscribe. Publish
 * returns a bool, which the host's command endpoint turns into 200 or 502.
 */
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.SophGo
{
    public interface IMQTTClient
    {
        Task<bool> PublishAsync<TBody>(string topicName, TBody body, CancellationToken cancellationToken = default);

        Task<bool> PublishAsync(string topicName, string body, CancellationToken cancellationToken = default);

        Task SubscribeAsync(string topicName, Action<string> callback, CancellationToken cancellationToken = default);

        Task SubscribeAsync<TBody>(string topicName, Action<TBody> callback, CancellationToken cancellationToken = default);

        Task SubscribeAsync<TBody>(string topicName, Action<TBody, JsonSerializer> callback, CancellationToken cancellationToken = default);

        Task UnsubscribeAsync(string topicName, CancellationToken cancellationToken = default);
    }
}
