/*
 * Holds the shared state of the setup-update wizard: the document context, the instrument setup
 * view models, a root tree node labelled for those setups, and reporting options. The internal
 * constructor validates its two inputs and builds the derived parts once, so those stay fixed for
 * the context's lifetime. The settable properties carry the options that may change afterwards,
 * such as whether scale is applied to observations and whether a report is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed class UpdateSetupsWizardContext
    {
        internal UpdateSetupsWizardContext(IDocumentContext documentContext, EntitySet<TPSInstrumentSetupViewModel> tpsInstrumentSetupsViewModels)
        {
            // Reporting starts switched on, while ApplyScaleToObservations keeps its default of
            // false until something sets it.
            this.ShowReport = true;

            // Both arguments are required, and a null one throws before any derived field is
            // built.
            this.documentContext = documentContext ?? throw new ArgumentNullException("documentContext");
            this.tpsInstrumentSetupsViewModels = tpsInstrumentSetupsViewModels ?? throw new ArgumentNullException("tpsInstrumentSetupsViewModels");
           
            // Derived once from the document context and exposed through
            // DomainItemViewModelContext.
            this.domainItemViewModelContext = this.documentContext.ToViewModelContext();
            // The root node's label comes from a resource string, and the node is exposed as
            // TPSInstrumentSetupsNodeViewModels.
            this.tpsInstrumentSetupsNodeViewModel = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Wizard_UpdateSetups_TPSInstrumentSetups));

            // If nothing is registered under this key, ReportDescription stays null, and an empty
            // list also yields null through FirstOrDefault.
            if (ReportDirectory.Instance.TryGetReportDescriptions("UpdateTPSSetups", out List<ReportDescription> descriptions))
            {
                ReportDescription = descriptions.FirstOrDefault();
            }
        }

        
        internal bool ApplyScaleToObservations { get; set; }
        internal IDocumentContext DocumentContext { get { return this.documentContext; } }
        internal DomainItemViewModelContext DomainItemViewModelContext { get { return this.domainItemViewModelContext; } }
        internal ReportDescription ReportDescription { get; set; }
        internal bool ShowReport { get; set; }
        internal NodeViewModel<BaseViewModel> TPSInstrumentSetupsNodeViewModels { get { return this.tpsInstrumentSetupsNodeViewModel; } }
        internal EntitySet<TPSInstrumentSetupViewModel> TPSInstrumentSetupsViewModels { get { return this.tpsInstrumentSetupsViewModels; } }

        private readonly IDocumentContext documentContext;
        private readonly DomainItemViewModelContext domainItemViewModelContext;

        private readonly NodeViewModel<BaseViewModel> tpsInstrumentSetupsNodeViewModel;
        private readonly EntitySet<TPSInstrumentSetupViewModel> tpsInstrumentSetupsViewModels;
    }
}
