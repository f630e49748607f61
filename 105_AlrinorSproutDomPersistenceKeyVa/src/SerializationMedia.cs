/*
 * Registers binary write and read pairs for Color, ShapeStyle, OverlayStyle and ColorRampItem,
 * each under its own numeric tag. Each reader consumes fields in exactly the order its writer
 * emitted them, so the two lambdas of a pair must change together. Colors are always stored as
 * their ARGB uint. The ShapeStyle, OverlayStyle and ColorRampItem records start with a shared
 * version byte that their readers validate, while a bare Color is written without one.
 */
using Cyvovan.Persistence.Serialization;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Styles;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue;

internal abstract class SerializationMedia {
    internal static void RegisterEncoders() {
        // Shared by the ShapeStyle, OverlayStyle and ColorRampItem records. Raising it changes
        // both the written and the expected version for all three, so stored records of those
        // types would no longer match.
        const byte recordVersion = 1;

        // Color carries no version byte, so its stored layout is just the ARGB uint and can't
        // change without affecting colors already stored.
        Encoder.Register(176, typeof(Color),
            static (Serializer serializer, object any) =>
            {
                Encoder.WriteUInt(serializer.BinaryWriter, ((Color)any).ToArgb(), false);
            },
            static (Deserializer deserializer) => Color.FromArgb(Decoder.ReadUInt(deserializer.BinaryReader)));

        Encoder.Register(177, typeof(ShapeStyle),
            static (Serializer serializer, object any) =>
            {
                var writer = serializer.BinaryWriter;
                var shapeStyle = (ShapeStyle)any;

                Serialization.WriteVersion(writer, recordVersion);

                var color = shapeStyle.StrokeColor;
                Encoder.WriteUInt(writer, color.ToArgb(), false);

                Encoder.WriteInt(writer, shapeStyle.StrokeThickness, false);
                Encoder.WriteInt(writer, shapeStyle.StrokePattern, false);

                color = shapeStyle.ShadingColor;
                Encoder.WriteUInt(writer, color.ToArgb(), false);

                // The ShadingPattern enum is stored as its int value and cast back on read, so
                // renumbering or reordering its members changes what stored data decodes to.
                Encoder.WriteInt(writer, (int)shapeStyle.ShadingPattern, false);
            },
            static (Deserializer deserializer) =>
            {
                var reader = deserializer.BinaryReader;
                Serialization.ReadAndValidateVersion(reader, recordVersion);

                var any = new ShapeStyle();

                any.StrokeColor = Color.FromArgb(Decoder.ReadUInt(reader));
                any.StrokeThickness = Decoder.ReadInt(reader);
                any.StrokePattern = Decoder.ReadInt(reader);

                any.ShadingColor = Color.FromArgb(Decoder.ReadUInt(reader));
                any.ShadingPattern = (ShadingPattern)Decoder.ReadInt(reader);

                return any;
            });

        Encoder.Register(178, typeof(OverlayStyle),
            static (Serializer serializer, object any) =>
            {
                var writer = serializer.BinaryWriter;
                var overlayStyle = (OverlayStyle)any;

                Serialization.WriteVersion(writer, recordVersion);

                var color = overlayStyle.BrushColor;
                Encoder.WriteUInt(writer, color.ToArgb(), false);

                // FontFamily is the only field here whose last argument is true, and its reader
                // passes noLookback: true to match.
                Encoder.WriteString(writer, overlayStyle.FontFamily, true);
                Encoder.WriteInt(writer, overlayStyle.FontSize, false);
                Encoder.WriteDouble(writer, overlayStyle.OffsetX, false);
                Encoder.WriteDouble(writer, overlayStyle.OffsetY, false);
                Encoder.WriteBool(writer, overlayStyle.RightToLeft);
            },
            static (Deserializer deserializer) =>
            {
                var reader = deserializer.BinaryReader;
                Serialization.ReadAndValidateVersion(reader, recordVersion);

                var any = new OverlayStyle();

                any.BrushColor = Color.FromArgb(Decoder.ReadUInt(reader));
                any.FontFamily = Decoder.ReadString(reader, noLookback: true);
                any.FontSize = Decoder.ReadInt(reader);
                any.OffsetX = Decoder.ReadDouble(reader);
                any.OffsetY = Decoder.ReadDouble(reader);
                any.RightToLeft = Decoder.ReadBool(reader);

                return any;
            });

        Encoder.Register(179, typeof(ColorRampItem),
            static (Serializer serializer, object any) =>
            {
                var writer = serializer.BinaryWriter;
                var colorRampStop = (ColorRampItem)any;

                Serialization.WriteVersion(writer, recordVersion);

                var color = colorRampStop.Color;
                Encoder.WriteUInt(writer, color.ToArgb(), false);

                Encoder.WriteDouble(writer, colorRampStop.Position, false);
            },
            static (Deserializer deserializer) =>
            {
                var reader = deserializer.BinaryReader;
                Serialization.ReadAndValidateVersion(reader, recordVersion);

                // C# evaluates arguments left to right, so the color is read before the position,
                // matching the write order above.
                return ColorRampItem.FromColorAndPosition(Color.FromArgb(Decoder.ReadUInt(reader)), Decoder.ReadDouble(reader));
            });
    }
}
