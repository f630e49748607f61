/*
 * Sets up the shift-rotate-scale wizard context from a document context and the entities to
 * transform. Settings reads are deferred through Lazy wrappers until first use. The project test
 * and the ordinate provider are taken once, at construction, from the same perspective that is
 * passed to the base. The report descriptions start as an empty list.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Bim;

namespace Alrinor.Sprout.Windows.Components.Wizards.ShiftRotateScaleWizard
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;

    public sealed partial class ShiftRotateScaleWizardContext
    {
        /// <summary>
        /// Wizard context over the document the wizard runs in and the entities it shifts, rotates and scales; a project keeps its own ordinate provider.
        /// </summary>
        public ShiftRotateScaleWizardContext(IDocumentContext documentContext, EntitySet<IEntity> entities)
            : base(documentContext.Perspective)
        {
            this.unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            this.coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => documentContext.CoordinateSystemSettings);
            // True only when the perspective is a ProjectPerspective; any other perspective, or
            // null, gives false.
            this.isProjectContext = documentContext.Perspective is ProjectPerspective;
            // Captured now, not lazily, so the field keeps the provider the perspective had at
            // construction; null when the perspective is null.
            this.ordinateProvider = documentContext.Perspective?.OrdinateProvider;
            // Kept as the same set instance, not copied.
            this.Entities = entities;
            this.reportDescriptions = new List<ReportDescription>();
            // Nothing in this part restricts the 3D Helmert transformation.
            this.isHelmert3DTransformationSupported = new Lazy<Boolean>(() => true);
        }
    }
}
