/*
 * Registers binary encode and decode delegates with the shared Encoder for geodetic, styling, GNSS
 * and imaging value types, each under its own numeric key. Every writer first writes a format
 * version and then writes fields in a fixed order. The stream carries no field names, so the
 * matching reader must consume exactly the same fields in exactly that order. Most readers accept
 * only version 1 through ReadAndValidateVersion, while FeatureStyle, VersionInfo, GNSSDOP,
 * GNSSVelocity and GNSSElevationAzimuth read the version byte themselves and branch to older
 * layouts. Position writes its Quality and CRS as nested objects through the serializer instead of
 * inline.
 */
namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
using System;
using System.ComponentModel.Composition;
using System.IO;
using Cyvovan.Persistence.Serialization;
using Cyvovan.Persistence.Serialization.Delegates;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;

/// <summary>
/// The class is abstract and holds only a static routine, so no instance of it is created.
/// RegisterEncoders has to run before the serializer handles any of these types, because no
/// delegate exists for them until it has been called.
/// </summary>
internal abstract class SerializationDomain
{
  #region Interface

  /// <summary>
  /// Makes one Encoder.Register call per type. Each call passes the numeric key, the CLR type, a
  /// writer lambda that takes the Serializer and the value boxed as object, and a reader lambda
  /// that returns the rebuilt object. Changing a layout means raising the version the writer emits
  /// and keeping a reader branch for every older version that may still be read.
  /// </summary>
  internal static void RegisterEncoders()
  {
    Encoder.Register(
      4106,
      typeof(CoordinateReferenceSystem),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        CoordinateReferenceSystem crs = (CoordinateReferenceSystem)any;
        // Version 1 layout is datum, coordinate system and height kind, one byte each. Each enum
        // is cast to byte, so only values from 0 to 255 come back unchanged.
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteByte(writer, (byte)crs.GeodeticDatum, false);
        Encoder.WriteByte(writer, (byte)crs.CoordinateSystem, false);
        Encoder.WriteByte(writer, (byte)crs.HeightKind, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        // The initializer reads the datum byte and then the coordinate-system byte in textual
        // order, and HeightKind is read afterwards, which matches the write order. Placing the
        // HeightKind read before the others would hand each byte to the wrong property.
        CoordinateReferenceSystem crs = new CoordinateReferenceSystem()
        {
          GeodeticDatum = (GeodeticDatumKind)Decoder.ReadByte(reader),
          CoordinateSystem = (CoordinateSystemKind)Decoder.ReadByte(reader),
        };
        crs.HeightKind = (HeightKind)Decoder.ReadByte(reader);
        return crs;
      });

    Encoder.Register(
      4105,
      typeof(Quality),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        Quality quality = (Quality)any;
        // The mean error and the six Q values are written as seven doubles after the version. The
        // GNSSVelocity encoder further down writes the same seven values in the same order inline,
        // without a version byte, and does not call this delegate.
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteDouble(writer, quality.MeanError, false);
        Encoder.WriteDouble(writer, quality.Q11, false);
        Encoder.WriteDouble(writer, quality.Q12, false);
        Encoder.WriteDouble(writer, quality.Q13, false);
        Encoder.WriteDouble(writer, quality.Q22, false);
        Encoder.WriteDouble(writer, quality.Q23, false);
        Encoder.WriteDouble(writer, quality.Q33, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        // Each property is assigned in its own statement in write order, so every ReadDouble fills
        // the field that was written at the same position.
        var quality = new Quality();
        quality.MeanError = Decoder.ReadDouble(reader);
        quality.Q11 = Decoder.ReadDouble(reader);
        quality.Q12 = Decoder.ReadDouble(reader);
        quality.Q13 = Decoder.ReadDouble(reader);
        quality.Q22 = Decoder.ReadDouble(reader);
        quality.Q23 = Decoder.ReadDouble(reader);
        quality.Q33 = Decoder.ReadDouble(reader);
        return quality;
      });

    Encoder.Register(
      4357,
      typeof(FeatureStyle),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        FeatureStyle featureStyle = (FeatureStyle)any;
        // Version 2 adds LineStyleName after the five version-1 fields. Colors are stored through
        // WriteUInt as their ARGB value and restored with Color.FromArgb. ShadingPattern is stored
        // as an int.
        Serialization.WriteVersion(writer, 2);
        Color color = featureStyle.StrokeColor;
        Encoder.WriteUInt(writer, color.ToArgb(), false);
        Encoder.WriteInt(writer, featureStyle.StrokeThickness, false);
        Encoder.WriteInt(writer, featureStyle.StrokePattern, false);
        color = featureStyle.ShadingColor;
        Encoder.WriteUInt(writer, color.ToArgb(), false);
        Encoder.WriteInt(writer, (int)featureStyle.ShadingPattern, false);
        Encoder.WriteString(writer, featureStyle.LineStyleName, true);
      },
      deserializer =>
      {
        byte version;
        BinaryReader reader = deserializer.BinaryReader;
        // The reader takes the version byte itself instead of calling ReadAndValidateVersion, so
        // it can decode both layouts. The branch it picks decides whether a trailing string is
        // consumed.
        version = Decoder.ReadByte(reader);
        switch (version)
        {
          case 2: 
          {
            // Object-initializer members run in the order they are written, so StrokeColor is read
            // before StrokeThickness, just as the writer emitted them.
            var featureStyle = new FeatureStyle()
            {
              StrokeColor = Color.FromArgb(Decoder.ReadUInt(reader)),
              StrokeThickness = Decoder.ReadInt(reader),
            };
            featureStyle.StrokePattern = Decoder.ReadInt(reader);
            featureStyle.ShadingColor = Color.FromArgb(Decoder.ReadUInt(reader));
            featureStyle.ShadingPattern = (Media.ShadingPattern)Decoder.ReadInt(reader);
            // LineStyleName is the only field added in version 2, and it is read last because the
            // writer appends it last.
            featureStyle.LineStyleName = Decoder.ReadString(reader, true);
            return featureStyle;
          }

          case 1: 
          {
            // Version-1 data ends after ShadingPattern, so LineStyleName keeps whatever the
            // FeatureStyle constructor gives it. For example, a style saved in the version-1
            // layout comes back with its colors, thickness and patterns but with no line style
            // name from the stream.
            var featureStyle = new FeatureStyle();
            featureStyle.StrokeColor = Color.FromArgb(Decoder.ReadUInt(reader));
            featureStyle.StrokeThickness = Decoder.ReadInt(reader);
            featureStyle.StrokePattern = Decoder.ReadInt(reader);
            featureStyle.ShadingColor = Color.FromArgb(Decoder.ReadUInt(reader));
            featureStyle.ShadingPattern = (Media.ShadingPattern)Decoder.ReadInt(reader);
            return featureStyle;
          }

          // Any other version byte, such as 0 or 3, throws InvalidDataException with the shared
          // resource message, and the remaining bytes of the value are left unread.
          default: throw new InvalidDataException(Alrinor.Sprout.Dom.Resources.UnknownSerializationVersion);
        }
      });

