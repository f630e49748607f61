using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Imaging
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Geomatics.Imaging;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;

    public abstract partial class Assembly
    {
        /// <summary>
        /// Takes image observations out of their image groups, recording one modify operation per
        /// affected group and doing them all as a single undoable step. Returns without change when
        /// imaging is unlicensed, the argument has no context or perspective, the perspective is
        /// read-only, or there is no selection manager.
        /// </summary>
        private static void RemoveFromImageGroup(object arg)
        {
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Imaging))
            {
                return;
            }

            var context = arg as IDocumentContext;
            if (context == null || context.Perspective == null)
            {
                return;
            }

#if OTHER_DOMAIN_VERSION
            if (context.Perspective.IsReadOnly)
            {
                return;
            }
#endif

            if (context.SelectionManager == null)
            {
                return;
            }

            // Each group maps to the references to take out of it, so a group changed by several
            // selected items gets one clone and one modify operation.
            var imageGroupToImageObservation = new Dictionary<ImageGroup, List<IObjectReference>>(EqualityComparer<ImageGroup>.Default);
            // Selected image observations take precedence; setups and images are only looked at
            // when no observation is selected.
            var selected =
                context.SelectionManager.SelectedItems.Where(
                    s => s.ObjectReference != null &&
                         typeof(ImageObservation).IsAssignableFrom(s.ObjectReference.LeafType)).ToList();

            if (selected.Count > 0)
            {
                foreach (var s in selected)
                {
                    // The group is the observation's parent in the selection tree.
                    var group = s.Owner?.ObjectReference?.TryGetObject<ImageGroup>(context.Resolver);
                    if (group == null)
                    {
                        continue;
                    }

                    List<IObjectReference> observations;
                    if (!imageGroupToImageObservation.TryGetValue(group, out observations))
                    {
                        observations = new List<IObjectReference>();
                        imageGroupToImageObservation.Add(group, observations);
                    }

                    observations.Add(s.ObjectReference);
                }
            }
            else if (context.SelectionManager.IsTypeSelected<TPSInstrumentSetup>() ||
                     context.SelectionManager.IsTypeSelected<Image>())
            {
                var objectReferences =
                    context.SelectionManager.SelectedItems.Where(
                        x => x != null && x.ObjectReference != null)
                        .Select(s => s.ObjectReference);

                foreach (var objectReference in objectReferences)
                {
                    var obj = objectReference.TryGetObject<Entity>(context.Resolver);
                    if (obj == null)
                    {
                        continue;
                    }

                    var imageGroups = new List<ImageGroup>();

                    var setup = obj as TPSInstrumentSetup;
                    if (setup != null)
                    {
                        // A setup or image may belong to several groups; each of them gets the
                        // reference added.
                        imageGroups.AddRange(context.QueryCache.SetupToImageGroup[setup]);
                    }

                    var image = obj as Image;
                    if (image != null)
                    {
                        imageGroups.AddRange(context.QueryCache.ImageToImageGroup[image]);
                    }

                    // Entities in no image group add nothing.
                    if (imageGroups.Count == 0)
                    {
                        continue;
                    }

                    foreach (var imageGroup in imageGroups)
                    {
                        List<IObjectReference> references;
                        if (!imageGroupToImageObservation.TryGetValue(imageGroup, out references))
                        {
                            references = new List<IObjectReference>();
                            imageGroupToImageObservation.Add(imageGroup, references);
                        }

                        // For a setup or image this queues the reference of the setup or image
                        // itself, not of an observation.
                        references.Add(objectReference);
                    }
                }
            }

            // With nothing collected the list stays empty and is still passed on to be done.
            var operations = new List<Operation>();
            foreach (var keyValuePair in imageGroupToImageObservation)
            {
                var before = keyValuePair.Key;
                // The clone is edited so that the original stays intact as the before state of the
                // modify operation.
                var after = before.Clone();
#if OTHER_DOMAIN_VERSION
                foreach (var imageObservation in keyValuePair.Value)
                {
                    after.ImageObservations.Remove(imageObservation);
                }
#endif

                operations.Add(Operation.Factory.NewModifyOperation(before, after));
            }

            var operation = Operation.Factory.NewSingleOrCompositeOperation(operations);
            context.Catalog.History.Do(operation);
        }

        /// <summary>
        /// Takes one image observation out of the stereo pair that holds it, recomputes that pair's
        /// intersection and records the change as one undoable step. Every missing piece along the
        /// way ends the method without change.
        /// </summary>
        private static void RemoveImageObservation(object obj)
        {
            if (!CanUseImaging(obj))
            {
                return;
            }

            var pair = (obj as Pair<IObjectReference, IDocumentContext>);

            if (pair == null)
            {
                return;
            }

            var imageObservationReference = pair.First;
            var documentContext = pair.Second;

            if (imageObservationReference == null)
            {
                return;
            }

            if (documentContext == null)
            {
                return;
            }

            // The owning group is looked up by the observation's URI in the query cache.
            var imageGroup = documentContext.QueryCache.ImageGroups.FirstOrDefault(group => group.IdNoThrow() == imageObservationReference.RootId);

            if (imageGroup == null)
            {
                return;
            }

            var before = imageGroup;
            var after = imageGroup.Clone();

            var imageObservation = imageObservationReference.GetLeaf<IImageObservation>(imageGroup);

            if (imageObservation == null)
            {
                return;
            }

            // The stereo pair application is read from the unmodified group only to return early
            // when it is absent or holds no pairs.
            var application = before.StereoPairApplication;
            if (application == null)
            {
                return;
            }

            if (application.StereoPairs.Count == 0)
            {
                return;
            }

            // The pair is taken from the clone, so removing the observation and recomputing the
            // intersection touch only the after state.
            var stereoPair = after.StereoPairApplication.StereoPairs
                .Where(tp => tp != null)
                .ToList()
                .FirstOrDefault(tp => tp.ImageObservations.Contains(imageObservation));

            if (stereoPair == null)
            {
                return;
            }

            // The project's own imaging setting overrides the default when the perspective is a
            // project perspective.
            var maxAccuracy3D = Alrinor.Sprout.Dom.Persistence.Settings.ImagingSettings.Default.MaxAccuracy3D;
            var perspective = documentContext.Perspective as ProjectPerspective;
            if (perspective != null)
            {
                maxAccuracy3D = perspective.ImagingSettings.Current.MaxAccuracy3D;
            }

            // Nothing is recorded when the observation was not in the pair.
            if (!stereoPair.ImageObservations.Remove(imageObservation))
            {
                return;
            }

            // The transformation set provider is created lazily, only if the calculation asks for
            // it.
            var forwardIntersection = new ForwardIntersection(new Lazy<ITransformationSetProvider>(
               () => documentContext.Perspective.TransformationSetProvider), maxAccuracy3D);
            try
            {
                double accuracy = 0;
                // The result of the calculation and the accuracy are not checked; the modify
                // operation is recorded either way.
                forwardIntersection.TryCalculate(stereoPair, out accuracy);
            }
            finally
            {
                if (forwardIntersection != null)
                {
                    forwardIntersection.Dispose();
                }
            }

            documentContext.Perspective.Catalog.History.Do(
                Operation.Factory.NewModifyOperation(before, after),
                UpdateImageObservationCoordinator,
                OperationNotificationOptions.OnSuccess);
        }
    }
}
