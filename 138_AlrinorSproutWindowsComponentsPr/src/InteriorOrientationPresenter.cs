/*
 * Lists the property grid rows for an interior orientation. The rows shown depend on the camera
 * calibration's distortion model and on whether its first two radial coefficients hold numbers.
 * Perspective-center rows always come first. Distortion and affine rows are then appended in a
 * fixed order, each group gated by the set of models it applies to. The presenter offers no edits:
 * ApplyModifications yields null.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter that does data binding between the property view and the underlying model.
    /// </summary>
   internal class InteriorOrientationPresenter : EntityPresenter<Dom.Imaging.IInteriorOrientation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InteriorOrientationPresenter" /> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public InteriorOrientationPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Nothing to modify.
        /// </summary>
        /// <returns></returns>
        public override ICollection<Operation> ApplyModifications()
        {
            // Null rather than an empty collection, so callers receive no operations at all.
            return null;
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <returns>The definitions.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var definitions = new List<PropertyDefinition>();

            // Added before any calibration check, so these rows appear even when no usable
            // calibration exists.
            definitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.PerspectiveCenter));

            // When CameraCalibration is null or not a CameraCalibrationViewModel, the cast gives
            // null and only the perspective-center rows are returned.
            CameraCalibrationViewModel camViewModel = ViewModel.CameraCalibration as CameraCalibrationViewModel;
            if (camViewModel != null)
            {
                // K1 is shown for every model except None, including Unknown, but only when its
                // value is not NaN. The same rule applies to K2 below, so a model whose
                // coefficient is unset hides that row.
                if (camViewModel.DistortionModel != CameraDistortionModel.None && !double.IsNaN(camViewModel.RadialDistortionK1))
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameK1));
                }

                if (camViewModel.DistortionModel != CameraDistortionModel.None && !double.IsNaN(camViewModel.RadialDistortionK2))
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameK2));
                }

                // K3 appears for Brown1, Brown3, Brown5 and Brown7, and never for Brown2.
                if (camViewModel.DistortionModel == CameraDistortionModel.Brown1 ||
                    camViewModel.DistortionModel == CameraDistortionModel.Brown7 ||
                    camViewModel.DistortionModel == CameraDistortionModel.Brown3 ||
                    camViewModel.DistortionModel == CameraDistortionModel.Brown5)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameK3));
                }

                // K4 is limited to Brown1 and Brown5.
                if (camViewModel.DistortionModel == CameraDistortionModel.Brown1 || camViewModel.DistortionModel == CameraDistortionModel.Brown5)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameK4));
                }

                if (camViewModel.DistortionModel == CameraDistortionModel.Brown5)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameK5));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameK6));
                }

                // The three tangential rows are added only for Brown3 and Brown5.
                if (camViewModel.DistortionModel == CameraDistortionModel.Brown3 || camViewModel.DistortionModel == CameraDistortionModel.Brown5)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.TangentialDistortionPropertyNameP1));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.TangentialDistortionPropertyNameP2));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.TangentialDistortionPropertyNamePcc));
                }

                // M1 and M2 appear for every model except Unknown, Brown2 and None. Brown2
                // therefore shows at most K1 and K2.
                if (camViewModel.DistortionModel != CameraDistortionModel.Unknown && camViewModel.DistortionModel != CameraDistortionModel.Brown2 && camViewModel.DistortionModel != CameraDistortionModel.None)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.IorPropertyNameM1));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.IorPropertyNameM2));
                }

                // The six affine rows and, in the next block, M9 are exclusive to Brown5. Keeping
                // them in separate blocks fixes M9 after M8 in the list.
                if (camViewModel.DistortionModel == CameraDistortionModel.Brown5)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.AffinePropertyNameM3));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.AffinePropertyNameM4));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.AffinePropertyNameM5));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.AffinePropertyNameM6));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.AffinePropertyNameM7));
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.AffinePropertyNameM8));
                }

                if (camViewModel.DistortionModel == CameraDistortionModel.Brown5)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameM9));
                }

                // H2 belongs to Brown1 alone, so Brown1 ends with K1 to K4, M1, M2 and H2.
                if (camViewModel.DistortionModel == CameraDistortionModel.Brown1)
                {
                    definitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.RadialDistortionPropertyNameH2));
                }
            }
            // Example: Brown5 with numeric K1 and K2 yields the perspective-center rows followed
            // by 18 rows: K1 to K6, P1, P2, Pcc, M1 to M8 and M9. Brown2 yields at most two rows
            // after the perspective-center rows.
            return definitions;
        }
    }
}
