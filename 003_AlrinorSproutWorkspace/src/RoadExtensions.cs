using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Workspace
{
   /// <summary>
   /// Extension helpers for a road's centerline and its referenced surfaces.
   /// </summary>
   public static class RoadExtensions
   {
#if ROAD_CENTERLINE_MODEL
      /// <summary>
      /// Sets the <see cref="IAlignment"/> to be the centerline and the anchor and revert any automatically generated string lines to
      /// stay in touch with centerline.
      /// </summary>
      /// <param name="road">The <see cref="IRoad"/> object.</param>
      /// <param name="roadElement">The <see cref="IRoadElement"/> to match.</param>
      /// <param name="alignment">The new <see cref="IAlignment"/> centerline.</param>
      /// <param name="perspective">The <see cref="IPerspective"/>.</param>
      /// <returns>True if the alignment has been set, else False.</returns>
      public static bool SetLocatedBy(this IRoad road, IRoadElement roadElement, IAlignment alignment, IPerspective perspective)
      {
         // Always passes true, so automatically generated string lines are reverted by this
         // overload.
         return road.SetLocatedBy(roadElement, alignment, true, perspective);
      }
#endif

      /// <summary>
      /// Gets the all referenced surfaces of <paramref name="road"/>.
      /// </summary>
      /// <param name="road">The <see cref="IRoad"/>.</param>
      /// <param name="resolver">The <see cref="IObjectReferenceResolver"/>.</param>
      /// <returns>The referenced surfaces.</returns>
      public static List<ISurface> Surfaces(this IRoad road, IObjectReferenceResolver resolver)
      {
         if (road == null)
            throw new ArgumentNullException("road");

         if (resolver == null)
            throw new ArgumentNullException("resolver");

         var result = new List<ISurface>();
         // Empty identifiers and unresolvable references are skipped; order follows road.Surfaces
         // and duplicates are kept.
         foreach (var id in road.Surfaces)
         {
            // For the given relationip identifier
            if (string.IsNullOrEmpty(id))
               continue;

            // Try creating an object reference
            var reference = ObjectReference.Create<Surface>(id);

            ISurface surface = reference == null ? null : reference.TryGetObject<ISurface>(resolver);

            if (surface != null)
               result.Add(surface);
         }
         return result;
      }

#if ROAD_CENTERLINE_MODEL
      /// <summary>
      /// Sets the <see cref="IAlignment"/> to be the centerline and the anchor.
      /// </summary>
      /// <param name="road">The <see cref="IRoad"/> object.</param>
      /// <param name="roadElement">The <see cref="IRoadElement"/> to match.</param>
      /// <param name="alignment">The new <see cref="IAlignment"/> centerline.</param>
      /// <param name="revertToStringLine">When true then any automatically generates string lines will revert to stay in touch with centerline.</param>
      /// <param name="perspective">The <see cref="IPerspective"/>.</param>
      /// <returns>True if the alignment has been set, else False.</returns>
      private static bool SetLocatedBy(this IRoad road, IRoadElement roadElement, IAlignment alignment, bool revertToStringLine, IPerspective perspective)
      {
         // Returns false without touching anything when the alignment is already the centerline,
         // so the caller can tell that no change was made.
         if (road.IsCenterline(alignment))
            return false;

         // The old centerline is saved before being overwritten because the surface update below
         // needs it to find dependent elements and components.
         var oldCenterlineComponent = road.Centerline;
         road.Centerline = alignment;

         // A null alignment or one not derived from a string line marks the element as customized
         // and the alignment as outside the road; a string-line alignment clears both flags.
         if (alignment == null || !alignment.IsDerivedByStringLine())
         {
            roadElement.RoadElementFlags |= RoadElementFlags.IsCustomized;
            if (alignment != null)
               alignment.AlignmentFlags |= AlignmentFlags.OutsideRoad;
         }
         else
         {
            roadElement.RoadElementFlags &= ~RoadElementFlags.IsCustomized;
            alignment.AlignmentFlags &= ~AlignmentFlags.OutsideRoad;

            if (revertToStringLine)
            {
               // Resets every element of the road, including roadElement, dropping shapes, anchor
               // and components that refer to the new alignment.
               foreach (var re in road.RoadElements)
               {
                  re.RoadElementComplexShapes.Clear();
                  re.LocatedBy = null;
                  re.Components.RemoveWhere(c => alignment.IsIdentical(c.Feature));
               }
            }
         }

         // update surfaces
         if (oldCenterlineComponent != null)
            UpdateReferencedSurfaces(road, roadElement, oldCenterlineComponent, alignment, perspective);

         // add to query cache if available
         perspective.QueryCache.Add(road);
         return true;
      }

      /// <summary>
      /// Moves dependents of the old centerline onto the new alignment; oldAlignment is
      /// dereferenced, so it must not be null.
      /// </summary>
      private static void UpdateReferencedSurfaces(IRoad road, IRoadElement roadElement, IAlignment oldAlignment, IAlignment alignment, IPerspective perspective)
      {
         // The list is taken before any change so that the elements anchored to the old alignment
         // are found before they are reassigned.
         var referencedSurfaces = road.RoadElements.Where(r => r != roadElement && r.IsLocatedBy(oldAlignment)).ToList();
         foreach (var roadElementComponent in oldAlignment.RoadElementComponents.Where(c => oldAlignment.IsIdentical(c.Feature)))
         {
            // The component is detached from a centerline or surface owner before its feature is
            // switched, so that owner no longer lists it.
            var surface = perspective.Catalog.Notifier(roadElementComponent);
            if (surface is ICenterline || surface is ISurface)
               surface.RemoveChild(roadElementComponent, true);
            roadElementComponent.Feature = alignment;
         }

         foreach (var surfaceElement in referencedSurfaces)
         {
            surfaceElement.LocatedBy = alignment;

            // Re-create enclosure
            surfaceElement.RoadElementComplexShapes.Clear();

            // ToList is needed because the loop removes items from the collection it filters;
            // components excluded from the surface are kept.
            foreach (var re in surfaceElement.Components.Where(c => c.ExcludeFromSurface() == false && alignment.IsIdentical(c.Feature)).ToList())
               surfaceElement.Components.Remove(re);
         }
      }
#endif
   }
}
