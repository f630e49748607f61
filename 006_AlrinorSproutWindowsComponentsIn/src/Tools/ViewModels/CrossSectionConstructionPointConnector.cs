using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;

internal sealed class CrossSectionConstructionPointConnector
{
    #region Fields

    /// <summary>
    /// All identity maps compare by reference, so two equal view models remain distinct keys.
    /// </summary>
    private readonly IdentityDictionary<CrossSectionConstructionPointGridViewModel, CrossSectionConstructionPointConnections> constructionPointConnections;

    /// <summary>
    /// Key is the point the connections go to, the value is a set of the connections of all points that are connected to it
    /// </summary>
    private readonly IdentityDictionary<CrossSectionConstructionPointGridViewModel, IdentitySet<CrossSectionConstructionPointConnections>> constructionPointConnectionsToPredecessors;

    /// <summary>
    /// maps the cross section points to their construction point view models
    /// </summary>
    private readonly IdentityDictionary<ICrossSectionPoint, CrossSectionConstructionPointGridViewModel> crossSectionPointToConstructionPoint;


    /// <summary>
    /// holds the connections between the cross section constructions points
    /// </summary>
    /// <remarks>
    /// the key ICrossSectionPoint is where the connections go to. 
    /// the HashSet contains all the ICrossSectionPoints which are connected to the key ICrossSectionPoint
    /// </remarks>
    private readonly IdentityDictionary<ICrossSectionPoint, IdentitySet<ICrossSectionPoint>> crossSectionPointToPredecessors;

    /// <summary>
    /// Keyed by ERef with default equality; TryAdd keeps the first view model stored for a
    /// reference.
    /// </summary>
    private readonly IDictionary<Model.IObjectReference, CrossSectionConstructionPointGridViewModel> viewModelsByReference;

    #endregion Fields

    #region Properties

    public IDictionary<CrossSectionConstructionPointGridViewModel, CrossSectionConstructionPointConnections> Connections
    {
        get { return this.constructionPointConnections; }
    }

    /// <summary>
    /// Helper for finding connections
    /// </summary>
    public IDictionary<Model.IObjectReference, CrossSectionConstructionPointGridViewModel> ViewModelsByReference
    {
        get { return this.viewModelsByReference; }
    }

    #endregion Properties

    #region Constructors

    public CrossSectionConstructionPointConnector()
    {
        this.constructionPointConnections = new IdentityDictionary<CrossSectionConstructionPointGridViewModel, CrossSectionConstructionPointConnections>();
        this.constructionPointConnectionsToPredecessors = new IdentityDictionary<CrossSectionConstructionPointGridViewModel, IdentitySet<CrossSectionConstructionPointConnections>>();
        this.crossSectionPointToConstructionPoint = new IdentityDictionary<ICrossSectionPoint, CrossSectionConstructionPointGridViewModel>();
        this.crossSectionPointToPredecessors = new IdentityDictionary<ICrossSectionPoint, IdentitySet<ICrossSectionPoint>>();
        this.viewModelsByReference = new Dictionary<Model.IObjectReference, CrossSectionConstructionPointGridViewModel>();
    }

    #endregion Constructors

    #region Methods

    public void Add(ICrossSectionPoint crossSectionPoint, CrossSectionConstructionPointGridViewModel crossSectionConstructionPointGridViewModel)
    {
        // TryAdd lets a view model already registered through a link keep its entry.
        this.ViewModelsByReference.TryAdd(crossSectionConstructionPointGridViewModel.ERef, crossSectionConstructionPointGridViewModel);
        // Add throws if the same cross-section point is added twice without Clear.
        this.crossSectionPointToConstructionPoint.Add(crossSectionPoint, crossSectionConstructionPointGridViewModel);

        // Points added earlier may already link to this one. Their grid links can only be created
        // now that this point has a view model.
        if (this.crossSectionPointToPredecessors.TryGetValue(crossSectionPoint, out var predecessors))
        {
            foreach (var predecessor in predecessors)
            {
                if (this.crossSectionPointToConstructionPoint.TryGetValue(predecessor, out var predecessorViewModel))
                {
                    this.AddConnection(predecessorViewModel, crossSectionConstructionPointGridViewModel);
                }
            }
        }

        if (crossSectionPoint.Connections != null)
        {
            foreach (var pc in crossSectionPoint.Connections)
            {
                // The link is created only when the target point has already been added. Otherwise
                // the predecessor record below lets the target's own Add create it.
                if (this.crossSectionPointToConstructionPoint.TryGetValue(pc.To, out var predecessorViewModel))
                {
                    this.AddConnection(crossSectionConstructionPointGridViewModel, predecessorViewModel);
                }

                // The point is recorded as a predecessor of its target even when the target has no
                // view model yet. A later Add of that target finds it through
                // crossSectionPointToPredecessors and creates the grid link then.
                this.crossSectionPointToPredecessors.GetOrAdd(pc.To, e => new IdentitySet<ICrossSectionPoint>()).Add(crossSectionPoint);
            }
        }
    }

