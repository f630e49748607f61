/*
 * Builds an octree over a surface's triangles; a surface not on a local grid is first cloned and
 * its shape transformed with the provider's transformation set.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Utility;

using System;

namespace Alrinor.Sprout.Workspace
{
   public static class SurfacExtensions
   {
      /// <summary>
      /// Creates an Octree of shapes of <see cref="Surface"/>.
      /// </summary>
      /// <returns>The octree of all shapes.</returns>
      public static Octree<Triangle> CreateShapeOctree(this ISurface surface, Lazy<ITransformationSetProvider> transformationSetProvider)
      {
         // A null surface yields null rather than an exception.
         if (surface == null)
            return null;

         // Local-grid surfaces are used as they are.
         var clone = surface;

         // transform surface
         if (!clone.IsLocalGrid())
         {
            clone = clone.Clone();
            // The lazy provider's Value is read only on this path, so local-grid surfaces never
            // create it.
            var transformation = new ShapeTransform(clone, transformationSetProvider.Value);
            // A failed transform returns null instead of an octree.
            if (!clone.Shape.Transform(transformation))
               return null;
         }

         // create octree
         return new Octree<Triangle>(((IContainsTriangles)(object)clone.Shape).GetTriangles(), new OctreeParameter<Triangle>(64, 32));
      }
   }
}
