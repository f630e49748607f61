using System;
using Boundary = Alrinor.Sprout.Dom.Features.Boundary;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geometry.Triangulation.Sets;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Provides extensions for <see cref="ISurface"/>.
    /// </summary>
    public static class SurfaceExtensions
    {
        /// <summary>
        /// Gets the boundary vertices of the specified <see cref="ISurface"/>.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>The boundary vertices.</returns>
        public static IEnumerable<IPoint3> BoundaryVertices(this ISurface surface)
        {
            // Breaklines or boundaries whose feature has been removed are skipped rather than
            // failing.
            return surface.Boundaries != null
                       ? surface.Boundaries.Select(b => b.Feature).WhereNotNull().Select(f => f.Shape).SelectMany(
                           v => v.GetConstructionVertices())
                       : Enumerable.Empty<IPoint3>();
        }

        /// <summary>
        /// Gets the breakline vertices of the specified <see cref="ISurface"/>.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>The breakline vertices.</returns>
        public static IEnumerable<IPoint3> BreaklineVertices(this ISurface surface)
        {
            return surface.Breaklines != null
                       ? surface.Breaklines.Select(bl => bl.Feature).WhereNotNull().Select(f => f.Shape).SelectMany(
                           v => v.GetConstructionVertices())
                       : Enumerable.Empty<IPoint3>();
        }

        /// <summary>
        /// Gets the contributing constrains of the specified <see cref="ISurface"/>.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>The contributing constrains.</returns>
        public static EntitySet<Entity> ContributingConstrains(this ISurface surface)
        {
            // Returns an empty set for a null surface; features and their vertices are added only
            // when they are entities.
            var contributingConstrains = new EntitySet<Entity>();

            if (surface != null)
            {
                if (surface.Breaklines != null)
                {
                    contributingConstrains.AddRange(surface.Breaklines.Select(bl => bl.Feature).OfType<Entity>());
                }

                if (surface.Boundaries != null)
                {
                    contributingConstrains.AddRange(surface.Boundaries.Select(b => b.Feature).OfType<Entity>());
                }

                // Vertices are added as well as their features, so a constraint both removed and
                // re-added shows up through either.
                contributingConstrains.AddRange(surface.BreaklineVertices().OfType<Entity>());
                contributingConstrains.AddRange(surface.BoundaryVertices().OfType<Entity>());
            }

            return contributingConstrains;
        }

        /// <summary>
        /// Gets the contributing entities of the specified <see cref="ISurface"/>.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>The contributing entities.</returns>
        public static EntitySet<Entity> ContributingEntities(this ISurface surface)
        {
            var contributingEntities = new EntitySet<Entity>();

            if (surface != null)
            {
                if (surface.References != null)
                {
                    contributingEntities.AddRange(surface.References.Select(sr => sr.Feature).OfType<Entity>());
                    contributingEntities.AddRange(surface.References.Select(sr => sr.Shape).OfType<Entity>());
                }
                else
                {
                    // Falls back to the mesh vertices only when References is null; an empty
                    // reference list contributes nothing and the mesh is not consulted.
                    contributingEntities.AddRange(surface.MeshVertices().OfType<Entity>());
                }

                if (surface.Breaklines != null)
                {
                    contributingEntities.AddRange(surface.Breaklines.Select(bl => bl.Feature).OfType<Entity>());
                }

                if (surface.Boundaries != null)
                {
                    contributingEntities.AddRange(surface.Boundaries.Select(b => b.Feature).OfType<Entity>());
                }

                contributingEntities.AddRange(surface.BreaklineVertices().OfType<Entity>());
                contributingEntities.AddRange(surface.BoundaryVertices().OfType<Entity>());
            }

            return contributingEntities;
        }

        /// <summary>
        /// Gets the contributing entities of the specified <see cref="ISurface"/> as the specified type.
        /// </summary>
        /// <typeparam name="T">The type of the the contributing entities.</typeparam>
        /// <param name="surface">A surface.</param>
        /// <returns>The contributing entities of the specified type.</returns>
        public static EntitySet<T> ContributingEntitiesOfType<T>(this ISurface surface)
            where T : Entity
        {
            // Filters the full contributing set, so any null handling is the same as
            // ContributingEntities.
            return new EntitySet<T>(surface.ContributingEntities().OfType<T>());
        }

        /// <summary>
        /// Gets the contributing references of the specified <see cref="ISurface"/>.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>The contributing references.</returns>
        public static EntitySet<Entity> ContributingReferences(this ISurface surface)
        {
            var contributingReferences = new EntitySet<Entity>();

            if (surface != null)
            {
                if (surface.References != null)
                {
                    contributingReferences.AddRange(surface.References.Select(sr => sr.Feature).OfType<Entity>());
                    contributingReferences.AddRange(surface.References.Select(sr => sr.Shape).OfType<Entity>());
                }
                else
                {
                    // As in ContributingEntities, the mesh vertices are used only when References
                    // is null, not when it is empty.
                    contributingReferences.AddRange(surface.MeshVertices().OfType<Entity>());
                }
            }

            return contributingReferences;
        }

        /// <summary>
        /// Determines whether the specified surface has contours.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface has contours; otherwise, <b>false</b>.</returns>
        public static bool HasContours(this ISurface surface)
        {
            return surface?.Contours?.Count > 0;
        }

        /// <summary>
        /// Determines whether the specified surface has native contours.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface has native contours; otherwise, <b>false</b>.</returns>
        public static bool HasNativeContours(this ISurface surface)
        {
            // Counts only major and minor contours as native, so a surface whose contours are all
            // of other kinds has contours but no native ones.
            return surface?.Contours != null && surface.Contours.Count > 0 &&
                   surface.Contours.Any(contour => contour.ContourKind == ContourKind.MajorContour ||
                                                   contour.ContourKind == ContourKind.MinorContour);
        }

        /// <summary>
        /// Determines whether the specified surface has removed contributing constrains.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface has removed contributing constrains; otherwise, <b>false</b>.</returns>
        public static bool HasRemovedContributingConstrains(this ISurface surface)
        {
            if (surface != null)
            {
                // A breakline or boundary whose feature is null is taken to point at a deleted
                // entity.
                if (surface.Breaklines != null && surface.Breaklines.Any(bl => bl.Feature == null))
                {
                    return true;
                }

                if (surface.Boundaries != null && surface.Boundaries.Any(b => b.Feature == null))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified surface has removed contributing entities.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface has removed contributing entities; otherwise, <b>false</b>.</returns>
        public static bool HasRemovedContributingEntities(this ISurface surface)
        {
            if (surface != null)
            {
                var references = surface.References;

                // A reference with no feature counts as removed only when its shape is not a point
                // or a point collection, because point-only references are built from mesh
                // vertices and never had a feature.
                if (references != null && references.Any(sr => sr.Feature == null && !(sr.Shape is IPoint3) &&
                                                                !(sr.Shape is IEnumerable<IPoint3>)))
                {
                    return true;
                }

                if (surface.Breaklines != null && surface.Breaklines.Any(bl => bl.Feature == null))
                {
                    return true;
                }

                if (surface.Boundaries != null && surface.Boundaries.Any(b => b.Feature == null))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified surface has removed contributing references.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface has removed contributing references; otherwise, <b>false</b>.</returns>
        public static bool HasRemovedContributingReferences(this ISurface surface)
        {
            // Same rule as in HasRemovedContributingEntities: references whose shape is a point or
            // a point collection carry no feature by design and are not treated as removed.
            return surface?.References != null && surface.References.Any(
                       sr => sr.Feature == null && !(sr.Shape is IPoint3) && !(sr.Shape is IEnumerable<IPoint3>));
        }

        /// <summary>
        /// Determines whether the specified surface is a legacy infinity surface.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface is a legacy infinity surface; otherwise, <b>false</b>.</returns>
        public static bool IsLegacyInfinitySurface(this ISurface surface)
        {
            // A 2D triangulated surface counts as legacy only when its data source is user
            // entered; the cast assumes every surface also implements IGroupable.
            return surface?.MeshingMethod == MeshingMethod.Triangulate2D && ((IGroupable)surface).DataSource.IsUserEntered();
        }

        /// <summary>
        /// Determines whether the specified surface is remeshable.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface is remeshable; otherwise, <b>false</b>.</returns>
        public static bool IsRemeshable(this ISurface surface)
        {
            // Immutable and Strict surfaces are never remeshed; a 2D triangulated surface is
            // remeshable only when its data source is user entered, and every other method is
            // remeshable.
            return surface != null && surface.MeshingMethod != MeshingMethod.Immutable &&
                   surface.MeshingMethod != MeshingMethod.Strict &&
                   (surface.MeshingMethod != MeshingMethod.Triangulate2D ||
                    ((IGroupable)surface).DataSource.IsUserEntered());
        }

        /// <summary>
        /// Determines whether the specified surface has a supported meshing method.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns><b>true</b> if the specified surface has a supported meshing method; otherwise, <b>false</b>.</returns>
        public static bool IsSupportedMeshingMethod(this ISurface surface)
        {
            return surface != null && (surface.MeshingMethod == MeshingMethod.Triangulate2D ||
                   surface.MeshingMethod == MeshingMethod.Regular || surface.MeshingMethod == MeshingMethod.Refined ||
                   surface.MeshingMethod == MeshingMethod.Interpolated);
        }

        /// <summary>
        /// Gets the mesh vertices of the specified <see cref="ISurface"/>.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>The mesh vertices.</returns>
        public static IEnumerable<IPoint3> MeshVertices(this ISurface surface)
        {
            // Only the null check on the shape is guarded; a non-null shape that is not a mesh
            // makes the cast throw, so callers depend on the surface shape always being a mesh
            // here.
            return ((IFeature)surface).Shape == null
                       ? Enumerable.Empty<IPoint3>()
                       : ((IContainsVertices)(IMesh)((IFeature)surface).Shape).GetVertices();
        }

        /// <summary>
        /// Gets the number of contour lines of the specified <see cref="ISurface"/>.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>The number of contour lines.</returns>
        public static int NumberOfContourLines(this ISurface surface)
        {
            if (surface?.Contours == null)
            {
                return 0;
            }

            var numberOfContourLines = 0;

            // A contour with a null line list adds zero, so the result is the total line count
            // over all contours.
            surface.Contours.ForEach(c => { numberOfContourLines += c.ContourLines?.Count ?? 0; });

            return numberOfContourLines;
        }

        /// <summary>
        /// Prepares the specified surface for meshing.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <param name="road">A road.</param>
        /// <param name="roadElement">A road element.</param>
        /// <param name="maximumError">The maximal tolerable error between the designed geometry and the triangulated surface.</param>
        /// <param name="maximumLineSegmentLength">The maximal line segment length of the triangulated surface.</param>
        /// <param name="maxDeflectionAngle">The maximal deflection angle between two tangents of the alignment curve.</param>
        public static void PrepareMeshing(
            this ISurface surface,
            IRoad road,
            IRoadElement roadElement,
            double maximumError,
            double maximumLineSegmentLength,
            double maxDeflectionAngle)
        {
            if (surface == null)
            {
                throw new ArgumentNullException(nameof(surface));
            }

            if (road == null)
            {
                throw new ArgumentNullException(nameof(road));
            }

            if (roadElement == null)
            {
                throw new ArgumentNullException(nameof(roadElement));
            }

            // The query is lazy, so components are filtered only when the point sets are created
            // below; components without a shape or marked as excluded add nothing.
            var curves = roadElement.Components
                .Where(c => c.ExcludeFromSurface() == false && c.Feature?.Shape != null).Select(c => c.Feature)
                .Select(f => f.Shape).OfType<ICurve>();

            // The located-by curve is included only when it is a curve and the road element does
            // not exclude it, so a non-curve located-by shape is skipped.
            if (!roadElement.ExcludeLocatedByFromSurface() && roadElement.LocatedBy?.Shape is ICurve locatedByCurve)
            {
                curves = curves.Concat(new[] { locatedByCurve });
            }

            // Boundaries is used without a null check, so the surface must already have a
            // Boundaries collection when the road element has a boundary.
            if (roadElement.Boundary != null)
            {
                // The boundary is cast to Polygon, so a road element boundary of any other shape
                // type throws here; outer and inner rings keep their kind so the mesher can tell
                // holes from the outline.
                surface.Boundaries.AddRange(((Polygon)roadElement.Boundary).OuterBoundaries.Select(
                    p => new Boundary(p.Boundary, BoundaryKind.Outer)));
                surface.Boundaries.AddRange(((Polygon)roadElement.Boundary).InnerBoundaries.Select(
                    p => new Boundary(p.Boundary, BoundaryKind.Inner)));
            }

            // Sampling is controlled by the three tolerances: a smaller maximum error, a shorter
            // segment length or a smaller deflection angle each give more points.
            var technicalPoints = CurveUtils.CreateConstrainedPointSets(curves, maximumError, maximumLineSegmentLength, maxDeflectionAngle)
                .SelectMany(s => s.Points).Select(p => p.Point);

            var shape = new PointList(technicalPoints.OfType<IPoint3>(), DimensionKind.XYZ);

            // Replaces any existing references with a single reference to the sampled points,
            // while the boundaries added above are appended to those already present.
            surface.References = new List<ISurfaceReference> { new SurfaceReference { Shape = shape } };
        }

        /// <summary>
        /// Updates the references of the specified <see cref="ISurface"/> if required.
        /// </summary>
        /// <param name="surface">A surface.</param>
        public static void UpdateReferencesIfRequired(this ISurface surface)
        {
            if (surface == null)
            {
                return;
            }

            if (surface.References == null)
            {
                surface.References = new List<ISurfaceReference>();
            }

            // Leaves existing references alone and only rebuilds for a 2D triangulated surface
            // whose data source is not user entered; any one of these conditions returns early, so
            // an empty list assigned above stays empty.
            if (surface.References.Count > 0 || surface.MeshingMethod != MeshingMethod.Triangulate2D ||
                ((IGroupable)surface).DataSource.IsUserEntered())
            {
                return;
            }

            var points = new PointList(DimensionKind.XYZ);

            var vertices = surface.MeshVertices().WhereNotNull();

            // Technical points each become their own reference so they stay individually
            // identifiable, and every other vertex is gathered into one shared point list.
            foreach (var v in vertices)
            {
                if (v is ITechnicalPoint)
                {
                    surface.References.Add(new SurfaceReference { Shape = v });
                    continue;
                }

                points.Add(v);
            }

            // Adds no reference for an empty point list, so a mesh made only of technical points
            // yields only per-point references.
            if (points.Count > 0)
            {
                surface.References.Add(new SurfaceReference { Shape = points });
            }
        }
    }
}
