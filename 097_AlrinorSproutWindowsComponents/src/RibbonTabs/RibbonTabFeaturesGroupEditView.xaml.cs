using System.Windows.Controls;
using DependencyObject=System.Windows.DependencyObject;
using DependencyPropertyChangedEventArgs=System.Windows.DependencyPropertyChangedEventArgs;
using PropertyMetadata=System.Windows.PropertyMetadata;

namespace Alrinor.Sprout.Windows.Components.RibbonTabs
{
    /// <summary>
    /// Interaction logic for RibbonTabFeaturesGroupEditView.xaml
    /// </summary>
    public partial class RibbonTabFeaturesGroupEditView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonTabFeaturesGroupEditView"/> class.
        /// </summary>
        public RibbonTabFeaturesGroupEditView()
        {
            // Loads the XAML markup; named elements stay null until this has run, so it must come
            // before any code that touches them.
            InitializeComponent();
        }
    }
}
