namespace Alrinor.Sprout.Service.Clients.Telematics
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Defines the <see cref="GuidJsonConverter" />.
    /// </summary>
    /// <remarks>
    /// Implements the <see cref="Newtonsoft.Json.JsonConverter" />.
    /// </remarks>
    internal sealed class GuidJsonConverter : JsonConverter
    {
        /// <summary>
        /// Check if we can convert an object to a guid.
        /// </summary>
        /// <param name="objectType">objectType attribute.</param>
        /// <returns>returns attribute.</returns>
        public override bool CanConvert(Type objectType)
        {
            // Only the exact Guid type is handled, so Guid? properties are not routed through this
            // converter.
            return typeof(Guid) == objectType;
        }

        /// <summary>
        /// Reads tha json.
        /// </summary>
        /// <param name="reader">reader attribute.</param>
        /// <param name="objectType">objectType attribute.</param>
        /// <param name="existingValue">existingValue attribute.</param>
        /// <param name="serializer">The serializer.</param>
        /// <returns>returns a guid attribute.</returns>
        /// <exception cref="System.ArgumentException">ArgumentException attribute.</exception>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var tokenType = reader.TokenType;

            //// null represents an unset guid
            if (tokenType == JsonToken.Null)
            {
                // JSON null becomes Guid.Empty, so on a read an absent guid and an explicit empty
                // guid look the same.
                return Guid.Empty;
            }
            else if (tokenType == JsonToken.String)
            {
                var s = reader.Value as string;
                // An empty string also maps to Guid.Empty, and a malformed string makes the Guid
                // constructor throw a FormatException.
                return string.IsNullOrEmpty(s) ? Guid.Empty : new Guid(s);
            }
            else
            {
                // Any other token, such as a number or an object, is rejected with an
                // ArgumentException.
                throw new ArgumentException("Invalid guid serialization format.");
            }
        }

        /// <summary>
        /// Writes the json attribute.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">value attribute.</param>
        /// <param name="serializer">serializer attribute.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Format "D" writes the hyphenated 36-character form, and Guid.Empty is written as all
            // zeros rather than as null.
            writer.WriteValue(((Guid)value).ToString("D"));
        }
    }
}
