using Caliburn.Micro;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Flyout-ViewModel for the CodeObjectAttributesListControl.
    /// </summary>
    public sealed class CodeAttributesInfoFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Fields

        /// <summary>
        /// The backing field for <see cref="CodeContainer"/>.
        /// </summary>
        private readonly ICodeContainer codeContainer;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="CodeAttributesInfoFlyoutViewModel"/>.
        /// </summary>
        /// <param name="codeContainer"></param>
        public CodeAttributesInfoFlyoutViewModel(ICodeContainer codeContainer)
        {
            // The container is stored as given and exposed unchanged through CodeContainer for the
            // attributes list.
            this.codeContainer = codeContainer;
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// The current code container.
        /// </summary>
        public ICodeContainer CodeContainer => this.codeContainer;

        #endregion

        #region Explicit Interface Implementation

        /// <summary>
        /// Not implemented.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
            
        }

        #endregion
    }
}
