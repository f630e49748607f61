/*
 * Command handlers on the partial Assembly class check an untyped command argument with a matching
 * CanExecute test, cast it to its parameter type, and resolve references through the document's
 * resolver. Each handler then submits its changes to the catalog history as one composite
 * operation. Surface creation builds one operation per surface-capable road element.
 * Material-layer exclusion groups element/alignment pairs by road, edits a clone of each road, and
 * records a modify operation only when the clone changed. GetRoot resolves a root entity, falling
 * back to a lookup by id.
 */
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    public abstract partial class Assembly
    {
        static void CreateRoadElementSurface(Object obj)
        {
            if (!CanExecuteCreateRoadElementSurfaceCommand(obj))
            {
                return;
            }
            CreateRoadElementSurfaceParameters parameters = (CreateRoadElementSurfaceParameters)obj;
            var road = parameters.Road.GetObject(parameters.DocumentContext.Resolver);
            if (road == null || !(road is Entity))
            {
                return;
            }
            // References that do not resolve are dropped. If none are left, every element of the
            // road is used instead, so an empty selection means the whole road.
            var roadElements = parameters.RoadElements.Select(r => r.GetObject(parameters.DocumentContext.Resolver)).WhereNotNull().ToList();
            if (roadElements.Count == 0)
            {
                roadElements.AddRange(road.RoadElements);
            }
            // Reached with zero elements only when the road itself has none.
            if (roadElements.Count() == 0)
            {
                return;
            }
            // Elements that are not ISurfaceElement are filtered out here, so the composite can be
            // empty when none qualify.
            parameters.DocumentContext.Catalog.History.Do(
                Operation.Factory.NewCompositeOperation(roadElements.Where(roadElement => roadElement is ISurfaceElement).Select(roadElement => (Operation)new CreateRoadElementSurfaceOperation(road, roadElement))));
        }
        static void EditInfrastructure(object obj)
        {
            if (!CanExecuteInfrastructureCommand(obj))
            {
                return;
            }

            ShowInfrastructureManagerToolWindow(obj);
        }

        static void ExcludeFromMaterialLayer(object obj)
        {
            if (!CanExecuteExcludeFromMaterialLayerCommand(obj))
            {
                return;
            }
            var parameters = (ExcludeFromMaterialSurfaceParameters)obj;
            var context = parameters.DocumentContext;
            var splitElements = new EntityDictionary<IRoad, List<Tuple<IRoadElement, IAlignment>>>();

            var operations = new List<Operation>();
            // The Alignment, Road and RoadElement lists are read in parallel by index, so each
            // needs at least as many entries as RoadElement.
            for (int i = 0; i < parameters.RoadElement.Count(); i++)
            {
                var alignment = parameters.Alignment[i].GetObject(context.Resolver);
                var road = parameters.Road[i].GetObject(context.Resolver);
                var roadElement = parameters.RoadElement[i].GetObject(context.Resolver);
                var component = roadElement.Components.FirstOrDefault(uv => uv.Feature.IsIdentical(alignment));
                // With a component whose feature matches the alignment, the pair is kept only when
                // its ExcludeFromSurface flag differs from the requested state. For example, a set
                // flag with Exclude false keeps it. Without such a component, the pair is kept
                // only if the element is located by that alignment.
                bool include = component != null
                    ? component.RoadElementComponentFlags.HasFlag(RoadElementComponentFlags.ExcludeFromSurface) != parameters.Exclude
                    : roadElement.LocatedBy.IsIdentical(alignment);
                if (!include)
                {
                    continue;
                }
                splitElements.GetOrAdd(road, _ => new List<Tuple<IRoadElement, IAlignment>>()).Add(new Tuple<IRoadElement, IAlignment>(roadElement, alignment));
            }

            foreach (var map in splitElements)
            {
                // Changes are made on a clone, so the road held in the key stays the before state
                // for the modify operation.
                var originalRoad = map.Key.Clone();
                bool tempVariable = false;
                foreach (var uvToSplit in map.Value)
                {
                    if (originalRoad.ExcludeFromMaterialLayer(uvToSplit.Item1, uvToSplit.Item2, parameters.Exclude))
                    {
                        tempVariable = true;
                    }
                }

                // Roads for which no call reported a change add no operation.
                if (tempVariable)
                {
                    operations.Add(Operation.Factory.NewModifyOperation(map.Key.Entity(), originalRoad.Entity()));
                }
            }
            context.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
        }
        private static IEntity GetRoot<T>(Object domainObjectProvider,
            ICollectionCacheRule<T> entities) where T : IEntity
        {
            var domainObject = ((IObjectProvider)domainObjectProvider).Root;
            // When the provider has no root, the reference's RootId is looked up in the cache. A
            // null or empty id leaves the result null.
            if (null == domainObject)
            {
                var obRef = ((IObjectProvider)domainObjectProvider).GetObjectReference();
                if (!string.IsNullOrEmpty(obRef?.RootId))
                {
                    domainObject = entities.Find(obRef.RootId);
                }
            }

            // A found object that is not an IEntity also yields null.
            return domainObject as IEntity;
        }
    }
}
