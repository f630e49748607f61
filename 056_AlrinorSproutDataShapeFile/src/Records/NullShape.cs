using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
  [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
  internal sealed class NullShape : Record
  {
    /// <summary>
    /// Gets a value indicating which shape the record represents.
    /// </summary>
    /// <value>
    /// A <see cref="ShapeType"/> that indicates what type of shape the record represents
    /// </value>
    public override ShapeType ShapeType
    {
      // A null shape is just its type code, with no box or coordinates.
      get { return ShapeType.NullShape; }
    }

    public override IPoint3 GetLabelPosition()
    {
      // An empty record has no geometry, so the origin is returned as a placeholder.
      return new Point3(0d, 0d);
    }

    public override int GetRequiredContentLength()
    {
      // The -1 sets this record apart from ones whose content length is computed.
      return -1;
    }

    /// <summary>
    /// Left empty so that a null shape never widens the file's bounding box.
    /// </summary>
    public override void UpdateBoundingBox(ref FileHeader fileHeader)
    {
    }

    /// <summary>
    /// Writes the data for the current record to the underlying stream.
    /// </summary>
    /// <param name="binaryWriter">The BinaryWriter used for writing the record.</param>
    public override void Write(BinaryWriter binaryWriter)
    {
      if (binaryWriter == null)
      {
        throw new ArgumentNullException(Resources.Error.BinaryWriterCannotBeNull);
      }

      // Only the four-byte type code is written, which is the whole content of the record.
      binaryWriter.Write((int)ShapeType);
    }
  }
}
