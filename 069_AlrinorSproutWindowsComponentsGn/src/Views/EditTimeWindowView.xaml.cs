namespace Alrinor.Sprout.Windows.Components.Gnss.Views
{
    #region Namespaces

    using System.Windows.Controls;

    #endregion

    /// <summary>
    ///     Interaction logic for EditTimeWindowView.xaml
    /// </summary>
    public partial class EditTimeWindowView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="EditTimeWindowView" /> class.
        /// </summary>
        public EditTimeWindowView()
        {
            // InitializeComponent loads the XAML and creates the named elements; members declared
            // there are null until it runs, so it must stay first here.
            InitializeComponent();
        }

        #endregion
    }
}
