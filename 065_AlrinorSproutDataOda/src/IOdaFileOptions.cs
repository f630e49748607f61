using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Extensions;
namespace Alrinor.Sprout.Data.Oda
{
  /// <summary>
  /// The settings of a ODA file.
  /// </summary>
  [MetadataType(typeof(OdaFileOptionsMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
  public interface IOdaFileOptions : IMetadataProvider, IEquatable<IOdaFileOptions>
  {

    /// <summary>
    /// Kind of descriptive name for the geodetic reference datum.
    /// </summary>
    /// <note>Examples: WGS84, SIRGAS2000, WebMercator</note>
    GeodeticDatumKind Datum { get; set; }

    /// <summary>
    /// The geo-referenced coordinate system.
    /// </summary>
    CoordinateSystemKind CoordinateSystem { get; set; }

    /// <summary>
    /// The height kind that the reference surface uses.
    /// </summary>
    HeightKind HeightKind { get; set; }

    /// <summary>
    /// <para>
    /// Explode all block references (INSERTs).
    /// </para>
    /// </summary>
    bool ExplodeBlockReferences { get; set; }
  }
}
