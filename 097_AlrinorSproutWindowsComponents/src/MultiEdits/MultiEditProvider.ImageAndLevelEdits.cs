/*
 * Opens multi-selection edit dialogs for the interior orientation of images and for the staff
 * correction and standard deviation of leveling lines, then writes the confirmed values back. Each
 * method picks one representative item to seed its dialog, shows the dialog with Cancel/OK, and
 * returns without touching the document unless OK is confirmed. After confirmation, every affected
 * domain object is boxed into a view model through one boxing context, edited, and only those
 * whose view model reports IsDirty are committed. Their modify operations are gathered and handed
 * to the document history through a single Do call, as one operation or a composite.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.MultiEdits.ViewModels;

namespace Alrinor.Sprout.Windows.Components.MultiEdits {

    public sealed partial class MultiEditProvider {

        /// <summary>
        /// Edit interior orientation.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="selectedImages">The selected images.</param>
        public void EditInteriorOrientation(IDocumentContext documentContext, IEnumerable<IImage> selectedImages) {
            // Only concrete Image instances are edited; other IImage implementations in the
            // selection are skipped, and an empty result means no dialog is shown.
            var images = selectedImages.Where(candidate => candidate is Image).OfType<Image>().ToList();
            if (images.Count == 0)
                return;

            // The same entity-aware context is reused for the seed view model and for boxing every
            // image in the commit loop, so all edited images belong to one context.
            var boxingContext = BoxingContextFactory.CreateEntityAware();
            // Seeds the dialog from the first image that already has an interior orientation, else
            // the first image; for a selection [A without orientation, B with one], B is the seed.
            var image = images.FirstOrDefault(candidate => candidate.InteriorOrientation != null) ?? images.FirstOrDefault();
            var viewModel = SproutDomainViewModel.TryBox<ImageViewModel>(image, boxingContext);
            // The edited orientation is a copy of the seed's orientation or, if it has none, a new
            // one with the principal point at the pixel center and the image's focal length; for a
            // 4000×3000 image the point is (1999.5, 1499.5).
            var sharedInteriorOrientationViewModel = viewModel;

            // Create a sharable interior orientation to be edited.
            sharedInteriorOrientationViewModel.InteriorOrientation = viewModel.TryBoxAdditional<IInteriorOrientation>(image.InteriorOrientation != null ?
                new InteriorOrientation((InteriorOrientation)image.InteriorOrientation) :
                new InteriorOrientation {
                    PrincipalPoint = new Vector2D((image.Width - 1) / 2.0, (image.Height - 1) / 2.0),
                    FocalLength = image.FocalLength()
                });

            // When the seed has no calibration of the concrete CameraCalibration type, a
            // self-calibration with no distortion model is built from the image's size and
            // computed pixel size, with a Y pixel scale of 1.0.
            var cameraCalibration = image.InteriorOrientation?.CameraCalibration as CameraCalibration;
            if (cameraCalibration == null) {
                cameraCalibration = new CameraCalibration {
                    Source = CameraCalibrationSource.SelfCalibration,
                    DistortionModel = CameraDistortionModel.None,
                    Height = image.Height,
                    Width = image.Width,
                    XPixelSize = image.CalculatePixelSize(),
                    YPixelScale = 1.0
                };
            }

            // Starts as the seed's calibration and may be swapped for a transient clone below;
            // whichever it ends as is the calibration every selected image receives.
            var newCameraCalibration = cameraCalibration;

            // When first assign to sharedInteriorOrientationVM, new camera calibration would be 
            // written to cache which let other images believe they own camera calibration instead of
            // referring it.
            //
            // Per ALG-4219, self calibration on one image would be wrong when affecting to others.
            // 
            // Avoid such problem by explicitly make sure there are other images using same calibration. 
            if (!newCameraCalibration.IsTransientNoThrow()) {
                // The query cache lists all images referencing this calibration; after the
                // selected images are removed, any remaining ones lie outside the selection, and
                // the edit then goes to a transient writable clone so those images keep the
                // unchanged calibration.
                var sharedImages = documentContext.QueryCache.CameraCalibrationToImage[newCameraCalibration].ToHashSet<IImage>(EntityIdComparer<IImage>.Instance);
                sharedImages.RemoveRange(selectedImages);
                if (sharedImages.Count > 0) {
                    newCameraCalibration = newCameraCalibration.CreateWritableClone();
                    newCameraCalibration.MakeTransient();
                }
            }

            // Boxes the chosen calibration into the shared orientation view model, so the images
            // that receive this orientation at the loop below all point to the same calibration.
            viewModel.InteriorOrientation.CameraCalibration = viewModel.TryBoxAdditional<ICameraCalibration>(newCameraCalibration);

            var editViewModel = new EditInteriorOrientationViewModel(documentContext, viewModel);
            // Any result other than true (Cancel or a closed dialog) returns before anything is
            // committed, so the boxed view models are simply dropped.
            if (windowManager.ShowRadWindow(
                editViewModel,
                global::Alrinor.Sprout.ComponentModel.DialogStyle.CancelOK) != true)
                return;

            // When user edit only part of all camera calibration properties, camera calibration
            // is marked as dirty but the source doesn't changed.
            if (viewModel.InteriorOrientation.CameraCalibration is CameraCalibrationViewModel viewModelToUpdate &&
                viewModelToUpdate.IsDirty)
                viewModelToUpdate.Source = CameraCalibrationSource.SelfCalibration;

            var operations = new List<Operation>();
            var updated = new List<ImageViewModel>();
            // Every selected image receives the same orientation view model instance; images whose
            // view model is not dirty afterwards stay out of updated and produce no operation.
            foreach (var imageViewModel in images.Select(candidate => SproutDomainViewModel.TryBox<ImageViewModel>(candidate, boxingContext))) {
                imageViewModel.InteriorOrientation = viewModel.InteriorOrientation;
                if (imageViewModel.IsDirty)
                    updated.Add(imageViewModel);
            }

            // Each view model is committed before its modify operation is built; AddIfNotNull
            // leaves out null operations.
            foreach (var imageViewModel in updated) {
                imageViewModel.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(imageViewModel));
            }

            // All image modifications reach the history through this one Do call.
            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Edit LevelStaffCorrection.
        /// </summary>
        public void EditLevelStaffCorrection(IDocumentContext documentContext, IEnumerable<LevelLineApplication> selectedItems) {

            // Materialized once because the selection is enumerated twice, to find the seed and
            // then to edit every line.
            var selection = selectedItems.ToList();

            ILevelLineParameter levelLineParameter = null;
            // The first selected line whose parameter carries a staff correction seeds the dialog
            // and supplies the parameter passed to it; the parameter stays null when no line has
            // one.
            LevelLineApplication levelLineApplication = selection
                .Where(item => item.Parameter?.LevelStaffCorrection != null)
                .ToList()
                .FirstOrDefault();
            if (levelLineApplication != null)
                levelLineParameter = levelLineApplication.Parameter;

            // Without a seed, the dialog starts from a new default LevelStaffCorrection.
            ILevelStaffCorrection selected = levelLineParameter?.LevelStaffCorrection ?? new LevelStaffCorrection();
            // The dialog works on a clone, so the seed object is not changed by the dialog itself.
            var original = selected.Clone();
            var editViewmodel = new EditLevelStaffCorrectionViewModel(documentContext, original, levelLineParameter) { DisplayName = Properties.Resources.MultiEditProvider_EditStaffCorrection };
            if (windowManager.ShowRadWindow(editViewmodel, global::Alrinor.Sprout.ComponentModel.DialogStyle.CancelOK) != true)
                return;

            // Copies the dialog's edits into the clone, which then serves as the value source for
            // every selected line.
            editViewmodel.EditViewModel.ApplyChanges(original);

            var operations = new List<Operation>();
            var boxingContext = BoxingContextFactory.CreateDefault();
            var updated = new List<LevelLineApplicationViewModel>();

            foreach (var levelLineApplicationInstance in selection) {
                var viewModel = SproutDomainViewModel.TryBox<LevelLineApplicationViewModel>(levelLineApplicationInstance, boxingContext);

                // Lines without a parameter get no line-level correction but still have their
                // measurement corrections cleared below.
                if (viewModel.Parameter != null) {
                    // A line without a correction receives a new one, so every selected line ends
                    // up carrying the edited values.
                    if (viewModel.Parameter.LevelStaffCorrection == null) {
                        viewModel.Parameter.LevelStaffCorrection = viewModel.TryBoxAdditional<ILevelStaffCorrection>(new LevelStaffCorrection());
                    }

                    // Only ExpansionCoefficient, CalibrationTemperature and Temperature are
                    // copied; other properties of an existing correction keep their values.
                    var correction = viewModel.Parameter.LevelStaffCorrection;
                    correction.ExpansionCoefficient = original.ExpansionCoefficient;
                    correction.CalibrationTemperature = original.CalibrationTemperature;
                    correction.Temperature = original.Temperature;
                }

                // Clears every per-measurement staff correction on the line, so the line-level
                // correction is the only one left set; null setups and measurements are skipped.
                foreach (var levelSetup in viewModel.LevelSetups.Where(levelSetupCandidate => levelSetupCandidate is not null)) {
                    foreach (var levelMeasurement in levelSetup.Measurements.Where(measurementCandidate => measurementCandidate is not null)) {
                        levelMeasurement.StaffCorrection = null;
                    }
                }

                if (viewModel.IsDirty) {
                    // For a changed line that uses the staff correction, an existing result has
                    // its balance method set to Automatic.
                    if (viewModel.Parameter?.UseLevelStaffCorrection == true) {
                        var result = viewModel.Result;
                        if (result != null)
                            result.UsedBalanceMethod = LevelLineBalanceMethod.Automatic;
                    }

                    updated.Add(viewModel);
                }
            }

            foreach (var updatedApplication in updated) {
                updatedApplication.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(updatedApplication));
            }

            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Edit LevelStaffCorrection.
        /// </summary>
        public void EditLevelStaffCorrection(Pair<IEnumerable<IObjectReference>, IDocumentContext> obj) {
            // Needs both the reference list and the document context; if either, or the pair
            // itself, is null nothing happens.
            if (obj?.First == null || obj.Second == null)
                return;

            var objectReferences = obj.First;
            var documentContext = obj.Second;
            var queryCache = documentContext.QueryCache;

            ILevelLineParameter levelLineParameter = null;
            ILevelStaffCorrection selected = null;

            var levelLineApplicationCacheRule = queryCache.LevelLineApplications;
            var applicationToMeasurementMapping = new Dictionary<ILevelLineApplication, IList<IObjectReference>>();

            foreach (var objectReference in objectReferences) {
                // Only references rooted at a level line application and ending at a level
                // measurement are used; all others are skipped.
                if (objectReference == null || !typeof(ILevelLineApplication).IsAssignableFrom(objectReference.RootType) || !typeof(ILevelMeasurement).IsAssignableFrom(objectReference.LeafType))
                    continue;

                // The application is found by root id in the query cache; references to unknown
                // ids are skipped.
                var levelLineApplication = levelLineApplicationCacheRule.Find(objectReference.RootId);
                if (levelLineApplication == null)
                    continue;

                // The first found application whose parameter has a line-level correction supplies
                // the parameter passed to the dialog.
                if (levelLineParameter == null && levelLineApplication.Parameter?.LevelStaffCorrection != null)
                    levelLineParameter = levelLineApplication.Parameter;

                var levelMeasurement = objectReference.GetLeaf<ILevelMeasurement>(levelLineApplication);
                if (levelMeasurement == null)
                    continue;

                // Groups references by application, so each application is boxed once and all of
                // its referenced measurements are edited on that one view model.
                if (!applicationToMeasurementMapping.TryGetValue(levelLineApplication, out var objectReferencesOfApplication)) {
                    objectReferencesOfApplication = new List<IObjectReference>();
                    applicationToMeasurementMapping.Add(levelLineApplication, objectReferencesOfApplication);
                }

                objectReferencesOfApplication.Add(objectReference);

                // Keeps reassigning while still null, so the seed is the first measurement
                // correction that is not null.
                if (selected == null)
                    selected = levelMeasurement.StaffCorrection;
            }

            // Seed order: a measurement's correction, then the line-level correction, then a new
            // default.
            selected = selected ?? levelLineParameter?.LevelStaffCorrection ?? new LevelStaffCorrection();
            var original = selected.Clone();
            var editViewModel = new EditLevelStaffCorrectionViewModel(documentContext, original, levelLineParameter) {
                DisplayName = Properties.Resources.MultiEditProvider_EditStaffCorrection
            };

            if (windowManager.ShowRadWindow(editViewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.CancelOK) != true) {
                return;
            }

            editViewModel.EditViewModel.ApplyChanges(original);

            var operations = new List<Operation>();
            var boxingContext = BoxingContextFactory.CreateDefault();
            var updated = new List<LevelLineApplicationViewModel>();

            foreach (var mapping in applicationToMeasurementMapping) {
                // References are resolved again against the view model so that the edits land on
                // the boxed copy rather than on the domain object.
                var viewModel = SproutDomainViewModel.TryBox<LevelLineApplicationViewModel>((LevelLineApplication)mapping.Key, boxingContext);

                foreach (var mappingObjectReference in mapping.Value) {
                    var levelMeasurement = mappingObjectReference.GetLeaf<ILevelMeasurement>(viewModel);
                    // A referenced measurement without a correction receives a new one; unlike the
                    // other overload, the line-level correction is left unchanged here.
                    if (levelMeasurement.StaffCorrection == null) {
                        levelMeasurement.StaffCorrection = viewModel.TryBoxAdditional<ILevelStaffCorrection>(new LevelStaffCorrection());
                    }

                    var correction = levelMeasurement.StaffCorrection;
                    correction.ExpansionCoefficient = original.ExpansionCoefficient;
                    correction.CalibrationTemperature = original.CalibrationTemperature;
                    correction.Temperature = original.Temperature;
                }

                // Same rule as for line-level edits: a changed line that uses the staff correction
                // has its result's balance method set to Automatic.
                if (viewModel.IsDirty) {
                    if (viewModel.Parameter?.UseLevelStaffCorrection == true) {
                        var result = viewModel.Result;
                        if (result != null)
                            result.UsedBalanceMethod = LevelLineBalanceMethod.Automatic;
                    }

                    updated.Add(viewModel);
                }
            }

            foreach (var levelLineApplication in updated) {
                levelLineApplication.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(levelLineApplication));
            }

            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        /// <summary>
        /// Edit StandardDeviation.
        /// </summary>
        public void EditStandardDeviation(Pair<IEnumerable<IObjectReference>, IDocumentContext> obj) {
            if (obj?.First == null || obj.Second == null)
                return;

            // The active project's adjustment settings supply the default deviation for the seed
            // and the dialog's fallback.
            var adjustmentSettings = ActiveProjectSettingMediator.Create(projectPerspective => projectPerspective.AdjustmentSettings);

            var objectReferences = obj.First;
            var documentContext = obj.Second;
            var queryCache = documentContext.QueryCache;

            // NaN marks "no seed yet"; a measurement whose own deviation is NaN leaves the seed
            // open for the next one.
            var selected = double.NaN;

            var levelLineApplicationCacheRule = queryCache.LevelLineApplications;
            var applicationToMeasurementMapping = new Dictionary<ILevelLineApplication, IList<IObjectReference>>();

            foreach (var objectReference in objectReferences) {
                if (objectReference == null || !typeof(ILevelLineApplication).IsAssignableFrom(objectReference.RootType) || !typeof(ILevelMeasurement).IsAssignableFrom(objectReference.LeafType))
                    continue;

                var levelLineApplication = levelLineApplicationCacheRule.Find(objectReference.RootId);
                if (levelLineApplication == null)
                    continue;

                var levelMeasurement = objectReference.GetLeaf<ILevelMeasurement>(levelLineApplication);
                if (levelMeasurement == null)
                    continue;

                if (!applicationToMeasurementMapping.TryGetValue(levelLineApplication, out var objectReferencesOfApplication)) {
                    objectReferencesOfApplication = new List<IObjectReference>();
                    applicationToMeasurementMapping.Add(levelLineApplication, objectReferencesOfApplication);
                }

                objectReferencesOfApplication.Add(objectReference);

                if (double.IsNaN(selected))
                    selected = levelMeasurement.StandardDeviation;
            }

            // If no usable measurement was found, for example when every reference was skipped,
            // the project default is shown.
            selected = double.IsNaN(selected) ? adjustmentSettings.CurrentSettings.StandardDeviationLevelMeasurement : selected;

            // Precision and unit come from the project's distance unit settings, and the fallback
            // is the project default deviation.
            var changeDoubleValueViewModel = new ChangeDoubleViewModel {
                DisplayName = Properties.Resources.MultiEditProvider_EditStandardDeviation,
                Text = Properties.Resources.MultiEditProvider_StandardDeviationHeight,
                Value = selected,
                FallbackValue = adjustmentSettings.CurrentSettings.StandardDeviationLevelMeasurement,
                Precision = ProjectSettingsViewModel.Instance.Settings.UnitSettings.DistanceUnitPrecision,
                Unit = ProjectSettingsViewModel.Instance.Settings.UnitSettings.DistanceUnit
            };
    
            if (windowManager.ShowRadWindow(changeDoubleValueViewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.CancelOK) != true) {
                return;
            }

            var operations = new List<Operation>();
            var boxingContext = BoxingContextFactory.CreateDefault();
            var updated = new List<LevelLineApplicationViewModel>();

            foreach (var mapping in applicationToMeasurementMapping) {
                // Uses Box with a cast here rather than TryBox.
                var viewModel = (LevelLineApplicationViewModel)SproutDomainViewModel.Box((LevelLineApplication)mapping.Key, boxingContext);

                foreach (var mappingObjectReference in mapping.Value) {
                    // Every referenced measurement receives the same value from the dialog.
                    mappingObjectReference.GetLeaf<ILevelMeasurement>(viewModel).StandardDeviation = changeDoubleValueViewModel.Value;
                }

                if (viewModel.IsDirty) {
                    // A changed line is recalculated with the new deviations before it is
                    // committed, so the committed state includes the recomputed adjustment.
                    new LevelLineAdjustment(viewModel).TryCalculate();
                    updated.Add(viewModel);
                }
            }

            foreach (var levelLineApplication in updated) {
                levelLineApplication.Commit();
                operations.AddIfNotNull(Operation.Factory.NewModifyOperation(levelLineApplication));
            }

            // All line modifications go to the history through this one Do call.
            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

    }

}
