/*
 * Base for commands sent to a board over MQTT: each subclass supplies its Event path, and the
 * topic is derived from BoardId.
 */
using VelraTro.Model;
using System.Text.Json.Serialization;
using JsonIgnoreAttribute = Newtonsoft.Json.JsonIgnoreAttribute;

namespace VelraTro.Security.Hardware.SophGo.Request
{
    public abstract class BaseMqttSetRequest : IRequest
    {
        private const string topic = "/{0}/edge_app_controller";
        public abstract string Event { get; }
        public virtual string BoardId { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        [JsonIgnoreAttribute]
        public virtual string Topic => string.Format(topic, BoardId);
    }
}
