using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.UserControls;
using Telerik.Windows.Controls;

using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Infrastructure
{
    public abstract partial class Assembly
    {
        private static void AddToMaterialLayer(object obj)
        {
            if (obj is Contracts.CommandParameters.AddToMaterialSurfaceParameters parameter)
            {
                IDocumentContext documentContext = parameter.DocumentContext;
                IRoad road = parameter.Road.GetObject(documentContext.Resolver);
                IRoadElement roadElement = parameter.RoadElement.GetObject(documentContext.Resolver);

                // Nothing to do without features, or when the road or road element does not
                // resolve to a domain entity.
                if (!parameter.Features.Any() || !(road is Entity) || !(roadElement is DomainObject))
                {
                    return;
                }

#if OTHER_DOMAIN_VERSION
                // Generated ids of all existing alignments and string lines, passed to
                // GenerateAlignmentId when a feature has no FeatureId.
                HashSet<string> currentAlignmentGeneratedIds = documentContext.QueryCache.Alignments.Concat(documentContext.QueryCache.StringLines)
                                                                                   .Select(a => a.Generated)
                                                                                   .ToHashSet();

                CADConversionSettings cadSettings = documentContext.ActiveProject.CADConversionSettings.Current;
#endif

                // Lazily resolved; each feature is looked up once during the loop below.
                IEnumerable<IFeature> features = parameter.Features.Select(f => f.GetObject(documentContext.Resolver)).WhereNotNull();

                List<IAlignment> alignments = new List<IAlignment>();

                EntityDictionary<IRoad, IRoad> roadClones = new EntityDictionary<IRoad, IRoad>();
                foreach (IFeature feature in features) {

                    IAlignment alignment = feature as IAlignment;
                    if (alignment == null) {
                        // Plain features are converted against the target road's geometry and
                        // flagged as CAD alignments.
                        alignment = ConvertFeature(feature, feature.DataSource);
#if OTHER_DOMAIN_VERSION
                        alignment.AlignmentFlags |= AlignmentFlags.CadAlignment;
#endif
                        // A feature without a FeatureId gets a generated name from the CAD
                        // conversion settings and its layer; otherwise it keeps its own name.
#if OTHER_DOMAIN_VERSION
                        alignment.Name = string.IsNullOrEmpty(feature.FeatureId)
                            ? AlignmentConverter.GenerateAlignmentId(cadSettings,
                                                                     currentAlignmentGeneratedIds,
                                                                     alignment.Generated,
                                                                     feature.Layer)
                            : feature.Name;
#endif
                    }
                    else {
                        // An existing alignment may already belong to road elements of other
                        // roads; it is removed from each of those roads' clones so it ends up
                        // attached only through this road.
                        IEnumerable<Pair<Road, IRoadElement>> relatedRoadElementEnumerable = documentContext.QueryCache.AlignmentToRoadElement[alignment].Concat(documentContext.QueryCache.StringLineToRoadElement[alignment]);
                        using IEnumerator<Pair<Road, IRoadElement>> relatedRoadElements = relatedRoadElementEnumerable.GetEnumerator();
                        while (relatedRoadElements.MoveNext())
                        {
                            Pair<Road, IRoadElement> pair = relatedRoadElements.Current;
                            // Links within the target road are left alone here; the target road is
                            // handled by its own clone below.
                            if (road.Equals(pair.First))
                            {
                                continue;
                            }

                            // GetOrAdd clones each other road once, so several alignments detached
                            // from the same road accumulate on a single clone and yield one modify
                            // operation per road.
                            roadClones.GetOrAdd(pair.First, r => r.Clone()).RemoveAlignment(alignment);
                        }
                    }

                    alignments.Add(alignment);
                }

                List<Operation> operations = roadClones.Select(p => Operation.Factory.NewModifyOperation(p.Key.Entity(), p.Value.Entity())).ToList();

                // The road is modified on a clone; a modify operation for it is added only when
                // AddToMaterialSurface reports a change, though operations for other roads are
                // still executed.
                IRoad roadClone = road.Clone();
                if (roadClone.AddToMaterialSurface(roadElement, alignments, false))
                {
                    operations.Add(Operation.Factory.NewModifyOperation(road.Entity(), roadClone.Entity()));
                }

                // All clones and the target road change go through one single-or-composite
                // operation, so the whole add is executed as one step.
                documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
            }
        }

        /// <summary>
        /// Enabled only for the matching parameter type while the Infrastructure licence feature is
        /// checked out.
        /// </summary>
        private static bool CanAddPointsOfInterestFromAlignmentToLibraryCommand(object o) => o is Contracts.CommandParameters.CopyFeaturePointsToLibraryParameters && LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure);

        private static bool CanExecuteAddToMaterialLayerCommand(object o)
        {
            if (o is Contracts.CommandParameters.AddToMaterialSurfaceParameters parameter &&
                parameter.Road != null &&
                parameter.RoadElement != null &&
                parameter.Features != null)
            {
                IDocumentContext documentContext = parameter.DocumentContext;
                if (parameter.Road.GetObject(documentContext.Resolver) is var road && road is Entity &&
                    parameter.RoadElement.GetObject(documentContext.Resolver) is var roadElement && roadElement is DomainObject &&
                    parameter.Features.Any(f => f.GetObject(documentContext.Resolver) != null)) {

                    // A road without cross sections allows the add regardless of the element's
                    // components.
                    if (road.CrossSections.Count == 0)
                        return true;
                    // With cross sections present, any null component on the road element blocks
                    // the command.
                    if (!roadElement.Components.All(c => c != null))
                        return false;
                    return true;
                }
            }
            return false;
        }

        private static bool CanExecuteCreateRoadElementSurfaceCommand(object o)
        {
            Contracts.CommandParameters.CreateRoadElementSurfaceParameters parameter = o as Contracts.CommandParameters.CreateRoadElementSurfaceParameters;
            // The licence check-out is attempted before any parameter check, so it runs even for
            // unusable parameters.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Infrastructure))
            {
                return false;
            }
            if (parameter?.Road == null)
            {
                return false;
            }

            IDocumentContext documentContext = parameter.DocumentContext;
            IRoad road = parameter.Road.GetObject(documentContext.Resolver);
            if (!(road is Entity))
            {
                return false;
            }

            // When no listed road element resolves, every element of the road is considered
            // instead.
            List<IRoadElement> source = parameter.RoadElements.Select(r => r.GetObject(documentContext.Resolver)).WhereNotNull().ToList();
            if (source.Count == 0)
            {
                source.AddRange(road.RoadElements);
            }
            if (source.Count == 0)
            {
                return false;
            }

            // Enabled only if at least one candidate element has plan-and-profile geometry.
            return source.Any(r => r.LocatedBy != null);
        }
    }
}
