using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using System.Linq.Expressions;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Windows.Imaging;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>,
        IHandle<ModelChangedEventArgs>
    {
        #region Private Methods
        private void OnImagePointPicked(object sender, ImagePointPickedEventArgs message)
        {
            // A pick on a panorama is checked against the panorama's own image rather than the
            // tile, so orientation is tested on that image.
            var tile = message.Panorama != null
                ? ((IPanorama)message.Panorama).Image
                : message.Tile;

#if OTHER_DOMAIN_VERSION
            if (!tile.IsOriented)
            {
                MessageBox.Show(Resources.ForwardIntersection_ImageNotOriented);
                return;
            }
#endif

            var image = stereoPairViewModel.TryBoxAdditional<ImageViewModel>(tile);
            // The image is boxed before this check, but no observation is recorded unless the
            // Imaging feature is active in the project.
            if (!Alrinor.Sprout.Licensing.LicenseManager.Instance.TryCheckOut(Product.Features.Imaging)) return;

            // Forward intersection is set up before the current image is assigned and the
            // observations are read, so they refer to an initialized state.
            InitializeForwardIntersection();
            stereoPairViewModel.CurrentImage = image;

            var observation = stereoPairViewModel.CurrentObservation as ImageObservationViewModel;
            // The current observation is moved in place only when it belongs to the same tile and
            // the same panorama; two picks without a panorama count as the same panorama.
            if (observation != null && observation.Image != null
                && observation.Image.Name == message.Tile.Name
                && (observation.Panorama == null
                    ? message.Panorama == null
                    : message.Panorama != null && observation.Panorama.Name == ((IPanorama)message.Panorama).Name))
            {
                observation.PositionX = message.X;
                observation.PositionY = message.Y;
            }
            else
            {
                if (observation != null)
                {
                    // Only one observation per pick is replaced: the previous current one is
                    // removed before the new one is added.
                    stereoPairViewModel.ImageObservations.Remove(observation);
                }

                var newObservation = new ImageObservation()
                {
                    Image = message.Tile,
#if OTHER_DOMAIN_VERSION
                    Panorama = message.Panorama as Panorama,
#endif
                    Position = new Vector2D(message.X, message.Y)
                };
                stereoPairViewModel.ClearCurrentObservation();
                stereoPairViewModel.ImageObservations.Add(stereoPairViewModel.TryBoxAdditional<ImageObservationViewModel>(newObservation));

                // These notifications are raised by name so bound views refresh after the
                // collection and current observation were changed directly.
                stereoPairViewModel.NotifyOfPropertyChange("CurrentImage");
                stereoPairViewModel.NotifyOfPropertyChange("CurrentImageObservation");
                stereoPairViewModel.NotifyOfPropertyChange("ImageObservations");
            }

            // With more than one observation the point can be intersected in XYZ; a single
            // observation only allows the Xx mode.
            RecalculateForwardIntersection(stereoPairViewModel.ImageObservations.Count > 1
                ? RemotePointCalculationMode.XYZ
                : RemotePointCalculationMode.Xx);
        }
        private void OnLayerSettingsChanged(object sender, EventArgs e)
        {
            // Only layer property view models are saved; other senders are ignored.
            var sourcVm = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (sourcVm == null) return;

            var layer = (ILayer)sourcVm.Layer;
            layer.Name = sourcVm.Name;
#if OTHER_DOMAIN_VERSION
            layer.IsActive = sourcVm.IsActive;
#endif

            ((LayerProvider)ActiveProject.LayerProvider).SaveChanges(null, new List<ILayer> {layer}, null);
        }

        private void OnLocalDisplayChanged(object sender, EventArgs e)
        {
            // The coordinate quality display is switched only while a technical point is shown.
            if (technicalPointViewModel == null) return;

#if OTHER_DOMAIN_VERSION
            ((PositionViewModel)technicalPointViewModel.CalculatedPosition).QualityDisplayManager.SelectCoordinateQuality(technicalPointViewModel.Quality.LocalQuality);
#endif
        }

        private void OnQualityKindChanged(object sender, EventArgs e)
        {
            UpdatePositionQualityDisplay();
        }

        private void OnWgs84DisplayChanged(object sender, EventArgs e)
        {
            if (technicalPointViewModel == null) return;

#if OTHER_DOMAIN_VERSION
            ((PositionViewModel)technicalPointViewModel.CalculatedPosition).QualityDisplayManager.SelectCoordinateQuality(technicalPointViewModel.Quality.Wgs84Quality);
#endif
        }

        private void PrepareAnnotations()
        {
            // The cast fails if the entity is not an IPointInfo; only a null entity makes this
            // return.
            var pointInfo = (IPointInfo)technicalPointViewModel.Info;

            if (pointInfo == null) return;

            var vm = technicalPointViewModel as TechnicalPointViewModel;
            if (vm != null)
            {
#if OTHER_DOMAIN_VERSION
                vm.ViewModelAnnotation = pointInfo.ViewModelAnnotation;
#endif
                vm.Annotation2 = pointInfo.Annotation2;
                vm.Annotation3 = pointInfo.Annotation3;
                vm.Annotation4 = pointInfo.Annotation4;
#if OTHER_DOMAIN_VERSION
                vm.Annotation5 = pointInfo.Annotation5;
#endif
            }
        }

        private void PrepareViewModel()
        {
            var codeInstances = ((IAbstractPoint)technicalPointViewModel.AbstractPoint).CodeInstances;
            var codeInstance = codeInstances != null ? codeInstances.FirstOrDefault() : null;

            var abstractPointViewModel = (IAbstractPointViewModel)technicalPointViewModel.AbstractPoint;
            var codeContainer = (ICodeContainer)abstractPointViewModel;

            // NoCode is always the first entry, followed by the point codes sorted by name.
            var availableCodes = new List<object>{CodeInfoViewModel.NoCode};
            availableCodes.AddRange(CodeViewModelProvider.Instance.PointCodes.OrderBy(cci => cci.Name));
            codeContainer.AvailableCodes = availableCodes;

            // A code already selected on the container is kept; the list of available codes is
            // still rebuilt.
            if (codeContainer.SelectedCode == null)
            {
                if (codeInstance != null)
                {
                    // An existing code instance is matched by value against the available codes;
                    // when none matches, a view model is created from its name and added so the
                    // selection is never left empty.
                    codeContainer.SelectedCode = codeContainer.AvailableCodes.FirstOrDefault(cvm => ((CodeInfoViewModel)cvm).Name.Equals(codeInstance.CodeId));
                    if (codeContainer.SelectedCode == null)
                    {
                        var codeInfo = new CodeInfoViewModel(codeInstance.CodeId);
                        codeContainer.AvailableCodes.Add(codeInfo);
                        codeContainer.SelectedCode = codeInfo;
                    }
                }
                else
                {
                    codeContainer.SelectedCode = CodeInfoViewModel.NoCode;
                }
            }

            // Loose codes are derived only after the selected code is settled, since they depend
            // on it.
            looseCodes = CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel)codeContainer.SelectedCode);
            PrepareAnnotations();

            var vPoint = technicalPointViewModel as TechnicalPointViewModel;
            if (vPoint != null)
            {
                var point = vPoint.CreateExtended<ExtendedTechnicalPoint>(DocumentContext.Perspective);
#if OTHER_DOMAIN_VERSION
                ((ValidationContext)vPoint.BoxingContext.ValidationContext).ValidationRules.Add(point.PointIdValidationRule);
#endif
            }

            // Validate Point ID
            var validationPropertyPath = new ValidationTargetPath(
                ObjectPath.Create<ITechnicalPoint, IAbstractPoint>(p => p.AbstractPoint));

            // The path walks the abstract point's Id and its child points' Ids, so a change to any
            // of them triggers ValidateCode.
            validationPropertyPath.AddProperty("Id");
            validationPropertyPath.AddProperty("ChildPoints");
            validationPropertyPath.AddProperty("Id");
            validationPropertyPath.AddProperty("Id");
            validationPropertyPath.AddProperty("ChildPoints");
            validationPropertyPath.AddProperty("Id");

            var validationRule = new ValidationRuleContainer(technicalPointViewModel, ValidateCode,
                new[] { validationPropertyPath });
            ((ValidationContext)((ISproutDomainViewModel)abstractPointViewModel).BoxingContext.ValidationContext).ValidationRules.Add(validationRule);
        }

        #endregion Private Methods
    }
}
