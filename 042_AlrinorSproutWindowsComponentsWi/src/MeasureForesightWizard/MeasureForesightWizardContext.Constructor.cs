/*
 * Builds the foresight wizard's context. Unit, coordinate system and TPS settings and the
 * transformation set provider are all wrapped in Lazy, so none is read before first use, and each
 * keeps the value it got then.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;

using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Tps;

using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.MeasureForesightWizard
{
    public partial class MeasureForesightWizardContext
    {
        /// <summary>
        /// Wizard context over the document the foresight is measured in; its settings are those of the document and project.
        /// </summary>
        public MeasureForesightWizardContext(IDocumentContext documentContext)
            : base(documentContext.Perspective)
        {
            this.unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            this.coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => documentContext.CoordinateSystemSettings);
            var projectPerspective = documentContext.Perspective as ProjectPerspective;
            // The ProjectPerspective is fixed at construction; when the document is not a project,
            // the TPS settings value is null.
            this.tpsSettings = new Lazy<ISettingGovernor<TPSSettings>>(() => projectPerspective?.TPSSettings);
            // Perspective is read at first use rather than at construction, so the provider comes
            // from whatever perspective the document has at that moment.
            this.transformationSetProvider = new Lazy<ITransformationSetProvider>(() => documentContext.Perspective.TransformationSetProvider);
        }
    }
}
