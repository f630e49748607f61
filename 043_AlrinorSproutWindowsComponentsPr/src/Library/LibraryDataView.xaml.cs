using Alrinor.Sprout.Windows.Controls.Telerik;

using System.Windows.Controls;

// ReSharper disable RepeatedNamespaceImportCanBeShortened

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
    /// <summary>
    /// Interaction logic for LibraryDataView.xaml
    /// </summary>
    public partial class LibraryDataView : UserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "LibraryDataView" /> class. 
        ///   Initializes a new instance of the <see cref = "LibraryDataView" /> class. 
        /// </summary>
        public LibraryDataView()
        {
            // Loads the XAML, which creates TreeViewElement; nothing in the view can be used
            // before this call.
            this.InitializeComponent();
        }

        #endregion
    }
}
