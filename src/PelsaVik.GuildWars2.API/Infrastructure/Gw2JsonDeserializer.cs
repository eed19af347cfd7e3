/*
 * Turns an API response stream into model objects. Json.NET maps snake_case JSON names onto
 * PascalCase properties, and ModelConverter swaps each model interface for its concrete class, so
 * build_id fills BuildId and an IColor value becomes a Color.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace PelsaVik.GuildWars2.Infrastructure
{
    public interface IGw2JsonDeserializer
    {
        object Deserialize(Stream stream, Type targetType);
    }

    public class Gw2JsonDeserializer : IGw2JsonDeserializer
    {
        private readonly JsonSerializer _serializer = new JsonSerializer
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
            Converters = { new ModelConverter() }
        };

        public object Deserialize(Stream stream, Type targetType)
        {
            // Disposing the JsonTextReader also closes the StreamReader and the passed stream,
            // because Json.NET's CloseInput defaults to true, so the caller cannot reuse the
            // stream.
            using (var reader = new JsonTextReader(new StreamReader(stream)))
                return _serializer.Deserialize(reader, targetType);
        }

        /// <summary>
        /// Creates each model interface as the model class of the same name without the leading I.
        /// </summary>
        private class ModelConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // Only interfaces from the Models namespace qualify. Collection interfaces such as
                // IDictionary and IEnumerable are left to Json.NET, and their element values then
                // come back here.
                return objectType.IsInterface && objectType.Namespace == "PelsaVik.GuildWars2.Models";
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // The concrete class must sit in the same assembly and namespace as its interface.
                // Because it is not an interface, this converter is not re-entered for the object
                // itself.
                return serializer.Deserialize(reader, objectType.Assembly.GetType(objectType.Namespace + "." + objectType.Name.Substring(1)));
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
