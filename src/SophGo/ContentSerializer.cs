/*
 * Implements the content serializer with Newtonsoft.Json's default settings, turning JSON text
 * into objects and objects into JSON text.
 */
using Newtonsoft.Json;
using System;

namespace VelraTro.Security.Hardware.SophGo
{
    public class ContentSerializer : Abstractions.IContentSerializer
    {
        public T Deserialize<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        /// <summary>
        /// This overload is for target types that are only known at runtime as a Type value.
        /// </summary>
        public object Deserialize(string value, Type type)
        {
            return JsonConvert.DeserializeObject(value, type);
        }

        public string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
