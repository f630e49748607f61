namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// Defines the infrastructure data mediator.
    /// </summary>
    public sealed class InfrastructureDataMediator
    {
        /// <summary>
        /// Holds the cross-section construction point data indexed by the components they belong to during construction.
        /// </summary>
        private readonly IdentityDictionary<ICrossSectionComponentTemplate, IdentitySet<ICrossSectionConstructionPointData>> crossSectionConstructionPointData;

        /// <summary>
        /// Holds the horizontal construction data.
        /// </summary>
        private readonly List<IHorizontalInfrastructureData> horizontalInfrastructureData;

        /// <summary>
        /// Holds the cross-section construction points indexed by reference during construction.
        /// </summary>
        private readonly IdentityDictionary<ICrossSectionConstructionPointData, IdentitySet<ICrossSectionConstructionPointData>> referencedCrossSectionConstructionPointData;

        /// <summary>
        /// Holds the cross-section construction points indexed by sibling during construction.
        /// </summary>
        private readonly IdentityDictionary<ICrossSectionConstructionPointData, ICrossSectionConstructionPointData> siblings;

        /// <summary>
        /// Holds the side slopes indexed by the cross-section component template they belong to.
        /// </summary>
        private readonly IdentityDictionary<ICrossSectionComponentTemplate, CrossSectionTemplateSideSlope> sideSlopes;

        /// <summary>
        /// Holds the station equation data.
        /// </summary>
        private readonly List<IStationEquationData> stationEquationData;

        /// <summary>
        /// Holds the vertical construction data.
        /// </summary>
        private readonly List<IVerticalInfrastructureData> verticalInfrastructureData;

        /// <summary>
        /// Holds the construction data of the horizontal alignment's start segment.
        /// </summary>
        private IHorizontalInfrastructureData startHorizontalInfrastructureData;

        /// <summary>
        /// Holds the construction data of the vertical alignment's start segment.
        /// </summary>
        private IVerticalInfrastructureData startVerticalInfrastructureData;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfrastructureDataMediator"/> class.
        /// </summary>
        public InfrastructureDataMediator()
        {
            this.crossSectionConstructionPointData = new IdentityDictionary<ICrossSectionComponentTemplate, IdentitySet<ICrossSectionConstructionPointData>>();
            this.horizontalInfrastructureData = new List<IHorizontalInfrastructureData>();
            this.referencedCrossSectionConstructionPointData = new IdentityDictionary<ICrossSectionConstructionPointData, IdentitySet<ICrossSectionConstructionPointData>>();
            this.siblings = new IdentityDictionary<ICrossSectionConstructionPointData, ICrossSectionConstructionPointData>();
            this.sideSlopes = new IdentityDictionary<ICrossSectionComponentTemplate, CrossSectionTemplateSideSlope>();
            this.stationEquationData = new List<IStationEquationData>();
            this.verticalInfrastructureData = new List<IVerticalInfrastructureData>();
        }

        /// <summary>
        /// Adds a cross-section construction point to its owner. When the owning component is closed, the first and the last
        /// construction point data become siblings.
        /// </summary>
        /// <param name="crossSectionConstructionPoint">The cross-section construction point.</param>
        public void Add(ICrossSectionConstructionPointData crossSectionConstructionPoint)
        {
            var crossSectionComponentTemplate = crossSectionConstructionPoint.CrossSectionComponentTemplate;

            if (crossSectionComponentTemplate == null)
            {
                return;
            }

            // Points are grouped by component template identity, so two equal-looking templates
            // keep separate sets. A point without a template is never tracked and gets no sibling
            // or side slope.
            var constructionPoints = this.crossSectionConstructionPointData.GetOrAdd(crossSectionComponentTemplate, p => new IdentitySet<ICrossSectionConstructionPointData>());

            // A point already in the set is a duplicate add and is ignored, so the sibling pairing
            // and side slope refresh run once per point.
            if (!constructionPoints.Add(crossSectionConstructionPoint))
            {
                return;
            }

            // Sibling pairing is only considered for components with more than two non-side-slope
            // points. A two-point component can repeat its first point as its last without being
            // treated as closed.
            if (crossSectionComponentTemplate.Points.Where(p => !p.IsSideSlope()).ToList().Count > 2)
            {
                var firstConstructionPoint = crossSectionComponentTemplate.Points.FirstOrDefault();
                var lastConstructionPoint = crossSectionComponentTemplate.Points.LastOrDefault();

                // A component counts as closed when its first and last template points are the
                // same object, or when they share both name and position. For example, a ring
                // listed as A, B, C, A is closed.
                var isClosed = firstConstructionPoint == lastConstructionPoint
                    || (string.Equals(firstConstructionPoint.Name, lastConstructionPoint.Name)
                        && firstConstructionPoint.Position.Equals(lastConstructionPoint.Position));

                // Only the first or last template point of a closed component takes part in
                // pairing. Both ends must already be in the set, so the pair forms when the second
                // of the two ends is added.
                if ((crossSectionConstructionPoint.CrossSectionConstructionPoint == firstConstructionPoint
                    || crossSectionConstructionPoint.CrossSectionConstructionPoint == lastConstructionPoint) && isClosed)
                {
                    var firstSibling = constructionPoints.FirstOrDefault(c => c.CrossSectionConstructionPoint == firstConstructionPoint);
                    var last = constructionPoints.LastOrDefault(c => c.CrossSectionConstructionPoint == lastConstructionPoint);

                    // An open component's first and last data can resolve to the same object, so
                    // the inequality check keeps a point from becoming its own sibling.
                    if (firstSibling != null && last != null && firstSibling != last)
                    {
                        // The Sibling properties and the siblings map are set together in both
                        // directions. AddReference reads the map, and Remove and CanUseSideSlope
                        // read the property, so the two must stay in step.
                        firstSibling.Sibling = last;
                        this.siblings.AddOrUpdate(firstSibling, last);
                        last.Sibling = firstSibling;
                        this.siblings.AddOrUpdate(last, firstSibling);
                    }
                }
            }

            // Adding a point can change which points are the ends and which form a sibling pair,
            // so every point of the component redoes its side slope definition, not only the new
            // one.
            constructionPoints.ForEach(p => p.UpdateSideSlopeDefinition());
        }

        /// <summary>
        /// Adds a reference to a cross-section construction point.
        /// </summary>
        /// <param name="point">The cross-section construction point.</param>
        /// <param name="reference">The reference point.</param>
        public void AddReference(ICrossSectionConstructionPointData point, ICrossSectionConstructionPointData reference)
        {
            if (point == null || reference == null)
            {
                return;
            }

            // Comparison is by identity, not by Equals, so a point that only equals its reference
            // by value can still reference it.
            if (IdentityComparer.Instance.Equals(point, reference))
            {
                return;
            }

            // A point may not reference its own sibling, because the two stand for the same
            // closing position of the component.
            if (this.siblings.TryGetValue(point, out var sibling) && IdentityComparer.Instance.Equals(sibling, reference))
            {
                return;
            }

            // This is read before the sibling lookup result is used, so the old reference is
            // removed for both members of a sibling pair.
            var previousReference = point.Reference;

            // The reverse index maps each reference to the points that use it. The entry is
            // dropped once empty, so TryGetValue in RemoveReference and GetReferencedBy only finds
            // references that are in use.
            if (previousReference != null && this.referencedCrossSectionConstructionPointData.TryGetValue(previousReference, out var previouslyReferenced))
            {
                previouslyReferenced.Remove(point);

                if (sibling != null)
                {
                    previouslyReferenced.Remove(sibling);
                }

                if (previouslyReferenced.Count == 0)
                {
                    this.referencedCrossSectionConstructionPointData.Remove(previousReference);
                }
            }

            var referenced = this.referencedCrossSectionConstructionPointData.GetOrAdd(reference, p => new IdentitySet<ICrossSectionConstructionPointData>());

            // Reference is only assigned when the point was not already in the set, which avoids
            // redundant property change work when the same reference is set again.
            if (referenced.Add(point))
            {
                point.Reference = reference;
            }

            // A sibling always follows its partner to the same reference, so both ends of a closed
            // component move together.
            if (sibling != null && referenced.Add(sibling))
            {
                sibling.Reference = reference;
            }
        }

        /// <summary>
        /// Initializes the mediator with references between the supplied cross-section construction point data points.
        /// </summary>
        /// <param name="points">The sequence of cross-section construction point data points.</param>
        /// <param name="centerline">The active centerline point.</param>
        /// <exception cref="NullReferenceException"><c>points</c> is <c>null</c>.</exception>
        public void InitializeReferences(IEnumerable<ICrossSectionConstructionPointData> points, ICrossSectionConstructionPointData centerline)
        {
            // The argument check throws NullReferenceException rather than ArgumentNullException,
            // as the documented contract states. Callers catching ArgumentNullException will not
            // see it.
            if (points == null)
            {
                throw new NullReferenceException(nameof(points));
            }

            // The centerline is left out so it never references itself. Indices below count only
            // the remaining candidates.
            var candidates = points.Where(p => p != centerline).ToList();

            if (candidates.Count == 0)
            {
                return;
            }

            for (int i = 0; i < candidates.Count; i++)
            {
                var point = candidates[i];

                // A cut-fill slope at either end of the list first tries to attach to its direct
                // neighbour, but only when both share the same template position. In every other
                // case it falls back to the centerline below.
                if (i == 0 && point.ConstructionKind == CrossSectionPointConstructionKind.CutFillSlope)
                {
                    if (candidates.Count > (i + 1))
                    {
                        var next = candidates[i + 1];

                        if (next.CrossSectionConstructionPoint.Position.Equals(point.CrossSectionConstructionPoint.Position))
                        {
                            this.AddReference(point, next);
                        }
                    }
                }
                else if (i == candidates.Count - 1 && point.ConstructionKind == CrossSectionPointConstructionKind.CutFillSlope)
                {
                    // This is reached with i equal to Count minus one. Because the i equal to zero
                    // branch is tried first, a single candidate never gets here, so i minus one is
                    // at least zero.
                    var previous = candidates[i - 1];
                    if (previous.CrossSectionConstructionPoint.Position.Equals(point.CrossSectionConstructionPoint.Position))
                    {
                        this.AddReference(point, previous);
                    }
                }

                // This is the fallback for every point that did not get a neighbour, including
                // points that already referenced something before the call.
                if (point.Reference == null)
                {
                    this.AddReference(point, centerline);
                }

                point.UpdatePublicReferences();
            }
        }

        /// <summary>
        /// Arranges the supplied cross-section construction point data points, so that the first one follows the second one.
        /// </summary>
        /// <param name="first">The point to be arranged.</param>
        /// <param name="second">The point to arrange the first one with.</param>
        /// <param name="directReferencing">Whether the first point references the second one directly, or its reference.</param>
        /// <param name="descending">Whether the first point takes the place of the second one's predecessor.</param>
        public void Arrange(ICrossSectionConstructionPointData first, ICrossSectionConstructionPointData second, bool directReferencing, bool descending)
        {
            // With indirect referencing the first point shares the second one's reference. When
            // the second has none, the second point itself is used.
            this.AddReference(first, directReferencing ? second : (second.Reference ?? second));

            if (descending)
            {
                // In descending mode the first point takes the place right before the second one.
                // Its predecessor is copied before it is overwritten, because the second line
                // reads the same property.
                first.Predecessor = second.Predecessor;
                second.Predecessor = first;
                return;
            }

            // In ascending mode the old successor of the second point is repointed to the first
            // one before the first links to the second. This keeps the chain as second, first, old
            // successor. It assumes Successor is derived from the Predecessor links.
            var successor = second.Successor;

            if (successor != null)
            {
                successor.Predecessor = first;
            }

            first.Predecessor = second;
        }

        /// <summary>
        /// Adds a cut-and-fill cross-section construction point as side slope of its template and references it to its
        /// neighbouring construction point.
        /// </summary>
        /// <param name="point">The cross-section construction point.</param>
        /// <exception cref="ArgumentNullException"><c>point</c> is <c>null</c>.</exception>
        public void AddSideSlope(ICrossSectionConstructionPointData point)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            if (point.ConstructionKind != CrossSectionPointConstructionKind.CutFillSlope)
            {
                return;
            }

            var crossSectionComponentTemplate = point.CrossSectionComponentTemplate;

            if (crossSectionComponentTemplate == null)
            {
                return;
            }

            var sideSlope = this.sideSlopes.GetOrAdd(crossSectionComponentTemplate, c => new CrossSectionTemplateSideSlope());
            int indexReference;

            // By the component's construction, index zero is the left side slope and any other
            // index is treated as the right one. The neighbour looked for is the next point on the
            // left side and the previous point on the right side.
            if (point.IndexCrossSectionConstructionPoint == 0)
            {
                sideSlope.LeftSideSlope = point;
                indexReference = point.IndexCrossSectionConstructionPoint + 1;
            }
            else
            {
                sideSlope.RightSideSlope = point;
                indexReference = point.IndexCrossSectionConstructionPoint - 1;
            }

            // A side slope is recorded even when the component has no tracked points yet. The
            // reference and the definitions are only updated once Add has registered them.
            if (!this.crossSectionConstructionPointData.TryGetValue(crossSectionComponentTemplate, out var result))
            {
                return;
            }

            // The lower bound is strictly greater than zero, so a neighbour at index zero is never
            // chosen. For example, a right slope at index 1 gets indexReference 0 and keeps its
            // current reference.
            if (indexReference > 0 && indexReference < crossSectionComponentTemplate.Points.Count)
            {
                // Find the neighbouring point by index in the (unordered) result.
                var successor = result.FirstOrDefault(p => !p.IsVirtual && p.IndexCrossSectionConstructionPoint == indexReference)
                    ?? result.FirstOrDefault(p => p.Reference == null);

                if (successor != null)
                {
                    this.AddReference(point, successor);
                }
            }

            result.ForEach(p => p.UpdateSideSlopeDefinition());
            this.UpdatePublicReferences(point);
        }

        /// <summary>
        /// Determines whether the supplied <paramref name="point"/> can use the side slope properties of its template.
        /// </summary>
        /// <param name="point">The cross-section construction point.</param>
        /// <returns>
        /// <c>true</c>, when the supplied <paramref name="point"/> can use the side slope properties of its template;
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool CanUseSideSlope(ICrossSectionConstructionPointData point)
        {
            // Both a realised cross-section and a bare template may be present. Each one is
            // checked when set, and at least one is required.
            var crossSection = point?.CrossSection;
            var crossSectionTemplate = point?.CrossSectionTemplate;
            var crossSectionComponentTemplate = point?.CrossSectionComponentTemplate;

            if (crossSectionComponentTemplate == null)
            {
                return false;
            }

            if (crossSection == null && crossSectionTemplate == null)
            {
                return false;
            }

            if (crossSection != null)
            {
                if (crossSection.Components.Count == 0)
                {
                    return false;
                }

                // When more than one component shares this material, the side slope is ambiguous,
                // so none is offered.
                if (crossSection.Components.Count(c => string.Equals(c.RoadElement.Name, crossSectionComponentTemplate.Material)) > 1)
                {
                    return false;
                }
            }

            if (crossSectionTemplate != null)
            {
                if (crossSectionTemplate.Components.Count == 0)
                {
                    return false;
                }

                if (crossSectionTemplate.Components.Count(c => c != null && string.Equals(c.Material, crossSectionComponentTemplate.Material)) > 1)
                {
                    return false;
                }
            }

            // A point that closes a ring has a sibling and can never act as a side slope.
            if (point.Sibling != null)
            {
                return false;
            }

            var offset = point.AbsoluteHorizontalOffset;

            // The offset sign decides the side, so a NaN or near-zero offset has no side and is
            // rejected.
            if (double.IsNaN(offset) || MathPrecision.AlmostZero(offset))
            {
                return false;
            }

            // A side slope that is already registered on this side owns it. Only that exact point
            // qualifies, and every other point on that side is refused.
            if (this.sideSlopes.TryGetValue(crossSectionComponentTemplate, out var sideSlope))
            {
                if (offset < 0 && sideSlope.LeftSideSlope != null)
                {
                    return sideSlope.LeftSideSlope == point;
                }

                if (offset > 0 && sideSlope.RightSideSlope != null)
                {
                    return sideSlope.RightSideSlope == point;
                }
            }

            // With no registered slope, the point must be the template's first point when on the
            // left, or its last point when on the right. That side also needs at least two
            // template points, for example X values of minus 5 and minus 2 on the left.
            if (offset < 0)
            {
                return crossSectionComponentTemplate.Points.Count(p => p.Position.X < 0) > 1
                    && crossSectionComponentTemplate.Points.FirstOrDefault() == point.CrossSectionConstructionPoint;
            }

            return crossSectionComponentTemplate.Points.Count(p => p.Position.X > 0) > 1
                && crossSectionComponentTemplate.Points.LastOrDefault() == point.CrossSectionConstructionPoint;
        }

        /// <summary>
        /// Gets the sequence of cross-section construction point data in the supplied cross-section component.
        /// </summary>
        /// <param name="crossSectionComponentTemplate">The cross-section component (template).</param>
        /// <returns>
        /// The sequence of cross-section construction point data.
        /// </returns>
        /// <exception cref="ArgumentNullException"><c>crossSectionComponentTemplate</c> is <c>null</c>.</exception>
        public IEnumerable<ICrossSectionConstructionPointData> GetCrossSectionConstructionPointData(ICrossSectionComponentTemplate crossSectionComponentTemplate)
        {
            if (crossSectionComponentTemplate == null)
            {
                throw new ArgumentNullException(nameof(crossSectionComponentTemplate));
            }

            // When the template is not tracked, a fresh empty list is returned, so adding to the
            // result never affects the mediator's state.
            return this.crossSectionConstructionPointData.TryGetValue(crossSectionComponentTemplate, out var result) ?
                result :
                new List<ICrossSectionConstructionPointData>();
        }

        /// <summary>
        /// Gets the sequence of cross-section construction point data that may be referenced by the supplied
        /// cross-section construction point data point.
        /// </summary>
        /// <param name="point">The cross-section construction point data point.</param>
        /// <returns>
        /// The eligible sequence of cross-section construction point data.
        /// </returns>
        /// <exception cref="ArgumentNullException"><c>point</c> is <c>null</c>.</exception>
        public IEnumerable<ICrossSectionConstructionPointData> GetElligibleReferences(ICrossSectionConstructionPointData point)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            var result = new IdentitySet<ICrossSectionConstructionPointData>();

            if (point.CrossSectionComponentTemplate != null)
            {
                // Points from every component of the same material are candidates, so a point may
                // reference across components that share a material.
                IEnumerable<ICrossSectionComponentTemplate> relatedComponents = null;

                if (point.CrossSection != null)
                {
                    relatedComponents = point.CrossSection.Components.Where(c => c.Template != null && string.Equals(c.Template.Material, point.CrossSectionComponentTemplate.Material)).Select(c => c.Template).WhereNotNull();
                }
                else if (point.CrossSectionTemplate != null)
                {
                    relatedComponents = point.CrossSectionTemplate.Components.Where(c => string.Equals(c?.Material, point.CrossSectionComponentTemplate.Material)).WhereNotNull();
                }

                // With neither a cross-section nor a cross-section template, no related components
                // are known and the result stays empty.
                if (relatedComponents == null)
                {
                    return result;
                }

                foreach (var component in relatedComponents)
                {
                    result.AddRange(this.GetCrossSectionConstructionPointData(component).Where(d => !d.CrossSectionConstructionPoint.IsSideSlope()));
                    // Each pass removes the point, its sibling and everything that already depends
                    // on it, directly or along a chain. This keeps reference cycles from forming.
                    result.Remove(point);
                    result.Remove(point.Sibling);
                    result.RemoveRange(this.GetReferencedBy(point));

                    foreach (var r in result.ToList())
                    {
                        // Only one member of a sibling pair is offered, since both stand for the
                        // same position.
                        if (result.Contains(r) && result.Contains(r.Sibling))
                        {
                            result.Remove(r.Sibling);
                        }

                        // A side slope point may only keep its current reference, so its list is
                        // cut down to that one point or to nothing.
                        if (point.CrossSectionConstructionPoint.IsSideSlope() && point.Reference != r)
                        {
                            result.Remove(r);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the range of horizontal alignment.
        /// </summary>
        /// <param name="startChainage">The start chainage.</param>
        /// <param name="endChainage">The end chainage.</param>
        public void GetRangeHorizontalAlignment(out double startChainage, out double endChainage)
        {
            // Both values start as NaN, and NaN means no horizontal data.
            startChainage = double.NaN;
            endChainage = double.NaN;

            if (this.horizontalInfrastructureData.Count == 0)
            {
                return;
            }

            var first = this.horizontalInfrastructureData.FirstOrDefault();

            if (first != null)
            {
                startChainage = first.StartChainage;
            }

            var last = this.horizontalInfrastructureData.LastOrDefault();

            if (last != null)
            {
                // A segment whose end chainage is NaN falls back to its start plus its length. For
                // example, a start of 100 and a length of 50 give an end of 150.
                endChainage = double.IsNaN(last.EndChainage) ? last.StartChainage + last.Length : last.EndChainage;
            }
        }

        /// <summary>
        /// Calculates the DeltaStartDistanceAlong for the supplied construction data.
        /// </summary>
        /// <param name="constructionData">The construction data.</param>
        /// <returns>THe DeltaStartDistanceAlong.</returns>
        public double GetDeltaStartDistanceAlong(IHorizontalInfrastructureData constructionData)
        {
            if (constructionData == null)
            {
                throw new ArgumentNullException(nameof(constructionData));
            }

            if (constructionData.HorizontalAlignmentSegment == null)
            {
                throw new NotSupportedException(Globalization.GetExceptionDescription(Globalization.HorizontalInfrastructureDataContainerDataOutOfRange));
            }

            // The index may equal Count, matching the Insert contract. At Count the lookup below
            // uses the last element as the previous one.
            if (constructionData.Index < 0 || constructionData.Index > this.horizontalInfrastructureData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.HorizontalInfrastructureDataContainerDataOutOfRange));
            }

            if (this.horizontalInfrastructureData.Count == 0 || constructionData.Index == 0)
            {
                return constructionData.HorizontalAlignmentSegment.DeltaStartDistanceAlong;
            }

            var previousData = this.horizontalInfrastructureData[constructionData.Index - 1];

            if (previousData.HorizontalAlignmentSegment == null)
            {
                throw new NotSupportedException(Globalization.GetExceptionDescription(Globalization.HorizontalInfrastructureDataContainerDataOutOfRange));
            }

            // When the segment's delta matches its predecessor's, the offset is taken from the
            // predecessor's end. For example, an end chainage of 1200 with an alignment start
            // distance of 1000 gives 200. A different delta marks a new chainage base and is
            // returned unchanged.
            return MathPrecision.AlmostEqual(constructionData.HorizontalAlignmentSegment.DeltaStartDistanceAlong, previousData.HorizontalAlignmentSegment.DeltaStartDistanceAlong) ?
                    previousData.EndChainage - previousData.AlignmentStartDistanceAlong :
                    constructionData.HorizontalAlignmentSegment.DeltaStartDistanceAlong;
        }

        /// <summary>
        /// Inserts the supplied horizontal construction data at the desired index.
        /// </summary>
        /// <param name="index">The index to insert data.</param>
        /// <param name="constructionData">The supplied horizontal construction data.</param>
        /// <exception cref="ArgumentOutOfRangeException">The index is smallet than zero or index is greater than count.</exception>
        public void Insert(int index, IHorizontalInfrastructureData constructionData)
        {
            if (constructionData == null)
            {
                throw new System.ArgumentNullException(nameof(constructionData));
            }

            if (index < 0 || index > this.horizontalInfrastructureData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.HorizontalInfrastructureDataContainerDataOutOfRange));
            }

            // The start element is kept apart from the list and is not stored by position. The end
            // element is not kept at all, so list indices only count the real segments.
            if (constructionData.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Start)
            {
                this.startHorizontalInfrastructureData = constructionData;
                return;
            }

            if (constructionData.HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.End)
            {
                this.horizontalInfrastructureData.Insert(index, constructionData);
            }
        }

        /// <summary>
        /// Inserts the supplied station equation data at the desired index.
        /// </summary>
        /// <param name="index">The desired index of station equation data.</param>
        /// <param name="constructionData">The station equation data.</param>
        public void Insert(int index, IStationEquationData constructionData)
        {
            if (constructionData == null)
            {
                throw new System.ArgumentNullException(nameof(constructionData));
            }

            // The station equation order is set by the caller. Indices are only renumbered by
            // UpdateStationEquationData.
            if (index < 0 || index > this.stationEquationData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.StationEquationDataContainerDataOutOfRange));
            }

            this.stationEquationData.Insert(index, constructionData);
        }

        /// <summary>
        /// Inserts the supplied vertical construction data to the desired index.
        /// </summary>
        /// <param name="index">The desired index to insert vertical construction data.</param>
        /// <param name="constructionData">The vertical construction data.</param>
        /// <exception cref="ArgumentOutOfRangeException">An ArgumentOutOfRangeException is thrown when index is smaller than zero or index is greater than the index of last item in the vertical container.</exception>
        public void Insert(int index, IVerticalInfrastructureData constructionData)
        {
            if (constructionData == null)
            {
                throw new System.ArgumentNullException(nameof(constructionData));
            }

            if (index < 0 || index > this.verticalInfrastructureData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.VerticalInfrastructureDataContainerDataOutOfRange));
            }

            if (constructionData.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Start)
            {
                this.startVerticalInfrastructureData = constructionData;
                return;
            }

            // Mark a gap between the previous and the inserted vertical element.
            if (index > 0 && !MathPrecision.AlmostEqual(this.verticalInfrastructureData[index - 1].EndChainage, constructionData.StartChainage, 0.001))
            {
                constructionData.HasGapAhead = true;
            }

            this.verticalInfrastructureData.Insert(index, constructionData);
        }

        /// <summary>
        /// Refreshes start DistanceAlong property of all the constructionDatas.
        /// </summary>
        public void RefreshStartDistanceAlong()
        {
            // Horizontal data is refreshed first, because the vertical notifications read
            // chainages that come from it.
            foreach (var data in this.horizontalInfrastructureData)
            {
                data.RefreshStartDistanceAlong(true);
            }

            foreach (var data in this.verticalInfrastructureData)
            {
                data.RefreshNotifications(true);
            }
        }

        /// <summary>
        /// Unassigns a cross-section construction point from its owner and sibling, and removes the references to it and to its sibling.
        /// </summary>
        /// <param name="point">The cross-section construction point.</param>
        public void Remove(ICrossSectionConstructionPointData point)
        {
            if (point == null)
            {
                throw new System.ArgumentNullException(nameof(point));
            }

            // The sibling pair is removed together. Each member's references are re-pointed by
            // RemoveReference before the side slope is cleared, so referrers are never left
            // pointing at a removed point.
            if (point.CrossSectionComponentTemplate != null
                && this.crossSectionConstructionPointData.TryGetValue(point.CrossSectionComponentTemplate, out var result))
            {
                result.Remove(point);
                this.siblings.Remove(point);
                this.RemoveReference(point);

                if (point.Sibling != null)
                {
                    result.Remove(point.Sibling);
                    this.siblings.Remove(point.Sibling);
                    this.RemoveReference(point.Sibling);
                }

                this.RemoveSideSlope(point);
                result.ForEach(p => p.UpdateSideSlopeDefinition());
            }

            // This runs even when the point was not tracked, so the remaining points still refresh
            // their public references.
            this.UpdatePublicReferences(point);
        }

        /// <summary>
        /// Remove the horizontal construction data at desired index.
        /// </summary>
        /// <param name="index">The desired index to remove data.</param>
        public void RemoveHorizontalConstructionDataAt(int index)
        {
            if (index < 0 || index >= this.horizontalInfrastructureData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.HorizontalInfrastructureDataContainerDataOutOfRange));
            }

            this.horizontalInfrastructureData.RemoveAt(index);
        }

        /// <summary>
        /// Removes a cross-section construction point from the side slopes of its template.
        /// </summary>
        /// <param name="point">The cross-section construction point.</param>
        public void RemoveSideSlope(ICrossSectionConstructionPointData point)
        {
            if (point == null)
            {
                throw new System.ArgumentNullException(nameof(point));
            }

            var crossSectionComponentTemplate = point.CrossSectionComponentTemplate;

            if (crossSectionComponentTemplate == null || !this.sideSlopes.TryGetValue(crossSectionComponentTemplate, out var sideSlope))
            {
                return;
            }

            if (sideSlope.LeftSideSlope == point)
            {
                sideSlope.LeftSideSlope = null;
            }

            if (sideSlope.RightSideSlope == point)
            {
                sideSlope.RightSideSlope = null;
            }

            // The template's entry is dropped once both sides are empty, so CanUseSideSlope goes
            // back to the position-based rule.
            if (sideSlope.LeftSideSlope == null && sideSlope.RightSideSlope == null)
            {
                this.sideSlopes.Remove(point.CrossSectionComponentTemplate);
            }

            this.UpdatePublicReferences(point);
        }

        /// <summary>
        /// Remove the station equation data.
        /// </summary>
        /// <param name="index">The index to remove data.</param>
        public void RemoveStationEquationDataAt(int index)
        {
            if (index < 0 || index >= this.stationEquationData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.StationEquationDataContainerDataOutOfRange));
            }

            this.stationEquationData.RemoveAt(index);
        }

        /// <summary>
        /// Remove the vertical construction data at desired index.
        /// </summary>
        /// <param name="index">The desired index to remove vertical construction data.</param>
        /// <exception cref="ArgumentOutOfRangeException">The index is smalled than zero or greater than of equal to the count of items in vertical container.</exception>
        public void RemoveVerticalConstructionDataAt(int index)
        {
            if (index < 0 || index >= this.verticalInfrastructureData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.VerticalInfrastructureDataContainerDataOutOfRange));
            }

            this.verticalInfrastructureData.RemoveAt(index);
        }

        /// <summary>
        /// Resets the mediator's internal state.
        /// </summary>
        public void Reset()
        {
            // The reverse reference index is cleared as well.
            this.horizontalInfrastructureData.Clear();
            this.verticalInfrastructureData.Clear();
            this.stationEquationData.Clear();
            this.crossSectionConstructionPointData.Clear();
            this.siblings.Clear();
            this.sideSlopes.Clear();
            this.referencedCrossSectionConstructionPointData.Clear();
        }

        /// <summary>
        /// Updates the horizontal construction data continuity components.
        /// </summary>
        public void UpdateHorizontalConstructionData()
        {
            // The first index whose stored Index differs from its list position marks where the
            // chain changed. All data is renumbered, but geometry is only recomputed from that
            // index on.
            var index = -1;

            for (var i = 0; i < this.horizontalInfrastructureData.Count; i++)
            {
                var data = this.horizontalInfrastructureData[i];

                if (data.Index == i)
                {
                    continue;
                }

                data.UpdateIndex(i);

                if (index == -1)
                {
                    index = i;
                }
            }

            // When nothing moved, only the start element is synced to the current first segment.
            if (index == -1)
            {
                this.UpdateStartHorizontalConstructionData();
                return;
            }

            IPoint3 startPoint;
            double azimuth;

            // When the change is past the first element, the chain continues from the end point
            // and end azimuth of the element before it. At index zero it restarts from the first
            // element's own start values.
            if (index != 0)
            {
                this.horizontalInfrastructureData[index - 1].GetContinuityComponents(out startPoint, out azimuth);
            }
            else
            {
                var first = this.horizontalInfrastructureData[0];
                azimuth = first.StartAzimuth;
                startPoint = first.StartPoint;
            }

            // Without a start point nothing can be propagated, so the start element is not updated
            // either.
            if (startPoint == null)
            {
                return;
            }

            this.UpdateHorizontalConstructionData(index, startPoint, azimuth, double.NaN);
            this.UpdateStartHorizontalConstructionData();
        }

        /// <summary>
        /// Updates the horizontal construction data starting at the specified index.
        /// </summary>
        /// <param name="index">The desired index to update the horizontal construction data.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="startAzimuth">The start azimuth.</param>
        /// <param name="deltaAzimuth">The delta azimuth.</param>
        public void UpdateHorizontalConstructionData(int index, IPoint3 startPoint, double startAzimuth, double deltaAzimuth)
        {
            if (index < 0 || index > this.horizontalInfrastructureData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.HorizontalInfrastructureDataContainerDataOutOfRange));
            }

            var previous = index - 1 >= 0 ? this.horizontalInfrastructureData[index - 1] : null;
            // The start point is copied, so updating elements never changes the caller's point.
            IPoint3 point = new Point3(startPoint);
            var azimuth = startAzimuth;

            for (var i = index; i < this.horizontalInfrastructureData.Count; i++)
            {
                var constructionData = this.horizontalInfrastructureData[i];
                var segment = constructionData.HorizontalAlignmentSegment;

                // Propagation stops at the first element without geometry or without tangential
                // continuity. Later elements keep their current placement.
                if (segment?.Geometry == null || !segment.TangentialContinuity)
                {
                    break;
                }

                if (previous != null)
                {
                    // Stop at a gap between two elements.
                    if (!MathPrecision.AlmostEqual(previous.HorizontalAlignmentSegment.DeltaStartDistanceAlong, segment.DeltaStartDistanceAlong)
                        && constructionData.StartChainage - previous.EndChainage > 0.001)
                    {
                        break;
                    }

                    // The incoming azimuth is only replaced between two straights, because a
                    // straight has its own azimuth. A non-NaN delta rotates it, normalised as
                    // radians.
                    if (previous.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Straight
                        && constructionData.HorizontalAlignmentSegmentKind == HorizontalAlignmentSegmentKind.Straight)
                    {
                        azimuth = double.IsNaN(deltaAzimuth)
                            ? constructionData.StartAzimuth
                            : (constructionData.StartAzimuth + deltaAzimuth).ToAngle(AngularUnit.Radians);
                    }

                    // Elements along a continuous chain take on the previous distance base, so a
                    // rebased segment joins the running chainage.
                    segment.DeltaStartDistanceAlong = previous.HorizontalAlignmentSegment.DeltaStartDistanceAlong;
                }

                constructionData.Update(point, azimuth);
                constructionData.GetContinuityComponents(out point, out azimuth);
                previous = constructionData;
            }

            // Vertical elements refresh after every horizontal change, since their notifications
            // depend on the horizontal chainages.
            foreach (var data in this.verticalInfrastructureData)
            {
                data.RefreshNotifications(true);
            }
        }

        /// <summary>
        /// Updates the public references of all cross-section construction point data of the supplied point's component.
        /// </summary>
        /// <param name="point">The cross-section construction point data.</param>
        public void UpdatePublicReferences(ICrossSectionConstructionPointData point)
        {
            if (point == null)
            {
                throw new ArgumentNullException(nameof(point));
            }

            if (point.CrossSectionComponentTemplate == null)
            {
                return;
            }

            if (point.CrossSection == null && point.CrossSectionTemplate == null)
            {
                return;
            }

            foreach (var crossSectionConstructionPoint in this.GetCrossSectionConstructionPointData(point.CrossSectionComponentTemplate))
            {
                crossSectionConstructionPoint.UpdatePublicReferences();
            }
        }

        /// <summary>
        /// Updates all the cross-section construction points referencing the supplied cross-section construction point.
        /// </summary>
        /// <param name="reference">The cross-section construction point as a reference.</param>
        /// <exception cref="ArgumentNullException"><c>reference</c> is <c>null</c>.</exception>
        public void UpdateReferencedBy(ICrossSectionConstructionPointData reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException(nameof(reference));
            }

            if (this.referencedCrossSectionConstructionPointData.TryGetValue(reference, out var referenced))
            {
                // Only direct referrers are updated here. Deeper links in the chain are updated
                // only if UpdateByReference calls back into this method.
                referenced.ForEach(d => d.UpdateByReference());
            }
        }

        /// <summary>
        /// Updates the relation between old and new construction point data and their side slopes.
        /// </summary>
        /// <param name="newPointData">The new point data.</param>
        /// <param name="oldPointData">The old point data.</param>
        public void UpdateSideSlopes(ICrossSectionConstructionPointData newPointData, ICrossSectionConstructionPointData oldPointData)
        {
            // Both points must belong to the same tracked template that has side slopes. Anything
            // else is a no-op.
            if (newPointData?.CrossSectionComponentTemplate == null || oldPointData?.CrossSectionComponentTemplate == null)
            {
                return;
            }

            var component = oldPointData.CrossSectionComponentTemplate;

            if (newPointData.CrossSectionComponentTemplate != component)
            {
                return;
            }

            if (!this.sideSlopes.TryGetValue(component, out var sideSlope))
            {
                return;
            }

            var isUpdated = false;

            if (oldPointData.ConstructionKind == CrossSectionPointConstructionKind.CutFillSlope)
            {
                // A slope that was replaced takes its adjacent new point as reference. A replaced
                // non-slope point passes its role as reference on to whichever side slopes pointed
                // at it.
                if (oldPointData.Successor == newPointData || oldPointData.Predecessor == newPointData)
                {
                    this.AddReference(oldPointData, newPointData);
                    isUpdated = true;
                }
            }
            else
            {
                if (sideSlope.LeftSideSlope != null && oldPointData == sideSlope.LeftSideSlope.Reference)
                {
                    this.AddReference(sideSlope.LeftSideSlope, newPointData);
                    isUpdated = true;
                }

                if (sideSlope.RightSideSlope != null && oldPointData == sideSlope.RightSideSlope.Reference)
                {
                    this.AddReference(sideSlope.RightSideSlope, newPointData);
                    isUpdated = true;
                }
            }

            if (isUpdated && this.crossSectionConstructionPointData.TryGetValue(component, out var result))
            {
                result.ForEach(d => d.UpdateSideSlopeDefinition());
                this.UpdatePublicReferences(oldPointData);
            }
        }

        /// <summary>
        /// Updates the station equation data.
        /// </summary>
        public void UpdateStationEquationData()
        {
            // Unlike the horizontal and vertical updates, this only renumbers and propagates no
            // geometry.
            for (var i = 0; i < stationEquationData.Count; i++)
            {
                IStationEquationData data = this.stationEquationData[i];

                if (data.Index != i)
                {
                    data.UpdateIndex(i);
                }
            }
        }

        /// <summary>
        /// Updates the use status of all cross-section construction point data for all components with the supplied material type.
        /// </summary>
        /// <param name="material">The material type.</param>
        public void UpdateUseStatus(string material)
        {
            // The match is exact and case-sensitive on the material name.
            foreach (var kv in this.crossSectionConstructionPointData.Where(kv => string.Equals(kv.Key.Material, material)))
            {
                kv.Value.ForEach(d => d.UpdateUseStatus());
            }
        }

        /// <summary>
        /// Updates the vertical construction data starting at the specified index.
        /// </summary>
        /// <param name="index">The desired index to update the vertical construction data.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="gradeIn">The grade In.</param>
        /// <param name="deltaGradeIn">The delta grade in.</param>
        /// <exception cref="ArgumentOutOfRangeException">The index is not within the range defined by this collection.</exception>
        public void UpdateVerticalConstructionData(int index, IPoint3 startPoint, double gradeIn, double deltaGradeIn)
        {
            if (index < 0 || index > this.verticalInfrastructureData.Count)
            {
                throw new ArgumentOutOfRangeException(Globalization.GetExceptionDescription(Globalization.VerticalInfrastructureDataContainerDataOutOfRange));
            }

            // The start point is copied before the loop, as in the horizontal update.
            var previous = index - 1 >= 0 ? this.verticalInfrastructureData[index - 1] : null;
            IPoint3 point = new Point3(startPoint);
            var grade = gradeIn;

            for (var i = index; i < this.verticalInfrastructureData.Count; i++)
            {
                IVerticalInfrastructureData constructionData = this.verticalInfrastructureData[i];

                // Here the method returns rather than breaks, because no trailing refresh follows,
                // unlike the horizontal version.
                if (constructionData?.VerticalAlignmentSegment == null || !constructionData.VerticalAlignmentSegment.TangentialContinuity)
                {
                    return;
                }

                if (previous != null)
                {
                    // Stop at a gap between two elements.
                    if (constructionData.HasGapAhead && constructionData.StartChainage - previous.EndChainage > 0.001)
                    {
                        return;
                    }

                    // Grade is only taken from the element between two straights. Otherwise the
                    // outgoing grade of the previous element carries on.
                    if (previous.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Straight
                        && constructionData.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.Straight)
                    {
                        grade = double.IsNaN(deltaGradeIn)
                            ? constructionData.GradeIn
                            : constructionData.GradeIn + deltaGradeIn;
                    }

                    constructionData.HasGapAhead = false;
                }

                constructionData.Update(point, grade);
                // The flag is cleared for every element reached, including the first one, because
                // the chain now runs through it.
                constructionData.HasGapAhead = false;
                constructionData.GetContinuityComponents(out point, out grade);
                previous = constructionData;
            }
        }

        /// <summary>
        /// Updates the vertical construction data continuity components.
        /// </summary>
        public void UpdateVerticalConstructionData()
        {
            const int IndexNegative = -1;

            var index = IndexNegative;
            for (var i = 0; i < this.verticalInfrastructureData.Count; i++)
            {
                var data = this.verticalInfrastructureData[i];

                if (data.Index == i)
                {
                    continue;
                }

                data.UpdateIndex(i);

                if (index == IndexNegative)
                {
                    index = i;
                }
            }

            if (index != IndexNegative)
            {
                IPoint3 startPoint;
                double gradeIn;

                if (index != 0)
                {
                    IVerticalInfrastructureData previous = this.verticalInfrastructureData[index - 1];
                    previous.GetContinuityComponents(out startPoint, out gradeIn);
                }
                else
                {
                    IVerticalInfrastructureData constructionData = this.verticalInfrastructureData[0];
                    gradeIn = constructionData.GradeIn;
                    // At index zero the start point is built from the first element's chainage and
                    // height, in two dimensions.
                    startPoint = new Point3(constructionData.StartChainage, constructionData.StartHeight);
                }

                this.UpdateVerticalConstructionData(index, startPoint, gradeIn, double.NaN);
            }

            // This always runs, unlike the horizontal version, so the start element is resynced
            // even when no index changed.
            this.UpdateStartVerticalConstructionData();
        }

        /// <summary>
        /// Gets the cross-section construction point data points that reference the supplied cross-section construction point via its Reference property, but
        /// also such cross-section construction point data points that also reference it within their complete reference chain.
        /// </summary>
        /// <param name="reference">The cross-section construction point data point, being referenced.</param>
        /// <returns>
        /// A sequence of <see cref="ICrossSectionConstructionPointData"/>.
        /// </returns>
        private IdentitySet<ICrossSectionConstructionPointData> GetReferencedBy(ICrossSectionConstructionPointData reference)
        {
            var referenceTree = new IdentitySet<ICrossSectionConstructionPointData>();

            if (this.referencedCrossSectionConstructionPointData.TryGetValue(reference, out var result))
            {
                referenceTree.AddRange(result);
                // This recurses through the reference chain, and the set removes duplicates. It
                // assumes the chain has no cycles, which GetElligibleReferences works to keep.
                result.ForEach(r => referenceTree.AddRange(this.GetReferencedBy(r)));
            }

            return referenceTree;
        }

        /// <summary>
        /// Removes a cross-section construction point from being referenced and re-references the points that referenced it.
        /// </summary>
        /// <param name="reference">The cross-section construction point to be removed.</param>
        private void RemoveReference(ICrossSectionConstructionPointData reference)
        {
            if (reference == null)
            {
                return;
            }

            if (!this.referencedCrossSectionConstructionPointData.TryGetValue(reference, out var referenced))
            {
                return;
            }

            // Referrers are grouped by their own component, so each one falls back to a centerline
            // within its own component.
            foreach (var grouping in referenced.GroupBy(p => p.CrossSectionComponentTemplate, p => p))
            {
                if (!this.crossSectionConstructionPointData.TryGetValue(grouping.Key, out var points))
                {
                    continue;
                }

                // The centerline is taken as the point with no reference, or failing that as any
                // point. The referrer can therefore end up with itself as centerline, which
                // AddReference ignores.
                var centerline =
                    points.FirstOrDefault(p => p.Reference == null) ??
                    points.FirstOrDefault();

                // Points are re-pointed while the index entry still exists. AddReference removes
                // them from that set through previousReference, so the set is iterated indirectly,
                // not directly.
                foreach (var point in points.Where(p => referenced.Contains(p)))
                {
                    if (point.ConstructionKind != CrossSectionPointConstructionKind.CutFillSlope)
                    {
                        this.AddReference(point, centerline);
                        continue;
                    }

                    // Try the neighbouring construction point first.
                    var indexReference = point.IndexCrossSectionConstructionPoint != 0
                        ? point.IndexCrossSectionConstructionPoint - 1
                        : point.IndexCrossSectionConstructionPoint + 1;

                    if (indexReference >= 0 && indexReference < grouping.Key.Points.Count)
                    {
                        var nominated = points.FirstOrDefault(p =>
                            p.IndexCrossSectionConstructionPoint == indexReference
                            && !p.IsVirtual
                            && p != centerline
                            && p.ConstructionKind != CrossSectionPointConstructionKind.CutFillSlope);

                        if (nominated != null)
                        {
                            this.AddReference(point, nominated);
                            continue;
                        }
                    }

                    // Reset the point to an offset point referencing the centerline.
                    point.ConstructionKind = CrossSectionPointConstructionKind.Offsets;
                    this.AddReference(point, centerline);
                }
            }

            // The entry is removed last, after all referrers have moved, so the map holds nothing
            // for the removed point.
            this.referencedCrossSectionConstructionPointData.Remove(reference);
        }

        /// <summary>
        /// Sets the field to hold for starting horizontal alignment.
        /// </summary>
        private void UpdateStartHorizontalConstructionData()
        {
            if (startHorizontalInfrastructureData == null)
            {
                return;
            }

            // The first segment in the list becomes the start element's position. When the list is
            // empty, a 2D origin with NaN elevation is used.
            IHorizontalInfrastructureData secondData = this.horizontalInfrastructureData.FirstOrDefault(
                data => data.HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.Start
                    && data.HorizontalAlignmentSegmentKind != HorizontalAlignmentSegmentKind.End);

            startHorizontalInfrastructureData.UpdateStartPosition(secondData?.StartPoint ?? new Point3(0.0, 0.0, double.NaN, DimensionKind.XY));
        }

        /// <summary>
        /// Sets the field to hold for starting vertical alignment.
        /// </summary>
        private void UpdateStartVerticalConstructionData()
        {
            if (this.startVerticalInfrastructureData == null)
            {
                return;
            }

            // With no vertical segments, the start element falls back to chainage zero and height
            // zero.
            IVerticalInfrastructureData secondData = this.verticalInfrastructureData.FirstOrDefault(data => data.VerticalAlignmentSegmentKind != VerticalAlignmentSegmentKind.Start);

            if (secondData != null)
            {
                this.startVerticalInfrastructureData.UpdateStartPosition(secondData.StartChainage, secondData.StartHeight);
                return;
            }

            this.startVerticalInfrastructureData.UpdateStartPosition(0.0, 0.0);
        }

        /// <summary>
        /// Holds the side slopes of a cross-section component template.
        /// </summary>
        private sealed class CrossSectionTemplateSideSlope
        {
            /// <summary>
            /// Gets or sets the left side slope definition, which is usually the first one, by cross-section component construction.
            /// </summary>
            public ICrossSectionConstructionPointData LeftSideSlope { get; set; }

            /// <summary>
            /// Gets or sets the right side slope definition, which is usually the last one, by cross-section component construction.
            /// </summary>
            public ICrossSectionConstructionPointData RightSideSlope { get; set; }
        }
    }
}
