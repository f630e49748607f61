using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    #region Classes

    /// <summary>
    /// <doc:summary>
    ///     Viewmodel for a method wrapper by percentage
    /// </doc:summary>
    /// </summary>
    internal class MethodWrapperByPercentageViewModel : MethodWrapperBaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MethodWrapperByPercentageViewModel"/> class.
        /// </summary>
        /// <param name="methodViewModel">The method viewmodel to wrap.</param>
        public MethodWrapperByPercentageViewModel(MethodBaseViewModel methodViewModel)
            : base(methodViewModel)
        {
        }

        public MethodWrapperByPercentageViewModel(IDocumentContextManager documentContextManager)
            : this(new MethodByPercentageViewModel(documentContextManager))
        {
        }
    }

    #endregion // Classes
}
