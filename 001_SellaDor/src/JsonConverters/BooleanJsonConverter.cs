using System;

using Newtonsoft.Json;

namespace SellaDor.JsonConverters
{
    /// <summary>
    /// Uniwersalny konwerter wartości boolean na JSON'ie.
    /// </summary>
    public class BooleanJsonConverter : JsonConverter
    {
        /// <summary>
        /// Zapisuje reprezentację JSON obiektu.
        /// </summary>
        /// <param name="writer">Serializator.</param>
        /// <param name="value">Wartość obiektu.</param>
        /// <param name="serializer">Serializator.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes booleans as the numbers 1 and 0. A null bool? is never passed here, because
            // the default settings ignore null values.
            writer.WriteValue((bool)value ? 1 : 0);
        }

        /// <summary>
        /// Odczytuje reprezentację JSON obiektu.
        /// </summary>
        /// <param name="reader">Deserializator.</param>
        /// <param name="objectType">Typ obiektu.</param>
        /// <param name="existingValue">Obecna wartość obiektu.</param>
        /// <param name="serializer">Serializator.</param>
        /// <returns>Wartość obiektu.</returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null, as a bool? may hold, stays null.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // ReSharper disable once PossibleNullReferenceException
            // ReSharper disable once SpecifyStringComparison
            return reader.Value.ToString() == "1" || reader.Value.ToString().ToLower() == "true";
        }

        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>The value indicating whether this converter can convert passed object type</returns>
        public override bool CanConvert(Type objectType)
        {
            // Also covers bool?, whose JSON null ReadJson reads as null.
            return objectType == typeof(bool) || objectType == typeof(bool?);
        }
    }
}
