/*
 * Carries a live edit through to dependent stereo image points and level line applications, making
 * each change on writable clones. UpdateImagePoints gathers the stereo image groups reached from
 * modified images, setups, technical points or groups. It moves the image points of images whose
 * setup changed, then recalculates those groups; a modified transformation set triggers a full
 * recalculation instead. UpdateLevelLineApplications finds level lines touching transformed or
 * modified technical points and rebalances each on a clone. It embeds the resulting modify
 * operations into the current operation unit.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Cache;
using NLog;

namespace Alrinor.Sprout.Operations
{
    public sealed partial class OperationLiveUpdate
    {
        #region Methods

        /// <summary>
        /// Updates the coordinates of all related IImagePoints to match their positions in the ground system.
        /// </summary>
        private void UpdateImagePoints()
        {
            // Lazy query: it runs only when the stereo pair list below is built, so it is never
            // evaluated if the transformation set branch returns first.
            var transformations = operationUnit.ModifiedEntities
                .OfType<Image>()
                .Where(HasCameraPoseChanged);

            // A changed transformation set bypasses the selective path below and recalculates
            // without a group list.
            if (operationUnit.ModifiedEntities.OfType<TransformationSet>().Any())
            {
                ReCalculateImagePoints();
                return;
            }

            // Keyed by entity id so images can be matched to their setup below; a technical point
            // contributes every setup the cache links to it.
            var setupEntities = operationUnit.ModifiedEntities
                .OfType<SetupEntity>()
                .Concat(operationUnit.ModifiedEntities.OfType<TechnicalPoint>()
                    .SelectMany(tp => QueryCache.TechnicalPointToSetup[tp]))
                .ToEntityDictionary();

            // Groups from three sources are merged into a set before filtering, so a group reached
            // more than once is cloned once; each surviving clone is paired with its stereo pairs.
            var stereoPairs = operationUnit.ModifiedEntities.OfType<ImageGroup>()
                .Where(g => g is IStereoPair)
                .Concat(setupEntities.Values.SelectMany(s => QueryCache.SetupToImageGroup[s]))
                .Concat(transformations.SelectMany(t => QueryCache.ImageToImageGroup[t]))
                .ToEntitySet()
                .Where(g => g.StereoPairApplication != null && g.IsValid)
                .Select(GetWritableClone)
                .Select(g => new Grouping<IImageGroup, IStereoPair>(g, g.StereoPairApplication.StereoPairs))
                .ToList();

            if (stereoPairs.Count == 0)
            {
                return;
            }

            // An image observed in several pairs is yielded once per pair, so UpdateImagePoint can
            // run more than once for it.
            var imageObservations = stereoPairs.SelectMany(g => g)
                .SelectMany(g => g.ImageObservations)
                .Select(i => i.Image);
            using (var imageEnumerator = imageObservations.GetEnumerator())
            {
                while (imageEnumerator.MoveNext())
                {
                    var image = imageEnumerator.Current;
                    // Only images whose setup is modified, or linked to a modified technical
                    // point, have their image point updated here.
                    if (image.InstrumentSetup.IsValid &&
                        setupEntities.TryGetValue(image.InstrumentSetup.Id(), out var setupEntity))
                    {
                        UpdateImagePoint(image, setupEntity);
                    }
                }
            }

            // Receives the cloned groups, so the recalculation works on the same writable copies.
            ReCalculateImagePoints(stereoPairs);
        }

        private void UpdateLevelLineApplications()
        {
            var collectedOperations = new List<Operation>();
            var groundTechnicalPoints = transformedPoints.Concat(operationUnit.ModifiedEntities.OfType<TechnicalPoint>()).ToEntityDictionary();
            var modifiedLevelLineApplication = operationUnit.ModifiedEntities.OfType<LevelLineApplication>().ToEntitySet();
            // Lines already modified in this unit are excluded; the id comparer keeps a line
            // reached through both of its points from being handled twice.
            using var enumerator = groundTechnicalPoints.Values
                .SelectMany(tp => QueryCache.TechnicalPointToLevelLineApplication[tp])
                .Where(c => !modifiedLevelLineApplication.Contains(c))
                .Where(c => c.IsValid)
                .Distinct(EntityIdComparer<LevelLineApplication>.Instance)
                .GetEnumerator();

            while (enumerator.MoveNext())
            {
                var levelLineApplication = enumerator.Current;

                TechnicalPoint groundPoint;
                // && binds tighter than ||, so the start point is tried first and the end point
                // only if it is an unmeasured technical point. Example: if the start is no
                // technical point and the end is unmeasured and in the dictionary, groundPoint is
                // the end point.
                if (!(levelLineApplication.StartPoint is TechnicalPoint &&
                      groundTechnicalPoints.TryGetValue(levelLineApplication.StartPoint.Id(), out groundPoint) ||
                      levelLineApplication.EndPoint is TechnicalPoint endPoint &&
                      !endPoint.IsMeasured() &&
                      groundTechnicalPoints.TryGetValue(endPoint.Id, out groundPoint)))
                {
                    continue;
                }

                var clonedLevelLineApplication = GetWritableClone(levelLineApplication);

                // Reference comparison: when groundPoint is another instance than the clone's
                // start point, the clone is repointed to it, which in the end-point case puts that
                // point at the start.
                if (clonedLevelLineApplication.StartPoint != groundPoint)
                {
                    clonedLevelLineApplication.StartPoint = groundPoint;
                }

                // Each end is converted to the local grid through its own data source; the end
                // point must implement IGroupable for the cast.
                var levelLineAdjustment = new LevelLineAdjustment(clonedLevelLineApplication,
                    Extensions.ToLocalGrid(TransformationSetProvider, clonedLevelLineApplication.StartPoint.DataSource, clonedLevelLineApplication.StartPoint.Position),
                    Extensions.ToLocalGrid(TransformationSetProvider, ((IGroupable)clonedLevelLineApplication.EndPoint).DataSource, clonedLevelLineApplication.EndPoint.Position));

                // A line that cannot be balanced gets no operation and stays unchanged.
                if (!levelLineAdjustment.TryCalculate())
                {
                    continue;
                }

                Logger.Debug(() => $"Balancing level line application {levelLineApplication}.");

                // Built against the original entity; a null result yields no operation for this
                // line.
                var op = Operation.Factory.NewModifyOperation(
                    levelLineApplication, clonedLevelLineApplication);

                if (op is null)
                {
                    continue;
                }

                // No feedback of its own, because it follows from the user's edit rather than
                // being requested directly.
                op.SuppressFeedback = true;
                collectedOperations.Add(op);
            }

            if (collectedOperations.Count <= 0)
            {
                return;
            }

            var compositeOperation = Operation.Factory.NewSingleOrCompositeOperation(collectedOperations);
            if (compositeOperation is null)
            {
                return;
            }

            // The collected operations run inside the current operation as one embedded operation.
            this.operation.Embed(this.operationUnit, compositeOperation);
        }

        #endregion Methods
    }
}
