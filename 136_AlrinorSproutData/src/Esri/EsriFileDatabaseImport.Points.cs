/*
 * Builds technical points from point and multipoint shape buffers of a file geodatabase. Both
 * entry points decide whether a Z value exists and then go through one shared builder. That
 * builder converts the coordinates and picks the coordinate system. It also attaches the layer,
 * the code instance and the data source.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Converter = Alrinor.Sprout.Geomatics.Geospatial.Converter;

namespace Alrinor.Sprout.Data.Esri
{
    internal partial class EsriFileDatabaseImport
    {
        /// <summary>
        /// A technical point at the shape's point (converted like line and area vertices), with the layer and code
        /// instance on its abstract point; null when the point is missing or not a number.
        /// </summary>
        private static TechnicalPoint CreateTechnicalPoint(global::Esri.FileGDB.PointShapeBuffer pointShapeBuffer, object dataSource, object layer, object codeInstance, Converter converter, bool isGeodetic)
        {
            // A Z is read only when the shape type carries one; otherwise the point is treated as
            // having no height.
            bool hasZ = global::Esri.FileGDB.ShapeBuffer.HasZs(pointShapeBuffer.shapeType);
            return CreateTechnicalPoint(pointShapeBuffer.point, hasZ ? pointShapeBuffer.z : double.NaN, dataSource, layer, codeInstance, converter, isGeodetic);
        }

        /// <summary>One technical point per point of the multipoint shape; missing points are skipped.</summary>
        private static IEnumerable<Alrinor.Sprout.Model.Entity> CreateTechnicalPoints(global::Esri.FileGDB.MultiPointShapeBuffer multiPointShapeBuffer, object dataSource, object layer, object codeInstance, Converter converter, bool isGeodetic)
        {
            if (multiPointShapeBuffer?.Points == null)
            {
                return Enumerable.Empty<Alrinor.Sprout.Model.Entity>();
            }

            // The Zs array is used only when its length matches the point count, so indexing it by
            // point position stays in range. Otherwise every point gets NaN.
            bool is3D = global::Esri.FileGDB.ShapeBuffer.HasZs(multiPointShapeBuffer.shapeType) && multiPointShapeBuffer.Zs != null && multiPointShapeBuffer.Zs.Length == multiPointShapeBuffer.NumPoints;
            // The list is built eagerly, so each point is converted once no matter how often the
            // result is enumerated.
            return multiPointShapeBuffer.Points
                .Select((p, i) => CreateTechnicalPoint(p, is3D ? multiPointShapeBuffer.Zs[i] : double.NaN, dataSource, layer, codeInstance, converter, isGeodetic))
                .Where(p => p != null)
                .ToList();
        }

        private static TechnicalPoint CreateTechnicalPoint(global::Esri.FileGDB.Point esriPoint, double z, object dataSource, object layer, object codeInstance, Converter converter, bool isGeodetic)
        {
            // A null result from the conversion means the point is dropped, and both callers rely
            // on that.
            IPoint3 point = CreatePoint(esriPoint, z, converter, isGeodetic);
            if (point == null)
            {
                return null;
            }

            // Converted or geodetic input is tagged as WGS84; all other input is tagged as local
            // grid.
            var crs = new CoordinateReferenceSystem((converter != null || isGeodetic) ? CoordinateReferenceSystem.WGS84 : CoordinateReferenceSystem.LocalGrid);
            // The code instance list is left null rather than empty when no code instance is
            // given.
            return new TechnicalPoint
            {
                AbstractPoint = new AbstractPoint
                {
                    Layer = (Alrinor.Sprout.Dom.Features.ILayer)layer,
                    CodeInstances = codeInstance != null ? new List<Alrinor.Sprout.Dom.Coding.ICodeInstance> { (Alrinor.Sprout.Dom.Coding.ICodeInstance)codeInstance } : null
                },
                DataSource = (IDataSource)dataSource,
                Position = new Position(crs, point.GetX(), point.GetY(), point.GetZ(), point.GetDimension())
            };
        }
    }
}
