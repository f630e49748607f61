/*
 * Hosts a forward-intersection computation in a flyout: the constructor checks its inputs, wraps
 * the technical point and document context in a parameters object, and makes one child view model
 * active. OK applies that child only when it allows it, and Cancel does nothing.
 */
namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Windows.Components.Cogo.Properties;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using System;

    public sealed class ComputeForwardIntersectionFlyoutViewModel : Conductor<ComputeForwardIntersectionViewModel>.Collection.OneActive,
        IFlyoutViewModel
    {
        #region Constructor

        public ComputeForwardIntersectionFlyoutViewModel(
            ITechnicalPoint technicalPoint,
            IDocumentContext documentContext)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            // A missing context and a context without a Perspective are both rejected here, and
            // both report the documentContext parameter.
            if (documentContext is null || documentContext.Perspective is null)
            {
                throw new ArgumentNullException(nameof(documentContext));
            }

            // Setting ActiveItem on a Caliburn.Micro OneActive conductor also adds the child to
            // Items and activates it.
            this.ActiveItem = new ComputeForwardIntersectionViewModel(
                new CogoComputeForwardIntersectionParameters(documentContext, ObjectProvider<ITechnicalPoint>.TryCreate(technicalPoint)));
        }

        #endregion Constructor

        #region Interface IFlyoutViewModel Implementation

        public void OnCancel()
        {
            // Intentionally left blank
        }

        public void OnOk()
        {
            // When CanApply is false, OK returns without applying or reporting anything.
            if (ActiveItem.CanApply)
            {
                this.ActiveItem.OnApply();
                return;
            }
        }

        #endregion Interface IFlyoutViewModel Implementation
    }
}
