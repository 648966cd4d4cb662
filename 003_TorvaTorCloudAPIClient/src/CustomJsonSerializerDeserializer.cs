/*
 * Adapts a Newtonsoft JsonSerializer to RestSharp's ISerializer and IDeserializer, so request
 * bodies and responses use the same Json.NET settings. A caller may pass its own JsonSerializer;
 * otherwise a default one is built that ignores unknown JSON members and writes null and default
 * values. Both directions work on whole strings through a StringReader or StringWriter.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System.IO;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Default Json Serializer
    /// </summary>
    internal class CustomJsonSerializerDeserializer : ISerializer, IDeserializer
    {
        /// <summary>
        /// Underlying Json serializer
        /// </summary>
        protected JsonSerializer serializer;

        /// <summary>
        /// Custom Json Serializer
        /// </summary>
        /// <param name="serializer">Serializer</param>
        public CustomJsonSerializerDeserializer(JsonSerializer serializer = null)
        {
            // DateFormat is read here, before any caller can set it, and the serializer keeps that
            // value; setting DateFormat later does not reach the serializer.
            this.serializer = serializer ?? new JsonSerializer()
            {
                DateFormatString = this.DateFormat,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Include,
                DefaultValueHandling = DefaultValueHandling.Include
            };
        }

        /// <summary>
        /// Deserialize from json format.
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public T Deserialize<T>(IRestResponse response)
        {
            // The whole response body is read from response.Content as one string and deserialized
            // to T.
            using (StringReader stringReader = new StringReader(response.Content))
            {
                using (JsonTextReader jsonTextReader = new JsonTextReader(stringReader))
                {
                    return this.Serializer.Deserialize<T>(jsonTextReader);
                }
            }
        }

        /// <summary>
        /// Serialize to json format.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string Serialize(object obj)
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                using (JsonTextWriter jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    this.Serializer.Serialize(jsonTextWriter, obj);
                    return stringWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Json date format string.
        /// </summary>
        /// <see cref="https://msdn.microsoft.com/en-us/library/az4se3k1(v=vs.110).aspx"/>
        /// <returns></returns>
        public string DateFormat { get; set; }

        /// <summary>
        /// Namespace, RootElement and ContentType are members of the RestSharp serializer
        /// interfaces; only ContentType has a default, application/json.
        /// </summary>
        public string Namespace { get; set; }

        public string RootElement { get; set; }

        public string ContentType { get; set; } = "application/json";

        /// <summary>
        /// Exposes the serializer chosen in the constructor; Serialize and Deserialize both go
        /// through it.
        /// </summary>
        public JsonSerializer Serializer
        {
            get { return this.serializer; }
        }
    } // CustomJsonSerializerDeserializer
}
