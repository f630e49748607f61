using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using LogManager = NLog.LogManager;
    /// <summary>
    /// Provides the base view-model implementation for the ground control points wizard.
    /// </summary>
    public sealed class GroundControlPointsWizardViewModel : WizardViewModelBase
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly GroundControlPointsWizardContext groundControlPointsWizardContext;

        private readonly ImageGroupViewModel imageGroupViewModel;

        private readonly bool isCreateNewMvsApplication;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroundControlPointsWizardViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">
        /// The document context whose project perspective is associated with the reconstructed scene to which the ground control points belong.
        /// </param>
        /// <param name="imageGroup">
        /// The image group which references the reconstructed scene to which the ground control points belong.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Those exceptions are thrown to verify the correctness of the constructor arguments, because the class should provide a valid state for clients using an
        /// instance of this class.
        /// </exception>
        /// <exception cref="NotSupportedException">
        /// Thrown if the perspective of the document context is not a project perspective.
        /// </exception>
        public GroundControlPointsWizardViewModel(IDocumentContext documentContext, ImageGroup imageGroup)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // Finish casts the perspective to ProjectPerspective to read imaging settings, so
            // other perspectives are rejected here.
            if (!(documentContext.Perspective is ProjectPerspective))
            {
                throw new NotSupportedException();
            }

            if (imageGroup == null)
            {
                throw new ArgumentNullException(nameof(imageGroup));
            }

            this.DisplayName = Resources.Wizard_GroundControlPoints_DisplayName;

            // The image group is edited through a boxed view model, so changes stay pending until
            // Commit.
            this.imageGroupViewModel = (ImageGroupViewModel)SproutDomainViewModel.Box(imageGroup, CreateBoxingContext());

            // If there is no MvsApplication, one is created with empty point lists so the pages
            // have somewhere to add points. The flag lets Finish discard it if it stays empty.
            if (this.imageGroupViewModel.MvsApplication == null)
            {
                this.imageGroupViewModel.MvsApplication = this.imageGroupViewModel.TryBoxAdditional<IMvsApplication>(
                    new MvsApplication
                    {
                        DateTime = DateTime.Now,
                        GroundControlPoints = new List<IStereoPair>(),
                        VerificationGroundControlPoints = new List<IStereoPair>()
                    });

                this.isCreateNewMvsApplication = true;
            }

            var informationArea = new WizardInformationAreaViewModel();
            this.InformationArea = informationArea;

            this.groundControlPointsWizardContext = new GroundControlPointsWizardContext(documentContext, this.imageGroupViewModel, informationArea);

            // Duplicate point ids are dropped before any wizard page is created, so the pages
            // never show them.
            this.RemoveDuplicatePointIds(this.imageGroupViewModel.MvsApplication.GroundControlPoints);
            this.RemoveDuplicatePointIds(this.imageGroupViewModel.MvsApplication.VerificationGroundControlPoints);
        }

        /// <summary>
        /// Finishes the wizard's work by committing changes made by the user.
        /// </summary>
        public override void Finish()
        {
            var mvsApplication = this.imageGroupViewModel.MvsApplication;

            if (mvsApplication != null)
            {
                if (mvsApplication.GroundControlPoints != null)
                {
                    foreach (var stereoPair in mvsApplication.GroundControlPoints)
                    {
                        // Drops observations where any coordinate is NaN. These are positions the
                        // user never measured on that image.
                        stereoPair.ImageObservations.RemoveWhere(io => io.Position.IsPartialNaN);
                    }

                    // An empty list is stored as null, so an application with no points keeps its
                    // empty state as null rather than as an empty list.
                    if (mvsApplication.GroundControlPoints.Count == 0)
                    {
                        mvsApplication.GroundControlPoints = null;
                    }
                }

                if (mvsApplication.VerificationGroundControlPoints != null)
                {
                    foreach (var stereoPair in mvsApplication.VerificationGroundControlPoints)
                    {
                        stereoPair.ImageObservations.RemoveWhere(io => io.Position.IsPartialNaN);
                    }

                    if (mvsApplication.VerificationGroundControlPoints.Count == 0)
                    {
                        mvsApplication.VerificationGroundControlPoints = null;
                    }
                }

                // An application created only for this wizard is removed again if it ended up
                // holding no points at all. This leaves the image group as it was before.
                if (this.isCreateNewMvsApplication
                    && (mvsApplication.GroundControlPoints == null)
                    && (mvsApplication.VerificationGroundControlPoints == null))
                {
                    this.imageGroupViewModel.MvsApplication = null;
                }

                // Runs again because the pages may have added points with ids that are already
                // used. The null-conditional covers the MvsApplication having been cleared just
                // above.
                this.RemoveDuplicatePointIds(this.imageGroupViewModel.MvsApplication?.GroundControlPoints);
                this.RemoveDuplicatePointIds(this.imageGroupViewModel.MvsApplication?.VerificationGroundControlPoints);

                // Commits and records history only when something changed, so a wizard finished
                // with no edits adds no undo entry.
                if (this.imageGroupViewModel.IsDirty)
                {
                    // The boxed changes are committed to the domain object before the modify
                    // operation is built from them.
                    this.imageGroupViewModel.Commit();

                    var operations = new List<Operation>
                    {
                        Operation.Factory.NewModifyOperation(this.imageGroupViewModel)
                    };

                    // Bundle adjustment is added to the same operation list, so the point edits
                    // and the adjustment are done and undone as one step.
                    if (this.groundControlPointsWizardContext.ExecuteBundleAdjustmentOperation)
                    {
                        operations.Add(
                            new BundleAdjustmentOperation(
                                ((ProjectPerspective)this.groundControlPointsWizardContext.Perspective).ImagingSettings.Current,
                                (IImageGroup)this.imageGroupViewModel.BoxedObject));
                    }

                    // The edit goes through the catalog history so it can be undone.
                    this.groundControlPointsWizardContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
                }
            }

            // The forward intersection is disposed whether or not anything was committed.
            this.groundControlPointsWizardContext.ForwardIntersection?.Dispose();

            base.Finish();
        }

        /// <summary>
        /// Enumerates the different pages this wizard offers.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerable{WizardPageViewModelBase}" /> over the pages this wizard offers.
        /// </returns>
        protected override IEnumerable<WizardPageViewModelBase> GetPages()
        {
            // Points are marked first and then selected for use.
            yield return new WizardPageMarkPointsViewModel(this.groundControlPointsWizardContext);

            yield return new WizardPageSelectPointsViewModel(this.groundControlPointsWizardContext);
        }

        /// <summary>
        /// Creates the boxing context for boxing the <see cref="DomainObject"/>s.
        /// </summary>
        /// <returns>
        /// The boxing context used for boxing {DomainObject}s.
        /// </returns>
        private static BoxingContext CreateBoxingContext()
        {
            // The listed properties are left out of boxing: stations, shapes, point clouds,
            // orthophoto, DSM, the stereo-pair application, observation images and technical
            // points.
            var boxingContext = new BoxingContext();

            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageGroup, List<IImageStation>>(imageGroup => imageGroup.ImageStations));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IFeature, Geometry.Contracts.IShape>(feature => feature.Shape));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, IScan>(mvsApplication => mvsApplication.DensePointCloud));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, IScan>(mvsApplication => mvsApplication.SparsePointCloud));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, IGeoreferencedImage>(mvsApplication => mvsApplication.Orthophoto));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IMvsApplication, ISurface>(mvsApplication => mvsApplication.DSM));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageGroup, IStereoPairApplication>(imageGroup => imageGroup.StereoPairApplication));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageObservation, IImage>(imageObservation => imageObservation.Image));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IImageObservation, IImage>(imageObservation => imageObservation.Panorama));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty<IStereoPair, ITechnicalPoint>(stereoPair => stereoPair.TechnicalPoint));

            return boxingContext;
        }

        /// <summary>
        /// Removes duplicated point ids in stereo pairs.
        /// </summary>
        /// <param name="stereoPairs">
        /// A list of stereo pairs (ground control points or verification points).
        /// </param>
        private void RemoveDuplicatePointIds(IList<IStereoPair> stereoPairs)
        {
            // A null list, such as a point collection already cleared in Finish, needs no
            // deduplication.
            if (stereoPairs == null)
            {
                return;
            }

            // Point ids seen so far in this list; the first stereo pair with a given id is the one
            // kept.
            var set = new HashSet<string>();
            // Iterates over a snapshot, because matching pairs are removed from the original list
            // inside the loop.
            var pointList = stereoPairs.ToList();
            foreach (var stereoPair in pointList)
            {
                // A failed Add means this id has already been seen in an earlier pair, so the
                // current pair is a duplicate.
                if (!set.Add(stereoPair.TechnicalPoint.PointId()))
                {
                    Logger.Warn("Removing point with duplicate id {stereoPair.TechnicalPoint.PointId()}");
                    // Removes only this pair (by reference: pairs of one point compare equal), so
                    // the first pair with the same id stays in the list.
                    if (stereoPairs.RemoveWhere(s => ReferenceEquals(s, stereoPair)) > 0)
                    {
                        Logger.Warn(
                            "No other image observation has been selected for point {stereoPair.TechnicalPoint.Representation(this.groundControlPointsWizardContext.Perspective)?.Label}, have you really selected all needed images?",
                            stereoPair.TechnicalPoint.Representation(this.groundControlPointsWizardContext.Perspective)?.Label);
                    }
                }
            }
        }
    }
}
