/*
 * Registers a binary encoder and decoder for Residual under tag 5001. The writer emits a version
 * byte and then the Value double, and the reader checks that version before rebuilding the object
 * from the double.
 */
using Cyvovan.Persistence.Serialization;
using Alrinor.Sprout.Dom.Adjustment;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue;

internal abstract class SerializationAdjustment {
    internal static void RegisterEncoders() {
            Encoder.Register(5001, typeof(Residual),
            static (Serializer serializer, object any) => {
                const byte recordVersion = 1;
                var writer = serializer.BinaryWriter;
                var type = (Residual)any;

                Serialization.WriteVersion(writer, recordVersion);
                Encoder.WriteDouble(writer, type.Value, noLookback: false);
                
            },
            static (Deserializer deserializer) => {
                const byte expectedVersion = 1;
                var reader = deserializer.BinaryReader;

                // The version must equal the writer's recordVersion, and fields are read back in
                // the same order they were written.
                Serialization.ReadAndValidateVersion(reader, expectedVersion);
                var any = new Residual();
                any.Value = Decoder.ReadDouble(reader);
                return any;
            }
        );

    }
}
