using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Validation;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Scanning.ViewModels;
using EnumUtil = Alrinor.Sprout.Utility.EnumUtil;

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
    }

    #endregion // Classes
}
