/*
 * Builds the level line processing wizard's context. Unit, coordinate system and level settings
 * are wrapped in Lazy and read at first use, while the project perspective is taken once, at
 * construction.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard
{
    public partial class LevelLineProcessingWizardContext
    {
        /// <summary>
        /// Wizard context over the document the wizard runs in and the level line application it processes.
        /// </summary>
        public LevelLineProcessingWizardContext(IDocumentContext documentContext, LevelLineApplicationViewModel levelLineApplicationViewModel)
            : base(documentContext.Perspective)
        {
            this.unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            this.coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => documentContext.CoordinateSystemSettings);
            // The cast happens here, not inside the lambda, so the level settings come from the
            // perspective the document had at construction. Outside a project, both the level
            // settings value and predefinedLayers are null.
            var projectPerspective = documentContext.Perspective as ProjectPerspective;
            this.levelSettings = new Lazy<ISettingGovernor<LevelSettings>>(() => projectPerspective?.LevelSettings);
            this.levelLineApplicationViewModel = levelLineApplicationViewModel;
            this.predefinedLayers = projectPerspective?.PredefinedLayers;
        }
    }
}
