namespace Alrinor.Sprout.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.TabControl;

    /// <summary>
    /// Tab item, add a ToolBar property
    /// </summary>
    public class TabItem : RadTabItem, IRadTabItem
    {
        /// <summary>
        /// The tool bar property
        /// </summary>
        public static readonly DependencyProperty ToolBarProperty = DependencyProperty.Register(nameof(ToolBar), typeof(ToolBar), typeof(TabItem), new PropertyMetadata(null));

        /// <summary>
        /// Initializes static members of the <see cref="TabItem"/> class.
        /// </summary>
        static TabItem()
        {
            // Makes WPF take this type's own theme style rather than the RadTabItem style, so the
            // template can show the ToolBar property.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabItem), new FrameworkPropertyMetadata(typeof(TabItem)));
        }

        /// <summary>
        /// Gets or sets the tool bar.
        /// </summary>
        public ToolBar ToolBar
        {
            // The value is null unless set; the template needs to allow for a tab that has no
            // toolbar.
            get { return (ToolBar)this.GetValue(ToolBarProperty); }
            set { this.SetValue(ToolBarProperty, value); }
        }
    }
}
