namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for UnitAwareDataOptionViewControl.xaml
    /// </summary>
    public partial class UnitAwareDataOptionViewControl : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitAwareDataOptionViewControl"/> class.
        /// </summary>
        public UnitAwareDataOptionViewControl()
        {
            // InitializeComponent loads the markup layout and wires its named elements; it must
            // run before any code touches those elements, or they are still null.
            this.InitializeComponent();
        }

        #endregion
    }
}
