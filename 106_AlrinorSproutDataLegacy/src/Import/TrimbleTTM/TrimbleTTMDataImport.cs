/*
 * Reads a binary TTM terrain file into a TIN surface and stores it in the data context's catalog.
 * CheckFile only gathers the file name, size and last write time for display. Import reads the
 * header, then seeks to the vertex block and the triangle block at the offsets the header gives,
 * and decodes records whose field widths also come from the header. The mesh is deduplicated,
 * given normals, wrapped in a Surface and put into the catalog. An audit entry is written only
 * after that put succeeds, and failures while reading or storing are recorded on the returned
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using LNS = Alrinor.Sprout.Data.Legacy.Properties.Resources;

namespace Alrinor.Sprout.Data.Legacy.Import.TrimbleTTM
{
    [SproutDataImport("TrimbleTTM", 1)]
    internal sealed class TrimbleTTMDataImport : IDataImport
    {
        /// <summary>
        ///     Logger for this class
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        
        /// <inheritdoc />
        public string[] DependentFileExtensions => null;

        /// <inheritdoc />
        public string DisplayName => LNS.DataFormat_TrimbleTTM;

        /// <inheritdoc />
        public string Name => "TrimbleTTM";

        /// <inheritdoc />
        public int OrderIndex => 105;

        /// <inheritdoc />
        public SupportedFileType[] SupportedFileTypes => new[]
        {
            new SupportedFileType(
                LNS.SupportedFileTypeTrimbleTTM_Name,
                true,
                "*.ttm")
        };

        /// <inheritdoc />
        public bool SupportsMultithreading => false;

        /// <inheritdoc />
        public CheckFileResult CheckFile(string fullPath)
        {
            Dictionary<string, string> fileDetails = null;
            // A null or empty path throws, but a path that does not exist still yields a result,
            // just with null FileDetails.
            if (string.IsNullOrEmpty(fullPath))
            {
                throw new ArgumentNullException(nameof(fullPath));
            }

            if (File.Exists(fullPath))
            {
                var fileInfo = new FileInfo(fullPath);
                fileDetails = new Dictionary<string, string>
                {
                    { FileDetailKeys.Name, Path.GetFileName(fullPath) },
                    { FileDetailKeys.Size, FileSizeConverter.ToDisplayString(fileInfo.Length) },
                    {
                        FileDetailKeys.LastWriteTime,
                        DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)
                    }
                };
            }

            return new CheckFileResult(this, DisplayName)
            {
                FileDetails = fileDetails,
            };
        }

        /// <inheritdoc />
        public ImportResult Import(string fileName, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // fileName is not checked here; if it is null or cannot be opened, File.OpenRead
            // throws inside the try and the error ends up on result.Exception.
            var dataSource = new DataSource
            {
                Name = Path.GetFileName(fileName),
                OriginalFilename = fileName,
                DataFormat = "TrimbleTTM",
            };

            ImportResult result = new ImportResult
            {
                DataSource = dataSource
            };

            try
            {
                using (var fileReader = File.OpenRead(fileName))
                {
                    using (var binaryReader = new BinaryReader(fileReader))
                    {
                        var header =
                            Alrinor.Sprout.Data.Legacy.Models.TrimbleTTM.Header.Read(binaryReader);
                        // A missing header or zero vertex or triangle counts skip the import
                        // silently, so HasDataImported stays false and no audit entry is written.
                        if (header != null && header.NumberOfVertices > 0 && header.NumberOfTriangles > 0)
                        {
                            binaryReader.BaseStream.Position = header.StartOffsetOfVertices;
                            var vertices = new List<IPoint3>();
                            double northingOffset = header.NorthingOffsetValue;
                            byte vertexCoordinateSize = header.VertexCoordinateSize;
                            double eastingOffset = header.EastingOffsetValue;
                            byte vertexValuesSize = header.VertexValueSize;
                            // Vertex records are read back to back from StartOffsetOfVertices: two
                            // coordinates of VertexCoordinateSize bytes and one value of
                            // VertexValueSize bytes. With sizes 8 and 4, each record is 20 bytes.
                            // A file that ends early throws EndOfStreamException, which the catch
                            // records.
                            while (vertices.Count < header.NumberOfVertices)
                            {
                                // The first coordinate gets the northing offset and the second the
                                // easting offset; the third value gets offset 0, so it is read as
                                // stored.
                                vertices.Add(new Point3(
                                    ReadDouble(binaryReader, vertexCoordinateSize, northingOffset),
                                    ReadDouble(binaryReader, vertexCoordinateSize, eastingOffset),
                                    ReadDouble(binaryReader, vertexValuesSize, 0),
                                    DimensionKind.XYZ));
                            }

                            binaryReader.BaseStream.Position = header.StartOffsetOfTriangles;
                            var triangles = new List<IndexedTriangle>();
                            var vertexNumberSize = header.VertexNumberSize;
                            // Each triangle's indices are checked against the finished vertex
                            // list, so the vertex block must be fully read before this loop runs.
                            while (triangles.Count < header.NumberOfTriangles)
                            {
                                triangles.Add(new IndexedTriangle(
                                    ReadVertexIndex(binaryReader, vertexNumberSize, vertices.Count),
                                    ReadVertexIndex(binaryReader, vertexNumberSize, vertices.Count),
                                    ReadVertexIndex(binaryReader, vertexNumberSize, vertices.Count)));
                                // After its three vertex indices, each triangle record has three
                                // more fields of TriangleNumberSize bytes that are skipped rather
                                // than read. With a size of 4, that skips 12 bytes, so the next
                                // read starts at the next record.
                                binaryReader.BaseStream.Position += header.TriangleNumberSize * 3;
                            }

                            var trimbleTTMMesh = new TinMesh(DimensionKind.XYZ);
                            trimbleTTMMesh.Add(vertices, triangles);

                            var newSurface = new Surface();
                            newSurface.Shape = trimbleTTMMesh;
                            newSurface.FeatureId = header.DTMModelInternalName;
                            newSurface.DataSource = dataSource;
                            // Duplicate faces are removed before normals are calculated, so
                            // normals are computed only from the remaining faces. The method comes
                            // from the surface's own NormalCalculationMethod setting.
                            trimbleTTMMesh.RemoveDuplicatedFaces();
                            var normalCalculationMethod = newSurface.NormalCalculationMethod;
                            trimbleTTMMesh.CalculateNormals(normalCalculationMethod);

                            // The write unit is disposed in the finally even if Put throws; that
                            // exception then reaches the outer catch, leaving HasDataImported
                            // false.
                            var dataContextWriteUnit = context.Catalog.BeginReadWrite();
                            try
                            {
                                dataContextWriteUnit.Put<Surface>(newSurface);
                                result.HasDataImported = true;
                            }
                            finally
                            {
                                if (dataContextWriteUnit != null)
                                {
                                    dataContextWriteUnit.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are stored on the result instead of being rethrown, so callers must
                // inspect result.Exception to detect a failed import.
                result.Exception = ex;

                if (result.DataSource == null)
                {
                    dataSource = new DataSource
                    {
                        Name = Path.GetFileName(fileName),
                        OriginalFilename = fileName,
                        DataFormat = "TrimbleTTM"
                    };

                    result.DataSource = dataSource;
                }
            }
            finally
            {
                ((ICatalogOperationUnitProvider)context.Catalog).Gatherer = null;
            }

            // Returning here skips the audit log, so only imports that actually put a surface into
            // the catalog are audited.
            if (!result.HasDataImported)
            {
                return result;
            }

            ImportResult.CreateAuditLogEntry(context.Catalog, result);

            return result;
        }

        private static double ReadDouble(object binaryReader, byte size, double offsetValue)
        {
            double num;

            // A size of 4 reads a single-precision float and widens it. Any other size, including
            // invalid ones, reads an 8-byte double.
            switch (size)
            {
                case 4:
                    num = ((BinaryReader)binaryReader).ReadSingle();
                    break;

                default:
                    num = ((BinaryReader)binaryReader).ReadDouble();
                    break;
            }

            // NaN acts as a "no offset" marker. Any other offset is added, so a stored 12.5 with
            // an offset of 1000 becomes 1012.5.
            if (!double.IsNaN(offsetValue))
            {
                num += offsetValue;
            }

            return num;
        }

        private static int ReadVertexIndex(BinaryReader binaryReader, byte size, int vertexCount)
        {
            // Passing -1 as the offset converts the stored index to a zero-based one: a stored 1
            // becomes 0, and a stored value equal to the vertex count becomes the last valid
            // index.
            var index = ReadInt(binaryReader, size, -1);
            // The int.MinValue that ReadInt returns for unsupported sizes is negative, so it fails
            // this check just like an out-of-range index does.
            if (index < 0 || index >= vertexCount)
            {
                throw new InvalidDataException("Triangle vertex index is outside the vertex list.");
            }

            return index;
        }

        private static int ReadInt(object binaryReader, byte size, int offsetValue)
        {
            var num3 = 0;
            // Only widths of 1, 2 and 4 bytes are read. A width of 3 or any other value returns
            // int.MinValue without consuming bytes or applying the offset. A 1-byte value is
            // unsigned (0–255), while 2- and 4-byte values are signed.
            switch (size)
            {
                case 1:
                    num3 = ((BinaryReader)binaryReader).ReadByte();
                    break;

                case 2:
                    num3 = ((BinaryReader)binaryReader).ReadInt16();
                    break;

                case 3:
                    return int.MinValue;
                case 4:
                    num3 = ((BinaryReader)binaryReader).ReadInt32();
                    break;

                default:
                    return int.MinValue;
            }

            // int.MinValue as the offset means "no offset". Otherwise it is added, as with the -1
            // passed from ReadVertexIndex.
            if (offsetValue != int.MinValue)
            {
                num3 += offsetValue;
            }

            return num3;
        }
    }
}
