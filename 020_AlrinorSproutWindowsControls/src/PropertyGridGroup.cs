/*
 * A headered items control that forms one group of rows in a property grid. It exposes settings
 * for the header and for expanding or collapsing, and it requires its template to supply two named
 * parts: a toggle button and an items presenter. OnApplyTemplate finds both parts and throws if
 * either is missing, so a replacement template without them fails as soon as it is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Alrinor.Sprout.Windows.Controls
{
    public class PropertyGridGroup : HeaderedItemsControl
    {
        public static readonly DependencyProperty ExpanderToggleButtonStyleProperty = DependencyProperty.Register("ExpanderToggleButtonStyle", typeof(Style), typeof(PropertyGridGroup), new PropertyMetadata(null));
        public static readonly DependencyProperty HeaderExtensionTemplateProperty = DependencyProperty.Register("HeaderExtensionTemplate", typeof(DataTemplate), typeof(PropertyGridGroup), new PropertyMetadata(null));
        /// <summary>
        /// No metadata is given, so the default is null, the same as HeaderExtensionTemplate.
        /// </summary>
        public static readonly DependencyProperty HeaderExtensionContentProperty = DependencyProperty.Register("HeaderExtensionContent", typeof(object), typeof(PropertyGridGroup));
        public static readonly DependencyProperty HeaderVisibilityProperty = DependencyProperty.Register("HeaderVisibility", typeof(Visibility), typeof(PropertyGridGroup), new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Both flags default to true, so a group starts out collapsible and expanded.
        /// </summary>
        public static readonly DependencyProperty IsCollapsibleProperty = DependencyProperty.Register("IsCollapsible", typeof(bool), typeof(PropertyGridGroup), new PropertyMetadata(true));
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(PropertyGridGroup), new PropertyMetadata(true));

        static PropertyGridGroup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridGroup), new FrameworkPropertyMetadata(typeof(PropertyGridGroup)));
        }

        public Style ExpanderToggleButtonStyle
        {
            get { return (Style)GetValue(ExpanderToggleButtonStyleProperty); }
            set { SetValue(ExpanderToggleButtonStyleProperty, value); }
        }

        public object HeaderExtensionContent
        {
            get { return GetValue(HeaderExtensionContentProperty); }
            set { SetValue(HeaderExtensionContentProperty, value); }
        }

        public DataTemplate HeaderExtensionTemplate
        {
            get { return (DataTemplate)GetValue(HeaderExtensionTemplateProperty); }
            set { SetValue(HeaderExtensionTemplateProperty, value); }
        }

        public Visibility HeaderVisibility
        {
            get { return (Visibility)GetValue(HeaderVisibilityProperty); }
            set { SetValue(HeaderVisibilityProperty, value); }
        }

        public bool IsCollapsible
        {
            get { return (bool)GetValue(IsCollapsibleProperty); }
            set { SetValue(IsCollapsibleProperty, value); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// These hold the template parts found in OnApplyTemplate. They are replaced each time a
        /// template is applied.
        /// </summary>
        private ItemsPresenter presenter;
        private ToggleButton toggleButton;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // FindName searches the name scope of the applied template, with this control as the
            // templated parent. It must run after base.OnApplyTemplate and returns null when the
            // part is absent or is not a ToggleButton.
            toggleButton = Template.FindName("PART_ToggleButton", this) as ToggleButton;
            if (toggleButton == null)
            {
                // The exception propagates out of template application, so the control cannot
                // render with an incomplete template.
                throw new System.InvalidOperationException("PART_ToggleButton not found in template.");
            }

            presenter = Template.FindName("PART_ItemsPresenter", this) as ItemsPresenter;
            if (presenter == null)
            {
                throw new System.InvalidOperationException("PART_ItemsPresenter was not found in the PropertyGridGroup template");
            }
        }
    }
}
