

/*
 * Builds the georeferencing wizard's context from a document context and an image view model. The
 * settings are wrapped in Lazy, so they are read from the document only at first use. Project-only
 * members are taken from the perspective when it is a ProjectPerspective.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard
{
    using System;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Windows.Imaging;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    public partial class GeoreferencingWizardContext
    {
        /// <summary>
        /// Wizard context over the document the wizard runs in and the image it georeferences; a project keeps its own layers, overlays and ordinate provider.
        /// </summary>
        public GeoreferencingWizardContext(IDocumentContext documentContext, GeoreferencedImageViewModel georeferencedImageViewModel)
            : base(documentContext.Perspective)
        {
            // Each Lazy reads the document's setting at its first Value and keeps that result from
            // then on.
            this.unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            this.coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => documentContext.CoordinateSystemSettings);
            this.documentContext = documentContext;
            this.georeferencedImageViewModel = georeferencedImageViewModel;
            // Outside a project the cast gives null, so isProjectContext is false and
            // predefinedLayers and predefinedOverlays stay null.
            var projectPerspective = documentContext.Perspective as ProjectPerspective;
            this.isProjectContext = projectPerspective != null;
            // When the document has no perspective this is null; base(documentContext.Perspective)
            // has already received that same null.
            this.ordinateProvider = documentContext.Perspective?.OrdinateProvider;
            this.predefinedLayers = projectPerspective?.PredefinedLayers;
            this.predefinedOverlays = projectPerspective?.PredefinedOverlays;
        }
    }
}
