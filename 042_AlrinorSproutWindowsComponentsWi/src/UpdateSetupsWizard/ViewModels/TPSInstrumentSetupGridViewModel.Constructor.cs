/*
 * Builds a setup row for the update-setups wizard around a TPS instrument setup, with its
 * point-picking flyout and accept and cancel commands.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    using System;
    using Alrinor.Sprout.Dom.Windows.Tps;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

    public sealed partial class TPSInstrumentSetupGridViewModel
    {
        /// <summary>
        /// A setup row of the update-setups wizard, with the flyout that picks another station or target point.
        /// </summary>
        public TPSInstrumentSetupGridViewModel(DomainItemViewModelContext context, TPSInstrumentSetupViewModel tpsInstrumentSetupViewModel)
            : base(context, tpsInstrumentSetupViewModel?.BoxedObject)
        {
            // Deferred: the chain through DocumentContext and Perspective is dereferenced on the
            // first Value, not during construction.
            this.transformationSetProvider = new Lazy<ITransformationSetProvider>(() => context.DocumentContext.Perspective.TransformationSetProvider);
            this.selectTechnicalPointFlyout = new SelectTechnicalPointFlyoutViewModel();
            this.acceptSelectTechnicalPointCommand = new DelegateCommand(this.OnAcceptSelectTechnicalPoint);
            this.cancelSelectTechnicalPointCommand = new DelegateCommand(this.OnCancelSelectTechnicalPoint);
            // Called last, once the flyout and commands exist; a null setup reaches both this call
            // and the base constructor as null.
            this.SetTPSInstrumentSetup(tpsInstrumentSetupViewModel);
        }
    }
}
