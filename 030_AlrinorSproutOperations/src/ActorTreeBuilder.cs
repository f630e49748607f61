/*
 * Builds the tree of actor nodes that an operation touches, starting from a setup, a measurement
 * or a technical point, and then pushes shift-and-rotation transforms down the built tree. Setups
 * and technical points are walked in turn: a setup leads through its measurements to their target
 * technical points, and a technical point leads to the setups on it and to the TPS instrument
 * setups that observe it. Every lookup merges the query cache with the operation unit's new or
 * modified entities, so pending edits replace cached links. The context's Visited set, Nodes map
 * and Actor collections are shared across the whole walk, and each internal entry point calls
 * CalculateShiftAndRotation once the building is done.
 */
namespace Alrinor.Sprout.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dom;
    using Alrinor.Sprout.Extensions;
    using Model;
    using Utility.Collections;
    using Workspace.Cache;

    using DomFeaturesScan = Sprout.Dom.Features.Scan;
    using DomISetup = Sprout.Dom.ISetup;
    using DomITechnicalPoint = Sprout.Dom.ITechnicalPoint;
    using DomMeasurement = Sprout.Dom.MeasurementEntity;
    using DomSetup = Sprout.Dom.SetupEntity;
    using DomShiftAndRotateSetup = Sprout.Dom.ShiftAndRotateSetup;
    using DomTechnicalPoint = Sprout.Dom.TechnicalPoint;
    using DomTpsInstrumentSetup = Sprout.Dom.Tps.TPSInstrumentSetup;
    using Entity = Model.Entity;

    /// <summary>
    /// In-time action tree builder.
    /// </summary>
    internal static class ActorTreeBuilder
    {
        #region Methods

        /// <summary>
        /// Resolves the id through the query cache and hands the found entity to the private
        /// object-typed overload, which casts it to a measurement.
        /// </summary>
        internal static void BuildForMeasurement(ActorTreeBuilderContext context, TreeNode<ActorNode> root, string measurementId)
        {
            BuildForMeasurement(context, root, context.QueryCache.Measurements.Find(measurementId));
        }

        internal static void BuildForSetup(ActorTreeBuilderContext context, TreeNode<ActorNode> root, string setupId)
        {
            // With no filters, every reachable setup is followed and every observing TPS
            // instrument setup on a first visit becomes an independent root.
            BuildForSetup(context, root, setupId, null, null);
        }

        internal static void BuildForSetup(ActorTreeBuilderContext context, TreeNode<ActorNode> root, string setupId, Predicate<DomISetup> predicate, Predicate<DomISetup> independentRootPredicate)
        {
            // Build from start from setup defined
            var setup = context.QueryCache.Setups.Find(setupId);
            // Registers the start setup under the root node, so a later walk that comes back to
            // this setup reattaches the root instead of creating a second node for it.
            context.Nodes.Add(setup, root);
            // Binds to the object-typed overload below, which marks the setup visited and walks
            // its measurements.
            BuildForSetup(context, root, setup, predicate, independentRootPredicate);

            // Handle TPSInstrumentSetup correct
            // If same technical point, and it not in new derivedOrModified setups, it will be append to actor.
            var cache = context.QueryCache;
            var technicalPoint = setup.TechnicalPoint;
            // Entities edited in this operation unit are taken from the unit, not the cache, so
            // stale cached links are dropped and newly made ones are included.
            var newOrModifiedTPSInstrumentSetups = context.OperationUnit.NewOrModifiedEntities.OfType<DomTpsInstrumentSetup>().ToEntitySet();
            IEnumerable<DomSetup> spcae = cache.TPSSetupTargetToTPSInstrumentSetup[technicalPoint].Where(s => !newOrModifiedTPSInstrumentSetups.Contains(s)).Concat(newOrModifiedTPSInstrumentSetups.Where(s =>
            {
                var sApplications = s.SetupApplicationObservations();
                if (sApplications == null)
                {
                    return false; // It should nerver happend.
                }

                return sApplications.Any(o => technicalPoint.IsIdentical(o.TargetSource));
            })).ToEntitySet();
            if (predicate != null)
            {
                spcae = spcae.Where(s => predicate(s));
            }

            // These instrument setups only record that they observe this technical point through
            // the root, and TryAdd keeps the first target recorded. They are neither attached as
            // children nor marked visited here.
            foreach (var tpsInstrumentSetup in spcae.ToEntitySet().OrderBy(s => s.DateTime))
            {
                context.Nodes.GetOrAdd(tpsInstrumentSetup, s => new TreeNode<ActorNode>(new ActorNode(context, s))).Value.SetupObservationTargets.TryAdd(technicalPoint, root.Value);
            }

            CalculateShiftAndRotation(context, root);
        }

        internal static void BuildForSetup(ActorTreeBuilderContext context, TreeNode<ActorNode> root, DomITechnicalPoint technicalPoint)
        {
            BuildForSetup(context, root, null, null, technicalPoint);
            CalculateShiftAndRotation(context, root);
        }

        internal static void BuildForTechnicalPoint(ActorTreeBuilderContext context, TreeNode<ActorNode> root, DomTechnicalPoint technicalPoint)
        {
            root.Value.TechnicalPoints.Add(technicalPoint);
            context.Actor.AffectedTechnicalPoints.Add(technicalPoint);
            // Marked visited up front so the walk does not enter this point again through a
            // measurement that targets it.
            context.Visited.Add(technicalPoint);

            // Continue connected data.
            BuildForSetup(context, root, null, null, technicalPoint);
            CalculateShiftAndRotation(context, root);
        }

        /// <summary>
        /// Entry from a measurement: its target technical point becomes the starting point, and the
        /// walk continues from that point's setups.
        /// </summary>
        private static void BuildForMeasurement(object context, TreeNode<ActorNode> root, object measurement)
        {
            // Append measurement's technical point as the valid entry point.
            var m = (DomMeasurement)measurement;
            var technicalPoint = (DomTechnicalPoint)m.Target.TechnicalPoint;
            root.Value.TechnicalPoints.Add(technicalPoint);
            ((ActorTreeBuilderContext)context).Actor.AffectedTechnicalPoints.Add(technicalPoint);
            ((ActorTreeBuilderContext)context).Visited.Add(technicalPoint);

            // If measurement has a persisted source, the source setup is skipped.
            BuildForSetup(context, root, m.Source != null && !m.Source.IsTransient() ? (Predicate<DomISetup>)(s => !s.IsIdentical(m.Source)) : null, null, technicalPoint);
            CalculateShiftAndRotation(context, root);
        }

        /// <summary>
        /// Walks one setup. It records the setup as affected and visited, follows each
        /// not-yet-visited target technical point of its measurements with the same filters, and
        /// then appends the setup's scans to the root node.
        /// </summary>
        private static void BuildForSetup(object context, TreeNode<ActorNode> root, object setup, Predicate<DomISetup> predicate, Predicate<DomISetup> independentRootPredicate)
        {
            // Fix working set of actor.
            var s = (DomSetup)setup;
            var cache = ((ActorTreeBuilderContext)context).QueryCache;
            ((ActorTreeBuilderContext)context).Actor.AffectedSetups.Add(s);
            ((ActorTreeBuilderContext)context).Visited.Add(s);

            var newOrModifiedMeasurements = ((ActorTreeBuilderContext)context).OperationUnit.NewOrModifiedEntities.OfType<DomMeasurement>().ToEntitySet();
            var validMeasurements = cache.SetupToMeasurement[s].Where(m => !newOrModifiedMeasurements.Contains(m)).Concat(newOrModifiedMeasurements.Where(m => s.IsIdentical(m.Source))).ToEntitySet();
            // Visited.Add also serves as the filter: it returns false for points already seen, so
            // each point is expanded once across the whole walk. ToEntitySet forces it before
            // ordering, and points are handled oldest first by DateTime.
            foreach (var technicalPoint in validMeasurements.Select(m => m.TargetTechnicalPoint()).OfType<DomTechnicalPoint>().Where(((ActorTreeBuilderContext)context).Visited.Add).ToEntitySet().OrderBy(t => t.DateTime))
            {
                root.Value.TechnicalPoints.Add(technicalPoint);
                ((ActorTreeBuilderContext)context).Actor.AffectedTechnicalPoints.Add(technicalPoint);
                BuildForSetup(context, root, predicate, independentRootPredicate, technicalPoint);
            }

            var newOrModifiedScans = ((ActorTreeBuilderContext)context).OperationUnit.NewOrModifiedEntities.OfType<DomFeaturesScan>().ToEntitySet();
            // Scans go on the node of the setup being walked, because nested setups are walked
            // with their own node as root and add their scans there.
            root.Value.Scans.AddRange(cache.Scans.Where(s1 => !newOrModifiedScans.Contains(s1) && s1.Setup.IsIdentical(s)).Concat(newOrModifiedScans.Where(m => m.Setup.IsIdentical(s))));
        }

        /// <summary>
        /// Walks one technical point: first the setups placed on it, then the TPS instrument setups
        /// whose application observations target it.
        /// </summary>
        private static void BuildForSetup(object context, TreeNode<ActorNode> root, Predicate<DomISetup> predicate, Predicate<DomISetup> independentRootPredicate, object technicalPoint)
        {
            var p = (DomITechnicalPoint)technicalPoint;
            var t = (ActorTreeBuilderContext)context;
            var cache = t.QueryCache;
            var newOrModifiedSetups = t.OperationUnit.NewOrModifiedEntities.OfType<DomSetup>().ToEntitySet();
            IEnumerable<DomSetup> setups = cache.TechnicalPointToSetup[p].Where(s => !newOrModifiedSetups.Contains(s)).Concat(newOrModifiedSetups.Where(s => p.IsIdentical(s.TechnicalPoint))).ToEntitySet();
            // Setups that already have a node were built earlier; they are reattached under the
            // current root and stop being independent roots.
            foreach (var setup in setups.Where(t.Nodes.ContainsKey))
            {
                // When setup is back, can be treated as new derived setup, utill reach setup with more than 1 links.
                var node = t.Nodes[setup];
                t.Actor.IndependentRootNodes.Remove(node);
                t.Actor.AddChildNode(root, node);
            }

            // Visited.Add runs before the predicate, so a setup the predicate rejects is still
            // marked visited and is not reached later in this walk.
            setups = setups.Where(t.Visited.Add);
            if (predicate != null)
            {
                setups = setups.Where(s => predicate(s));
            }

            foreach (var setup in setups.ToEntitySet().OrderBy(s => s.DateTime))
            {
                // Each newly found setup becomes a child of root and is walked with its own node
                // as root, so the tree follows setup, technical point, setup links.
                var node = t.Nodes.GetOrAdd(setup, s => new TreeNode<ActorNode>(new ActorNode(t, s)));
                t.Actor.AddChildNode(root, node);
                BuildForSetup(context, node, setup, predicate, independentRootPredicate);
            }

            // When setup is back, can be treated as new derived setup, utill reach setup with more than 1 links.
            var newOrModifiedTPSInstrumentSetups = t.OperationUnit.NewOrModifiedEntities.OfType<DomTpsInstrumentSetup>().ToEntitySet();
            setups = cache.TPSSetupTargetToTPSInstrumentSetup[p].Where(s => !newOrModifiedTPSInstrumentSetups.Contains(s)).Concat(newOrModifiedTPSInstrumentSetups.Where(s =>
            {
                var sApplications = s.SetupApplicationObservations();
                if (sApplications == null)
                {
                    return false; // It should nerver happend.
                }

                return sApplications.Any(o => p.IsIdentical(o.TargetSource));
            })).ToEntitySet();
            if (predicate != null)
            {
                setups = setups.Where(s => predicate(s));
            }

            // Instrument setups observing this point get the current root as their target for it
            // even when already visited. Only a first visit that passes independentRootPredicate,
            // or has none, makes the setup an independent root and walks it.
            foreach (var setup in setups.ToEntitySet().OrderBy(s => s.DateTime))
            {
                var node = t.Nodes.GetOrAdd(setup, s => new TreeNode<ActorNode>(new ActorNode(t, s)));
                node.Value.SetupObservationTargets.TryAdd(p, root.Value);
                if (t.Visited.Add(setup))
                {
                    if (independentRootPredicate == null || independentRootPredicate(setup))
                    {
                        t.Actor.IndependentRootNodes.Add(node);
                        BuildForSetup(context, node, setup, predicate, independentRootPredicate);
                    }
                }
            }
        }

        /// <summary>
        /// Runs propagation from the main root, then from each independent root, then retries
        /// deferred children until none remain or a pass resolves none.
        /// </summary>
        private static void CalculateShiftAndRotation(object context, TreeNode<ActorNode> root)
        {
            var t = (ActorTreeBuilderContext)context;
            // One dictionary is shared by all passes, so children deferred while handling one tree
            // are retried after the other trees have been processed.
            var deferedNodes = new Dictionary<TreeNode<ActorNode>, DomShiftAndRotateSetup>();
            CalculateShiftAndRotation(t, root, deferedNodes);

            // For the independent trees, they will be calculated as a new root if there is no connect to other tree.
            t.Actor.IndependentRootNodes.ForEach(n =>
            {
                n.Value.CalculateShiftAndRotation(t, null);
                CalculateShiftAndRotation(t, n, deferedNodes);
            });

            while (deferedNodes.Count > 0)
            {
                // ToList takes a snapshot of the pairs so that RemoveRange can remove from the
                // dictionary while the retry results are enumerated. For example, with three
                // deferred nodes of which two resolve, count is 2 and the loop runs again; if the
                // next pass resolves none, count is 0 and the last node stays unresolved.
                var count = deferedNodes.RemoveRange(deferedNodes.ToList().Where(kv => kv.Key.Value.CalculateShiftAndRotation(t, kv.Value)).Select(kv => kv.Key));
                if (count == 0)
                {
                    // May be lost linker setup.
                    break;
                }
            }
        }

        /// <summary>
        /// Breadth-first pass from root. A node whose shift and rotation is non-null and either
        /// non-zero or carries a dimension difference hands it to its unvisited children. Children
        /// whose calculation returns false are stored in deferedNodes.
        /// </summary>
        private static void CalculateShiftAndRotation(object context, TreeNode<ActorNode> root, Dictionary<TreeNode<ActorNode>, DomShiftAndRotateSetup> deferedNodes)
        {
            var t = (ActorTreeBuilderContext)context;
            // Identity-based set of the nodes reached in this pass, so a child already handled
            // earlier in the traversal does not get a second transform.
            var visited = new IdentitySet();
            root.TraverseBreadth(n =>
            {
                visited.Add(n);
                var shiftAndRotation = n.Value.ShiftAndRotateSetup;
                if (shiftAndRotation != null && (!shiftAndRotation.IsUndefinedOrZero() || shiftAndRotation.Shift.HasDimensionDifference()))
                {
                    // Double transformation may cause problem with some instrument, and it is a bad design.
                    foreach (var c in n.Children.Where(c => !visited.Contains(c)))
                    {
                        if (!c.Value.CalculateShiftAndRotation(t, shiftAndRotation))
                        {
                            // A child that cannot yet be resolved is kept with its parent's shift
                            // and rotation for a later retry; deferring the same child again
                            // replaces its earlier entry.
                            deferedNodes[c] = shiftAndRotation;
                        }
                    }

                    // Returns true only when this node handed its transform down to its children.
                    return true;
                }

                return false;
            });

            // Drains deferred entries after this pass, including those left by earlier passes that
            // share the dictionary, and stops when a pass resolves none.
            while (deferedNodes.Count > 0)
            {
                // Calculate deferd nodes.
                var count = deferedNodes.RemoveRange(deferedNodes.ToList().Where(kv => kv.Key.Value.CalculateShiftAndRotation(t, kv.Value)).Select(kv => kv.Key));
                if (count == 0)
                {
                    break;
                }
            }
        }

        #endregion
    }
}
