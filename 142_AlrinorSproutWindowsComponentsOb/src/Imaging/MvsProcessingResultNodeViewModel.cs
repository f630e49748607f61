/*
 * Presents an MvsProcessingResult in the object inspector as a tree node with three category
 * children: exterior orientation, interior orientation and ground control points. Children are
 * built lazily: AddChildren uses a lock and the loadChildrenStarted flag, then runs LoadChildren
 * on the calling thread or on a thread-pool task. LoadChildren reads the kernel result through a
 * catalog read unit and fills each category through a NodeViewModelListAppender, with
 * AddStereoPairs building stereo pair nodes that hold one child per image observation. On a model
 * change, UpdateMvsProcessingResults passes the current result to the existing interior
 * orientation and image grid view models instead of rebuilding the tree. LoadChildren and
 * UpdateMvsProcessingResults both clear the shared loadChildrenStarted flag when they finish.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Caliburn.Micro;

    using ComponentModel;
    using Dom;
    using Dom.Imaging;
    using Dom.Imaging.Applications;
    using Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using Interactivity;
    using Model;
    using NLog;
    using Persistence.Contracts;
    using Properties;
    using Utility;
    using ViewModels;
    using Windows;
    using Windows.Components;
    using Windows.Components.ObjectInspector.ViewModels;
    using Windows.Components.ViewModels;
    using Windows.ViewModels;

    internal sealed class MvsProcessingResultNodeViewModel : NodeViewModel<MvsProcessingResultGridViewModel>, INotifyTreeMerged
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly DomainItemViewModelContext context;
        private readonly ImageCategoryNodeViewModel externalOrientationResultsCategory;
        private readonly CategoryNodeViewModel groundControlResultsCategory;
        private readonly CategoryNodeViewModel internalOrientationResultsCategory;
        /// <summary>
        /// Lock object for AddChildren and for scheduling updates; it guards only the check and set
        /// of loadChildrenStarted and the task start, not the work those tasks do.
        /// </summary>
        private readonly object syncRoot;
        /// <summary>
        /// Set once a load has been started so repeated expansion requests return early;
        /// LoadChildren and UpdateMvsProcessingResults reset it to false in their finally blocks.
        /// </summary>
        private bool loadChildrenStarted;
        private BindableCollection<NodeViewModel> nestedChildrenView;

        public MvsProcessingResultNodeViewModel(DomainItemViewModelContext context, string id, MvsProcessingResultGridViewModel valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, Alrinor.Sprout.Windows.SortKind.None /* BySortOrder: the categories stay in the order they are added */, dataTemplateKeys)
        {
            this.syncRoot = new object();

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;

            // The three categories are created once and reused; each load clears their children
            // and adds the same category instances back to Children.
            this.externalOrientationResultsCategory = new ImageCategoryNodeViewModel(Guid.NewGuid().ToString(), Resources.Inspector_Imaging_ExteriorOrientation, false, "ViewModelNodeTemplate", "Inspector_Imaging_ExternalOrientationResultsTemplate");

            this.internalOrientationResultsCategory = new CategoryNodeViewModel(Guid.NewGuid().ToString(), Resources.Inspector_Imaging_InteriorOrientation, "Inspector_Imaging_InternalOrientationResultsTemplate");

            this.groundControlResultsCategory = new CategoryNodeViewModel(Guid.NewGuid().ToString(), Resources.Inspector_Imaging_GroundControlPoints, "ViewModelNodeTemplate");

            // Hands AddChildren to the base class as the lazy child loader and
            // UpdateMvsProcessingResultsOnChildren as the update callback.
            this.AddLazyChildrenLoadFunction(this.AddChildren, this.UpdateMvsProcessingResultsOnChildren);
        }

        public BindableCollection<NodeViewModel> NestedChildrenView
        {
            get { return this.nestedChildrenView; }

            set
            {
                // Reference comparison, so assigning the same collection again raises no property
                // change notification.
                if (this.nestedChildrenView == value)
                {
                    return;
                }

                this.nestedChildrenView = value;
                this.NotifyOfPropertyChange("NestedChildrenView");
            }
        }

        public void OnTreeMerged(NodeViewModel nodeViewModel)
        {
            // The cast throws InvalidCastException if the merged node is of another type; the
            // collection reference is shared, not copied.
            this.NestedChildrenView = ((MvsProcessingResultNodeViewModel)nodeViewModel).NestedChildrenView;
        }

        internal void AddChildren(bool allowAsyncLoading)
        {
            // Unlocked check to skip the lock in the common case; it is repeated under the lock
            // because another thread may have started a load in between.
            if (this.loadChildrenStarted)
            {
                return;
            }

            lock (this.syncRoot)
            {
                if (this.loadChildrenStarted)
                {
                    return;
                }

                if (allowAsyncLoading)
                {
                    // The task is not awaited, so AddChildren returns before loading ends;
                    // LoadChildren logs its own exceptions.
                    Task.Run(() => Utility.Diagnostics.ExecuteAndLogTime(this.LoadChildren, "MvsProcessingResultNodeViewModel.AddChildren", Logger, LogLevel.Info));
                }
                else
                {
                    Utility.Diagnostics.ExecuteAndLogTime(this.LoadChildren, "MvsProcessingResultNodeViewModel.AddChildren", Logger, LogLevel.Info);
                }

                // In the synchronous path LoadChildren has already run and reset the flag in its
                // finally block, so this assignment leaves it set and later AddChildren calls
                // return early.
                this.loadChildrenStarted = true;
            }
        }

        internal void UpdateMvsProcessingResultsOnChildren(NodeViewModel oldNode)
        {
            // The lock only covers scheduling the task; the update itself runs after the lock is
            // released and may overlap a load.
            lock (this.syncRoot)
            {
                Task.Run(() => Utility.Diagnostics.ExecuteAndLogTime(this.UpdateMvsProcessingResults, "MvsProcessingResultNodeViewModel.UpdateMvsProcessingResults", Logger, LogLevel.Info));
            }
        }

        /// <summary>
        /// Appends one node per non-null stereo pair to the appender, each holding one child node
        /// per image observation; areGroundControlPoints is passed through to the grid view models.
        /// </summary>
        private void AddStereoPairs(NodeViewModelListAppender groundControlPointsResultAppender, IImageGroup imageGroup, IMvsKernelResult mvsKernelResult, IReadOnlyList<IStereoPair> stereoPairs, bool areGroundControlPoints)
        {
            // The counter also advances over null entries, so the indexes given to the grid view
            // models are positions in the passed list.
            for (var stereoPairCounter = 0; stereoPairCounter < stereoPairs.Count; stereoPairCounter++)
            {
                var stereoPair = stereoPairs[stereoPairCounter];

                if (stereoPair != null)
                {
                    var imageObservationNodeViewModels = new List<NodeViewModel<ImageObservationGridViewModel>>();

                    for (var imageObservationCounter = 0; imageObservationCounter < stereoPair.ImageObservations.Count; imageObservationCounter++)
                    {
                        var imageObservation = stereoPair.ImageObservations[imageObservationCounter];

                        var image = imageObservation.Image;

                        // Only images that are not transient and still have no thumbnail are
                        // looked up in the query cache.
                        if (image != null && !image.IsTransientNoThrow() && image.Thumbnail == null)
                        {
                            var databaseImage = this.context.QueryCache.Images.Find(image.Id());

                            if (databaseImage != null)
                            {
                                image = image.CloneIfReadOnly();
                                image.Thumbnail = databaseImage.Thumbnail;

                                // The thumbnail is copied whenever the cached image is found, but
                                // name, width and height only when the image has no name.
                                if (string.IsNullOrEmpty(image.Name))
                                {
                                    image.Name = databaseImage.Name;
                                    image.Width = databaseImage.Width;
                                    image.Height = databaseImage.Height;
                                }
                            }
                        }

                        // Each observation node gets both the stereo pair index and the
                        // observation index within that pair.
                        imageObservationNodeViewModels.Add(new NodeViewModel<ImageObservationGridViewModel>(Guid.NewGuid().ToString(), new ImageObservationGridViewModel(this.context, this.Value.MvsProcessingResult, mvsKernelResult, imageGroup, imageObservation, stereoPairCounter, imageObservationCounter, areGroundControlPoints), "Inspector_Imaging_ImageObservationResultTemplate"));
                    }

                    var stereoPairNodeViewModel = new NodeViewModel<StereoPairGridViewModel>(Guid.NewGuid().ToString(), new StereoPairGridViewModel(this.context, this.Value.MvsProcessingResult, mvsKernelResult, imageGroup, stereoPair, stereoPairCounter, areGroundControlPoints));

                    // Tolerance check and notification rules run on an unawaited task,
                    // concurrently with attaching the observation children and appending the node;
                    // exceptions there are not observed here.
                    Task.Run(() =>
                        {
                            stereoPairNodeViewModel.Value.CheckTolerance();
                            NotificationCenter.Instance.CheckRulesAndUpdateImageKey(this.context.DocumentContext, stereoPairNodeViewModel);
                        }
                        );

                    if (imageObservationNodeViewModels.Count > 0)
                    {
                        stereoPairNodeViewModel.Children.AddRange(imageObservationNodeViewModels);
                    }

                    groundControlPointsResultAppender.Add(stereoPairNodeViewModel);
                }
            }
        }

        private void LoadChildren()
        {
            try
            {
                // Without a result nothing is cleared, so the existing children stay; the finally
                // block still resets the flag.
                if (this.Value?.MvsProcessingResult == null)
                {
                    return;
                }

                // The busy ticket is held for the whole load and released on dispose, including
                // the early returns below.
                using (var ticket = BusyManager.Instance.GetTicket(this.GetType(), "Load children"))
                {
                    using (var catalogOperationUnit = (ICatalogOperationUnit)this.context.DocumentContext.Catalog.BeginRead())
                    {
                        // If the kernel result cannot be read, the method returns before Children
                        // is cleared.
                        if (!this.Value.MvsProcessingResult.TryGetResult(catalogOperationUnit, out MvsKernelResult mvsKernelResult))
                        {
                            return;
                        }

                        this.Children.Clear(true, false);

                        using (var externalOrientationResultAppender = new NodeViewModelListAppender(this.externalOrientationResultsCategory.Children))
                        {
                            using (var internalOrientationResultAppender = new NodeViewModelListAppender(this.internalOrientationResultsCategory.Children))
                            {
                                using (var groundControlPointsResultAppender = new NodeViewModelListAppender(this.groundControlResultsCategory.Children))
                                {
                                    // Removes the nodes of a previous load, since the category
                                    // instances are reused.
                                    externalOrientationResultAppender.Clear();
                                    internalOrientationResultAppender.Clear();
                                    groundControlPointsResultAppender.Clear();

                                    if (mvsKernelResult.CameraPoses != null && mvsKernelResult.CameraPoses.Count > 0)
                                    {
                                        var interiorOrientationAdded = false;

                                        // Each camera pose is keyed by an image id, which is
                                        // looked up in the query cache.
                                        foreach (var cameraPoseKVP in mvsKernelResult.CameraPoses)
                                        {
                                            var image = this.context.QueryCache.Images.Find(cameraPoseKVP.Key);

                                            if (image == null)
                                            {
                                                // Fallback when the image is not cached: a new image
                                                // named after this result.
                                                image = new Image();
                                                image.Name = this.Value.Name;
                                            }
                                            else
                                            {
                                                // Works on a clone so the cached image is not
                                                // changed by the assignments below.
                                                image = image.Clone();
                                            }

                                            image.MakeTransient();

                                            // A null setup passes the cast, but a setup of another
                                            // type throws InvalidCastException, which the catch
                                            // block logs.
                                            var cameraPose = (ICameraPose)image.InstrumentSetup;

                                            var setup = (CameraPose)cameraPoseKVP.Value;

                                            if (cameraPose != null)
                                            {
                                                // The stored image's source attitude, its CRS and
                                                // quality are carried into the kernel's pose before
                                                // it replaces the image's setup.
                                                setup.UpdateSourceAttitude(cameraPose.SourceAttitudeCRS, cameraPose.SourceAttitude, cameraPose.SourceAttitudeQuality);
                                            }

                                            image.InstrumentSetup = setup;
                                            image.InteriorOrientation = mvsKernelResult.CameraInteriorOrientation;

                                            // All images share the kernel's single interior
                                            // orientation, so only one node is added: for three
                                            // camera poses this gives three exterior orientation
                                            // nodes and one interior orientation node.
                                            if (!interiorOrientationAdded)
                                            {
                                                internalOrientationResultAppender.Add(new NodeViewModel<InteriorOrientationGridViewModel>(Guid.NewGuid().ToString(), new InteriorOrientationGridViewModel(this.context, this.Value.MvsProcessingResult, mvsKernelResult, image)));
                                                interiorOrientationAdded = true;
                                            }

                                            externalOrientationResultAppender.Add(new NodeViewModel<ImageGridViewModel>(Guid.NewGuid().ToString(), new ImageGridViewModel(this.context, this.Value.MvsProcessingResult, mvsKernelResult, image)));
                                        }
                                    }

                                    // Ground control nodes are built when either list has entries.
                                    var hasGroundControlPoints = mvsKernelResult.GroundControlPoints != null && mvsKernelResult.GroundControlPoints.Count > 0;
                                    var hasVerificationGroundControlPoints = mvsKernelResult.VerificationGroundControlPoints != null && mvsKernelResult.VerificationGroundControlPoints.Count > 0;

                                    if (hasGroundControlPoints || hasVerificationGroundControlPoints)
                                    {
                                        // The image group is cloned when present, otherwise a new
                                        // one is named after ImageGroupName.
                                        IImageGroup imageGroup = this.Value.ImageGroup?.Clone<IImageGroup>();

                                        if (imageGroup == null)
                                        {
                                            imageGroup = new ImageGroup { Name = this.Value.ImageGroupName };
                                        }

                                        imageGroup.MakeTransient();
                                        // A new MvsApplication replaces any existing one, so it
                                        // holds only the lists taken from the kernel result below.
                                        imageGroup.MvsApplication = new MvsApplication();

                                        if (hasGroundControlPoints)
                                        {
                                            // Null stereo pairs are filtered out before the list
                                            // is stored and passed on.
                                            imageGroup.MvsApplication.GroundControlPointsResult = new List<IStereoPair>(mvsKernelResult.GroundControlPoints.WhereNotNull());
                                            this.AddStereoPairs(groundControlPointsResultAppender, imageGroup, mvsKernelResult, imageGroup.MvsApplication.GroundControlPointsResult, true);
                                        }

                                        if (hasVerificationGroundControlPoints)
                                        {
                                            imageGroup.MvsApplication.VerificationGroundControlPointsResult = new List<IStereoPair>(mvsKernelResult.VerificationGroundControlPoints.WhereNotNull());
                                            // Verification points go into the same category as
                                            // ground control points, after them, with
                                            // areGroundControlPoints set to false.
                                            this.AddStereoPairs(groundControlPointsResultAppender, imageGroup, mvsKernelResult, imageGroup.MvsApplication.VerificationGroundControlPointsResult, false);
                                        }
                                    }
                                }
                            }
                        }

                        // Categories are added after the appenders are disposed, in a fixed order
                        // that SortKind.None keeps.
                        this.Children.AddRange(new NodeViewModel[] { this.externalOrientationResultsCategory, this.internalOrientationResultsCategory, this.groundControlResultsCategory });
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and not rethrown, so children may be partly built.
                Logger.Error(e);
            }
            finally
            {
                // Clears the flag on every exit path so a later AddChildren call can load again.
                this.loadChildrenStarted = false;
            }
        }

        private void UpdateMvsProcessingResults()
        {
            try
            {
                var mvsProcessingResult = this.Value?.MvsProcessingResult;
                if (mvsProcessingResult == null)
                {
                    return;
                }

                // The triggering change is read from the context's Expando under the key
                // "ModelChanged"; without it nothing is updated.
                if (!this.context.Expando.TryGetValue("ModelChanged", out var eventObject))
                {
                    return;
                }

                var eventArgs = eventObject as ModelChangedEventArgs;
                if (eventArgs == null)
                {
                    return;
                }

                // Updates only when a modified ImageGroup has the Id stored as this result's
                // ImageGroup.
                var modelShouldBeUpdated = eventArgs.ModifiedEntitiesOfType<ImageGroup>().Any(x => x.Id.Equals(this.Value.MvsProcessingResult.ImageGroup));
                if (!modelShouldBeUpdated)
                {
                    return;
                }

                // Walks all descendants, so nodes inside every category are reached.
                using (var descendants = this.Descendants().GetEnumerator())
                {
                    while (descendants.MoveNext())
                    {
                        var currentNodeViewModel = descendants.Current;

                        // Only interior orientation and image grid view models are updated; stereo
                        // pair and observation nodes keep their values.
                        var interiorOrientationGridViewModel = currentNodeViewModel.ValueViewModel as InteriorOrientationGridViewModel;

                        if (interiorOrientationGridViewModel != null)
                        {
                            interiorOrientationGridViewModel.UpdateMvsProcessingResult(this.Value.MvsProcessingResult);
                        }
                        else
                        {
                            var imageGridViewModel = currentNodeViewModel.ValueViewModel as ImageGridViewModel;

                            if (imageGridViewModel != null)
                            {
                                imageGridViewModel.UpdateMvsProcessingResult(this.Value.MvsProcessingResult);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
            finally
            {
                // Also clears the load flag, so after an update the next AddChildren call rebuilds
                // the children.
                this.loadChildrenStarted = false;
            }
        }
    }
}
