// The small record-writer pieces that the polygon writer of ShapeFileExport.3.cs names: a dBase
// row value (object, as DbaseFileWriter.Write(IEnumerable<object>) takes it), the file extensions
// and dBase header size, polygon records built from the domain objects, the name builder and the
// property filter of point attributes.
global using DbaseField = System.Object;

namespace Alrinor.Sprout.Data.ShapeFile.Export
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Alrinor.Sprout.Data.ShapeFile.DBase;
    using Alrinor.Sprout.Data.ShapeFile.Records;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Utility;

    internal static class FormatVersion
    {
        internal const string ShapefileExtension = Base.ShapeFile.ShapeFileExtension;
        internal const string ShapeIndexFileExtension = Base.ShapeFile.IndexFileExtension;
        internal const string DbaseFileExtension = Base.ShapeFile.DBaseFileExtension;

        /// <summary>The fixed part of a dBase header, before the field descriptors.</summary>
        internal const int DbaseHeaderSize = 32;
    }

    /// <summary>A single-part polygon record through the construction vertices of a feature's shape.</summary>
    internal sealed class PolygonRecord : Records.Polygon
    {
        public PolygonRecord(IFeature feature)
        {
            var vertices = ((feature as IContainsShape)?.Shape?.GetConstructionVertices() ?? Enumerable.Empty<IPoint3>())
                .Select(v => new ShapeFile.Point(v.GetX(), v.GetY())).ToArray();
            this.Points = vertices;
            this.NumPoints = vertices.Length;
            this.NumParts = vertices.Length > 0 ? 1 : 0;
            this.Parts = vertices.Length > 0 ? new[] { 0 } : new int[0];
            this.BoundingBox = new Box
            {
                MinX = vertices.Length > 0 ? vertices.Min(p => p.X) : 0,
                MinY = vertices.Length > 0 ? vertices.Min(p => p.Y) : 0,
                MaxX = vertices.Length > 0 ? vertices.Max(p => p.X) : 0,
                MaxY = vertices.Length > 0 ? vertices.Max(p => p.Y) : 0
            };
        }
    }

    /// <summary>Builds the name column of a point or feature row.</summary>
    internal sealed class NameBuilder
    {
        private readonly StringBuilder builder = new StringBuilder();

        public void ResetBuilder()
        {
            this.builder.Clear();
        }

        public string GetName(object entity)
        {
            this.builder.Append(entity is ITechnicalPoint technicalPoint ? technicalPoint.PointId() : (entity as IFeature)?.FeatureId);
            return this.builder.ToString();
        }
    }

    internal static class ShapeFileRecordExtensions
    {
        private static readonly NameBuilder OptionsNameBuilder = new NameBuilder();

        extension(IShapeFileExportOptions options)
        {
            public NameBuilder NameBuilder => OptionsNameBuilder;
        }

        extension(DbaseFileHeader header)
        {
            public int RecordCount => header.NumRecords;

            public int BytesPerRecord => header.RecordLength;
        }

        /// <summary>Writes the record's content.</summary>
        public static void Write(this EndianAwareBinaryWriter writer, Record record)
        {
            record.Write(writer);
        }

        public static void UpdateBoundingBox(this FileHeader fileHeader, IFeature feature)
        {
            new PolygonRecord(feature).UpdateBoundingBox(ref fileHeader);
        }

        /// <summary>A line whose curve is closed, or an area.</summary>
        public static bool IsClosedFeature(this IFeature feature)
        {
            return feature is IArea || ((feature as IContainsShape)?.Shape as ICurve)?.IsClosed == true;
        }
    }
}
