using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
    public partial class UserEnteredView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserEnteredView"/> class.
        /// </summary>
        public UserEnteredView()
        {
            // The markup defines no content, so this only loads the empty user control.
            this.InitializeComponent();
        }

        #endregion
    }
}
