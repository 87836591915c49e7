using System;
using System.Collections.Generic;

using SellaDor.Extensions;

using Newtonsoft.Json;

namespace SellaDor.JsonConverters
{
    /// <summary>
    /// Konwerter zamieniający array na słownik.
    /// </summary>
    public class ArrayToDictionaryConverter : JsonConverter
    {
        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        /// <c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // Matches IDictionary<,> itself and any type that implements it, such as
            // Dictionary<string,int>.
            return objectType.IsA(typeof(IDictionary<,>));
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="T:Newtonsoft.Json.JsonConverter" /> can write JSON.
        /// </summary>
        /// <value><c>true</c> if this <see cref="T:Newtonsoft.Json.JsonConverter" /> can write JSON; otherwise, <c>false</c>.</value>
        public override bool CanWrite => false;

        /// <summary>
        /// Reads the JSON representation of the <see langword="object"/>.
        /// </summary>
        /// <param name="reader">The <see langword="cref"/> to read from.</param>
        /// <param name="objectType">Type of the <see langword="object"/>.</param>
        /// <param name="existingValue">The existing value of <see langword="object"/> being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>The <see langword="object"/> value.</returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null becomes a null dictionary.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // A property declared as the interface gets a Dictionary of the same key and value types.
            var dictionaryType = objectType.IsInterface
                                     ? typeof(Dictionary<,>).MakeGenericType(objectType.GetGenericArguments())
                                     : objectType;
            var dictionary = Activator.CreateInstance(dictionaryType);

            // The API sends an empty array where a map is empty, and an object otherwise.
            if (reader.TokenType == JsonToken.StartArray)
            {
                if (reader.Read() && reader.TokenType == JsonToken.EndArray)
                {
                    return dictionary;
                }
            }
            else if (reader.TokenType == JsonToken.StartObject)
            {
                serializer.Populate(reader, dictionary);
                return dictionary;
            }

            // Any other token, a non-empty array included, can't be read as a dictionary.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the JSON representation of the object.
        /// </summary>
        /// <param name="writer">The <see langword="cref"/> to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Never called by Json.NET, because CanWrite is false.
            throw new NotSupportedException();
        }
    }
}
