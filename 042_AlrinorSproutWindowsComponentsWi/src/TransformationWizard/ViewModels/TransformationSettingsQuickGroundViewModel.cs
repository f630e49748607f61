namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Caliburn.Micro;

    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;

    using Properties;

    /// <summary>
    /// View model for the quick ground tab for the transformation wizard.
    /// </summary>
    public class TransformationSettingsQuickGroundViewModel : TransformationSettingsViewModel
    {
        /// <summary>
        /// The twostep view model.
        /// </summary>
        private readonly TwostepViewModel twostepViewModel;

        /// <summary>
        /// The transformation sets.
        /// </summary>
        private Lazy<BindableCollection<ITransformationSet>> transformationSets;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationSettingsQuickGroundViewModel"/> class.
        /// </summary>
        /// <param name="transformationWizardContext">
        /// The transformation wizard context.
        /// </param>
        /// <param name="validationContext">
        /// The validation context.
        /// </param>
        public TransformationSettingsQuickGroundViewModel(
            TransformationWizardContext transformationWizardContext,
            ValidationContext validationContext)
            : base(transformationWizardContext, TransformationMethod.QuickGround, validationContext)
        {
            if (transformationWizardContext == null)
            {
                throw new ArgumentNullException(nameof(transformationWizardContext));
            }

            // This tab only works on a two-step transformation made of a 2D Helmert position part
            // and an Approx1D height part; any other shape is rejected up front.
            this.twostepViewModel = transformationWizardContext.TransformationParamViewModel as TwostepViewModel;
            if (this.twostepViewModel == null)
            {
                throw new ArgumentException("Type not supported.");
            }

            if (this.twostepViewModel.PositionTransformation is Helmert2DViewModel == false)
            {
                throw new ArgumentException("Type not supported.");
            }

            if (this.twostepViewModel.HeightTransformation is Approx1DViewModel == false)
            {
                throw new ArgumentException("Type not supported.");
            }

            // In edit mode select the entries matching the edited transformation.
            if (this.TransformationWizardContext.IsCreateMode == false)
            {
                // Falls back to the first projection when none matches, so edit mode always ends
                // with a selection whenever the list is not empty.
                this.SelectedProjection =
                this.Projections.FirstOrDefault(projection => this.ProjectionIsEqual(projection))
                    ?? this.Projections.FirstOrDefault();

                // Initializie ellipsoid.
                if (Equals(this.SelectedEllipsoid, TransformationWizardContext.EmptyEllipsoid))
                {
                    // The ellipsoid is only matched while still unset, so an ellipsoid already
                    // chosen is kept.
                    var firstEllipsoid = this.Ellipsoids.FirstOrDefault(ellipsoid => this.EllipsoidIsEqual(ellipsoid));
                    this.SelectedEllipsoid = firstEllipsoid ?? this.Ellipsoids.FirstOrDefault();
                }

                // Initializie datum transformation.
                this.SelectedDatumTransformation =
                    this.DatumTransformations.FirstOrDefault(
                        transformation => this.TransformationIsEqual(transformation)) ?? this.DatumTransformations.FirstOrDefault();
            }

            // Lazy so the rule is created only when validation first asks for it, after
            // construction has finished.
            this.ValidationRules = new Lazy<IList<ValidationRuleContainer>>(() =>
                new List<ValidationRuleContainer>
                {
                    ValidationRuleContainer.Simple(
                        this, () => this.TransformationSets, this.ValidateSelectedTransformationSet),
                });
        }

        /// <summary>
        /// Gets the list of transformations sets.
        /// </summary>
        public override BindableCollection<ITransformationSet> TransformationSets
        {
            get
            {
                // The set list is built only once per instance; the first read also drops a
                // preselected set that is not among the Helmert sets, so the selection never
                // points outside the list.
                if (this.transformationSets == null)
                {
                    this.FilterTransformationSets();
                    if (object.Equals(TransformationWizardContext.EmptyTransformationSet, this.SelectedTransformationSet) == false
                        && this.transformationSets.Value.Contains(this.SelectedTransformationSet) == false)
                    {
                        this.SelectedTransformationSet = TransformationWizardContext.EmptyTransformationSet;
                    }
                }

                return this.transformationSets?.Value;
            }
        }

        /// <summary>
        /// Is called when the SelectedTransformationSet has changed.
        /// </summary>
        protected override void OnSelectedTransformationSetChanged()
        {
            // Choosing the empty set clears every value the two-step model took from a set, so no
            // ellipsoid, projection or datum of an earlier choice stays behind.
            if (this.SelectedTransformationSet == TransformationWizardContext.EmptyTransformationSet)
            {
                this.twostepViewModel.DatumTransformation = null;
                this.twostepViewModel.OriginalDatumTransformationName = string.Empty;
                this.twostepViewModel.Ellipsoid = null;
                this.twostepViewModel.Projection = null;
                this.twostepViewModel.OriginalProjectionName = string.Empty;
                this.NotifyOfErrorChange("TransformationSets");
                return;
            }

            // The set's own ellipsoid and geoid become the wizard selection before the two-step
            // model is filled, which requires both to implement these interfaces or the cast
            // throws.
            this.SelectedEllipsoid = (IEllipsoid)this.SelectedTransformationSet.Ellipsoid;
            this.SelectedGeoidModel = (IGeoidModel)this.SelectedTransformationSet.GeoidModel;

            // Update helmert3D in twostepViewModel.
            var helmert3d = this.SelectedTransformationSet.DatumTransformation;
            var param = helmert3d?.TransformationParam;
            if (param == null)
            {
                // A set without datum parameters gets an identity Helmert: zero shift and
                // rotation, scale 1.0, so the datum step leaves coordinates unchanged.
                param = new Helmert3D { ModelKind = TransformationModelKind.Rigid, HeightKind = HeightKind.Ellipsoidal, Rotation = Vector3D.Zero, RotationOrigin = Vector3D.Zero, Shift = Vector3D.Zero, Scale = 1.0 };
            }

            this.twostepViewModel.DatumTransformation = this.twostepViewModel.TryBoxAdditional<IHelmert3D>(param);
            // "Undefined" is stored when the set's datum transformation is missing or unnamed, so
            // TransformationIsEqual on a later edit compares names against it instead of skipping
            // the name check.
            this.twostepViewModel.OriginalDatumTransformationName = string.IsNullOrEmpty(helmert3d?.Name) ? "Undefined" : helmert3d.Name;
            this.twostepViewModel.Ellipsoid = this.twostepViewModel.TryBoxAdditional<IEllipsoid>(this.SelectedTransformationSet.Ellipsoid);
            // A set without projection leaves the projection unset; validation reports it afterwards.
            this.twostepViewModel.Projection = this.SelectedTransformationSet.Projection == null ? null : this.twostepViewModel.TryBoxAdditional<IProjectionParam>(this.SelectedTransformationSet.Projection.ProjectionParam);
            this.twostepViewModel.OriginalProjectionName = this.SelectedTransformationSet.Projection?.Name ?? string.Empty;
            // Raised on every change so the rule bound to TransformationSets is evaluated again.
            this.NotifyOfErrorChange("TransformationSets");
        }

        /// <summary>
        /// Filters transformation sets.
        /// </summary>
        private void FilterTransformationSets()
        {
            // Lazy defers reading the context's sets until the list is first read; the empty set
            // is always the first entry so the user can clear the selection.
            this.transformationSets = new Lazy<BindableCollection<ITransformationSet>>(() =>
            {
                var possibleTransformationSets = new BindableCollection<ITransformationSet>
                {
                    TransformationWizardContext.EmptyTransformationSet
                };

                // Only Helmert as a TransformationSetKind is valid for this use case.
                possibleTransformationSets.AddRange(
                    this.TransformationWizardContext.TransformationSets.Value.Where(
                        transformationSet =>
                        transformationSet.TransformationSetKind == TransformationSetKind.Helmert));

                return possibleTransformationSets;
            });
        }

        /// <summary>
        /// Validates the selected transformation set.
        /// </summary>
        /// <returns>
        /// The error message for the model property.
        /// </returns>
        private string ValidateSelectedTransformationSet()
        {
            // A null set, the empty set, or a set missing its ellipsoid or projection is each
            // reported; an empty string means valid.
            if (this.SelectedTransformationSet == null)
            {
                return Resources.ToolTip_InvalidTransformationSet;
            }

            if (TransformationWizardContext.EmptyTransformationSet == this.SelectedTransformationSet)
            {
                return Resources.ToolTip_InvalidTransformationSet;
            }

            // Ellipsoid is checked before projection, so a set lacking both reports only the
            // ellipsoid.
            if (this.SelectedTransformationSet.Ellipsoid == null
                || TransformationWizardContext.EmptyEllipsoid == this.SelectedTransformationSet.Ellipsoid)
            {
                return Resources.ToolTip_InvalidEllipsoid;
            }

            if (this.SelectedTransformationSet.Projection == null
                || TransformationWizardContext.EmptyProjection == this.SelectedTransformationSet.Projection)
            {
                return Resources.ToolTip_InvalidProjection;
            }

            return string.Empty;
        }

        /// <summary>
        /// Determines whether the projection is equal.
        /// </summary>
        /// <param name="projection">
        /// The projection.
        /// </param>
        /// <returns>
        /// A value indicating whether the projection is equal.
        /// </returns>
        private bool ProjectionIsEqual(IProjection projection)
        {
            // Check if OriginalProjectionName is not null or not empty that we are working in edit mode.
            if (!string.IsNullOrEmpty(this.twostepViewModel.OriginalProjectionName))
            {
                // With an original name stored, a projection matches only if both its name and its
                // parameters are equal; without a name the parameters alone decide.
                if (string.Equals(projection.Name, this.twostepViewModel.OriginalProjectionName))
                {
                    return ProjectionParamMetadata.AreEqual(projection.ProjectionParam, this.twostepViewModel.Projection);
                }

                return false;
            }

            return ProjectionParamMetadata.AreEqual(projection.ProjectionParam, this.twostepViewModel.Projection);
        }

        /// <summary>
        /// Determines whether the ellipsoid is equal.
        /// </summary>
        /// <param name="ellipsoid">
        /// The ellipsoid.
        /// </param>
        /// <returns>
        /// A value indicating whether the ellipsoid is equal.
        /// </returns>
        private bool EllipsoidIsEqual(IEllipsoid ellipsoid)
        {
            return EllipsoidMetadata.AreEqual(ellipsoid, (IEllipsoid)this.twostepViewModel.Ellipsoid);
        }

        /// <summary>
        /// Determines whether the transformation is equal.
        /// </summary>
        /// <param name="transformation">
        /// The transformation.
        /// </param>
        /// <returns>
        /// A value indicating whether the transformation is equal.
        /// </returns>
        private bool TransformationIsEqual(ITransformation transformation)
        {
            // A stored original name must match first; parameters are compared only after that or
            // when no name is stored.
            if (string.IsNullOrEmpty(this.twostepViewModel.OriginalDatumTransformationName) == false)
            {
                // Should compare against name then.
                if (string.Equals(transformation.Name, this.twostepViewModel.OriginalDatumTransformationName) == false)
                {
                    return false;
                }
            }

            // Both casts throw if either parameter is not a 3D Helmert.
            return Helmert3DMetadata.AreEqual((IHelmert3D)transformation.TransformationParam, (IHelmert3D)this.twostepViewModel.DatumTransformation);
        }
    }
}
