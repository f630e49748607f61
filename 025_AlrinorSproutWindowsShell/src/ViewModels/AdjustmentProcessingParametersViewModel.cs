/*
 * Defines a settings group for adjustment processing on the Caliburn.Micro Screen-based
 * SettingGroupBase, pairing the required header text with one adjustment parameter view model.
 */
namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using Alrinor.Sprout.Windows.ViewModels;

    internal sealed class AdjustmentProcessingParametersViewModel : SettingGroupBase
    {
        /// <summary>
        /// The field initializer creates the view model once per instance, before the empty
        /// constructor body runs.
        /// </summary>
        private readonly AdjustmentParameterViewModel _adjustmentParameter = new AdjustmentParameterViewModel();

        #region Constructors 

        /// <summary>
        /// Internal, so only code in this assembly can create the group.
        /// </summary>
        internal AdjustmentProcessingParametersViewModel()
        {
        }

        #endregion

        #region SettingGroupBase Members

        public override string GroupHeaderText
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        #endregion

        #region Properties

        public AdjustmentParameterViewModel AdjustmentParameter
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        #endregion
    }
}
