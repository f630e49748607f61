/*
 * Builds the property-grid definitions for a transformation entity and keeps related view-model
 * settings in step. GetPropertyDefinitions picks property categories by the concrete type of the
 * transformation parameters, sets display predicates that hide NotAvailable enum values, and, for
 * 3D Helmert parameters, follows later model kind changes. Both public methods refresh the
 * transformationViewModel field from ViewModel, and OnModelKindPropertyChanged later reads that
 * field. rotationOriginPropertyDefinitions is filled in GetPropertyDefinitions before
 * UpdateHelmert3DDisplay uses it to show or hide the rotation origin rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;

using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// The Transformation property viewer
    /// </summary>
    internal sealed class TransformationPresenter : EntityPresenter<ITransformation>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="propertyViewModel">
        /// The PropertyViewModel.
        /// </param>
        public TransformationPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Copies the height kind of the transformation parameters to the
        /// approximate height transformation when they differ.
        /// </summary>
        /// <returns>
        /// Always <c>null</c>.
        /// </returns>
        public override ICollection<Operation> ApplyModifications()
        {
            // The field is refreshed on each call; if ViewModel is not a TransformationViewModel,
            // transParam is null and the method returns early.
            this.transformationViewModel = this.ViewModel as TransformationViewModel;
            var transParam = (this.transformationViewModel?.TransformationParam);
            if (transParam == null)
                return null;

            // Only one-step and two-step parameters carry a height kind to pass on, and only when
            // their height part is an Approx1DViewModel; all other types are left unchanged.
            if (transParam is OnestepViewModel oneStep)
            {
                if (oneStep.HeightTransformation is Approx1DViewModel heightTransf1d)
                {
                    // The value is written only when the two height kinds differ, so equal values
                    // leave the height transformation untouched.
                    if (oneStep.HeightKind != heightTransf1d.HeightKind)
                        heightTransf1d.HeightKind = oneStep.HeightKind;
                }
            }
            else if (transParam is TwostepViewModel twoStep)
            {
                if (twoStep.HeightTransformation is Approx1DViewModel heightTransf1d)
                {
                    if (twoStep.HeightKind != heightTransf1d.HeightKind)
                        heightTransf1d.HeightKind = twoStep.HeightKind;
                }
            }

            // Returns null rather than an empty collection, even when a height kind was copied.
            return null;
        }

        /// \copydoc EntityPresenter::GetPropertyDefinitions()
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            this.transformationViewModel = this.ViewModel as TransformationViewModel;

            // The extended transformation is only tested for null: if none can be created for the
            // current perspective, the grid gets no definitions.
            if (this.transformationViewModel?.CreateExtended<ExtendedTransformation>(this.DocumentContext.Perspective) == null)
            {
                return null;
            }

            var list = new List<PropertyDefinition>();

            var transParam = this.transformationViewModel.TransformationParam;
            if (transParam == null)
                return null;

            // Parameter types not matched here leave the list empty, so the caller receives an
            // empty list rather than null.
            switch (transParam)
            {
                case Helmert2DViewModel helmert2d:
                    list.AddRange(this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_HelmertSettings));
                    helmert2d.ModelKindViewModel.DisplayPredicate = ModelKindDisplayPredicate;
                    break;
                case Helmert3DViewModel helmert3d:
                    // With common points, the height Helmert category replaces the plain Helmert
                    // settings; the rotation origin definitions are fetched in both cases.
                    if (this.transformationViewModel.NumberOfCommonPoints > 0)
                    {
                        list.AddRange(this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_HeightHelmertSettings));
                        this.rotationOriginPropertyDefinitions = this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_RotationOrigin);
                    }
                    else
                    {
                        list.AddRange(this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_HelmertSettings));
                        this.rotationOriginPropertyDefinitions = this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_RotationOrigin);
                    }

                    // rotationOriginPropertyDefinitions must be assigned before this call so
                    // visibility is applied to the current rows.
                    this.UpdateHelmert3DDisplay(helmert3d.ModelKind);
                    list.AddRange(this.rotationOriginPropertyDefinitions);
                    helmert3d.ModelKindViewModel.DisplayPredicate = ModelKindDisplayPredicate;
                    helmert3d.HeightKindViewModel.DisplayPredicate = HeightKindDisplayPredicate;
                    // Later model kind changes re-run the visibility update and reset the rotation
                    // origin through OnModelKindPropertyChanged.
                    helmert3d.ModelKindViewModel.PropertyChanged += this.OnModelKindPropertyChanged;
                    break;
                case OnestepViewModel onestep:
                    list.AddRange(this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_HelmertSettings));
                    onestep.HeightKindViewModel.DisplayPredicate = HeightKindDisplayPredicate;
                    break;
                case TwostepViewModel twostep:
                    list.AddRange(this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_2DHelmertSettings));
                    list.AddRange(this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_3DHelmertSettings));
                    this.rotationOriginPropertyDefinitions = this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_RotationOrigin);
                    // For two-step parameters, rotation origin visibility follows the model kind
                    // of the datum transformation.
                    this.UpdateHelmert3DDisplay(twostep.DatumTransformation.ModelKind);
                    list.AddRange(this.rotationOriginPropertyDefinitions);
                    list.AddRange(this.GetPropertyDefinitions(Properties.Resources.TransformationPropertyCategory_ApproxHeightHelmertSettings));
                    twostep.HeightKindViewModel.DisplayPredicate = HeightKindDisplayPredicate;
                    break;
            }

            // The common points definition is found by its display name, so it exists only if one
            // of the categories added above contains it; the control point pair flyout is attached
            // to that row.
            if (this.transformationViewModel.HasCommonControlPointPairs)
            {
                var pd = list.FirstOrDefault(p => p.DisplayName ==
                    Properties.Resources.PropertyDefinitionName_TransformationCommonPoints);
                if (pd != null)
                {
                    this.RegisterPropertyFlyout(
                        Properties.Resources.TransformationPropertyCategory_ControlPointPair,
                        new EnhancedFlyout { Title = Properties.Resources.FlyoutTitle_ControlPointPairs },
                        new ControlPointPairsFlyoutViewModel(
                            ((ITransformation)this.transformationViewModel.BoxedObject).ControlPointPairs,
                            this.DocumentContext), pd);
                }
            }

            return list;
        }

        /// <summary>
        /// Used as a display predicate: it receives a height kind value and hides it when it is
        /// NotAvailable.
        /// </summary>
        private static bool HeightKindDisplayPredicate(object arg)
        {
            return (HeightKind)arg != HeightKind.NotAvailable;
        }

        /// <summary>
        /// Used the same way for model kinds, hiding NotAvailable from the choices.
        /// </summary>
        private static bool ModelKindDisplayPredicate(object arg)
        {
            return (TransformationModelKind)arg != TransformationModelKind.NotAvailable;
        }

        private void OnModelKindPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes arriving after the parameters are no longer 3D Helmert are ignored.
            if (!(this.transformationViewModel?.TransformationParam is Helmert3DViewModel transEditableItem))
                return;

            // Update the display when the transformation model kind is changed
            var transformationModelKind = transEditableItem.ModelKind;
            this.UpdateHelmert3DDisplay(transformationModelKind);

            // Bursa-Wolf has no rotation origin, so it is zeroed. Molodensky-Badekas restores the
            // origin stored on the underlying IHelmert3D object. Any other kind leaves the origin
            // as it is.
            if (transformationModelKind == TransformationModelKind.BursaWolf)
            {
                transEditableItem.RotationOrigin = Vector3D.Zero;
            }
            else if (transformationModelKind == TransformationModelKind.MolodenskyBadekas)
            {
                if (transEditableItem.BoxedObject is IHelmert3D transEditableItem2)
                    transEditableItem.RotationOrigin = transEditableItem2.RotationOrigin;
            }
        }

        private void UpdateHelmert3DDisplay(TransformationModelKind transformationModelKind)
        {
            // Rows are visible only for Molodensky-Badekas: for example, switching to Bursa-Wolf
            // passes false and hides them.
            this.PropertyViewModel.SetVisibility(this.rotationOriginPropertyDefinitions, transformationModelKind == TransformationModelKind.MolodenskyBadekas);
        }

        /// <summary>
        /// Set only for 3D Helmert and two-step parameters; shared with UpdateHelmert3DDisplay.
        /// </summary>
        private List<PropertyDefinition> rotationOriginPropertyDefinitions;

        /// <summary>
        /// Cached view model, reassigned by both public methods and read by the model kind change
        /// handler.
        /// </summary>
        private TransformationViewModel transformationViewModel;
    }
}