    Encoder.Register(
      4358,
      typeof(FeatureStylePicker),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        FeatureStylePicker featureStylePicker = (FeatureStylePicker)any;
        // Five FeatureStyleSource values are written as one byte each, in the order stroke color,
        // stroke thickness, stroke pattern, shading color, shading pattern. The reader assigns
        // them in that same sequence, and each enum has to fit in 0 to 255.
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteByte(writer, (byte)featureStylePicker.StrokeColorSource, false);
        Encoder.WriteByte(writer, (byte)featureStylePicker.StrokeThicknessSource, false);
        Encoder.WriteByte(writer, (byte)featureStylePicker.StrokePatternSource, false);
        Encoder.WriteByte(writer, (byte)featureStylePicker.ShadingColorSource, false);
        Encoder.WriteByte(writer, (byte)featureStylePicker.ShadingPatternSource, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        var featureStylePicker = new FeatureStylePicker();
        featureStylePicker.StrokeColorSource = (FeatureStyleSource)Decoder.ReadByte(reader);
        featureStylePicker.StrokeThicknessSource = (FeatureStyleSource)Decoder.ReadByte(reader);
        featureStylePicker.StrokePatternSource = (FeatureStyleSource)Decoder.ReadByte(reader);
        featureStylePicker.ShadingColorSource = (FeatureStyleSource)Decoder.ReadByte(reader);
        featureStylePicker.ShadingPatternSource = (FeatureStyleSource)Decoder.ReadByte(reader);
        return featureStylePicker;
      });

