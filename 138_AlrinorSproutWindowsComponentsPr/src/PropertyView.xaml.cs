namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System.Diagnostics.CodeAnalysis;

    using System;
    
    /// <summary>
    /// Interaction logic for PropertyView.xaml
    /// </summary>
    public partial class PropertyView
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyView" /> class. 
        /// </summary>
        public PropertyView()
        {
            try
            {
                // Loads the XAML and creates the RadComboBox named Items; Caliburn.Micro
                // conventions match that name to a view-model property, so renaming it breaks the
                // binding.
                this.InitializeComponent();
            }
            catch (Exception ex)
            {

            }
        }

        #endregion
    }
}
