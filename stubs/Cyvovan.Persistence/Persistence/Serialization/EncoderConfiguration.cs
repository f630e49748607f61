// Stand-in for the Cyvovan.Persistence serializer settings.
namespace Cyvovan.Persistence.Serialization
{
    public sealed class EncoderConfiguration
    {
        /// <summary>When set, a value of a type without a registered type code can't be serialized;
        /// otherwise its type is written by name.</summary>
        public bool StrictExplicitTypeCodes { get; set; } = true;

        public DateTimeBehavior DateTimeBehavior { get; set; }

        /// <summary>Finds the types written by name.</summary>
        public Binder Binder { get; set; } = new Binder();
    }
}
