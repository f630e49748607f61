namespace Alrinor.Sprout.Data.ShapeFile.Export
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Data.ShapeFile.Properties;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;

    internal partial class ShapeFileExport
    {
        /// <summary>
        /// Exports one set of lines of the same code and code kind with the polyline writer.
        /// </summary>
        private ExportResult ExportLines(ICatalogOperationUnit catalogOperationUnit, IList<Line> lines, string codeId, CodeKind codeKind)
        {
            return this.Export(typeof(Line), codeId, codeKind, Resources.Line, this.shapeFileExportOptions.DimensionKind == DimensionKind.XY ? ShapeType.PolyLine : ShapeType.PolyLineZ,
                (shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, shapefileHeader, dbaseFileHeader) =>
                    this.Write(catalogOperationUnit, lines, shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, ref shapefileHeader, ref dbaseFileHeader));
        }

        /// <summary>
        /// Exports one set of alignments of the same code and code kind with the polyline writer.
        /// </summary>
        private ExportResult ExportAlignments(IList<Alignment> alignments, string codeId, CodeKind codeKind)
        {
            return this.Export(typeof(Line), codeId, codeKind, Resources.Alignment, this.shapeFileExportOptions.DimensionKind == DimensionKind.XY ? ShapeType.PolyLine : ShapeType.PolyLineZ,
                (shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, shapefileHeader, dbaseFileHeader) =>
                    this.Write(alignments, shapefileWriter, shapeIndexFileWriter, dbaseFileWriter, ref shapefileHeader, ref dbaseFileHeader));
        }
    }
}
