using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Utility.Collections;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport: LandXmlFileImport
    {
        /// <summary>
        /// Imports every surface of every Surfaces element. Each surface gets its own mesh, point
        /// references and CRS decision, and is stored only if it ends with a valid shape.
        /// </summary>
        protected void PutSurfaces(ICatalogOperationUnit unit)
        {
            foreach (var surface in RawLandXml.Items.OfType<Surfaces>().SelectMany(it => it.Surface))
            {
                if (surface.Items == null)
                {
                    continue;
                }

                Alrinor.Sprout.Dom.Features.Surface meshedSurface = null;
                var assignCrs = true;
                var meshedReferences = new List<ISurfaceReference>();

                var def = surface.Items.OfType<Definition>().FirstOrDefault();

                if (def != null)
                {
                    #region Read P Element
                    var points = new ChunkedCollection<IPoint3>();
                    var pointsMapping = new Dictionary<int, int>();

#if OTHER_DOMAIN_VERSION
                    P[] arrayOfPs = def.P;
#endif
#if OTHER_DOMAIN_VERSION
                    for (int i = 0; i < arrayOfPs.Length; i++)
                    {
                        var p = arrayOfPs[i];

                        // Point ids in the file are not dense indexes. Each id is mapped to its
                        // position in points, for example ids 7, 12, 30 become 0, 1, 2. A repeated
                        // id keeps the later index, and an id that is not an integer makes
                        // int.Parse throw.
                        IPoint3 pt = GetOrCreatePoint3(p);
                        // Points that yield nothing are skipped. They get no mapping entry, so a
                        // face that refers to their id cannot resolve through pointsMapping.
                        if (pt == null)
                            continue;

                        var technicalPoint = pt as ITechnicalPoint;
                        if (technicalPoint != null)
                        {
#if OTHER_DOMAIN_VERSION
                            meshedReferences.Add(new SurfaceReference { Point = technicalPoint });
#endif

                            if (technicalPoint.Position == null)
                                pt = new Point3(pt);
                            else
                            {
                                pt = technicalPoint.Position;
                                // A technical point that already has a position shares its
                                // coordinates, and those carry their own CRS. Once any such point
                                // appears, the file CRS is not assigned to the surface.
                                assignCrs = false;
                            }
                        }

                        // record where we should find this point in the points collection:
                        pointsMapping[int.Parse(p.id, CultureInfo.InvariantCulture)] = points.Count;
                        points.Add(pt);
                    }
#endif
                    #endregion

                    switch (def.surfType)
                    {
                        case surfTypeEnum.TIN:
                            // Each face string is split on spaces into point ids, and empty faces
                            // are dropped before meshing. The surface name falls back to OID when
                            // the name is empty.
                            meshedSurface = CreateTinMeshSurface(
                                surface.name.IsNullOrEmpty() ? surface.OID : surface.name,
                                pointsMapping,
                                points,
                                def.Faces
                                    .SelectMany(faces => faces.F)
                                    .Where(face => !string.IsNullOrEmpty(face.content))
                                    .Select(face => face.content.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)));
                            break;

                        case surfTypeEnum.grid:
                            // Grid definitions build quad faces from the same id mapping.
                            meshedSurface = CreateQuadMeshSurface(
                                surface.name.IsNullOrEmpty() ? surface.OID : surface.name,
                                pointsMapping,
                                points,
                                def.Faces
                                    .SelectMany(faces => faces.F)
                                    .Where(face => !string.IsNullOrEmpty(face.content))
                                    .Select(face => face.content.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)));
                            break;
                    }
                }

                // Other surface types, a missing definition, or a failed mesh still give a named
                // surface. Boundaries and breaklines can then supply its geometry.
                if (meshedSurface == null)
                {
                    meshedSurface = new Alrinor.Sprout.Dom.Features.Surface
                    {
                        FeatureId = surface.name.IsNullOrEmpty() ? surface.OID : surface.name,
                    };
                }

                if (assignCrs)
                    meshedSurface.CRS = CRS;

                if (meshedReferences.Count > 0)
                    meshedSurface.References = meshedReferences;

                #region surface adds boundaries if any
                // Boundary points are read lazily, so they are only parsed if CreateBoundary uses
                // them. A null boundary is not added.
#if OTHER_DOMAIN_VERSION
                foreach (var boundary in surface.Items.OfType<SourceData>()
                    .Where(sourceData => sourceData.Items != null)
                    .SelectMany(sourceData => sourceData.Items)
                    .OfType<Boundaries>()
                    .Where(x => x.Items != null && x.Items.Length > 0)
                    .SelectMany(x => x.Items.OfType<Boundary>()))
                {
                    meshedSurface.Boundaries.AddIfNotNull(
                        CreateBoundary(
                            boundary.name,
                            new Lazy<IEnumerable<IPoint3>>(() => boundary.Items.OfType<P>().Select(p => p.GetP3())),
                            boundary.bndType,
                            boundary.edgeTrim));
                }
#endif
                #endregion

                #region surface add breaklines if any
                foreach (var breakline in surface.Items.OfType<SourceData>()
                    .Where(sourceData => sourceData.Items != null)
                    .SelectMany(sourceData => sourceData.Items)
                    .OfType<Breaklines>()
                    .Where(y => y.Breakline != null)
                    .SelectMany(y => y.Breakline))
                {
                    // A breakline needs at least two entries before it can seed a mesh.
#if OTHER_DOMAIN_VERSION
                    meshedSurface.Breaklines.AddIfNotNull(
                        CreateBreakline(
                            breakline.name,
                            new Lazy<IEnumerable<IPoint3>>(() => breakline.P.Select(p => p.GetP3()))));
#endif
                }
                #endregion

                #region surface add contours if any
                foreach (var contours in surface.Items.OfType<SourceData>()
                    .Where(sourceData => sourceData.Items != null)
                    .SelectMany(sourceData => sourceData.Items)
                    .OfType<Contours>())
                {
                    // Unlike boundaries and breaklines, contours are added even when CreateContour
                    // returns null.
                    meshedSurface.Contours.Add(CreateContour(contours));
                }
                #endregion

                // Without a mesh, try to build one from the breaklines.
#if OTHER_DOMAIN_VERSION
                if (meshedSurface.Shape == null
                    && meshedSurface.Breaklines.Count > 1
                    && !FacilityParts.Any(part => part.Surface == meshedSurface))
                {
                    ((Alrinor.Sprout.Dom.Features.FeatureEntity) meshedSurface).Shape = CreateMesh(meshedSurface.Breaklines, meshedSurface.Boundaries);
                    // Breakline meshing is used only when no mesh exists, there are at least two
                    // breaklines, and no facility part already uses this surface. The cast sets
                    // Shape through FeatureEntity.
                    meshedSurface.MeshingMethod = MeshingMethod.Breaklines;
                    // Vertex normals are computed here only for the generated mesh.
                    meshedSurface.CalculateNormals(MeshNormalCalculationMethod.Vertex);
                }
#endif

                // If the surface has any valid geometry, let's return it.
                if (meshedSurface.Shape != null && meshedSurface.IsValid)
                    this.Put<Alrinor.Sprout.Dom.Features.Surface>(unit, DataSource, meshedSurface);
            }
        }
    }
}
