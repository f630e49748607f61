using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Cogo.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows;
using System;

namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.ViewModels
{
    /// <summary>
    ///  Defines an object that is used to represent a compute forward intersection window.
    /// </summary>
    public sealed class ComputeForwardIntersectionWindowViewModel : Conductor<ComputeForwardIntersectionViewModel>.Collection.OneActive
    {
        /// <summary>
        /// Initializes a new instance of the ComputeForwardIntersectionWindowViewModel class.
        /// </summary>
        /// <param name="parameters">Defines the computed forward intersection parameters.</param>
        public ComputeForwardIntersectionWindowViewModel(CogoComputeForwardIntersectionParameters parameters)
        {
            // The guard runs before the child is built, so a missing parameter object fails here
            // with its name instead of later inside the child view model.
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            DisplayName = Resources.Compute_Points_Header;
            // Setting ActiveItem activates this child in the one-active conductor; CanApply and
            // Apply read it, so it must be set before either is used.
            ActiveItem = new ComputeForwardIntersectionViewModel(parameters);
        }

        /// <summary>
        /// Gets a value that indicates if the component can apply.
        /// </summary>
        public bool CanApply
        {
            // Pass-through of the child's flag, so the window's Apply button follows whatever the
            // child reports.
            get { return ActiveItem.CanApply; }
        }

        /// <summary>
        /// Applies the changes made to the instance.
        /// </summary>
        public void Apply()
        {
            // The child applies its result first; the window closes only after OnApply returns,
            // and stays open if it throws.
            ActiveItem.OnApply();

            this.CloseScreen(false);
        }

        /// <summary>
        /// Handles cancel command.
        /// </summary>
        public void Cancel()
        {
            // Same close call as Apply but without OnApply, so the child's computed result is
            // dropped.
            this.CloseScreen(false);
        }
    }
}
