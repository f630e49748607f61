/*
 * Json.NET converter for closed SbcJsonProperty<T> types that tells apart a property that is
 * undefined, explicitly null or set to a value. Reading picks a constructor by reflection: one
 * taking an SbcJsonPropertyType for undefined and null tokens, and one taking the value for
 * anything else. Writing reads the Type and Value properties by reflection and emits the matching
 * token.
 */
using System;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Newtonsoft.Json;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    internal sealed class SbcJsonPropertyConverter : JsonConverter
    {

        private static readonly Type TargetType = typeof(SbcJsonProperty<>);
       
        /// <summary>
        /// Both constructor helpers return null when no matching public constructor exists, and
        /// ReadJson then returns null.
        /// </summary>
        private static readonly Func<Type, SbcJsonPropertyType, object> GetSpecialContructor =
            (t, r) => t.GetConstructor(new[] { typeof(SbcJsonPropertyType) })?.Invoke(new object[] { r });
        
        private static readonly Func<Type, object, object> GetValueContructor =
            (t, v) => t.GetConstructor(new[] { v.GetType() })?.Invoke(new object[] { v });


        public override bool CanConvert(Type objectType)
        {
            return objectType.IsGenericType && objectType.GetGenericTypeDefinition() == TargetType;
        }
        
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        { 
            switch (reader.TokenType)
            {
                case JsonToken.Undefined:
                    return GetSpecialContructor(objectType, SbcJsonPropertyType.Undefined);
                case JsonToken.Null:
                    return GetSpecialContructor(objectType, SbcJsonPropertyType.Null);
            }

            // Any other token is deserialized as T, e.g. 5 for SbcJsonProperty<int>, and passed to
            // a constructor chosen by the value's runtime type.
            Type valueType = objectType.GenericTypeArguments[0];
            object value = serializer.Deserialize(reader, valueType);
            return GetValueContructor(objectType, value);
        }
        
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A missing Type property falls back to Null, which writes null.
            SbcJsonPropertyType type = (SbcJsonPropertyType)(value.GetType().GetProperty(nameof(SbcJsonProperty<object>.Type))?.GetValue(value) ?? SbcJsonPropertyType.Null);
            switch (type)
            {
                case SbcJsonPropertyType.Undefined:
                    writer.WriteUndefined();
                    break;
                case SbcJsonPropertyType.Null:
                    writer.WriteNull();
                    break;
                case SbcJsonPropertyType.Value:
                    Type valueType = value.GetType().GenericTypeArguments[0];
                    object realValue = value.GetType().GetProperty(nameof(SbcJsonProperty<object>.Value))?.GetValue(value);
                    serializer.Serialize(writer, realValue, valueType);
                    break;
                // Reached for Invalid, the state left by parameterless construction.
                default:
                    throw new InvalidOperationException("invalid enum value");
            }
        }
    }
}
