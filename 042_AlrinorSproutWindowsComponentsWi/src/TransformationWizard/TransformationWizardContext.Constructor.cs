/*
 * Sets up the transformation wizard context from a document context and an optional transformation
 * to edit. Unit and coordinate-system settings are read lazily from the document, while the
 * unit-converter key is copied at once. Six choice lists (ellipsoids, projections, geoid models,
 * CSCS models, datum transformations, transformation sets) are each built on first access of their
 * Lazy value. Only the transformation view model depends on the argument, and it is assigned only
 * when one is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Dom.CoordinateSystems;
using IHelmert3D = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert3D;
using IOnestep = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IOnestep;
using Transformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation;
using Helmert3D = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Helmert3D;
using ITransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation;
using IControlPoint = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPoint;
using TransformationCalculationOptions = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationCalculationOptions;
using SprouProjection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection;
using Alrinor.Sprout.Reporting;
using Projection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection;
using Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;

    public partial class TransformationWizardContext
    {
        /// <summary>
        /// Wizard context over the document the wizard runs in and the transformation it edits (a new one when null).
        /// </summary>
        public TransformationWizardContext(IDocumentContext documentContext, TransformationViewModel transformationViewModel)
            : base(documentContext.Perspective)
        {
            // The lambda captures documentContext and reads it on first Value, not now; the base
            // call above already requires documentContext to be non-null.
            this.unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            this.coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => documentContext.CoordinateSystemSettings);
            this.reportDescriptions = new List<ReportDescription>();
            // Copied eagerly, unlike the settings, so the field keeps the key the document had at
            // construction.
            this.UnitConverterParameterKey = documentContext.UnitConverterParameterKey;

            // The settings lists, read from the project when first shown; the optional choices lead with their "none" entry.
            var perspective = documentContext.Perspective;
            // Each list is built once, on the first Value access, as a new collection over what
            // the perspective returns. Ellipsoids get no empty entry, so this list holds only the
            // perspective's ellipsoids.
            this.Ellipsoids = new Lazy<BindableCollection<IEllipsoid>>(() => new BindableCollection<IEllipsoid>(GetEllipsoids(perspective)));
            // The empty entry comes first: with two projections in the project, for example, the
            // list holds three items, with EmptyProjection at index 0.
            this.Projections = new Lazy<BindableCollection<SprouProjection>>(() => new BindableCollection<SprouProjection>(new[] { EmptyProjection }.Concat(GetProjections(perspective))));
            this.GeoidModels = new Lazy<BindableCollection<IGeoidModel>>(() => new BindableCollection<IGeoidModel>(new[] { EmptyGeoidModel }.Concat(GetGeoidModels(perspective))));
            this.CSCSModels = new Lazy<BindableCollection<ICscsModel>>(() => new BindableCollection<ICscsModel>(new[] { EmptyCscsModel }.Concat(GetCscsModels(perspective))));
            this.DatumTransformations = new Lazy<BindableCollection<ITransformation>>(() => new BindableCollection<ITransformation>(new[] { EmptyTransformation }.Concat(GetDatumTransformations(perspective))));
            this.TransformationSets = new Lazy<BindableCollection<ITransformationSet>>(() => new BindableCollection<ITransformationSet>(new[] { EmptyTransformationSet }.Concat(GetTransformationSets(perspective))));
            // When null, TransformationViewModel is left as this constructor found it rather than
            // being set to null.
            if (transformationViewModel != null)
            {
                this.TransformationViewModel = transformationViewModel;
            }
        }
    }
}
