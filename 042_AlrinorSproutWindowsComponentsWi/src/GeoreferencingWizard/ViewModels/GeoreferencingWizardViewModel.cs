/*
 * Runs a two-page wizard that georeferences an image and records the result as an undoable
 * operation. The constructor wraps a plain image in a new GeoreferencedImage (create mode) or
 * reuses one that is already georeferenced, boxes it into a view model and builds one context that
 * both pages share. Finish commits the edits and pushes a create or modify operation onto the
 * catalog history.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed class GeoreferencingWizardViewModel : WizardViewModelBase
    {
        private readonly GeoreferencedImageViewModel georeferencedImageViewModel;
        private readonly GeoreferencingWizardContext georeferencingWizardContext;
        /// <summary>
        /// True only when the incoming image was not already a GeoreferencedImage, so Finish
        /// records a create operation instead of a modify operation.
        /// </summary>
        private readonly bool isCreateMode;

        public GeoreferencingWizardViewModel(IDocumentContext documentContext, Image image)
        {
            if (image == null) throw new ArgumentNullException("image");
            if (documentContext == null) throw new ArgumentNullException("documentContext");

            DisplayName = Resources.Wizard_Georeferencing_DisplayName;

            var geoImage = image as GeoreferencedImage;
            if (geoImage == null)
            {
                isCreateMode = true;
                geoImage = new GeoreferencedImage(image);
            }

            georeferencedImageViewModel = (GeoreferencedImageViewModel)SproutDomainViewModel.Box(geoImage);

            // Gives the pages a non-null transformation to work on: an affine one whose A and B
            // vectors are NaN, in the local grid CRS.
            if (georeferencedImageViewModel.Transformation == null)
            {
                // create initial trafo Affine2D
                georeferencedImageViewModel.Transformation = georeferencedImageViewModel.TryBoxAdditional<IImageTransformation>(
                        new ImageTransformation { TransformationParam = new Affine2D { A = Vector3D.NaN, B = Vector3D.NaN }, CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.LocalGrid) });
            }

            georeferencingWizardContext = new GeoreferencingWizardContext(documentContext, georeferencedImageViewModel);
        }

        public override void Finish()
        {
            // Nothing is committed or recorded unless the image is both georeferenced and changed;
            // base.Finish runs in every case.
            if (georeferencedImageViewModel.IsGeoreferenced && georeferencedImageViewModel.IsDirty)
            {
                georeferencedImageViewModel.Commit();

                IPersistenceCatalog catalog = (IPersistenceCatalog)georeferencingWizardContext.Catalog;

                // Without a catalog the commit still stands, but no operation enters the history.
                if (catalog != null)
                {
                    // update geometry
                    IOperationHistory history = catalog.History;
                    object operation = !isCreateMode ? Operation.Factory.NewModifyOperation(georeferencedImageViewModel) : (object)Operation.Factory.NewCreateOperation((Alrinor.Sprout.Model.IEntity)georeferencedImageViewModel.BoxedObject);
                    history.Do((IOperation)operation);
                }
            }

            base.Finish();
        }

        /// <summary>
        /// Settings comes before calculation, and both pages receive the same context instance, so
        /// values set on one page are visible on the other.
        /// </summary>
        protected override IEnumerable<WizardPageViewModelBase> GetPages()
        {
            yield return new WizardPageSettingViewModel(georeferencingWizardContext);
            yield return new WizardPageCalculationViewModel(georeferencingWizardContext);
        }
    }
}
