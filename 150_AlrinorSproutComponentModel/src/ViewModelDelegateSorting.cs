using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.ComponentModel
{
    using System;

    /// <summary>
    /// Represents a ViewModelDelegateSorting objects.
    /// </summary>
    /// <typeparam name="T">The Type of the ViewModel.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    internal sealed class ViewModelDelegateSorting<T> : IComparable where T : Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel
    {
        private readonly Func<T, int> comparingDelegate;
        private readonly T viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelDelegateSorting{T}"/> class.
        /// </summary>
        /// <param name="viewModel">The ViewModel.</param>
        /// <param name="comparingDelegate">The ComparingDelegate.</param>
        public ViewModelDelegateSorting(T viewModel, Func<T, int> comparingDelegate)
        {
            // Both arguments are checked up front so CompareTo never has to handle a null view
            // model or delegate.
            if (viewModel == null) throw new ArgumentNullException("viewModel");
            if (comparingDelegate == null) throw new ArgumentNullException("comparingDelegate");

            this.viewModel = viewModel;
            this.comparingDelegate = comparingDelegate;
        }

        /// <summary>
        /// <p class="description">
        ///     Compares by passing the ViewModel of the parameter obj to the comparing delegate.
        /// </p>
        /// <p class="description">
        /// This method must be called with an ViewModelDelegateSorting instance. If this doesn't match it fails with
        ///     an invalid cast exception.
        ///     </p>
        /// <p class="description">
        ///     This method exspectd not to fail it has no error handling.
        ///         </p>
        /// </summary>
        /// <param name="obj">The instance that implements <see cref="IComparable"/> interface.</param>
        /// <returns>
        /// Integer that indicates the sorting order from the caller instance compared to the parameter obj instance.
        ///     </returns>
        public int CompareTo(object obj)
        {
            // The delegate gets only the other instance's view model, so its result must express
            // this instance's order relative to that one; a wrong object type throws
            // InvalidCastException, and null throws NullReferenceException.
            return this.comparingDelegate(((ViewModelDelegateSorting<T>)obj).viewModel);
        }
    }
}
