/*
 * Presents the surface-to-surface volume method: the user picks a "to" surface, and `Calculate`
 * runs the volume calculation, forks the result surface into the active project under the fixed
 * name "$volume_surface", and wires it into the models. The model changes are made inside a
 * transaction addon on the from model's connection, nested in a transaction scope. The addon's
 * second delegate confirms the addon and completes the scope. The result summary's surface and
 * volume are filled in from within that addon.
 */
namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    using System.Linq;

    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Persistence;
    using Alrinor.Sprout.Dom.Selection;

    /// <summary>
    /// View model for calculating the volume between two surfaces.
    /// </summary>
    public sealed class SurfaceToSurfaceVolumeViewModel : VolumeMethodViewModelBase<SurfaceToSurfaceVolumeResultViewModel>
    {
        #region Fields

        /// <summary>
        /// The to surface.
        /// </summary>
        private ISurface toSurface;

        #endregion

        /// <summary>
        /// Gets the header/display name.
        /// </summary>
        /// <value>The header/display name.</value>
        public override string Header
        {
            get { return CoreRes.Core_Lbl_SurfaceToSurfaceVolumeMethodName; }
        }

        /// <summary>
        /// Gets or sets the to surface.
        /// </summary>
        /// <value>The to surface.</value>
        public ISurface ToSurface
        {
            get
            {
                return this.toSurface;
            }

            set
            {
                // The property name is passed as a string literal, so renaming the property means
                // changing this literal as well.
                SetProperty(ref this.toSurface, value, "ToSurface");
            }
        }

        /// <summary>
        /// Calculates the volume.
        /// </summary>
        /// <param name="volumeCalculation">The volume calculation.</param>
        /// <returns>The volume and surface calculated.</returns>
        protected override SurfaceToSurfaceVolumeResultViewModel Calculate(IVolumeCalculation volumeCalculation)
        {
            var fromModel = volumeCalculation.FromSurfaceModel;
            var fromSurface = this.SelectedSurface;
            var toModel = volumeCalculation.ToSurfaceModel;

            var resultSummary = new SurfaceToSurfaceVolumeResultViewModel();
          
            // The volume is computed before any forking, and the `Result` read on the next line is
            // the calculation's own surface, which is then replaced by its forked copy.
            var volume = volumeCalculation.CalculateVolume();
            var resultSurface = volumeCalculation.Result;
            var teacks = new DomainObjectReferenceTrackingSet();
            // Copies the result surface and its descendants into the active project, recording
            // references in the tracking set. The first callback links each copy to its original
            // through the session's coordinator. The second creates a portable component copy
            // using the runtime type of the original object.
            resultSurface = resultSurface.ForkToWithDescendants(
                Project.ActiveProject,
                typeof(ISurface),
                teacks,
                (b, e) => Session.ActiveSession.OriginalReferenceCoordinator.ReferenceOriginal(b, e),
                (b, e, o) => e.CreatePortableComponentCopy(((DomainObject)o).GetType()) as DomainObject);

            resultSurface.Name = "$volume_surface";
            Project.ActiveProject.Add(resultSurface);
            // The transaction message is formatted from "Volume" and the selected (from) surface's
            // name.
            var transactionScope = New.TransactionScope(string.Format(MessageRes.Message_Formatter_CalculatingPerspective, "Volume", fromSurface.Name));
            using (transactionScope)
            {

                ConnectionAddons.AddEvenIfException(fromModel.Connection, TransactionAddon.Create((ta, e) =>
                {
                    // When the to model is the from model, the list stays empty, so the clone loop
                    // below does nothing and only the from model receives the result.
                    var models = toModel != fromModel ? new DomainObjectReference(toModel).ToSet().Resolve() : new IModel[] { };

                    // Parts already in the from model for the result surface are deleted before
                    // the surface is re-parented under the model's root.
                    fromModel.Parts.GetFromObjectsOf(resultSurface).ToArray().MarkAsDeleted();
                    resultSurface.Parts.SetParent(resultSurface.Parts.GetRoot<IModelData>(), resultSurface.GetType(), fromModel);
                    // Colorations are copied from the selected surface, each source mapped to its
                    // target through the default result map.
                    resultSurface.Feature.Colorations.CopyFrom(fromSurface.Feature.Colorations, (source, target) => ResultMap.Default.TryMapToResult(source, target));

                    foreach (var model in models)
                    {
                        // Each other model first loses its existing parts for the result surface,
                        // then gets its own clone with the same colorations.
                        model.Parts.GetFromObjectsOf(resultSurface).ToArray().MarkAsDeleted();
                        var clonedSurface = resultSurface.Clone<ISurface>(model);
                        clonedSurface.Feature.Colorations.CopyFrom(fromSurface.Feature.Colorations, (source, target) => ResultMap.Default.TryMapToResult(source, target));
                    }

                    // Removes the from model's parts for the surface that the selected surface
                    // derives from, then recreates originals of the result's derived-from surface
                    // and forks them into that surface's model.
                    fromModel.Parts.GetFromObjectsOf(this.SelectedSurface.Feature.DerivesFrom.Surface).ToArray().MarkAsDeleted();
                    var derivesFrom = resultSurface.Feature.DerivesFrom.Surface;
                    var originals = Project.ActiveProject.Reference.CreateOriginals(derivesFrom, typeof(IModelData), false);
                    var newObjects = originals.Fork(derivesFrom.Model());

                    foreach (IModelData newObject in newObjects)
                    {
                        Project.ActiveProject.Add(newObject);
                        // Each forked object is added to the project and parented under the from
                        // model's root part.
                        newObject.Parts.SetParent(fromModel.Parts.GetRoot<IModelData>(), newObject.GetType(), fromModel);
                    }

                    volumeCalculation.ToSurfaceModel.Parts.Build();

                    // `resultSummary` is filled only here, inside the addon delegate, and it is
                    // the same object returned at the end of `Calculate`.
                    resultSummary.Surface = resultSurface;
                    resultSummary.Volume = volume;
                    return true;
                },
                true,
                (ta, e) =>
                {
                    ta.Confirm();
                    transactionScope.Complete();
                    return true;
                }));
            }
              
            return resultSummary;
        }

        /// <summary>
        /// Determines whether this instance [can run calculation].
        /// </summary>
        /// <returns>True if source and target are different.</returns>
        protected override bool CanRunCalculation()
        {
            // Returns true when the selected surface and the to surface differ under `!=`. Picking
            // the same surface for both blocks the calculation.
            bool equalPoints = this.SelectedSurface != this.toSurface;
            return equalPoints;
        }

        /// <summary>
        /// Sets to the selected surface from the flyout.
        /// </summary>
        /// <param name="flayout">The flyout to get the selected surface from.</param>
        protected override void SetToObjectFromFlayout(ItemSelectionFlyoutViewModelBase flayout)
        {
            // `as` yields null when the flyout's selection is not an `ISurface`, which clears
            // `ToSurface`.
            this.ToSurface = flayout.SelectedItem as ISurface;
        }

        /// <summary>
        /// Allows the command for any argument.
        /// </summary>
        protected override bool CanRunCommand(object o)
        {
            return true;
        }

        /// <summary>
        /// Called when [project activated].
        /// </summary>
        protected override void OnProjectActivated()
        {
        }

        /// <summary>
        /// Does not create a report for this method.
        /// </summary>
        public override void Report()
        {
        }
    }
}
