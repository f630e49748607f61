namespace Alrinor.Sprout.Data.LandXml.Import
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Linq;

   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Extensions;
   using Alrinor.Sprout.Geometry.Contracts;
   using Alrinor.Sprout.Geometry.Shapes;
   using Alrinor.Sprout.Persistence.Contracts;
   using Alrinor.Sprout.Utility.Collections;

   /// <summary>
   /// LandXml v1.1 file import
   /// </summary>
   internal sealed partial class LandXml11FileImport : LandXmlFileImport
   {
      /// <summary>
      /// Puts all surfaces in the given unit
      /// </summary>
      /// <param name="unit">Unit.</param>
      private void PutSurfaces(ICatalogOperationUnit unit)
      {
         foreach (V11.Surface currentSurface in
                  from surfaces in rawLandXml.Items.OfType<V11.Surfaces>()
                  from surface in surfaces.Surface
                  select surface)
         {
            Surface surface = null;
            bool assignCrs = true;
            List<ISurfaceReference> surfaceReferences = new List<ISurfaceReference>();

            // The name falls back to varName when name is null or empty.
            string surfaceName = string.IsNullOrEmpty(currentSurface.name)
                                    ? currentSurface.varName
                                    : currentSurface.name;

            // get Definition
            V11.Definition definition =
               currentSurface.Items.OfType<V11.Definition>().FirstOrDefault();

            if (definition != null)
            {
               // get Points and PointReferences
               ChunkedCollection<IPoint3> points = new ChunkedCollection<IPoint3>();
               Dictionary<int, int> pointIdPointIndexDictionary = new Dictionary<int, int>();

               // The cast assumes that every definition item is a point; any other item type
               // throws here.
#if OTHER_DOMAIN_VERSION
               foreach (V11.P cdata in (V11.P[])definition.Items)
               {
                  IPoint3 point = GetOrCreatePoint3(cdata);

                  // Points that cannot be resolved are skipped and get no id entry, so faces that
                  // name them cannot be resolved through the dictionary.
                  if (point == null)
                  {
                     continue;
                  }

                  ITechnicalPoint technicalPoint = point as ITechnicalPoint;

                  if (technicalPoint != null)
                  {
                     surfaceReferences.Add(new SurfaceReference { Point = technicalPoint });

                     // A point held in local coordinates is copied so the mesh gets its own
                     // instance; a point with a global position uses that position and turns off
                     // the CRS assignment for the whole surface.
                     if (technicalPoint.Coordinates.IsLocal)
                     {
                        point = new Point3(point); // create a copy
                     }
                     else
                     {
                        point = technicalPoint.Position;
                        // One global point is enough to keep the surface from getting the file's
                        // CRS, even if every other point is local.
                        assignCrs = false;
                     }
                  }

                  // Point ids map to their position in the points list, so the face text can refer
                  // to ids that are neither zero-based nor contiguous; a repeated id keeps the
                  // index of its last occurrence.
                  pointIdPointIndexDictionary[int.Parse(cdata.id, CultureInfo.InvariantCulture)] = points.Count;
                  points.Add(point);
               }
#endif

               if (definition.surfType == V11.surfTypeEnum.TIN)
               {
#if OTHER_DOMAIN_VERSION
                  surface = CreateTinMeshSurface(
                     surfaceName,
                     pointIdPointIndexDictionary,
                     points,
                     definition.Faces
                               .SelectMany(faces => faces.F)
                               .Where(face => face.Text != null)
                               .Select(face => face.Text));
#endif
               }
               else if (definition.surfType == V11.surfTypeEnum.grid)
               {
#if OTHER_DOMAIN_VERSION
                  surface = CreateQuadMeshSurface(
                     surfaceName,
                     pointIdPointIndexDictionary,
                     points,
                     definition.Faces
                               .SelectMany(faces => faces.F)
                               .Where(face => face.Text != null)
                               .Select(face => face.Text));
#endif
               }
            }

            // A surface with no definition, or with a type other than TIN or grid, still gets an
            // empty surface here so that its features can be collected.
            if (surface == null)
            {
#if OTHER_DOMAIN_VERSION
               surface = new Surface { Name = surfaceName };
#endif
            }

            if (assignCrs)
            {
#if OTHER_DOMAIN_VERSION
               surface.CoordinateSystem = CRS;
#endif
            }

            // References are assigned only when at least one technical point was found, so
            // otherwise the surface keeps its default.
            if (surfaceReferences.Count > 0)
            {
               surface.References = surfaceReferences;
            }

            #region parse Features

            foreach (V11.Boundary boundary in
                     from sourceData in currentSurface.Items.OfType<V11.SourceData>()
                     where sourceData.Items != null
                     from boundaries in sourceData.Items.OfType<V11.Boundaries>()
                     where boundaries.Boundary != null
                     from boundary in boundaries.Boundary
                     select boundary)
            {
               // The point list is lazy, so the boundary points are read only when the boundary is
               // used; null results from CreateBoundary are not added.
#if OTHER_DOMAIN_VERSION
               surface.Boundaries.AddIfNotNull<IBoundary>(
                  CreateBoundary(
                     boundary.name,
                     new Lazy<IEnumerable<IPoint3>>(
                        () => boundary.Items.OfType<V11.P>().Select(GetPoint3)),
                     ToBoundaryKind(boundary.bndType),
                     Convert.ToBoolean(boundary.edgeTrim)));
#endif
            }

            foreach (V11.Breakline breakline in
                     from sourceData in currentSurface.Items.OfType<V11.SourceData>()
                     where sourceData.Items != null
                     from breaklines in sourceData.Items.OfType<V11.Breaklines>()
                     where breaklines.Breakline != null
                     from breakline in breaklines.Breakline
                     select breakline)
            {
#if OTHER_DOMAIN_VERSION
               surface.Breaklines.AddIfNotNull<IBreakline>(
                  CreateBreakline(
                     breakline.name,
                     new Lazy<IEnumerable<IPoint3>>(
                        () => breakline.Items.OfType<V11.P>().Select(GetPoint3))));
#endif
            }

            foreach (V11.Contours contours in
                     from sourceData in currentSurface.Items.OfType<V11.SourceData>()
                     where sourceData.Items != null
                     from contours in sourceData.Items.OfType<V11.Contours>()
                     select contours)
            {
               // One contour is added for each Contours element, not for each contour line inside
               // it.
               surface.Contours.Add(CreateContour(contours));
            }

            #endregion

            // A mesh is built from breaklines only when the definition gave none, there are at
            // least two breaklines, and no facility part already has this surface's name.
#if OTHER_DOMAIN_VERSION
            if (surface.Mesh == null
                && surface.Breaklines.Count > 1
                && !FacilityParts.Any(part => part.Name == surface.Name))
            {
               surface.Mesh = CreateMesh(surface.Breaklines, surface.Boundaries);
               surface.MeshingMethod = MeshingMethod.Breaklines;
               surface.NormalCalculationMethod = MeshNormalCalculationMethod.AreaWeighted;
            }
#endif

            // A surface without a mesh, or one that fails validation, is dropped and never stored.
#if OTHER_DOMAIN_VERSION
            if (surface.Mesh != null && surface.IsValid)
            {
               // insert only valid features into catalog
               Put(unit, DataSource, surface);
            }
#endif
         }
      }
   }
}
