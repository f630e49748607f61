/*
 * Reads NILIM XML documents from a path or stream and wraps them in version-specific importers.
 * Load asks NilimXmlFileImport to detect the version from the stream, maps that version to a
 * serializable type, and deserializes the XML into an object of that type. Open then tests the
 * object's runtime type against four known root types and wraps it in NilimXml40FileImport or
 * NilimXml41FileImport, and Import on the base forwards to whichever of those two the instance is.
 * The class also holds shared static geodetic definitions: two ellipsoids, a table of named
 * vertical datum offsets and nineteen transverse Mercator projections, plus a per-instance
 * dictionary of CRS entries keyed by string.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.NilimXml.Import;
using Alrinor.Sprout.Data.NilimXml.Import.Version40;
using Alrinor.Sprout.Data.NilimXml.Import.Version41;
using Alrinor.Sprout.Data.NilimXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Math.Units;

#endregion

namespace Alrinor.Sprout.Data.NilimXml.Base
{
  /// <summary>
  /// Base type of the version-specific importers: Open returns NilimXml40FileImport and
  /// NilimXml41FileImport instances typed as NilimXmlFile, and Import casts this back to those
  /// types. The static fields are shared by every instance, and only the CRS dictionary belongs to
  /// one instance. All nineteen projections use scale 0.9999, zero false easting and northing and a
  /// six-degree zone width, and differ only in Lambda0 and Phi0. Keys of the vertical datum offset
  /// table are matched by the default case-sensitive string comparer, so lookups must use the exact
  /// text, brackets included.
  /// </summary>
  internal class NilimXmlFile : INilimXmlFile
  {
    #region constants

    /// <summary>
    /// The exporter version.
    /// </summary>
    internal const int ExporterVersion = 1;

    /// <summary>
    /// The filename extension.
    /// </summary>
    internal const string FileExtension = ".xml";

    /// <summary>
    /// The importer version.
    /// </summary>
    internal const int ImporterVersion = 1;

    /// <summary>
    /// The internal name of this <see cref="IDataExchangeFile"/>.
    /// </summary>
    internal const string NameInternal = "NilimXml";

    #endregion

    #region protected fields

    /// <summary>
    /// The Bessel 1841 ellipsoid.
    /// </summary>
    protected internal static readonly IEllipsoid Bessel1841Ellipsoid = new Ellipsoid
    {
      Name = "Atsuta Meridan",
      SemiMajorAxis = 6377397.155,
      Flattening = 0.003342773182174806
    };

    /// <summary>
    /// The GRS80 ellipsoid.
    /// </summary>
    protected internal static readonly IEllipsoid GRS80Ellipsoid = new Ellipsoid
    {
      Name = "GRS80",
      SemiMajorAxis = 6378137.0,
      Flattening = 0.00335281068118231900
    };

    /// <summary>
    /// The predefined vertical datum offsets.
    /// </summary>
    protected internal static readonly IDictionary<string, double> PredefinedVerticalDatumOffsets = new Dictionary<string, double>
    {
        { "Tokyo Datum [Mean sea level]", 0.0 },
        { "Tokyo Datum [Tokyo BM 2000]", -0.8745 },
        { "[JGD2000] Tokyo Datum [Tokyo BM 2000]", -0.8745 },
        { "Tokyo Datum [Tokyo BM 1990]", -0.8402 },
        { "Old Vertical Geodesic System [Mean sea level]", -1.300 },
        { "JGD2000 [Tokyo BM 2000]", 0.113 },
        { "JGD2011 [Based by sea level]", 84.371 }
    };

    /// <summary>
    /// The projection I.
    /// </summary>
    protected internal static readonly IProjection Projection01 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_I,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 129.5.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 33.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection II.
    /// </summary>
    protected internal static readonly IProjection Projection02 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_II,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 131.0.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 33.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection III.
    /// </summary>
    protected internal static readonly IProjection Projection03 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_III,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 132.1666666666667.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 36.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection IV.
    /// </summary>
    protected internal static readonly IProjection Projection04 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_IV,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 133.5.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 33.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection V.
    /// </summary>
    protected internal static readonly IProjection Projection05 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_V,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 134.3333333333333.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 36.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection VI.
    /// </summary>
    protected internal static readonly IProjection Projection06 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_VI,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 136.0.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 36.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection VII.
    /// </summary>
    protected internal static readonly IProjection Projection07 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_VII,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 137.1666666666667.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 36.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection VIII.
    /// </summary>
    protected internal static readonly IProjection Projection08 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_VIII,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 138.5.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 36.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection IX.
    /// </summary>
    protected internal static readonly IProjection Projection09 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_IX,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 139.8333333333333.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 36.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection X.
    /// </summary>
    protected internal static readonly IProjection Projection10 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_X,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 140.8333333333333.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 40.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XI.
    /// </summary>
    protected internal static readonly IProjection Projection11 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XI,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 140.25.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 44.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XII.
    /// </summary>
    protected internal static readonly IProjection Projection12 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XII,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 142.25.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 44.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XIII.
    /// </summary>
    protected internal static readonly IProjection Projection13 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XIII,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 144.25.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 44.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XIV.
    /// </summary>
    protected internal static readonly IProjection Projection14 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XIV,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 142.0.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 26.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XV.
    /// </summary>
    protected internal static readonly IProjection Projection15 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XV,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 127.5.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 26.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XVI.
    /// </summary>
    protected internal static readonly IProjection Projection16 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XVI,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 124.0.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 26.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XVII.
    /// </summary>
    protected internal static readonly IProjection Projection17 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XVII,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 131.0.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 26.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XVIII.
    /// </summary>
    protected internal static readonly IProjection Projection18 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XVIII,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 136.0.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 20.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    /// <summary>
    /// The projection XIX.
    /// </summary>
    protected internal static readonly IProjection Projection19 = new Projection
    {
      Name = Resources.Japan_Plane_Rectangular_CS_XIX,
      ProjectionParam = new TransverseMercator
      {
        FalseE = 0.0,
        FalseN = 0.0,
        Lambda0 = 154.0.ToAngle(AngularUnit.DecimalDegrees),
        Phi0 = 26.0.ToAngle(AngularUnit.DecimalDegrees),
        Scale = 0.9999,
        ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
      }
    };

    #endregion

    #region private fields

    /// <summary>
    /// <see cref="CoordinateReferenceSystem"/> information.
    /// </summary>
    private readonly IDictionary<string, CRSInfo> ch;

    #endregion

    #region public methods

    /// <summary>
    /// Returns the deserialized document, or null when no version can be detected or the detected
    /// version maps to no type. The serializer reads from wherever the stream stands after
    /// TryGetVersion has read it, so both calls depend on one shared stream position.
    /// </summary>
    public static object Load( Stream stream )
    {
      //
      // if stream is null throw an exception
      //
      if ( stream == null )
      {
        // The resource string is passed as the parameter name of the exception, and the check runs
        // before anything is read.
        throw new ArgumentNullException( Strings.UICR_00191 );
      }

      //
      // try to get the version information
      //
      VersionInfo outVersionInfo;
      // A false result means an unrecognized document. It falls through to the null return below
      // and raises no exception.
      if ( NilimXmlFileImport.TryGetVersion( stream, out outVersionInfo ) )
      {
        //
        // get the type for the version information
        //
        Type dataType = GetType( outVersionInfo );

        //
        // if we have a type clarified, de-serialize otherwise return null
        //
        if ( dataType != null )
        {
          //
          // create an XML serializer for the type
          //
          XmlSerializer serializer = new XmlSerializer( dataType );

          //
          // create a reader for the stream
          //
          XmlReader reader = XmlReader.Create( stream );

          //
          // de-serialize the object
          //
          object current = serializer.Deserialize( reader );

          // The result is returned as object, and callers such as Open pick the importer by
          // testing its runtime type.
          return current;
        }
      }

      // Two cases reach this line: TryGetVersion failed, or GetType returned null for the detected
      // version.
      return null;
    }

    /// <summary>
    /// Checks the path, opens the file read-only and delegates to the stream overload.
    /// </summary>
    public static object Load( string fileName )
    {
      //
      // if filename is null or empty throw an exception
      //
      if ( string.IsNullOrEmpty( fileName ) )
      {
        // An empty string is rejected here too, with ArgumentNullException rather than
        // ArgumentException.
        throw new ArgumentNullException( Strings.UICR_00192 );
      }

      //
      // if file does not exist throw an exception
      //
      if ( !System.IO.File.Exists( fileName ) )
      {
        // A missing file is reported before any handle is opened, so no stream needs disposing on
        // this path.
        throw new ArgumentException( Strings.UICR_00191, Strings.UICR_00192 );
      }

      //
      // open the file and load it
      //
      using ( FileStream stream = System.IO.File.OpenRead( fileName ) )
      {
        // Deserialization completes inside this call, so the returned object no longer needs the
        // file stream that the using block closes.
        object data = Load( stream );

        // Null is passed through unchanged when the stream overload could not recognize the file.
        return data;
      }
    }

    /// <summary>
    /// Validates the path the same way as Load(string), then hands both the open stream and the
    /// path to the stream overload.
    /// </summary>
    public static NilimXmlFile Open( string fileName )
    {
      //
      // if file name is null or empty
      //
      if ( string.IsNullOrEmpty( fileName ) )
      {
        // A null or empty path stops here, before the existence check, because File.Exists would
        // only return false for it.
        throw new ArgumentNullException( Strings.UICR_00191 );
      }

      //
      // if file does not exist throw an exception
      //
      if ( !System.IO.File.Exists( fileName ) )
      {
        // A nonexistent path fails with ArgumentException before any stream is opened.
        throw new ArgumentException( Strings.UICR_00192, Strings.UICR_00191 );
      }

      //
      // open file
      //
      using ( FileStream file = System.IO.File.OpenRead( fileName ) )
      {
        // The path is passed on as the name the importer receives, and the file handle is released
        // once the importer has been built.
        NilimXmlFile result = Open( file, fileName );

        return result;
      }
    }

    /// <summary>
    /// The caller keeps ownership of inputStream, because this method never disposes it. A name is
    /// required even though it is used only in the importer constructors.
    /// </summary>
    public static NilimXmlFile Open( Stream inputStream, string fileName )
    {
      //
      // if input stream is null throw an exception
      //
      if ( inputStream == null )
      {
        // A null stream is rejected here, before Load would reject it with a different message.
        throw new ArgumentNullException( Strings.UICR_00193 );
      }

      //
      // if file name is empty throw an exception
      //
      if ( string.IsNullOrEmpty( fileName ) )
      {
        // An empty name is rejected as well as a null one, and the check runs before any reading.
        throw new ArgumentNullException( Strings.UICR_00194 );
      }

      //
      // load the file and dispatch on the supported NILIM XML version
      //
      object data = Load( inputStream );

      // The casts are tried in a fixed order and the first match wins. A null from Load fails all
      // four and reaches the final null return.
      V40.TSFormControlData nilimXml40 = data as V40.TSFormControlData;
      if ( nilimXml40 != null )
      {
        // A version 4.0 control document goes to the 4.0 importer.
        return new NilimXml40FileImport( nilimXml40, fileName );
      }

      // RoadGM version 1.0 documents share the 4.0 importer through its constructor overload.
      RoadGM.V10.RoadGmxml nilimXml10 = data as RoadGM.V10.RoadGmxml;
      if ( nilimXml10 != null )
      {
        return new NilimXml40FileImport( nilimXml10, fileName );
      }

      // The version 4.1 control document is tested only after both 4.0-family types have failed.
      V41.TSFormControlData nilimXml41 = data as V41.TSFormControlData;
      if ( nilimXml41 != null )
      {
        // The 4.1 importer is returned for V41.TSFormControlData.
        return new NilimXml41FileImport( nilimXml41, fileName );
      }

      // RoadGM version 1.1 is the last type checked, and it pairs with the 4.1 importer.
      RoadGM.V11.RoadGmxml nilimXml11 = data as RoadGM.V11.RoadGmxml;
      if ( nilimXml11 != null )
      {
        // Example: a RoadGM.V11.RoadGmxml object fails the three earlier casts and ends here.
        return new NilimXml41FileImport( nilimXml11, fileName );
      }

      // Reached when Load produced null or an object of any type other than the four checked
      // above.
      return null;
    }

    /// <summary>
    /// Virtual, so a derived importer can supply its own export. This base body builds no result.
    /// </summary>
    public virtual ExportResult Export( DataContext dataContext )
    {
      return null;
    }

    /// <summary>
    /// Forwards to the importer matching this instance's runtime type. A null context returns null
    /// instead of throwing.
    /// </summary>
    public virtual ImportResult Import( DataContext dataContext )
    {
      //
      // if data context is null there is nothing to import
      //
      if ( dataContext == null )
      {
        // No exception is raised here, so callers must treat a null result as "nothing imported".
        return null;
      }

      // dispatch depending on version
      NilimXml40FileImport fileImport40 = this as NilimXml40FileImport;
      // The 4.0 importer is tested first, and its Import is called through the derived static
      // type.
      if ( fileImport40 != null )
      {
        return fileImport40.Import( dataContext );
      }

      // The 4.1 importer is tested only when the 4.0 cast has failed.
      NilimXml41FileImport fileImport41 = this as NilimXml41FileImport;
      if ( fileImport41 != null )
      {
        return fileImport41.Import( dataContext );
      }

      // An instance of neither importer type, such as a plain NilimXmlFile, imports nothing.
      return null;
    }

    #endregion

    /// <summary>
    /// Returns the live dictionary rather than a copy, so entries that callers add or remove change
    /// this instance's state.
    /// </summary>
    protected internal IDictionary<string, CRSInfo> CoordinateReferenceSystems
    {
      get
      {
        // The dictionary is never null, because the constructor always assigns it.
        return this.ch;
      }
    }

    /// <summary>
    /// The readonly dictionary can be assigned only in a constructor, and this is the only
    /// constructor, so every instance starts with an empty map.
    /// </summary>
    public NilimXmlFile() : base()
    {
      //
      // initialize internal dictionary
      //
      this.ch = new Dictionary<string, CRSInfo>();
    }

    /// <summary>
    /// Delegates the mapping from version to serializable type entirely to NilimXmlFileImport. A
    /// null result here makes Load return null.
    /// </summary>
    internal static Type GetType( VersionInfo versionInfo )
    {
      return NilimXmlFileImport.GetType( versionInfo );
    }

    #region nested

    /// <summary>
    /// Being a struct, a CRSInfo read from the dictionary is a copy. Changing its properties does
    /// not change the stored entry unless the value is written back under its key.
    /// </summary>
    protected internal struct CRSInfo
    {
      #region public fields

      /// <summary>
      /// The default value has a null reference system, a null transformation set and an offset of
      /// 0.0, so it equals any CRSInfo built without setting a field.
      /// </summary>
      public static readonly CRSInfo Undefined = default;

      #endregion

      #region private fields

      /// <summary>
      /// Holds the CoordinateReferenceSystem property. It is null until set.
      /// </summary>
      private CoordinateReferenceSystem ci;
      /// <summary>
      /// Holds the TransformationSet property. It is null until set.
      /// </summary>
      private ITransformationSet cj;
      /// <summary>
      /// Holds the VerticalDatumOffset property. An unset offset reads 0.0, the same as the first
      /// entry of the offset table, so an unset offset and that entry cannot be told apart.
      /// </summary>
      private double ck;

      #endregion

      #region public properties

      /// <summary>
      /// A plain get and set over ci with no validation, so null may be stored.
      /// </summary>
      public CoordinateReferenceSystem CoordinateReferenceSystem
      {
        get
        {
          return this.ci;
        }
        set
        {
          this.ci = value;
        }
      }

      /// <summary>
      /// A plain get and set over cj, with no validation.
      /// </summary>
      public ITransformationSet TransformationSet
      {
        get
        {
          return this.cj;
        }
        set
        {
          this.cj = value;
        }
      }

      /// <summary>
      /// A plain get and set over ck. Any double is accepted, including negative values like
      /// several in the offset table.
      /// </summary>
      public double VerticalDatumOffset
      {
        get
        {
          return this.ck;
        }
        set
        {
          this.ck = value;
        }
      }

      #endregion
    }

    #endregion
  }
}
