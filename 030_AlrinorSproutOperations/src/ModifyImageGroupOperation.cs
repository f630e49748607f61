/*
 * Applies a change to an image group and first brings the data that depends on it into line.
 * Execute drops the setups of removed image stations and recomputes the positions of technical
 * points whose stereo-pair observations changed. It deletes points that have lost all their
 * observations, then hands the remaining property changes to the base class. Abstract points that
 * only old persistent stereo pairs referenced are gathered in a field during Execute and removed
 * in Finalize. Prepare checks (V)GCP point ids for duplicates and publishes orientation-removal
 * feedback, and Prepare and Execute make the same removal decision through
 * ShouldRemoveMvsApplicationResults.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Remoting;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    internal sealed class ModifyImageGroupOperation : GenericModifiedTypeOperation<IImageGroup>
    {
        /// <summary>
        /// Built up with |= from every embedded modify operation; it stays at the default value
        /// when no technical point is recalculated.
        /// </summary>
        [NonSerialized]
        private OperationLiveUpdateFlags liveUpdateFlags;

        /// <summary>
        /// Persistent abstract points of old stereo pairs that the new stereo pairs no longer
        /// reference; Execute fills the set and Finalize reads it.
        /// </summary>
        [NonSerialized]
        private EntitySet<AbstractPoint> obsoleteAbstractPoints;

        public ModifyImageGroupOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            this.obsoleteAbstractPoints = new EntitySet<AbstractPoint>();
        }

        public override OperationLiveUpdateFlags LiveUpdateFlags
        {
            get { return this.liveUpdateFlags; }
        }

        protected override void Execute(OperationUnit operationUnit)
        {
            // Holds the old stations' setups minus the new stations' setups; OfType keeps only
            // SetupEntity instances. Example: old setups A and B, new setup B, so only A is
            // removed from NewValue.
            var removedSetups = new EntitySet<ISetup>();
            if (OldValue.ImageStations != null)
            {
                removedSetups.AddRange(OldValue.ImageStations.Select(i => i.Setup).OfType<SetupEntity>());
                if (NewValue.ImageStations != null)
                {
                    removedSetups.RemoveRange(NewValue.ImageStations.Select(i => i.Setup).OfType<SetupEntity>());
                }

                foreach (var setup in removedSetups)
                {
                    NewValue.RemoveSetup(setup);
                }
            }

            var oldStereoPairApplication = OldValue.StereoPairApplication;
            var newStereoPairApplication = NewValue.StereoPairApplication;
            // Stereo pairs are reconciled only when both the old and the new application have a
            // pair list; otherwise no point is recalculated, deleted or marked obsolete.
            if (oldStereoPairApplication?.StereoPairs != null && newStereoPairApplication?.StereoPairs != null)
            {
                // Keyed by technical point, so an old pair and a new pair are matched through the
                // same point; null and transient points are left out.
                var oldStereoPairs = oldStereoPairApplication.StereoPairs
                    .Where(sp => sp?.TechnicalPoint != null && !sp.TechnicalPoint.IsTransient())
                    .ToEntityDictionary(sp => sp.TechnicalPoint);
                var newStereoPairs = newStereoPairApplication.StereoPairs
                    .Where(sp => sp?.TechnicalPoint != null && !sp.TechnicalPoint.IsTransient())
                    .ToEntityDictionary(sp => sp.TechnicalPoint);

                // Set difference of abstract points: with old {X, Y} and new {Y}, only X is queued
                // for removal in Finalize.
                this.obsoleteAbstractPoints.AddRange(oldStereoPairs.Keys.Select(ToPersistentAbstractPoint).WhereNotNull());
                this.obsoleteAbstractPoints.RemoveRange(newStereoPairs.Keys.Select(ToPersistentAbstractPoint).WhereNotNull());

                // Delete these tp after the loop, because we need them
                // as key in dictionaries.
                var deletePoints = new EntitySet<TechnicalPoint>();

                // Lazy, so the settings are loaded and a calculator is built only when a changed
                // pair actually needs one.
                var imagingSettings = new Lazy<ImagingSettings>(operationUnit.LoadPersistenceSettings<ImagingSettings>);
                var forwardIntersection = new Lazy<ForwardIntersection>(
                    () => new ForwardIntersection(
                        operationUnit.TransformationSetProvider,
                        imagingSettings.Value.MaxAccuracy3D));
                var remotePoint = new Lazy<RemotePoint>(
                    () => new RemotePoint(
                        operationUnit.OperationUnitProvider,
                        operationUnit.TransformationSetProvider,
                        imagingSettings.Value.MaxAccuracy3D,
                        RemotePointCalculationMode.Default));

                try
                {
                    // One accuracy variable receives the result of every TryCalculate call in
                    // this loop.
                    double accuracy = 0;
                    foreach (var pair in newStereoPairs)
                    {
                        // Only pairs present in both old and new whose observations differ are
                        // handled; added or unchanged pairs are skipped.
                        if (oldStereoPairs.TryGetValue(pair.Key, out var oldStereoPair) && !Operation.AreEqual(oldStereoPair.ImageObservations, pair.Value.ImageObservations))
                        {
                            var tp = pair.Value.TechnicalPoint;
                            if (tp.Position.Quality is null)
                            {
                                tp.Position.Quality = new Quality();
                            }

                            // A pair with no observations left has its point queued for deletion
                            // and leaves the new list; the dictionary being iterated is a separate
                            // collection, so removing from the list does not disturb the loop.
                            if (pair.Value.ImageObservations.Count <= 0)
                            {
                                deletePoints.Add((TechnicalPoint)tp);
                                newStereoPairApplication.StereoPairs.Remove(pair.Value);
                            }
                            else
                            {
                                if (tp.IsRemotePoint())
                                {
                                    // The remote calculator gets the new image group and the cache
                                    // before every remote-point calculation.
                                    remotePoint.Value.SetImageGroup(NewValue, QueryCache);
                                    remotePoint.Value.TryCalculate(pair.Value, out accuracy);
                                }
                                else
                                {
                                    forwardIntersection.Value.TryCalculate(pair.Value, out accuracy);
                                }

                                // Records the point change as an embedded modify operation from
                                // the old technical point to the recalculated one, and adds its
                                // live-update flags to this operation's flags.
                                this.liveUpdateFlags |= this.Embed(
                                    operationUnit,
                                    Operation.Factory.NewModifyOperation((IEntity)oldStereoPair.TechnicalPoint, (IEntity)tp));
                            }
                        }
                    }
                }
                finally
                {
                    // IsValueCreated is checked first because reading Value would build a
                    // calculator only to dispose it.
                    if (forwardIntersection.IsValueCreated)
                    {
                        forwardIntersection.Value.Dispose();
                    }

                    if (remotePoint.IsValueCreated)
                    {
                        remotePoint.Value.Dispose();
                    }
                }

                // delete technical points which are (newly) not referenced anymore.
                if (deletePoints.Count > 0)
                {
                    DeleteTechnicalPointOperation.Delete(operationUnit, deletePoints, true);
                }
            }

            // Makes the same decision Prepare used to publish feedback, so the orientation results
            // are removed only when feedback was raised.
            if (this.ShouldRemoveMvsApplicationResults())
            {
                DeleteImageGroupOperation.RemoveMvsApplicationResults(operationUnit, OldValue as ImageGroup);
                // Records the MvsApplication change as a modified property so that base.Execute
                // applies it along with the others.
                this.AddOrUpdateModifiedProperty<IImageGroup, IMvsApplication>(
                    imageGroup => imageGroup.MvsApplication,
                    OldValue.MvsApplication,
                    NewValue.MvsApplication);
            }

            // Runs after the reconciliation, so the base class applies the property changes to an
            // already consistent group.
            base.Execute(operationUnit);
        }

        protected override void Finalize(OperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            if (this.obsoleteAbstractPoints.Count > 0)
            {
                foreach (AbstractPoint point in this.obsoleteAbstractPoints)
                {
                    // A count of one or less means no other entity still refers to the abstract
                    // point, so it can be removed from the operation unit.
                    if (this.QueryCache.AbstractPointToEntities[point].Count <= 1)
                    {
                        // (last user)
                        operationUnit.Remove(typeof(AbstractPoint), point.Id);
                    }
                }
            }
        }

        protected override void Prepare(OperationUnit operationUnit)
        {
            var mvsApplication = NewValue.MvsApplication;

            // we need to distinct, otherwise underlying ToDictionary(pair => pair.TechnicalPoint) can throw an ArgumentException
            // (exception is actually 'key already added')
            if (mvsApplication?.GroundControlPoints != null)
            {
                // Compares the number of entries with the number of distinct non-empty point ids.
                // Example: GCPs with ids P1, P2, P1 give 3 against 2, so the check throws.
                int gcpTpCount = mvsApplication.GroundControlPoints.Count;
                var gcpTpIds = mvsApplication.GroundControlPoints
                   .Select(sp => sp?.TechnicalPoint.PointId()).Where(n => !string.IsNullOrEmpty(n));
                if (gcpTpCount != gcpTpIds.Distinct().Count())
                {
                    throw new InvalidOperationException("Point ids must not be duplicate in (V)GCPs.");
                }
            }

            if (mvsApplication?.VerificationGroundControlPoints != null)
            {
                int vgcpTpCount = mvsApplication.VerificationGroundControlPoints.Count;
                var vgcpTpIds = mvsApplication.VerificationGroundControlPoints
                   .Select(sp => sp?.TechnicalPoint.PointId()).Where(n => !string.IsNullOrEmpty(n));
                if (vgcpTpCount != vgcpTpIds.Distinct().Count())
                {
                    throw new InvalidOperationException("Point ids must not be duplicate in (V)GCPs.");
                }
            }

            if (this.ShouldRemoveMvsApplicationResults())
            {
                // Reuses feedback with the same reason that is already in the context, so several
                // image groups modified in one context share a single feedback entry.
                var feedback =
                    Context.GetFeedback<RemoveImageGroupOrientationFeedback>().FirstOrDefault(fb => fb.Reason == RemoveImageGroupOrientationFeedback.ReasonKind.RemoveImageFromImageGroup);

                if (feedback != null)
                {
                    feedback.ModifiedImageGroups.Add(NewValue);
                }
                else
                {
                    feedback = new RemoveImageGroupOrientationFeedback(Context, RemoveImageGroupOrientationFeedback.ReasonKind.RemoveImageFromImageGroup)
                    {
                        ModifiedImageGroups = new List<IImageGroup> { NewValue },
                    };
                    this.PublishFeedback(feedback);
                }

                this.PublishFeedback(feedback);
            }
        }

        /// <summary>
        /// Returns the abstract point only when it is a concrete AbstractPoint that is already
        /// persisted; null results are filtered out by the callers' WhereNotNull.
        /// </summary>
        private static AbstractPoint? ToPersistentAbstractPoint(ITechnicalPoint tp)
        {
            return tp.AbstractPoint is AbstractPoint point && !point.IsTransient() ? point : null;
        }

        /// <summary>
        /// Decides whether the group's MVS results become invalid, and throws for image additions
        /// that are not supported.
        /// </summary>
        private bool ShouldRemoveMvsApplicationResults()
        {
            bool result = false;

            // A missing station list is treated as an empty image set, so the comparisons below
            // never see null.
            EntitySet<IImage> oldImages = OldValue.ImageStations?.SelectMany(i => i.Images).ToEntitySet() ?? new EntitySet<IImage>();
            EntitySet<IImage> newImages = NewValue.ImageStations?.SelectMany(i => i.Images).ToEntitySet() ?? new EntitySet<IImage>();

            // if these images are removed then the orientation will be removed as well.
            EntitySet<IImage> removedImages = oldImages.Where(i => !newImages.Contains(i)).ToEntitySet();

            // if these images are added then the orientation will have to be removed as well.
            EntitySet<IImage> addedImages = newImages.Where(i => !oldImages.Contains(i)).ToEntitySet();

            // Adding an image with a camera pose that the cache already maps to an image group is
            // rejected outright.
            if (addedImages.Count > 0 &&
                addedImages.Any(i => i.InstrumentSetup is ICameraPose && QueryCache.ImageToImageGroup[i].Count > 0))
            {
                throw new InvalidOperationException("New GCP/VGCP definition is not supported. Use Dom model instead.");
            }

            // Results are removed when the MvsApplication is dropped, when the new station list is
            // null, when images are added, or when a removed image produced the current
            // orientation result. Nothing changes while the old group had no stations or no
            // MvsApplication. Example: removing an image whose MvsProcessingResult.Result equals
            // OrientationResult returns true.
            if (OldValue.MvsApplication != null)
            {
                if (NewValue.MvsApplication == null)
                {
                    result = true;
                }
                else if (OldValue.ImageStations != null)
                {
                    // if in the old or the new image w/o station assigned then we must remove all results.
                    if (NewValue.ImageStations == null)
                    {
                        result = true;
                    }
                    else if (addedImages.Count > 0)
                    {
                        result = true;
                    }
                    else if (removedImages.Any(i => string.Equals(NewValue.MvsApplication.OrientationResult, i.MvsProcessingResult?.Result)))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }
    }
}
