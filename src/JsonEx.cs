/*
 * Converts reference-type objects to and from JSON text with DataContractJsonSerializer, using
 * UTF-8 to move between the serializer's stream and the string.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Utilities.Extensions
{
    public static class JsonEx
    {
        public static string ToJson<T>(this T value)
            where T : class
        {
            var stream = new MemoryStream();
            var ds = new DataContractJsonSerializer(typeof(T));
            ds.WriteObject(stream, value);
            var json = Encoding.UTF8.GetString(stream.ToArray());
            stream.Dispose();
            return json;
        }

        public static T FromJson<T>(string json)
            where T : class
        {
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(json));
            var ds = new DataContractJsonSerializer(typeof(T));
            // The as cast yields null instead of throwing when the object read is not a T.
            var value = ds.ReadObject(stream) as T;
            stream.Dispose();
            return value;
        }
    }
}