    public void AddConnections(List<CrossSectionConstructionPointGridViewModel> from, List<CrossSectionConstructionPointGridViewModel> to)
    {
        foreach (var crossSectionContructionPoint in from)
        {
            this.AddConnections(crossSectionContructionPoint, to);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance can add connections.
    /// </summary>
    public bool CanAddConnections(ICollection<CrossSectionConstructionPointGridViewModel> from, ICollection<CrossSectionConstructionPointGridViewModel> to)
    {
        // A link request is either one point to many or many points to one; many-to-many is
        // refused.
        if (from.Count == 0 || to.Count == 0)
        {
            return false;
        }

        if (from.Count == 1)
        {
            var point = from.FirstOrDefault();
            if (point == null || point.IsVirtual)
            {
                return false;
            }

            // True when at least one target is in another section, is not virtual and is not
            // linked yet; the others are skipped by AddConnections.
            return to.Any(p => p.CrossSection != point.CrossSection && !p.IsVirtual && !this.HasConnections(point, p));
        }
        else
        {
            if (to.Count != 1)
            {
                return false;
            }

            var point = to.FirstOrDefault();
            if (point == null || point.IsVirtual)
            {
                return false;
            }

            return from.Any(p => p.CrossSection != point.CrossSection && !p.IsVirtual && !this.HasConnections(p, point));
        }
    }

    public bool CanRemoveConnections(ICollection<CrossSectionConstructionPointGridViewModel> from, ICollection<CrossSectionConstructionPointGridViewModel> to)
    {
        if (from.Count == 0 || to.Count == 0)
        {
            return false;
        }

        if (from.Count == 1)
        {
            var point = from.FirstOrDefault();
            return point != null && !point.IsVirtual && this.HasConnections(point, to);
        }
        else
        {
            if (to.Count != 1)
            {
                return false;
            }

            var toPoint = to.FirstOrDefault();
            // Null and virtual sources are ignored; one linked source is enough.
            return toPoint != null && !toPoint.IsVirtual && from.Any(p => p != null && !p.IsVirtual && this.HasConnections(p, toPoint));
        }
    }

    /// <summary>
    /// All five maps are cleared together, since each one indexes the others.
    /// </summary>
    public void Clear()
    {
        this.ViewModelsByReference.Clear();
        this.crossSectionPointToConstructionPoint.Clear();
        this.constructionPointConnections.Clear();
        this.constructionPointConnectionsToPredecessors.Clear();
        this.crossSectionPointToPredecessors.Clear();
    }

    public bool HasConnections(CrossSectionConstructionPointGridViewModel crossSectionConstructionPoint)
    {
        if (this.constructionPointConnections.TryGetValue(crossSectionConstructionPoint, out var value))
        {
            return value.HasConnections;
        }
        else
        {
            // Without an own entry, a point counts as connected when some predecessor entry still
            // targets it.
            return this.constructionPointConnectionsToPredecessors.ContainsKey(crossSectionConstructionPoint);
        }
    }

    public bool HasConnections(CrossSectionConstructionPointGridViewModel fromCrossSectionConstructionPoint, CrossSectionConstructionPointGridViewModel toCrossSectionConstructionPoint)
    {
        if (fromCrossSectionConstructionPoint == null)
        {
            return false;
        }

        if (toCrossSectionConstructionPoint == null)
        {
            return false;
        }

        // Only outgoing links are checked; a link from the other point to this one returns false.
        if (this.constructionPointConnections.TryGetValue(fromCrossSectionConstructionPoint, out var constructionPointConnection))
        {
            return constructionPointConnection.IsConnectedWith(toCrossSectionConstructionPoint);
        }

        return false;
    }

    public bool HasConnections(CrossSectionConstructionPointGridViewModel crossSectionConstructionPoint, IEnumerable<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPoints)
    {
        if (crossSectionConstructionPoint == null)
        {
            return false;
        }

        if (this.constructionPointConnections.TryGetValue(crossSectionConstructionPoint, out var connections))
        {
            if (crossSectionConstructionPoints.Any(p => connections.IsConnectedWith(p)))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Transfers the connections of the construction points of the first cross section to its cross section points
    /// and removes the connections that are no longer valid
    /// </summary>
    public void PrepareConnections(ICrossSection first, ICrossSection second)
    {
        if (first is null)
        {
            return;
        }

        if (second is null)
        {
            return;
        }

        var connectionsByComponent = new IdentityDictionary<ICrossSectionComponent, IdentitySet<CrossSectionConstructionPointConnections>>();

        var sameComponentDefiniton = from p in this.constructionPointConnections
                                     where p.Key.CrossSection == first
                                     select p;

        foreach (var cscgvmPair in sameComponentDefiniton)
        {
            connectionsByComponent
                .GetOrAdd(cscgvmPair.Key.CrossSectionComponent, c => new IdentitySet<CrossSectionConstructionPointConnections>())
                .Add(cscgvmPair.Value);
        }

        foreach (var currentComponent in first.Components)
        {
            if (!connectionsByComponent.TryGetValue(currentComponent, out var componentConnections))
            {
                continue;
            }

            foreach (var connection in componentConnections)
            {
                // ConstructionPointIndex on a cross-section point is one-based, while the grid
                // view model index is zero-based; a point with ConstructionPointIndex 3 matches
                // IndexCrossSectionConstructionPoint 2.
                var crossSectionConstructionPoint = currentComponent.Points.FirstOrDefault(p => p.ConstructionPointIndex - 1 == connection.ConstructionPoint.IndexCrossSectionConstructionPoint);
                if (crossSectionConstructionPoint == null)
                {
                    continue;
                }

                if (!string.Equals(connection.ConstructionPoint.PointId, crossSectionConstructionPoint.Name))
                {
                    crossSectionConstructionPoint.Name = connection.ConstructionPoint.PointId;
                }

                // The grid holds no links for this point but the model does. A null Connections
                // set means the point was never edited; an empty set means the user removed every
                // link.
                if (crossSectionConstructionPoint.Connections != null && !connection.HasConnections)
                {
                    // keep a single connection to a point with the same name
                    if (connection.Connections == null
                        && crossSectionConstructionPoint.Connections.Count == 1
                        && string.Equals(crossSectionConstructionPoint.Name, crossSectionConstructionPoint.Connections.FirstOrDefault()?.To?.Name))
                    {
                        continue;
                    }

                    crossSectionConstructionPoint.Connections.Clear();
                    continue;
                }

                var connectedPoints = new IdentitySet<ICrossSectionPoint>();
                if (connection.HasConnections)
                {
                    foreach (var connectedConstructionPoint in connection.Connections)
                    {
                        // Only targets that lie in the second cross section are resolved; links to
                        // any other section are skipped and then dropped by the RemoveWhere below.
                        var connectedCrossSectionPoint = GetCrossSectionPoint(second, connectedConstructionPoint);
                        if (connectedCrossSectionPoint == null)
                        {
                            continue;
                        }

                        if (crossSectionConstructionPoint.Connections == null)
                        {
                            crossSectionConstructionPoint.Connections = new List<ICrossSectionPointConnection>();
                        }

                        // This avoids a duplicate model link when the grid and the model already
                        // agree.
                        if (!crossSectionConstructionPoint.Connections.Any(pc => pc.To == connectedCrossSectionPoint))
                        {
#if OTHER_DOMAIN_VERSION
                            crossSectionConstructionPoint.Connections.Add(new CrossSectionPointConnection()
                            {
                                ConnectionKind = CrossSectionPointConnectionKind.PointToPoint,
                                To = connectedCrossSectionPoint
                            });
#endif
                        }

                        // The grid point id takes precedence over the model point name, on both
                        // ends of a link.
                        if (!string.Equals(connectedConstructionPoint.PointId, connectedCrossSectionPoint.Name))
                        {
                            connectedCrossSectionPoint.Name = connectedConstructionPoint.PointId;
                        }

                        connectedPoints.Add(connectedCrossSectionPoint);
                    }
                }

                // Remove all the point to point connections which are not contained in the construction point connections
                crossSectionConstructionPoint.Connections?.RemoveWhere(pc => !connectedPoints.Contains(pc.To));
            }
        }

        // A component whose points are all unconnected, or each linked only by one same-name link,
        // holds nothing beyond the defaults. Its links are set to null so that
        // SetDefaultCrossSectionPointConnections can rebuild them. For example, with 4 points of
        // which 3 match, the component keeps its links.
        foreach (var currentComponent in first.Components.Where(c => c?.Points != null))
        {
            var numPointsInFirst = 0;
            var numMatchingCrossSectionConstructionPoint = 0;

            foreach (var crossSectionConstructionPoint in currentComponent.Points.WhereNotNull())
            {
                if (crossSectionConstructionPoint.Connections == null
                    || (crossSectionConstructionPoint.Connections.Count == 1
                        && crossSectionConstructionPoint.Connections[0].To != null
                        && string.Equals(crossSectionConstructionPoint.Name, crossSectionConstructionPoint.Connections[0].To.Name)))
                {
                    numMatchingCrossSectionConstructionPoint++;
                }

                numPointsInFirst++;
            }

            if (numPointsInFirst != numMatchingCrossSectionConstructionPoint)
            {
                continue;
            }

            foreach (var crossSectionConstructionPoint in currentComponent.Points.WhereNotNull())
            {
                crossSectionConstructionPoint.Connections = null;
            }
        }
    }

    private static ICrossSectionPoint GetCrossSectionPoint(object crossSection, object crossSectionConstructionPointGridViewModel)
    {
        // The direct cast throws for an argument of another type; null passes through and returns
        // null below.
        var locCrossSectionConstructionPointGridViewModel = (CrossSectionConstructionPointGridViewModel)crossSectionConstructionPointGridViewModel;
        if (crossSection == null)
        {
            return null;
        }

        if (locCrossSectionConstructionPointGridViewModel == null)
        {
            return null;
        }

        // Reference comparison; a view model from another cross section yields null.
        if (crossSection != locCrossSectionConstructionPointGridViewModel.CrossSection)
        {
            return null;
        }

        var crossSectionComponent = ((ICrossSection)crossSection).Components.FirstOrDefault(p => p == locCrossSectionConstructionPointGridViewModel.CrossSectionComponent);
        if (crossSectionComponent == null)
        {
            return null;
        }

        // The same one-based to zero-based index mapping as in PrepareConnections.
        var constructionPoint = crossSectionComponent.Points.FirstOrDefault(p => p.ConstructionPointIndex - 1 == locCrossSectionConstructionPointGridViewModel.IndexCrossSectionConstructionPoint);
        if (constructionPoint == null)
        {
            return null;
        }

        return constructionPoint;
    }

    /// <summary>
    /// Adds the connection.
    /// </summary>
    private void AddConnection(CrossSectionConstructionPointGridViewModel from, CrossSectionConstructionPointGridViewModel to)
    {
        if (from.CrossSection == to.CrossSection)
        {
            return;
        }

        if (from.IsVirtual || to.IsVirtual)
        {
            return;
        }

        if (this.HasConnections(from, to))
        {
            return;
        }

        // The entry is created before the add succeeds, so a failed add can leave an entry with a
        // null set.
        var connection = this.constructionPointConnections.GetOrAdd(from, f => new CrossSectionConstructionPointConnections(f));
        if (!connection.AddConnection(to))
        {
            return;
        }

        this.ViewModelsByReference.TryAdd(from.ERef, from);
        this.ViewModelsByReference.TryAdd(to.ERef, to);

        // The reverse index lets RemoveConnections and RemovePredecessorsConnections find every
        // source that links to this point.
        this.constructionPointConnectionsToPredecessors
            .GetOrAdd(to, f => new IdentitySet<CrossSectionConstructionPointConnections>())
            .Add(connection);
    }

    private void AddConnections(CrossSectionConstructionPointGridViewModel from, IEnumerable<CrossSectionConstructionPointGridViewModel> to)
    {
        if (from == null || from.IsVirtual)
        {
            return;
        }

        // Points in the same section, virtual points and existing links are filtered out first, so
        // an empty result creates no entry.
        var toList = to.Where(p => p.CrossSection != from.CrossSection && !p.IsVirtual && !this.HasConnections(from, p)).ToList();
        if (toList.Count == 0)
        {
            return;
        }

        var connection = this.constructionPointConnections.GetOrAdd(from, f => new CrossSectionConstructionPointConnections(f));

        this.ViewModelsByReference.TryAdd(from.ERef, from);
        foreach (var cscpgvm in toList)
        {
            if (connection.AddConnection(cscpgvm))
            {
                this.ViewModelsByReference.TryAdd(cscpgvm.ERef, cscpgvm);
                this.constructionPointConnectionsToPredecessors
                    .GetOrAdd(cscpgvm, f => new IdentitySet<CrossSectionConstructionPointConnections>())
                    .Add(connection);
            }
        }
    }

    private bool CanAddConnection(CrossSectionConstructionPointGridViewModel from, CrossSectionConstructionPointGridViewModel to)
    {
        var fromCrossSection = from?.CrossSection;
        var toCrossSection = to?.CrossSection;

        if (fromCrossSection == null || toCrossSection == null)
        {
            return false;
        }

        if (to.CrossSection == from.CrossSection
            || from.IsVirtual
            || to.IsVirtual
            || this.HasConnections(from, to))
        {
            return false;
        }

        // Names are compared only against components whose template has the same material as the
        // source component.
        var material = from.CrossSectionComponentTemplate.Material;

        var pointNamesOfFromCrossSection = fromCrossSection.Components
            .Where(c => c.Template != null && string.Equals(material, c.Template.Material))
            .SelectMany(c => c.Template.Points.Where(p => p.Name != null))
            .Select(p => p.Name)
            .ToHashSet();

        var pointNamesOfToCrossSection = toCrossSection.Components
            .Where(c => c.Template != null && string.Equals(material, c.Template.Material))
            .SelectMany(c => c.Template.Points.Where(p => p.Name != null))
            .Select(p => p.Name)
            .ToHashSet();

        // A link is allowed when both ids are equal, or when neither id names a template point of
        // the opposite section, so matching names are not crossed.
        if (string.Equals(from.PointId, to.PointId))
        {
            return true;
        }

        if (!pointNamesOfFromCrossSection.Contains(to.PointId))
        {
            return true;
        }

        return !pointNamesOfToCrossSection.Contains(from.PointId);
    }

    public void RemoveConnections(IEnumerable<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPoints)
    {
        crossSectionConstructionPoints.WhereNotNull().ForEach(this.RemoveConnections);
    }

    public void RemoveConnections(CrossSectionConstructionPointGridViewModel constructionPoint)
    {
        // Outgoing links are cleared but the entry stays, with an empty set.
        if (this.constructionPointConnections.TryGetValue(constructionPoint, out var connections))
        {
            connections.RemoveConnections();
        }

        if (!this.constructionPointConnectionsToPredecessors.TryGetValue(constructionPoint, out var value))
        {
            return;
        }

        // Every source that linked to this point loses that link, and the reverse entry goes with
        // it.
        foreach (var p in value)
        {
            p.RemoveConnection(constructionPoint);
        }

        this.constructionPointConnectionsToPredecessors.Remove(constructionPoint);
    }

    public void RemoveConnections(CrossSectionConstructionPointGridViewModel crossSectionConstructionPoint, ICollection<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPoints)
    {
        var crossSectionConstructionPointViewModel = crossSectionConstructionPoint;
        if (this.constructionPointConnections.TryGetValue(crossSectionConstructionPointViewModel, out var predecessorPoints))
        {
            predecessorPoints.RemoveConnections(crossSectionConstructionPoints);

            foreach (var crossSectionConstructionPointGridViewModel in crossSectionConstructionPoints)
            {
                if (this.constructionPointConnectionsToPredecessors.TryGetValue(crossSectionConstructionPointGridViewModel, out var sourcePoints))
                {
                    // Only the reverse records coming from this source are dropped, and the
                    // reverse entry is removed once it is empty.
                    sourcePoints.RemoveWhere(c => c.ConstructionPoint == crossSectionConstructionPointViewModel);

                    if (sourcePoints.Count == 0)
                    {
                        this.constructionPointConnectionsToPredecessors.Remove(crossSectionConstructionPointGridViewModel);
                    }
                }
            }
        }
    }

    public void RemoveConnections(NodeViewModel<CrossSectionGridViewModel> crossSectionGridViewModel)
    {
        if (crossSectionGridViewModel == null)
        {
            return;
        }

        var typedDescendants = Enumerable.OfType<CrossSectionConstructionPointGridViewModel>(crossSectionGridViewModel.Descendants().Select(n => n.ValueViewModel));
        RemoveConnections(typedDescendants);
        // Model links of the section are stripped as well, so the grid and the model stay in step.
        this.RemoveConnections(crossSectionGridViewModel.Value?.CrossSection);
    }

    public void RemoveConnections(List<CrossSectionConstructionPointGridViewModel> from, List<CrossSectionConstructionPointGridViewModel> to)
    {
        from.ForEach(fromConstructionPoint =>
        {
            this.RemoveConnections(fromConstructionPoint, to);
        });
    }

    /// <summary>
    /// removes all the cross sections connections between the points of the cross section
    /// </summary>
    public void RemoveConnections(ICrossSection crossSection)
    {
        if (crossSection == null)
        {
            return;
        }

        foreach (var component in crossSection.Components)
        {
            foreach (var cp in component.Points)
            {
                if (cp == null)
                {
                    continue;
                }

                //remove now all connections of the predecessors to the point
                if (this.crossSectionPointToPredecessors.TryGetValue(cp, out var crossSectionPoints))
                {
                    // The list is copied because predecessors with no links left are removed from
                    // crossSectionPoints inside the loop.
                    foreach (var predecessor in crossSectionPoints.Where(p => p.Connections != null).ToList())
                    {
                        predecessor.Connections.RemoveWhere(c => c.To == cp);
                        // An empty link list is turned back into null, because the rest of the
                        // code reads null as "no links" and uses it when choosing which components
                        // get defaults.
                        if (predecessor.Connections.Count == 0)
                        {
                            predecessor.Connections = null;
                            crossSectionPoints.Remove(predecessor);
                        }

                        if (!this.crossSectionPointToConstructionPoint.TryGetValue(predecessor, out var constructionPoint))
                        {
                            continue;
                        }

                        if (!this.constructionPointConnections.TryGetValue(constructionPoint, out var connections))
                        {
                            continue;
                        }

                        // The grid entry is reset to null only when its set is empty. Null marks
                        // it as never edited, so a remaining same-name default in the model is not
                        // cleared by PrepareConnections.
                        if (connections.Connections == null || connections.Connections.Count != 0)
                        {
                            continue;
                        }

                        // The view-model set is not touched here; only the null/empty state of the
                        // grid entry is restored.
                        connections.ResetConnections();
                    }

                    if (crossSectionPoints.Count == 0)
                    {
                        this.crossSectionPointToPredecessors.Remove(cp);
                    }
                }

                if (cp.Connections == null)
                {
                    continue;
                }

                //remove now all connections between the points
                foreach (var tc in cp.Connections)
                {
                    if (tc.To == null)
                    {
                        continue;
                    }

                    if (!this.crossSectionPointToPredecessors.TryGetValue(tc.To, out var connectedTo))
                    {
                        continue;
                    }

                    // This point no longer links anywhere, so it is dropped from each target's
                    // predecessor set, and a target with no predecessors loses its entry.
                    connectedTo.Remove(cp);
                    if (connectedTo.Count == 0)
                    {
                        this.crossSectionPointToPredecessors.Remove(tc.To);
                    }
                }

                // remove cross section point connections
                cp.Connections = null;
            }
        }
    }

    public void RemovePredecessorsConnections(NodeViewModel<CrossSectionGridViewModel> crossSectionGridViewModel)
    {
        if (crossSectionGridViewModel == null)
        {
            return;
        }

        var typedDescendants = Enumerable.OfType<CrossSectionConstructionPointGridViewModel>(crossSectionGridViewModel.Descendants().Select(n => n.ValueViewModel));
        RemovePredecessorsConnections(typedDescendants);
    }

    public void RemovePredecessorsConnections(IEnumerable<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPoints)
    {
        crossSectionConstructionPoints.WhereNotNull().ForEach(this.RemovePredecessorsConnections);
    }

    public void RemovePredecessorsConnections(CrossSectionConstructionPointGridViewModel constructionPoint)
    {
        if (!this.constructionPointConnectionsToPredecessors.TryGetValue(constructionPoint, out var value))
        {
            return;
        }

        foreach (var p in value)
        {
            p.RemoveConnection(constructionPoint);
        }

        this.constructionPointConnectionsToPredecessors.Remove(constructionPoint);
    }

    public void RemoveSuccesorsConnections(NodeViewModel<CrossSectionGridViewModel> crossSectionGridViewModel)
    {
        if (crossSectionGridViewModel == null)
        {
            return;
        }

        var typedDescendants = Enumerable.OfType<CrossSectionConstructionPointGridViewModel>(crossSectionGridViewModel.Descendants().Select(n => n.ValueViewModel));
        RemoveSuccesorsConnections(typedDescendants);
        // The whole section's model links are stripped, including incoming ones, not only
        // successor links.
        this.RemoveConnections(crossSectionGridViewModel.Value?.CrossSection);
    }

    public void RemoveSuccesorsConnections(IEnumerable<CrossSectionConstructionPointGridViewModel> crossSectionConstructionPoints)
    {
        crossSectionConstructionPoints.WhereNotNull().ForEach(this.RemoveSuccesorsConnections);
    }

    public void RemoveSuccesorsConnections(CrossSectionConstructionPointGridViewModel constructionPoint)
    {
        if (this.constructionPointConnections.TryGetValue(constructionPoint, out var connections) &&
            connections.HasConnections)
        {
            foreach (var crossSectionConstructionPoint in connections.Connections)
            {
                if (this.constructionPointConnectionsToPredecessors.TryGetValue(crossSectionConstructionPoint, out var predecessors))
                {
                    // The reverse index is updated before the set is cleared, because clearing
                    // first would lose the list of targets.
                    predecessors.Remove(connections);
                    if (predecessors.Count == 0)
                    {
                        this.constructionPointConnectionsToPredecessors.Remove(crossSectionConstructionPoint);
                    }
                }
            }

            connections.RemoveConnections();
        }
    }

    internal void SetDefaultCrossSectionPointConnections(ICrossSection firstCrossSection, ICrossSection secondCrossSection)
    {
        if (firstCrossSection is null)
        {
            return;
        }

        if (secondCrossSection is null)
        {
            return;
        }

        var usedConnectedToPoints = new IdentitySet<ICrossSectionPoint>();

        var currentComponentToSecondComponentIndex = new IdentityDictionary<IRoadElement, int>();

        for (int i = 0; i < firstCrossSection.Components.Count; i++)
        {
            var currentComponent = firstCrossSection.Components[i];

            // Defaults are built only for components where no point has any link. A single user or
            // model link anywhere in the component blocks defaults for the whole component.
            var numPointsInFirst = currentComponent.Points.Count(p => p != null);
            var numUnconnectedPointsInFirst = currentComponent.Points.Count(p => p != null && p.Connections == null);
            if (numPointsInFirst != numUnconnectedPointsInFirst)
            {
                continue;
            }

            ICrossSectionComponent secondComponent = null;
            // Side components are paired by side, side position and road element. Center
            // components are paired among the second section's components of the same road element
            // by an index kept per road element.
            if (currentComponent.Side != SideOfAlignment.Center)
            {
                secondComponent = secondCrossSection.Components.FirstOrDefault(c =>
                    c.Side == currentComponent.Side &&
                    c.SidePosition == currentComponent.SidePosition &&
                    c.RoadElement == currentComponent.RoadElement);
            }
            else
            {
                if (currentComponentToSecondComponentIndex.TryGetValue(currentComponent.RoadElement, out int secondCompIndex))
                {
                    secondCompIndex++;
                    currentComponentToSecondComponentIndex[currentComponent.RoadElement] = secondCompIndex;
                }
                else
                {
                    secondCompIndex = 0;
                    currentComponentToSecondComponentIndex.Add(currentComponent.RoadElement, secondCompIndex);
                }

                var secondComponents = secondCrossSection.Components.Where(c => currentComponent.RoadElement == c.RoadElement).ToList();
                if (secondCompIndex < secondComponents.Count)
                {
                    secondComponent = secondComponents[secondCompIndex];
                }
            }

            if (secondComponent == null)
            {
                continue;
            }

            foreach (var crossSectionConstructionPoint in currentComponent.Points.Where(p => p != null && p.Connections == null))
            {
                // Each point of the second section receives at most one default link. When two
                // points in the first section share a name, the second one takes the next unused
                // point with that name, or none.
                var secondCrossSectionPoint = secondComponent.Points.FirstOrDefault(p => p != null && string.Equals(crossSectionConstructionPoint.Name, p.Name) && !usedConnectedToPoints.Contains(p));
                if (secondCrossSectionPoint == null)
                {
                    continue;
                }

                usedConnectedToPoints.Add(secondCrossSectionPoint);
#if OTHER_DOMAIN_VERSION
                crossSectionConstructionPoint.Connections = new List<ICrossSectionPointConnection>()
                {
                    new CrossSectionPointConnection()
                    {
                        ConnectionKind = CrossSectionPointConnectionKind.PointToPoint,
                        To = secondCrossSectionPoint
                    }
                };
#endif

                // The reverse map is kept in step so that RemoveConnections(ICrossSection) can
                // later find and strip this link from the target's side.
                this.crossSectionPointToPredecessors.GetOrAdd(secondCrossSectionPoint, e => new IdentitySet<ICrossSectionPoint>()).Add(crossSectionConstructionPoint);
            }
        }
    }

    #endregion Methods

    #region Sets

    /// <summary>
    /// Outgoing grid links of one construction point. Connections is null until the first link is
    /// added, and the null-versus-empty state carries meaning for PrepareConnections.
    /// </summary>
    internal sealed class CrossSectionConstructionPointConnections
    {
        #region Fields

        private readonly CrossSectionConstructionPointGridViewModel constructionPoint;
        private IdentitySet<CrossSectionConstructionPointGridViewModel> connections;

        #endregion Fields

        #region Constructors

        public CrossSectionConstructionPointConnections(CrossSectionConstructionPointGridViewModel constructionPoint)
        {
            this.constructionPoint = constructionPoint;
        }

        #endregion Constructors

        #region Properties

        public IdentitySet<CrossSectionConstructionPointGridViewModel> Connections
        {
            get { return this.connections; }
            private set { this.connections = value; }
        }

        public CrossSectionConstructionPointGridViewModel ConstructionPoint
        {
            get { return this.constructionPoint; }
        }

        public ICrossSection CrossSection
        {
            get { return this.ConstructionPoint.CrossSection; }
        }

        public ICrossSectionComponent CrossSectionComponent { get => this.ConstructionPoint.CrossSectionComponent; }

        public bool HasConnections
        {
            get
            {
                return this.Connections != null && this.Connections.Count > 0;
            }
        }

        #endregion Properties

        #region Methods

        public bool AddConnection(CrossSectionConstructionPointGridViewModel point)
        {
            if (point == null)
            {
                return false;
            }

            // Links inside one cross section are rejected here as well as in the connector.
            if (this.CrossSection == point.CrossSection)
            {
                return false;
            }

            if (this.Connections == null)
            {
                this.Connections = new IdentitySet<CrossSectionConstructionPointGridViewModel>();
            }

            // Returns false for a point that is already linked, since the set is keyed by
            // reference.
            return this.Connections.Add(point);
        }

        public bool AddConnections(ICollection<CrossSectionConstructionPointGridViewModel> points)
        {
            if (points == null || points.Count == 0)
            {
                return false;
            }

            var validPoints = points.Where(p => p != null && this.CrossSection != p.CrossSection).ToList();
            if (validPoints.Count == 0)
            {
                return false;
            }

            if (this.Connections == null)
            {
                this.Connections = new IdentitySet<CrossSectionConstructionPointGridViewModel>();
            }

            // True when at least one point was newly added.
#if OTHER_DOMAIN_VERSION
            return this.Connections.AddRange(validPoints) > 0;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        public bool IsConnectedWith(CrossSectionConstructionPointGridViewModel point)
        {
            if (point == null)
            {
                return false;
            }

            if (this.Connections == null)
            {
                return false;
            }

            return this.Connections.Contains(point);
        }

        public bool RemoveConnection(CrossSectionConstructionPointGridViewModel point)
        {
            if (point == null)
            {
                return false;
            }

            if (this.Connections == null)
            {
                return false;
            }

            return this.Connections.Remove(point);
        }

        public bool RemoveConnections(ICollection<CrossSectionConstructionPointGridViewModel> points)
        {
            if (points == null || !points.Any())
            {
                return false;
            }

            var cons = this.Connections;
            if (cons == null)
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            return cons.RemoveRange(points) > 0;
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        public void RemoveConnections()
        {
            var cons = this.Connections;
            if (cons == null)
            {
                return;
            }

            cons.Clear();
        }

        /// <summary>
        /// Setting the set to null, unlike RemoveConnections(), makes HasConnections false and
        /// Connections null. PrepareConnections then treats the point as never edited rather than
        /// as emptied by the user.
        /// </summary>
        internal void ResetConnections()
        {
            this.Connections = null;
        }

        #endregion Methods
    }

    #endregion Sets
}