    Encoder.Register(
      4112,
      typeof(Inclination),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        Inclination inclination = (Inclination)any;
        // Two doubles follow the version: Length, then Cross. The reader's initializer reads them
        // in the same order.
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteDouble(writer, inclination.Length, false);
        Encoder.WriteDouble(writer, inclination.Cross, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new Inclination()
        {
          Length = Decoder.ReadDouble(reader),
          Cross = Decoder.ReadDouble(reader),
        };
      });

    Encoder.Register(
      4115,
      typeof(Offset),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        Offset offset = (Offset)any;
        // Three doubles are written in the order Up, Right, Length. The reader gets Up inside the
        // initializer and the other two afterwards, which keeps the same sequence.
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteDouble(writer, offset.Up, false);
        Encoder.WriteDouble(writer, offset.Right, false);
        Encoder.WriteDouble(writer, offset.Length, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        var offset = new Offset()
        {
          Up = Decoder.ReadDouble(reader),
        };
        offset.Right = Decoder.ReadDouble(reader);
        offset.Length = Decoder.ReadDouble(reader);
        return offset;
      });

    Encoder.Register(
      4117,
      typeof(Position),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        Position position = (Position)any;
        // The layout is X, Y, Z and Undulation as doubles, then the dimension through
        // SerializationGeometry, then Quality and CRS. Those last two are handed to
        // serializer.WriteObject rather than written field by field here.
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteDouble(writer, position.X, false);
        Encoder.WriteDouble(writer, position.Y, false);
        Encoder.WriteDouble(writer, position.Z, false);
        Encoder.WriteDouble(writer, position.Undulation, false);
        SerializationGeometry.WriteDimension(writer, position.Dimension);
        serializer.WriteObject(position.Quality);
        serializer.WriteObject(position.CRS);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        // C# evaluates constructor arguments left to right, so the four ReadDouble calls and then
        // ReadDimension run in the order the writer emitted those values.
        var position = new Position(
          Decoder.ReadDouble(reader),
          Decoder.ReadDouble(reader),
          Decoder.ReadDouble(reader),
          Decoder.ReadDouble(reader),
          SerializationGeometry.ReadDimension(reader));
        // Quality and CRS are read as IQuality and ICoordinateReferenceSystem through the
        // deserializer, in the same order the writer passed them to WriteObject. Swapping these
        // two lines would read the CRS object where the quality object was written.
        position.Quality = deserializer.ReadObject<IQuality>();
        position.CRS = deserializer.ReadObject<ICoordinateReferenceSystem>();
        return position;
      });

    Encoder.Register(
      4124,
      typeof(VersionInfo),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        VersionInfo versionInfo = (VersionInfo)any;
        // Version 3 stores Major and Minor as ints, where older layouts stored them as single
        // bytes. All four numbers come before VersionText.
        Serialization.WriteVersion(writer, 3);
        Encoder.WriteInt(writer, versionInfo.Major, false);
        Encoder.WriteInt(writer, versionInfo.Minor, false);
        Encoder.WriteInt(writer, versionInfo.Revision, false);
        Encoder.WriteInt(writer, versionInfo.Patch, false);
        Encoder.WriteString(writer, versionInfo.VersionText, true);
      },
      deserializer =>
      {
        byte version;
        BinaryReader reader = deserializer.BinaryReader;
        version = Decoder.ReadByte(reader);
        switch (version)
        {
          case 1: 
          {
            VersionInfo versionInfo = new VersionInfo();
            // Version 1 stored Major and Minor as bytes, which widen to int here. No VersionText
            // follows, so that property stays as the constructor sets it. For example, bytes 2 and
            // 5 followed by ints 0 and 7 decode to Major 2, Minor 5, Revision 0 and Patch 7.
            versionInfo.Major = Decoder.ReadByte(reader);
            versionInfo.Minor = (int)Decoder.ReadByte(reader);
            versionInfo.Revision = Decoder.ReadInt(reader);
            versionInfo.Patch = Decoder.ReadInt(reader);
            return versionInfo;
          }

          case 2: 
          {
            // Version 2 uses the same byte-sized Major and Minor and int Revision and Patch as
            // version 1, then appends VersionText.
            VersionInfo versionInfo = new VersionInfo();
            versionInfo.Major = (int)Decoder.ReadByte(reader);
            versionInfo.Minor = (int)Decoder.ReadByte(reader);
            versionInfo.Revision = Decoder.ReadInt(reader);
            versionInfo.Patch = Decoder.ReadInt(reader);
            versionInfo.VersionText = Decoder.ReadString(reader, true);
            return versionInfo;
          }

          case 3: 
          {
            // Version 3 matches what the current writer emits: four ints, then the string.
            VersionInfo versionInfo = new VersionInfo();
            versionInfo.Major = Decoder.ReadInt(reader);
            versionInfo.Minor = Decoder.ReadInt(reader);
            versionInfo.Revision = Decoder.ReadInt(reader);
            versionInfo.Patch = Decoder.ReadInt(reader);
            versionInfo.VersionText = Decoder.ReadString(reader, true);
            return versionInfo;
          }

          default: throw new InvalidDataException(Alrinor.Sprout.Dom.Resources.UnknownSerializationVersion);
        }
      });

    Encoder.Register(
      5121,
      typeof(GNSSDOP),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var dop = (GNSSDOP)any;
        // Version 2 writes five doubles in the order PDOP, HDOP, GDOP, VDOP, TDOP, followed by the
        // Epoch written through SerializationMath.WriteGPSTime.
        Serialization.WriteVersion(writer, 2);
        Encoder.WriteDouble(writer, dop.PDOP, false);
        Encoder.WriteDouble(writer, dop.HDOP, false);
        Encoder.WriteDouble(writer, dop.GDOP, false);
        Encoder.WriteDouble(writer, dop.VDOP, false);
        Encoder.WriteDouble(writer, dop.TDOP, false);
        SerializationMath.WriteGPSTime(writer, dop.Epoch);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        byte version = Decoder.ReadByte(reader);
        switch (version)
        {
          case 1: 
          {
            // Version-1 data carries only the five DOP values, so Epoch keeps the value the
            // GNSSDOP constructor gives it.
            var dop = new GNSSDOP();
            dop.PDOP = Decoder.ReadDouble(reader);
            dop.HDOP = Decoder.ReadDouble(reader);
            dop.GDOP = Decoder.ReadDouble(reader);
            dop.VDOP = Decoder.ReadDouble(reader);
            dop.TDOP = Decoder.ReadDouble(reader);
            return dop;
          }

          case 2: 
          {
            // The initializer reads from top to bottom, so Epoch is read last, after the five
            // doubles, as it was written.
            var dop = new GNSSDOP()
            {
              PDOP = Decoder.ReadDouble(reader),
              HDOP = Decoder.ReadDouble(reader),
              GDOP = Decoder.ReadDouble(reader),
              VDOP = Decoder.ReadDouble(reader),
              TDOP = Decoder.ReadDouble(reader),
              Epoch = SerializationMath.ReadGPSTime(reader),
            };
            return dop;
          }

          // Unknown versions here throw NotSupportedException with a literal message, not the
          // resource-based InvalidDataException that the other versioned readers in this routine
          // throw.
          default: throw new NotSupportedException("Unknown version");
        }
      });

    Encoder.Register(
      5127,
      typeof(GNSSSvInfo),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var info = (GNSSSvInfo)any;
        Serialization.WriteVersion(writer, 1);
        // Three ints are written: the available count, the used count, and the EphemerisUsed enum
        // stored as an int.
        Encoder.WriteInt(writer, info.SvAvailableCount, false);
        Encoder.WriteInt(writer, info.SvUsedCount, false);
        Encoder.WriteInt(writer, (int)info.EphemerisUsed, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        var info = new GNSSSvInfo();
        info.SvAvailableCount = Decoder.ReadInt(reader);
        info.SvUsedCount = Decoder.ReadInt(reader);
        info.EphemerisUsed = (EphemerisKind)Decoder.ReadInt(reader);
        return info;
      });

    Encoder.Register(
      5128,
      typeof(GNSSVelocity),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var velocity = (GNSSVelocity)any;
        // Version 2 writes the three velocity components, then a bool presence flag. The seven
        // quality doubles follow only when Quality is non-null, so a missing quality costs just
        // the flag.
        Serialization.WriteVersion(writer, 2);
        Encoder.WriteDouble(writer, velocity.VelocityNorthing, false);
        Encoder.WriteDouble(writer, velocity.VelocityEasting, false);
        Encoder.WriteDouble(writer, velocity.VelocityUp, false);
        if (velocity.Quality != null)
        {
          // The flag tells the reader whether seven more doubles follow. Without it, a missing
          // quality could not be told apart from the bytes of whatever value comes next in the
          // stream.
          Encoder.WriteBool(writer, true);
          IQuality quality = velocity.Quality;
          Encoder.WriteDouble(writer, quality.MeanError, false);
          Encoder.WriteDouble(writer, quality.Q11, false);
          Encoder.WriteDouble(writer, quality.Q12, false);
          Encoder.WriteDouble(writer, quality.Q13, false);
          Encoder.WriteDouble(writer, quality.Q22, false);
          Encoder.WriteDouble(writer, quality.Q23, false);
          Encoder.WriteDouble(writer, quality.Q33, false);
        }
        else
        {
          Encoder.WriteBool(writer, false);
        }
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        // newInstance is assigned only on the version-2 path. Version 1 returns at once and
        // unknown versions throw, so the final return always has a value.
        GNSSVelocity newInstance;
        byte version = Decoder.ReadByte(reader);
        switch (version)
        {
          // Version-1 records hold only the northing, easting and up velocities, so Quality stays
          // unset. The arguments are evaluated left to right, which matches the write order.
          case 1: return new GNSSVelocity(Decoder.ReadDouble(reader), Decoder.ReadDouble(reader), Decoder.ReadDouble(reader));
          case 2: newInstance = new GNSSVelocity(Decoder.ReadDouble(reader), Decoder.ReadDouble(reader), Decoder.ReadDouble(reader));
            // True means the writer found a non-null Quality. Whatever IQuality implementation was
            // saved, the values are rebuilt here as a concrete Quality object.
            if (Decoder.ReadBool(reader))
            {
              var quality = new Quality();
              quality.MeanError = Decoder.ReadDouble(reader);
              quality.Q11 = Decoder.ReadDouble(reader);
              quality.Q12 = Decoder.ReadDouble(reader);
              quality.Q13 = Decoder.ReadDouble(reader);
              quality.Q22 = Decoder.ReadDouble(reader);
              quality.Q23 = Decoder.ReadDouble(reader);
              quality.Q33 = Decoder.ReadDouble(reader);
              newInstance.Quality = quality;
            }

            break;
          default: throw new InvalidDataException(Alrinor.Sprout.Dom.Resources.UnknownSerializationVersion);
        }

        return newInstance;
      });

    Encoder.Register(
      5129,
      typeof(GNSSFrequency),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var frequency = (GNSSFrequency)any;
        Serialization.WriteVersion(writer, 1);
        // System is stored in one byte and FrequencyBand in an unsigned 16-bit value. A system
        // above 255 or a band above 65535 would not come back unchanged.
        Encoder.WriteByte(writer, (byte)frequency.System, false);
        Encoder.WriteUShort(writer, (ushort)frequency.FrequencyBand, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        // The byte and the ushort are read as constructor arguments, left to right, matching the
        // order the writer emitted them.
        return new GNSSFrequency((SatelliteSystem)Decoder.ReadByte(reader), (FrequencyBand)Decoder.ReadUShort(reader));
      });

    Encoder.Register(
      5140,
      typeof(GNSSSatelliteId),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var satelliteId = (GNSSSatelliteId)any;
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteByte(writer, (byte)satelliteId.System, false);
        // SatelliteNumber is passed to WriteByte without a cast and is read back with ReadByte
        // straight into the constructor, after the system byte.
        Encoder.WriteByte(writer, satelliteId.SatelliteNumber, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSSatelliteId((SatelliteSystem)Decoder.ReadByte(reader), Decoder.ReadByte(reader));
      });

    Encoder.Register(
      5166,
      typeof(GNSSIonoCoefficient),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var coefficient = (GNSSIonoCoefficient)any;
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteDouble(writer, coefficient.Coefficient, false);
        Encoder.WriteDouble(writer, coefficient.CoefficientRms, false);
        // The order is coefficient, RMS, degree, order. The reader passes these positionally to
        // the constructor, so that constructor's parameter order has to follow this write order.
        Encoder.WriteInt(writer, coefficient.Degree, false);
        Encoder.WriteInt(writer, coefficient.Order, false);
      },
      deserializer =>
      {
        BinaryReader reader = (BinaryReader)deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSIonoCoefficient(Decoder.ReadDouble(reader), Decoder.ReadDouble(reader), Decoder.ReadInt(reader), Decoder.ReadInt(reader));
      });

    Encoder.Register(
      5175,
      typeof(GNSSAmbiguityNumeration),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var numeration = (GNSSAmbiguityNumeration)any;
        Serialization.WriteVersion(writer, 1);
        // Four ints are written in a fixed order and read back positionally into the constructor,
        // so any reordering on one side has to be mirrored on the other.
        Encoder.WriteInt(writer, numeration.NumberOfUnknownAmbiguities, false);
        Encoder.WriteInt(writer, numeration.NumberOfFixedAmbiguities, false);
        Encoder.WriteInt(writer, numeration.PossibleNumberOfIndependentFixedAmbiguities, false);
        Encoder.WriteInt(writer, numeration.NumberOfIndependentFixedAmbiguities, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSAmbiguityNumeration(Decoder.ReadInt(reader), Decoder.ReadInt(reader), Decoder.ReadInt(reader), Decoder.ReadInt(reader));
      });

    Encoder.Register(
      5176,
      typeof(GNSSAmbiguityCoverage),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var coverage = (GNSSAmbiguityCoverage)any;
        Serialization.WriteVersion(writer, 1);
        // Four percentage doubles are read back positionally into the GNSSAmbiguityCoverage
        // constructor, in the same order they are written here.
        Encoder.WriteDouble(writer, coverage.PercentageOfFixedAmbiguities, false);
        Encoder.WriteDouble(writer, coverage.PercentageOfNotFixedAmbiguities, false);
        Encoder.WriteDouble(writer, coverage.PercentageOfNotFixedAmbiguitiesWithContradiction, false);
        Encoder.WriteDouble(writer, coverage.PercentageOfNotFixedAmbiguitiesBecasueOfMissingPhase, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSAmbiguityCoverage(Decoder.ReadDouble(reader), Decoder.ReadDouble(reader), Decoder.ReadDouble(reader), Decoder.ReadDouble(reader));
      });

    Encoder.Register(
      5174,
      typeof(GNSSAmbiguityStatus),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var status = (GNSSAmbiguityStatus)any;
        Serialization.WriteVersion(writer, 1);
        // The layout is the start epoch as GPS time, a TimeSpan validity, the fix kind as a byte,
        // and the ambiguity value as a double. The reader builds its constructor arguments in that
        // order.
        SerializationMath.WriteGPSTime(writer, status.StartEpoch);
        Encoder.WriteTimeSpan(writer, status.Validity, false);
        Encoder.WriteByte(writer, (byte)status.AmbiguityFixKind, false);
        Encoder.WriteDouble(writer, status.AmbiguityValue, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSAmbiguityStatus(SerializationMath.ReadGPSTime(reader), Decoder.ReadTimeSpan(reader), (AmbiguityFixKind)Decoder.ReadByte(reader), Decoder.ReadDouble(reader));
      });

    Encoder.Register(
      5177,
      typeof(GNSSCycleSlip),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var slip = (GNSSCycleSlip)any;
        Serialization.WriteVersion(writer, 1);
        // The layout is the epoch, then the flag as one byte, then the slip value as a double.
        SerializationMath.WriteGPSTime(writer, slip.Epoch);
        Encoder.WriteByte(writer, (byte)slip.CycleSlipFlag, false);
        Encoder.WriteDouble(writer, slip.CycleSlipValue, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSCycleSlip(SerializationMath.ReadGPSTime(reader), (CycleSlipFlag)Decoder.ReadByte(reader), Decoder.ReadDouble(reader));
      });

    Encoder.Register(
      5178,
      typeof(GNSSTrackingStatus),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var status = (GNSSTrackingStatus)any;
        Serialization.WriteVersion(writer, 1);
        // The tracking status begins with the same start-epoch and validity pair as the ambiguity
        // status and the exclusion window, followed by one status byte.
        SerializationMath.WriteGPSTime(writer, status.StartEpoch);
        Encoder.WriteTimeSpan(writer, status.Validity, false);
        Encoder.WriteByte(writer, (byte)status.Status, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSTrackingStatus(SerializationMath.ReadGPSTime(reader), Decoder.ReadTimeSpan(reader), (TrackingStatus)Decoder.ReadByte(reader));
      });

    Encoder.Register(
      5179,
      typeof(GNSSElevationAzimuth),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var elevAzi = (GNSSElevationAzimuth)any;
        // Version 2 inserts the Status byte between the epoch and the two angles.
        Serialization.WriteVersion(writer, 2);
        SerializationMath.WriteGPSTime(writer, elevAzi.Epoch);
        Encoder.WriteByte(writer, (byte)elevAzi.Status, false);
        Encoder.WriteDouble(writer, elevAzi.Elevation, false);
        Encoder.WriteDouble(writer, elevAzi.Azimuth, false);
      },
      deserializer =>
      {
        BinaryReader reader = (BinaryReader)deserializer.BinaryReader;
        byte version = Decoder.ReadByte(reader);
        switch (version)
        {
          // Version-1 records carry no visibility, so they are treated as Visible.
          case 1: return new GNSSElevationAzimuth(SerializationMath.ReadGPSTime(reader), GNSSElevationAzimuth.Visibility.Visible, Decoder.ReadDouble(reader), Decoder.ReadDouble(reader));
          // Version 2 reads the status byte in the slot between the epoch and the elevation,
          // mirroring the writer, and then reads elevation and azimuth.
          case 2: return new GNSSElevationAzimuth(SerializationMath.ReadGPSTime(reader), (GNSSElevationAzimuth.Visibility)Decoder.ReadByte(reader), Decoder.ReadDouble(reader), Decoder.ReadDouble(reader));
          default: throw new InvalidDataException(Resources.UnknownSerializationVersion);
        }
      });

    Encoder.Register(
      5180,
      typeof(GNSSObservationNumeration),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var numeration = (GNSSObservationNumeration)any;
        Serialization.WriteVersion(writer, 1);
        // The used count is written before the available count, and the reader passes them to the
        // constructor in that order.
        Encoder.WriteInt(writer, numeration.NumberOfUsedObservations, false);
        Encoder.WriteInt(writer, numeration.NumberOfAvailableObservations, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSObservationNumeration(Decoder.ReadInt(reader), Decoder.ReadInt(reader));
      });

    Encoder.Register(
      5181,
      typeof(GNSSObservable),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = (BinaryWriter)serializer.BinaryWriter;
        var observable = (GNSSObservable)any;
        Serialization.WriteVersion(writer, 1);
        // The frequency band is written first as a ushort, then the observable kind as a byte. The
        // reader decodes them in the same order.
        Encoder.WriteUShort(writer, (ushort)observable.FrequencyBand, false);
        Encoder.WriteByte(writer, (byte)observable.Observable, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSObservable((FrequencyBand)Decoder.ReadUShort(reader), (ObservableKind)Decoder.ReadByte(reader));
      });

    Encoder.Register(
      5182,
      typeof(GNSSResidual),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var residual = (GNSSResidual)any;
        Serialization.WriteVersion(writer, 1);
        // Only the epoch and a single double residual value are stored.
        SerializationMath.WriteGPSTime(writer, residual.Epoch);
        Encoder.WriteDouble(writer, residual.ResidualValue, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSResidual(SerializationMath.ReadGPSTime(reader), Decoder.ReadDouble(reader));
      });

    Encoder.Register(
      5186,
      typeof(GNSSExclusionWindow),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var window = (GNSSExclusionWindow)any;
        Serialization.WriteVersion(writer, 1);
        // Only the start epoch and the validity span are stored. The reader passes them to the
        // constructor in that order.
        SerializationMath.WriteGPSTime(writer, window.StartEpoch);
        Encoder.WriteTimeSpan(writer, window.Validity, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new GNSSExclusionWindow(SerializationMath.ReadGPSTime(reader), Decoder.ReadTimeSpan(reader));
      });

    Encoder.Register(
      4881,
      typeof(ImageTileId),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var featureId = (ImageTileId)any;
        Serialization.WriteVersion(writer, 1);
        // Three ints are written: Level, X, Y. The reader passes them positionally to the
        // ImageTileId constructor.
        Encoder.WriteInt(writer, featureId.Level, false);
        Encoder.WriteInt(writer, featureId.X, false);
        Encoder.WriteInt(writer, featureId.Y, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new ImageTileId(Decoder.ReadInt(reader), Decoder.ReadInt(reader), Decoder.ReadInt(reader));
      });

    Encoder.Register(
      4882,
      typeof(ImageFeature),
      (Serializer serializer, object any) =>
      {
        BinaryWriter writer = serializer.BinaryWriter;
        var imageFeature = (ImageFeature)any;
        Serialization.WriteVersion(writer, 1);
        Encoder.WriteInt(writer, imageFeature.KeyPointId, false);
        // Only the X and Y of Position are stored, after KeyPointId. The reader hands the int and
        // the two doubles to the ImageFeature constructor in that order.
        Encoder.WriteDouble(writer, imageFeature.Position.X, false);
        Encoder.WriteDouble(writer, imageFeature.Position.Y, false);
      },
      deserializer =>
      {
        BinaryReader reader = deserializer.BinaryReader;
        Serialization.ReadAndValidateVersion(reader, 1);
        return new ImageFeature(Decoder.ReadInt(reader), Decoder.ReadDouble(reader), Decoder.ReadDouble(reader));
      });
  }

  #endregion
}
}
