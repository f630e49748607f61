/*
 * Builds one TechnicalPoint for a GeoJSON import position. An AbstractPoint carries the layer and
 * an optional code instance. The TechnicalPoint adds the data source and a WGS84 Position built
 * from the point's X, Y and Z values and its dimension.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Data.Gml.Import.GeoJson
{
    public abstract partial class GeoJSONImport
    {
        /// <summary>
        /// Creates a technical point at the WGS84 <paramref name="point"/> (latitude, longitude, height), with the
        /// layer and code instance on its abstract point.
        /// </summary>
        [CanBeNull]
        private static TechnicalPoint CreateTechnicalPoint([NotNull] IPoint3 point, [CanBeNull] object dataSource,
                                                           [CanBeNull] object layer, [CanBeNull] object codeInstance)
        {
            // The untyped arguments are cast directly, so null passes through, but a non-null
            // value of another type throws InvalidCastException; a null codeInstance leaves
            // CodeInstances null rather than an empty list.
            var abstractPoint = new AbstractPoint
                                {
                                    Layer = (ILayer)layer,
                                    CodeInstances = codeInstance != null
                                        ? new List<ICodeInstance> { (ICodeInstance)codeInstance }
                                        : null
                                };

            // Only the CRS tag marks WGS84; the coordinates are passed on exactly as point returns
            // them.
            return new TechnicalPoint
                   {
                       AbstractPoint = abstractPoint,
                       DataSource = (IDataSource)dataSource,
                       Position = new Position(new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                                               point.GetX(), point.GetY(), point.GetZ(), point.GetDimension())
                   };
        }
    }
}
