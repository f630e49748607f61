using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml10FileImport : LandXmlFileImport
    {
        #region Surfaces

        /// <summary>
        /// Write landXML surfaces to catalog
        /// </summary>
        private void PutSurfaces(ICatalogOperationUnit unit)
        {
            // loop in all Landxml surfaces
#if OTHER_DOMAIN_VERSION
            foreach (
                var surface in
                    rawLandXml.Items.OfType<V10.Surfaces>().SelectMany(surfaces => surfaces.Items.OfType<V10.Surface>()))
            {
                if (surface.Items == null)
                {
                    continue;
                }

                Alrinor.Sprout.Dom.Features.Surface importedSurface = null;

                // the surface takes the import CRS unless a point is taken from a technical point
                bool hasCRS = true;

                // references to the technical points the surface is built on
                var references = new List<ISurfaceReference>();

                var definition = surface.Items.OfType<V10.Definition>().FirstOrDefault();
                if (definition != null)
                {
                    // chunked collection to hold surface points3D
                    var sfcPoints = new ChunkedCollection<IPoint3>();

                    // Dictionary holding the surface point index correspondence for each points
                    var ptsDict = new Dictionary<int, int>();

                    // get point list
                    V10.P[] pList = definition.Pnts;

                    // populate surface vertices
                    for (int index = 0; index < pList.Length; index++)
                    {
                        var point = pList[index];

                        IPoint3 point3D = GetOrCreatePoint3(point);
                        // Points that cannot be resolved are left out of both the vertex list and
                        // the id map, so faces naming them cannot be resolved through the map.
                        if (point3D == null)
                        {
                            continue;
                        }

                        var technicalPoint = point3D as ITechnicalPoint;
                        if (technicalPoint != null)
                        {
                            references.Add(new SurfaceReference { Point = technicalPoint });

                            if (technicalPoint.Position == null)
                            {
                                // Without a position the technical point is copied into a plain
                                // Point3 so the mesh holds geometry, not the technical point
                                // itself.
                                point3D = new Point3(point3D);
                            }
                            else
                            {
                                point3D = technicalPoint.Position;
                                // A technical point with a position supplies coordinates in its
                                // own reference system, so the surface must not be stamped with
                                // the import CRS.
                                hasCRS = false;
                            }
                        }

                        // Maps the file's point id to its index in sfcPoints so face indices can
                        // be resolved; a duplicate id keeps only the last index, and skipped
                        // points get no entry.
                        ptsDict[Convert.ToInt32(point.id, CultureInfo.InvariantCulture)] = sfcPoints.Count;
                        sfcPoints.Add(point3D);
                    }

                    // The name is preferred as feature id; an unnamed surface falls back to its
                    // OID.
                    var featureId = string.IsNullOrEmpty(surface.name) ? surface.OID : surface.name;

                    switch (definition.surfType)
                    {
                        case V10.surfTypeEnum.TIN:
                            // Each face entry is a space-separated list of point ids, split with
                            // empty entries removed so repeated spaces do not yield blank ids.
                            importedSurface = CreateTinMeshSurface(featureId, ptsDict, sfcPoints,
                                definition.Faces.SelectMany(faces => faces.F).Select(face => face.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
                            break;

                        case V10.surfTypeEnum.grid:
                            importedSurface = CreateQuadMeshSurface(featureId, ptsDict, sfcPoints,
                                definition.Faces.SelectMany(faces => faces.F).Select(face => face.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
                            break;
                    }
                }

                // Surfaces with no definition or an unhandled surface type still get an empty
                // feature, so their boundaries and breaklines can supply a mesh.
                if (importedSurface == null)
                {
                    importedSurface = new Alrinor.Sprout.Dom.Features.Surface
                    {
                        FeatureId = string.IsNullOrEmpty(surface.name) ? surface.OID : surface.name
                    };
                }

                if (hasCRS)
                {
                    importedSurface.CRS = CRS;
                }

                if (references.Count > 0)
                {
                    importedSurface.References = references;
                }

                #region Surface Reference Handling

                // SourceData groups with null Items and collections with null members are skipped
                // rather than failing the import.
                foreach (var boundary in surface.Items.OfType<V10.SourceData>().Where(s => s.Items != null).SelectMany(s => s.Items).OfType<V10.Boundaries>().Where(ss => ss.Boundary != null).SelectMany(ss => ss.Boundary))
                {
                    // Boundary points are read lazily, only when the boundary is used;
                    // AddIfNotNull drops boundaries that CreateBoundary rejects.
                    importedSurface.Boundaries.AddIfNotNull(CreateBoundary(boundary.name,
                                                                           new Lazy<IEnumerable<IPoint3>>(() => GetBoundaryPoints(boundary)),
                                                                           ToBoundaryType(boundary.bndType),
                                                                           Convert.ToBoolean(boundary.edgeTrim)));
                }

                foreach (var breakline in surface.Items.OfType<V10.SourceData>().Where(s => s.Items != null).SelectMany(s => s.Items).OfType<V10.Breaklines>().Where(bl => bl.Breakline != null).SelectMany(bl => bl.Breakline))
                {
                    importedSurface.Breaklines.AddIfNotNull(CreateBreakline(breakline.name,
                                                                            new Lazy<IEnumerable<IPoint3>>(() => GetBreaklinePoints(breakline))));
                }

                foreach (var contourSet in surface.Items.OfType<V10.SourceData>().Where(s => s.Items != null).SelectMany(s => s.Items).OfType<V10.Contours>())
                {
                    importedSurface.Contours.Add(CreateContour(contourSet));
                }

                #endregion

                // build a mesh from the breaklines when the surface has none of its own
                if (importedSurface.Mesh == null
                    && importedSurface.Breaklines.Count > 1
                    && !FacilityParts.Any(part => part.SurfaceId == importedSurface.FeatureId))
                {
                    // Runs only without a mesh of its own, with at least two breaklines, and when
                    // no facility part refers to this surface id.
                    importedSurface.Mesh = CreateMesh(importedSurface.Breaklines, importedSurface.Boundaries);
                    importedSurface.MeshingMethod = MeshingMethod.Explicit;
                    importedSurface.NormalCalculationMethod = MeshNormalCalculationMethod.Smooth;
                }

                // Add surface to catalog
                if (importedSurface.Mesh != null && importedSurface.IsValid())
                {
                    // Surfaces still without a mesh or failing validation are never written to the
                    // catalog.
                    Put(unit, DataSource, importedSurface);
                }
            }
#endif
        }
        #endregion
    }
}
