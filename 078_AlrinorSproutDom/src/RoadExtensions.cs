/*
 * Extension methods over IRoad that query and edit its road elements, cross sections, alignments
 * and string lines. Road elements are resolved to the road's own instances by Id through
 * RoadElement, and features and alignments are matched with IsIdentical rather than by reference.
 * The removal methods cascade. RemoveLocatedAlong drops the cross sections along an alignment,
 * strips derived string lines and boundaries from the road elements they touched, then removes
 * every component-less road element. RemoveRoadElement in turn prunes cross-section components and
 * string lines tied to that element. Alignments and StringLines gather non-transient lines from
 * several places into new EntitySets, and IsDegenerated builds on both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using NLog;

namespace Alrinor.Sprout.Dom
{
   public static class RoadExtensions
   {
      #region Methods

      public static bool AddToMaterialSurface(
         this IRoad road,
         IRoadElement roadElement,
         IFeature feature,
         bool exclude = false)
      {
         // The single feature is wrapped in an array, so a null is rejected here rather than being
         // passed on as an array element.
         if (feature == null)
            throw new ArgumentNullException("feature");

         return AddToMaterialSurface(road, roadElement, new[] { feature }, exclude);
      }

      public static bool AddToMaterialSurface(
         this IRoad road,
         IRoadElement roadElement,
         IEnumerable<IFeature> features,
         bool exclude = false)
      {
         if (road == null)
            throw new ArgumentNullException("road");

         if (roadElement == null)
            throw new ArgumentNullException("roadElement");

         if (features == null)
            throw new ArgumentNullException("features");

         // Swaps the argument for the element stored in the road with the same Id, so only the
         // road's own instance is changed; an element the road does not hold gives false.
         roadElement = road.RoadElement(roadElement);
         if (roadElement == null)
            return false;

         int added = 0;
         foreach (IFeature feature in features)
         {
            // A feature that is already a component of this element is skipped, and its existing
            // exclude flag is left as it was.
            IRoadElementComponent roadElementComponent = roadElement.Components.FirstOrDefault(c => c.Feature.IsIdentical(feature));
            if (roadElementComponent == null)
            {
               // Remove it from all road elements in order to keep the structure around
               foreach (IRoadElement re in road.RoadElements)
                  re.Remove(feature);

               // Either branch makes ExcludeFromSurface match the exclude argument, whatever flags
               // a new component starts with.
               roadElementComponent = new RoadElementComponent() { Feature = feature };
               if (exclude)
                  roadElementComponent.RoadElementComponentFlags |= RoadElementComponentFlags.ExcludeFromSurface;
               else
                  roadElementComponent.RoadElementComponentFlags &= ~RoadElementComponentFlags.ExcludeFromSurface;
               roadElement.Components.Add(roadElementComponent);

               ++added;
            }
         }

         // True only if at least one feature was newly added; an empty sequence, or one whose
         // features are all present already, gives false.
         return added > 0;
      }

      public static EntitySet<IAlignment> Alignments(this IRoad road)
      {
         // A null road yields an empty set. Entries from road.Alignments need only be non-null and
         // non-transient, while component features and cross-section LocatedAlong lines must also
         // pass IsAlignment.
         EntitySet<IAlignment> alignments = new EntitySet<IAlignment>();
         if (road != null)
         {
            alignments.AddRange(road.Alignments.Where(a => a != null && !a.IsTransient()));
            alignments.AddRange(
               road.RoadElements.SelectMany(re => re.Components)
                               .Select(c => c.Feature)
                               .OfType<IAlignment>()
                               .Where(a => !a.IsTransient() && a.IsAlignment()));

            if (road.CrossSections != null)
               alignments.AddRange(
                  road.CrossSections
                     .Select(cs => cs.LocatedAlong)
                     .Where(a => a != null && !a.IsTransient() && a.IsAlignment()));
         }

         return alignments;
      }

      public static ObjectReference<Infrastructure.Road.Road, IRoadElement> CreateObjectReference(
         this Infrastructure.Road.Road road,
         int roadElementIndex)
      {
         // The lambda captures the index and reads RoadElements when the reference is resolved, so
         // it yields whatever element sits at that index at that time.
         return ObjectReference.Create(road, r => r.RoadElements[roadElementIndex]);
      }

      public static IEnumerable<Pair<ICrossSection, ICrossSectionComponent>> CrossSectionComponents(
         this IRoad road,
         string roadElementName)
      {
         // As an iterator, this method runs these null checks only when enumeration starts, not at
         // the call.
         if (road == null)
            throw new ArgumentNullException("road");

         if (roadElementName == null)
            throw new ArgumentNullException("roadElementName");

         foreach (ICrossSection cs in road.CrossSections.WhereNotNull())
         {
            // Pairs of cross sections and their components belonging to the named road element
            foreach (ICrossSectionComponent c in cs.Components.Where(c => c?.RoadElement?.Name == roadElementName))
               yield return new Pair<ICrossSection, ICrossSectionComponent>(cs, c);
         }
      }

      public static bool ExcludeFromMaterialLayer(
         this IRoad road,
         IRoadElement roadElement,
         IAlignment alignment,
         bool exclude)
      {
         if (road == null)
            throw new ArgumentNullException("road");

         if (roadElement == null)
            throw new ArgumentNullException("roadElement");

         if (alignment == null)
            throw new ArgumentNullException("alignment");

         // Same Id lookup as in AddToMaterialSurface; an element not in the road gives false.
         roadElement = (IRoadElement)road.RoadElement(roadElement);
         if (roadElement == null)
            return false;

         IRoadElementComponent component = roadElement.Components.FirstOrDefault(c => c.Feature.IsIdentical(alignment));
         // Without a matching component, the alignment can still be the element's LocatedBy line;
         // in that case the element-level ExcludeLocatedByFromSurface flag is toggled, and any
         // other alignment gives false.
         if (component == null)
         {
            if (!roadElement.LocatedBy.IsIdentical(alignment))
               return false;

            if (exclude)
            {
               roadElement.RoadElementFlags = roadElement.RoadElementFlags | RoadElementFlags.ExcludeLocatedByFromSurface;
            }
            else
            {
               roadElement.RoadElementFlags = roadElement.RoadElementFlags & ~RoadElementFlags.ExcludeLocatedByFromSurface;
            }

            return true;
         }
         else
         {
            // A matching component has its own ExcludeFromSurface flag set or cleared, and the
            // result is true even when the flag already had that value.
            if (exclude)
            {
               component.RoadElementComponentFlags |= RoadElementComponentFlags.ExcludeFromSurface;
            }
            else
            {
               component.RoadElementComponentFlags &= ~RoadElementComponentFlags.ExcludeFromSurface;
            }

            return true;
         }
      }

      public static bool HasSurfaces(this IRoad road)
      {
         if (road == null)
            throw new ArgumentNullException("road");

         // FirstOrDefault returns the first non-empty name or null. For example, surfaces "" and
         // "Top" yield "Top" and so true, while only empty entries yield null and fall through.
         if (!String.IsNullOrEmpty(road.Surfaces.FirstOrDefault(s => !String.IsNullOrEmpty(s))))
            return true;

         // Falls back to the per-element Surface; null elements count as having none.
         return road.RoadElements.Any(re => !String.IsNullOrEmpty(re?.Surface));
      }

      public static bool IsAlignmentApplicableAsCenterline(
         this IRoad road,
         IAlignment alignment)
      {
         if (road == null)
            throw new ArgumentNullException("road");

         // Real alignments are always possible
         if (alignment.IsAlignment())
            return true;

         // The checks run in order. A real alignment is accepted first. Lines derived from cross
         // sections are rejected only while the road has cross sections. Anything else must be one
         // of the road's non-transient string lines.
         if (road.CrossSections.Count > 0)
         {
            // Lines derived by the cross sections are not possible
            if (alignment.IsDerivedByCrossSections())
               return false;
         }

         return road.StringLines().Contains(alignment);
      }

      public static bool IsCenterline(
         this IRoad road,
         IAlignment alignment)
      {
         if (road == null)
            throw new ArgumentNullException("road");

         // Without a centerline, no alignment counts as the centerline.
         if (road.Centerline != null)
            return road.Centerline.IsIdentical(alignment);

         return false;
      }

      public static bool IsDegenerated(this IRoad road)
      {
         // A null road is not degenerated. A road whose alignment and string-line lists hold only
         // transient or null entries still counts as empty, because Alignments() and StringLines()
         // filter those out.
         if (road != null)
         {
            if (road.Centerline == null)
            {
               if (road.RoadElements.Count == 0)
               {
                  if (road.CrossSections.Count == 0)
                  {
                     if (road.Alignments().Count == 0)
                     {
                        if (road.StringLines().Count == 0)
                           return true;
                     }
                  }
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Removes the specified alignment from the road.
      /// </summary>
      public static bool RemoveAlignment(
         this IRoad road,
         IAlignment alignment)
      {
         // The public form also searches road elements and cross sections.
         return RemoveAlignment(road, alignment, true, true);
      }

      public static bool RemoveCrossSectionsWhere(
         this IRoad road,
         Func<ICrossSection, bool> predicate)
      {
         return RemoveCrossSectionsWhere(road, predicate, out HashSet<ICrossSection> removedCrossSections);
      }

      public static bool RemoveCrossSectionsWhere(
         this IRoad road,
         Func<ICrossSection, bool> predicate,
         out HashSet<ICrossSection> removedCrossSections)
      {
         // The set is created before any check, so callers get an empty set rather than null when
         // the road or predicate is null or nothing matches.
         removedCrossSections = new HashSet<ICrossSection>(IdentityComparer<ICrossSection>.Instance);
         bool result = false;

         if (road != null && predicate != null)
         {
            // This is the road's own list, so the removals below change the road directly.
            List<ICrossSection> listOfCrossSections = road.CrossSections;

            for (int i = 0; i < listOfCrossSections.Count; i++)
            {
               ICrossSection crossSection = listOfCrossSections[i];

               if (crossSection != null && predicate(crossSection))
               {
                  removedCrossSections.Add(crossSection);
                  // The post-decrement makes the loop revisit index i, which now holds the next
                  // item. For example, removing A from [A, B, C] at i = 0 sets i to -1, and the
                  // increment brings it back to 0, where B is checked. Null entries are left in
                  // place.
                  listOfCrossSections.RemoveAt(i--);
                  result = true;
               }
            }
         }

         return result;
      }

      public static bool RemoveLocatedAlong(
         this IRoad road,
         IAlignment alignment,
         Action<IRoad, IRoadElement, IEnumerable<IAlignment>> removeStringLines)
      {
         // A null road removes nothing, so the method returns false.
         if (road.RemoveCrossSectionsWhere(cs => alignment.IsIdentical(cs.LocatedAlong), out HashSet<ICrossSection> removedCrossSections))
         {
            // Road elements referenced by the removed cross sections' components, each taken once,
            // with nulls dropped.
            IEnumerable<IRoadElement> connectedRoadElements = removedCrossSections
               .SelectMany(cs => cs.Components)
               .Select(c => c.RoadElement)
               .Distinct(IdentityComparer<IRoadElement>.Instance)
               .WhereNotNull();

            foreach (IRoadElement roadElement in connectedRoadElements)
            {
               // The element loses its cross-section-derived string lines and its boundary. The
               // removed lines are then taken out of road.Alignments and road.StringLines only,
               // because both checks are off.
               roadElement.RemoveWhere(sl => sl.IsDerivedByCrossSections(), out EntitySet<IAlignment> stringLines);
               roadElement.Boundary = null;

               foreach (IAlignment stringline in stringLines)
                  RemoveAlignment(road, stringline, false, false);

               // The optional callback receives the same set of lines just removed from this
               // element.
               removeStringLines?.Invoke(road, roadElement, stringLines);
            }

            // ToHashSet finishes enumerating RoadElements before RemoveRoadElement changes that
            // list. It covers every empty element in the road, not only connected ones, and
            // collapses duplicate names, so only the first element of a repeated name is removed.
            IEnumerable<string> roadElementNames =
               road.RoadElements
                   .Where(re => re != null && re.Components.Count == 0)
                   .Select(re => re.Name)
                   .ToHashSet();

            foreach (var roadElementName in roadElementNames)
               road.RemoveRoadElement(roadElementName);

            return true;
         }

         return false;
      }

      public static bool RemoveRoadElement(this IRoad road, string name)
      {
         bool result = false;

         if (road != null && !String.IsNullOrEmpty(name))
         {
            // Only the first element with this name is removed; an empty or null name, or no
            // match, gives false.
            int index = road.RoadElements.FindIndex(re => name == re.Name);
            if (index >= 0)
            {
               IRoadElement roadElement = road.RoadElements[index];
               // The string lines are materialised before the element is removed, so they can
               // still be matched against road.StringLines afterwards.
               IEnumerable<IAlignment> stringLines =
                  roadElement.Components
                             .Select(c => c.Feature)
                             .OfType<IAlignment>()
                             .Where(sl => sl.IsStringLine())
                             .ToEntitySet();

               road.RoadElements.RemoveAt(index);
               result = true;

               if (road.CrossSections != null)
               {
                  // Components pointing to the removed element are dropped. A cross section left
                  // with no components is removed, and so is a null entry. The i-- keeps the loop
                  // from skipping the following item.
                  for (int i = 0; i < road.CrossSections.Count; ++i)
                  {
                     ICrossSection cs = road.CrossSections[i];
                     if (cs != null)
                     {
                        cs.Components.RemoveWhere(c => name == c?.RoadElement?.Name);
                        if (cs.Components.Count == 0)
                           road.CrossSections.RemoveAt(i--);
                     }
                     else
                     {
                        road.CrossSections.RemoveAt(i--);
                     }
                  }
               }

               // Dismiss all string lines of the removed road element
               road.StringLines.RemoveAll(sl => stringLines.Contains(sl));
            }
         }

         return result;
      }

      public static IRoadElement RoadElement(this IRoad road, IRoadElement roadElement)
      {
         // Both sides are cast to Identifyable and compared by Id; a road element that is not
         // Identifyable makes the cast throw. The result is null if no Id matches.
         return road.RoadElements.FirstOrDefault(re => ((Identifyable)re).Id == ((Identifyable)roadElement).Id);
      }

      public static IEnumerable<IRoadElementComponent> RoadElementComponents(this IRoad road, IAlignment alignment)
      {
         // Every component, across all road elements, whose non-null feature is identical to the
         // alignment.
         return road.RoadElements.SelectMany(re => re.Components).Where(c => c?.Feature != null && c.Feature.IsIdentical(alignment));
      }

      public static IEnumerable<IRoadElement> RoadElements(this IRoad road, IAlignment alignment)
      {
         // Road elements holding the alignment as a component feature; LocatedBy is not considered
         // here, unlike RoadElementsLocatedBy.
         return road.RoadElements.Where(re => re.Components.Any(c => c?.Feature != null && c.Feature.IsIdentical(alignment)));
      }

      public static IEnumerable<IRoadElement> RoadElementsLocatedBy(this IRoad road, IAlignment alignment)
      {
         return road.RoadElements.Where(re => re.LocatedBy != null && re.LocatedBy.IsIdentical(alignment));
      }

      public static EntitySet<IAlignment> StringLines(this IRoad road)
      {
         // Same gathering as Alignments but filtered by IsStringLine, and cross sections are not a
         // source; a null road gives an empty set.
         EntitySet<IAlignment> stringLines = new EntitySet<IAlignment>();

         if (road != null)
         {
            stringLines.AddRange(road.StringLines.Where(a => a != null && !a.IsTransient()));
            stringLines.AddRange(
               road.RoadElements.SelectMany(re => re.Components)
                               .Select(c => c.Feature)
                               .OfType<IAlignment>()
                               .Where(a => !a.IsTransient() && a.IsStringLine()));
         }

         return stringLines;
      }

      /// <summary>
      /// Removes the specified alignment from the road.
      /// </summary>
      private static bool RemoveAlignment(this object road, object alignment, bool checkRoadElements, bool checkCrossSections)
      {
         // The object parameters are cast back, so passing anything other than an IRoad and an
         // IAlignment throws an InvalidCastException.
         IAlignment alignmentToRemove = (IAlignment)alignment;
         IRoad roadToClean = (IRoad)road;

         if (roadToClean == null)
            return false;

         // Transient alignments are never removed and give false.
         if (alignmentToRemove == null || alignmentToRemove.IsTransient())
            return false;

         bool removed = false;

         // Is it one of the alignments?
         if (roadToClean.Alignments.RemoveAll(alignmentToRemove) > 0)
            removed = true;

         // Is it one of the lines in StringLines
         if (roadToClean.StringLines.RemoveAll(alignmentToRemove) > 0)
            removed = true;

         // Is it one of the lines in any road element?
         if (checkRoadElements)
         {
            // Removing the line from a road element's components and clearing a matching LocatedBy
            // both count as a removal.
            foreach (IRoadElement re in roadToClean.RoadElements)
            {
               if (re.Remove(alignmentToRemove))
                  removed = true;

               if (alignmentToRemove.IsIdentical(re.LocatedBy))
               {
                  re.LocatedBy = null;
                  removed = true;
               }
            }
         }

         // Is it the line the cross sections are located along?
         if (checkCrossSections)
         {
            // Only the cross sections along this alignment are dropped here, without the
            // road-element cleanup that RemoveLocatedAlong performs.
            if (roadToClean.RemoveCrossSectionsWhere(cs => alignmentToRemove.IsIdentical(cs.LocatedAlong)))
               removed = true;
         }

         return removed;
      }
      #endregion
   }
}
