/*
 * Sets up the sets-of-angles wizard context from a document context. The unit, coordinate-system
 * and TPS settings are wrapped in Lazy readers, so each is fetched from the document on first use
 * rather than during construction. The setup being edited is kept as given, and the item and
 * observation-type lists start empty.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard
{
    public partial class SetsOfAnglesWizardContext
    {
        /// <summary>
        /// Wizard context over the document the wizard runs in and the instrument setup whose sets of angles are edited (null when a new one is made).
        /// </summary>
        public SetsOfAnglesWizardContext(IDocumentContext documentContext, TPSInstrumentSetupViewModel tpsInstrumentSetupViewModel)
            : base(documentContext.Perspective)
        {
            this.unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            this.coordinateSystemSettings = new Lazy<ISettingGovernor<CoordinateSystemSettings>>(() => documentContext.CoordinateSystemSettings);
            var projectPerspective = documentContext.Perspective as ProjectPerspective;
            // Null-propagating: outside a ProjectPerspective the lazy TPS settings yield null
            // rather than throwing.
            this.tpsSettings = new Lazy<ISettingGovernor<TPSSettings>>(() => projectPerspective?.TPSSettings);
            this.tpsInstrumentSetupViewModel = tpsInstrumentSetupViewModel;
            // Starts empty and is created here, so the field is never null.
            this.itemsSOA = new BindableCollection<GridViewPointsItemViewModel>();
            this.observationsType = new List<string>();
        }
    }
}
