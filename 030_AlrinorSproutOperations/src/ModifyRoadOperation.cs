/*
 * Applies an edit to a road by comparing the road's old and new values (centerline, cross
 * sections, surfaces and road elements) and rebuilding only the data that depends on what changed.
 * Execute classifies the change, then updates existing 3D alignments and the shapes of transient
 * alignments. It then cleans point connections and checks side slope templates, reassigns cross
 * sections, rebuilds the road and records the modified collections. Finalize checks that every
 * road element used by a cross-section component is defined in the road, removes old string lines
 * that no remaining road uses, and puts the other roads collected during Execute. The two
 * non-serialized sets carry this state from Execute to Finalize, so Finalize depends on Execute
 * having run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;

using DomRoadExtensions = Alrinor.Sprout.Dom.RoadExtensions;
using WorkspaceRoadExtensions = Alrinor.Sprout.Workspace.RoadExtensions;

namespace Alrinor.Sprout.Operations
{
    // ReSharper disable RedundantNameQualifier
    [Serializable]
    internal sealed class ModifyRoadOperation : GenericModifiedTypeOperation<IRoad>
    {
        /// <summary>
        /// Cross-section and component properties whose changes are not treated as geometry
        /// changes: name, description and the component's road element. Filled in the static
        /// constructor.
        /// </summary>
        private static readonly IdentitySet<IPropertyMetadata> IgnoreCrossSectionsProperties;

        /// <summary>
        /// Road element and component properties whose change forces a road rebuild even when the
        /// element count and geometry are unchanged.
        /// </summary>
        private static readonly IdentitySet<IPropertyMetadata> UpdateRoadProperties;

        /// <summary>
        /// Roads other than this one that must be put into the operation unit in Finalize; filled
        /// by ModifyAlignmentOperation.Update during Execute. Not serialized, so it only carries
        /// state between Execute and Finalize of one instance.
        /// </summary>
        [NonSerialized] private readonly EntitySet<Road> modifiedRoads;

        /// <summary>
        /// String lines of the old road that may have to be removed. Execute prunes those still
        /// present in the new road, and Finalize removes only those no other modified road uses.
        /// </summary>
        [NonSerialized] private readonly EntitySet<IAlignment> removedStringLines;

        public ModifyRoadOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            modifiedRoads = new EntitySet<Road>();
            removedStringLines = new EntitySet<IAlignment>();
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return OperationLiveUpdateFlags.None; }
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            var centerlineModified = !OldValue.Centerline.IsIdentical(NewValue.Centerline);

            List<TreeNode<DomainObjectDifference>> differences;

            // True when the cross sections differ in any property outside
            // IgnoreCrossSectionsProperties. The differences output is overwritten by the road
            // element comparison below, and only that later result is read.
            var sensitiveToCrossSectionGeometry =
                !DomainObject.AreEqual(OldValue.CrossSections, NewValue.CrossSections,
                                       d => !IgnoreCrossSectionsProperties.Contains(d.ModifiedProperty.Property),
                                       out differences);

            // Also true for changes that are ignored above. For example, renaming a cross section
            // only makes this true while the geometry flag stays false, so only the later
            // else-branch records properties.
            var crossSectionsModified = sensitiveToCrossSectionGeometry || !DomainObject.AreEqual(OldValue.CrossSections, NewValue.CrossSections);

            var surfacesModified = !DomainObject.AreEqual(OldValue.Surfaces, NewValue.Surfaces);
            var roadElementsModified = !DomainObject.AreEqual(OldValue.RoadElements, NewValue.RoadElements, null, out differences);

            // Side slopes depend on the terrain, so a surface change matters only if the old road
            // has side-slope string lines or a new template has a side-slope point.
            var sideSlopesAffected = surfacesModified
                                     && (DomRoadExtensions.StringLines(OldValue).Any(sl => sl.IsDerivedBySideSlope())
                                         || NewValue.CrossSections
                                                    .SelectMany(cs => cs.Components)
                                                    .Where(c => c.Template != null)
                                                    .SelectMany(c => c.Template.Points)
                                                    .Any(p => p.IsSideSlope()));

            // Adding or removing a road element changes the count and forces a rebuild without
            // inspecting the differences.
            var sensitiveToRoad = centerlineModified | sensitiveToCrossSectionGeometry | sideSlopesAffected
                                  || OldValue.RoadElements.Count != NewValue.RoadElements.Count;

            if (!sensitiveToRoad && roadElementsModified)
            {
                // Walks the whole difference tree from the road element comparison. A rebuild is
                // needed only if a listed property changed, so a change to a property outside the
                // list, such as an element's name, does not trigger one.
                sensitiveToRoad = differences.SelectMany(d => d.Flatten()).Any(d => UpdateRoadProperties.Contains(d.ModifiedProperty.Property));
            }

            if (sensitiveToRoad)
            {
                // This road is in the set while the alignment updates run. It is removed again
                // after the transient alignments are handled, so Finalize never puts it.
                modifiedRoads.Add((Road)NewValue);
            }

            var oldAlignments = DomRoadExtensions.Alignments(OldValue).ToEntityDictionary();

            // Only alignments that have a 3D alignment and existed in the old road are updated;
            // new alignments are skipped here.
            foreach (var alignment in DomRoadExtensions.Alignments(NewValue).Where(a => a.Alignment3D != null))
            {
                IAlignment oldAlignment;
                if (oldAlignments.TryGetValue(alignment.Id(), out oldAlignment))
                {
                    var roads = new EntityDictionary<Road> { { NewValue.Id(), (Road)NewValue } };
                    ModifyAlignmentOperation.Update(null, operationUnit, QueryCache, oldAlignment, alignment, roads, modifiedRoads);
                }
            }

            // Transient alignments get their shapes rebuilt here. A 3D shape needs both a
            // horizontal and a vertical part; if the 3D alignment is missing, one is created that
            // takes its description and state from the horizontal part.
            foreach (var alignment in NewValue.Alignments.Where(a => a.IsTransient()))
            {
                if (alignment.Horizontal != null)
                {
                    alignment.Horizontal.Shape = ShapeBuilder.CreateCurve(alignment.Horizontal);
                }

                if (alignment.Vertical != null)
                {
                    alignment.Vertical.Shape = ShapeBuilder.CreateCurve(alignment.Vertical);
                }

                if (alignment.Horizontal == null || alignment.Vertical == null) continue;

                if (alignment.Alignment3D == null)
                {
                    alignment.Alignment3D = new Alignment3D
                    {
                        Description = alignment.Horizontal.Description,
                        State = alignment.Horizontal.State,
                        Vertical = alignment.Vertical
                    };
                }

                alignment.Alignment3D.Shape = ShapeBuilder.CreateCurve(alignment.Horizontal, alignment.Vertical, alignment.StartDistanceAlong);
            }

            modifiedRoads.Remove((Road)NewValue);

            // The terrain octree is built only if cross-section reassignment or the road rebuild
            // asks for it. It uses the road's first surface, prefers the cached octree, and yields
            // null when the road has no surface.
            var mainTerrain = new FastLazy<Octree<Geometry.Shapes.Triangle>>(() =>
            {
                var meshSurface = WorkspaceRoadExtensions.Surfaces(NewValue, QueryCache).FirstOrDefault();
                return meshSurface == null ? null : (QueryCache.TargetSurfaceOctrees[meshSurface] ?? meshSurface.CreateShapeOctree(operationUnit.TransformationSetProvider));
            });

            if (centerlineModified | sensitiveToCrossSectionGeometry | roadElementsModified)
            {
                // A duplicate element name throws. The dictionary also serves below to find old
                // elements whose name is gone.
                var roadElements = new Dictionary<string, IRoadElement>();

                foreach (var c in NewValue.RoadElements)
                {
                    if (!roadElements.TryAdd(c.Name, c)) throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "A road element with the name '{0}' already exists in '{1}'.", c.Name, NewValue));
                }

                // Every old string line becomes a removal candidate; those the rebuilt road still
                // has are pruned later.
                removedStringLines.AddRange(DomRoadExtensions.StringLines(OldValue).Where(sl => sl.IsStringLine()));

                if (roadElementsModified)
                {
                    // Matching is by name, so a renamed element counts as removed and its
                    // components' string lines become candidates.
                    foreach (var roadElement in OldValue.RoadElements)
                    {
                        if (roadElements.ContainsKey(roadElement.Name)) continue;

                        removedStringLines.AddRange(roadElement.Components
                                                               .Select(c => c.Feature)
                                                               .OfType<IAlignment>()
                                                               .Where(a => a.IsStringLine()));
                    }
                }

                if (sensitiveToCrossSectionGeometry)
                {
                    // Sorting by distance makes index i + 1 the next station, which the connection
                    // trimming below depends on.
                    NewValue.CrossSections.Sort(cs => cs.DistanceAlong);

                    var templates = new IdentitySet<ICrossSectionComponentTemplate>();

                    for (var i = 0; i < NewValue.CrossSections.Count; ++i)
                    {
                        foreach (var component in NewValue.CrossSections[i].Components.Where(c => c?.Points != null))
                        {
                            if (component.Template != null)
                            {
                                templates.Add(component.Template);
                            }

                            var points = new IdentitySet(component.Points.WhereNotNull());

                            int connectedPointsCount = 0;

                            foreach (var p in component.Points.WhereNotNull())
                            {
                                if (p.Connections == null) continue;

                                // Drops connections between points of the same component.
                                p.Connections.RemoveWhere(c => points.Contains(c.To));

                                // Counts points whose single remaining connection targets a point
                                // of the same name.
                                if (p.Connections.Count == 1 && p.Connections[0].To != null && string.Equals(p.Name, p.Connections[0].To.Name))
                                {
                                    ++connectedPointsCount;
                                }
                            }

                            // If every point qualifies, the connections carry no information and
                            // are cleared. Example: three distinct non-null points, each linked
                            // only to a same-named point, give a count of 3, which equals the set
                            // size, so all three lose their connections.
                            if (points.Count == connectedPointsCount)
                            {
                                foreach (var p in component.Points.WhereNotNull())
                                {
                                    p.Connections = null;
                                }
                            }

                            // The last cross section has no next station, so trimming stops there.
                            if (i + 1 >= NewValue.CrossSections.Count) continue;

                            var nextCrossSection = NewValue.CrossSections[i + 1];
                            // Built lazily from the next cross section's components that share
                            // this component's road element.
                            var nextPoints = new FastLazy<IdentitySet<ICrossSectionPoint>>(() => new IdentitySet<ICrossSectionPoint>(nextCrossSection.Components
                                .Where(c => component.RoadElement == c.RoadElement && c.Points != null)
                                .SelectMany(c => c.Points)));

                            foreach (var p in component.Points.WhereNotNull())
                            {
                                if (p.Connections == null) continue;

                                // Removes connections whose target is outside that set. The index
                                // is decremented after RemoveAt so the element that shifted into
                                // the slot is still checked. Null connections and connections
                                // without a target are kept.
                                for (int cScan = 0; cScan < p.Connections.Count; ++cScan)
                                {
                                    var connection = p.Connections[cScan];
                                    if (connection?.To == null) continue;

                                    if (!nextPoints.Value.Contains(connection.To))
                                    {
                                        p.Connections.RemoveAt(cScan);
                                        --cScan;
                                    }
                                }
                            }
                        }
                    }

                    // Template rules: no null points; a side-slope point must be the first or last
                    // point and must have a nonzero X offset.
                    foreach (var template in templates)
                    {
                        var pointCount = template.Points.Count;

                        for (var index = 0; index < pointCount; ++index)
                        {
                            var point = template.Points[index];
                            if (point == null) throw new InvalidOperationException("The cross section template contains an undefined point.");

                            if (!point.IsSideSlope()) continue;

                            if (index != 0 && index != pointCount - 1) throw new InvalidOperationException("A side slope point must be the first or the last point of the cross section template.");

                            if (MathPrecision.AlmostZero(point.Position.X)) throw new InvalidOperationException("A side slope point must not have a zero offset.");
                        }
                    }
                }
            }
            else if (sideSlopesAffected)
            {
                // Only the side slopes change here, and the rebuild regenerates their string
                // lines, so the old ones become candidates.
                removedStringLines.AddRange(DomRoadExtensions.StringLines(OldValue).Where(sl => sl.IsStringLine()));
            }

            // Moves the cross sections from the old centerline to the new one; skipped when the
            // road has none.
            if ((centerlineModified | sensitiveToCrossSectionGeometry | sideSlopesAffected) && NewValue.CrossSections.Count > 0)
            {
                InfrastructureBuilder.ReAssignCrossSections(NewValue, OldValue.Centerline, NewValue.Centerline, mainTerrain.Value, null);
            }

            if (sensitiveToRoad)
            {
                InfrastructureBuilder.UpdateRoad(NewValue, mainTerrain.Value);
            }

            if (centerlineModified | sensitiveToCrossSectionGeometry | roadElementsModified | sideSlopesAffected | sensitiveToRoad)
            {
                // Candidates that still exist in the new road are kept; the rest are detached from
                // the new value.
                removedStringLines.RemoveRange(DomRoadExtensions.Alignments(NewValue));
                removedStringLines.RemoveRange(DomRoadExtensions.StringLines(NewValue));
                removedStringLines.ForEach(sl => NewValue.RemoveAlignment(sl));

                this.AddOrUpdateModifiedProperty((IRoad r) => r.RoadElements, OldValue.RoadElements, NewValue.RoadElements);
                this.AddOrUpdateModifiedProperty((IRoad r) => r.CrossSections, OldValue.CrossSections, NewValue.CrossSections);
                this.AddOrUpdateModifiedProperty((IRoad r) => r.Alignments, OldValue.Alignments, NewValue.Alignments);
                this.AddOrUpdateModifiedProperty((IRoad r) => r.StringLines, OldValue.StringLines, NewValue.StringLines);
            }
            else if (crossSectionsModified)
            {
                // Reached when only ignored cross-section properties changed, so just these two
                // collections are recorded.
                this.AddOrUpdateModifiedProperty((IRoad r) => r.CrossSections, OldValue.CrossSections, NewValue.CrossSections);
                this.AddOrUpdateModifiedProperty((IRoad r) => r.RoadElements, OldValue.RoadElements, NewValue.RoadElements);
            }

            base.Execute(operationUnit);
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            // Identity check: a component that references an element absent from RoadElements
            // leaves that element in the set, which throws.
            if (NewValue.CrossSections.Count > 0)
            {
                var usedRoadElements = new IdentitySet<IRoadElement>(NewValue.CrossSections.SelectMany(cs => cs.Components).Select(c => c.RoadElement));
                usedRoadElements.RemoveRange(NewValue.RoadElements);

                if (usedRoadElements.Count > 0)
                {
                    throw new InvalidDataException("A road element used in the cross section components is not defined in the road.");
                }
            }

            // remove string lines which are no longer used by this or any other modified road
            removedStringLines
                .OfType<Alignment>()
                .Where(a => QueryCache.StringLineToFacilityPart[a].All(fp => fp.IsIdentical(NewValue))
                            && !operationUnit.ModifiedEntities
                                             .OfType<Road>()
                                             .Where(r => !r.IsIdentical(NewValue))
                                             .Any(r => DomRoadExtensions.StringLines(r).Contains(a)))
                .ForEach(operationUnit.Remove);

            // Puts the remaining roads, collected through the alignment updates, into the
            // operation unit.
            modifiedRoads.ForEach(r => operationUnit.Put(r, true));

            base.Finalize(operationUnit);
        }

        /// <summary>
        /// Fills both property sets from the type metadata once, before any instance runs.
        /// </summary>
        static ModifyRoadOperation()
        {
            IgnoreCrossSectionsProperties = new IdentitySet<IPropertyMetadata>();

            IgnoreCrossSectionsProperties.Add(TypeMetadataProvider.Instance.GetProperty((ICrossSection c) => c.Name));
            IgnoreCrossSectionsProperties.Add(TypeMetadataProvider.Instance.GetProperty((ICrossSection c) => c.Description));
            IgnoreCrossSectionsProperties.Add(TypeMetadataProvider.Instance.GetProperty((ICrossSectionComponent c) => c.RoadElement));

            UpdateRoadProperties = new IdentitySet<IPropertyMetadata>();
            UpdateRoadProperties.Add(TypeMetadataProvider.Instance.GetProperty((IRoadElementComponent e) => e.Feature));
            UpdateRoadProperties.Add(TypeMetadataProvider.Instance.GetProperty((IRoadElementComponent e) => e.RoadElementComponentFlags));
            UpdateRoadProperties.Add(TypeMetadataProvider.Instance.GetProperty((IRoadElement e) => e.RoadElementFlags));
            UpdateRoadProperties.Add(TypeMetadataProvider.Instance.GetProperty((IRoadElement e) => e.LocatedBy));
            UpdateRoadProperties.Add(TypeMetadataProvider.Instance.GetProperty((IRoadElement e) => e.Components));
        }
    }
    // ReSharper restore RedundantNameQualifier
}
