namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    ///     The Group Box.
    /// </summary>
    [TemplatePart(Name = "expandCollapseButton", Type = typeof(ToggleButton))]
    public class GroupBox : HeaderedContentControl
    {
        /// <summary>
        ///     The first row property.
        /// </summary>
        public static readonly DependencyProperty FirstRowProperty = DependencyProperty.Register(
            nameof(FirstRow), 
            typeof(FrameworkElement), 
            typeof(GroupBox), 
            new PropertyMetadata(null));

        /// <summary>
        ///     The is collapsible property.
        /// </summary>
        public static readonly DependencyProperty IsCollapsibleProperty =
            DependencyProperty.Register(nameof(IsCollapsible), typeof(bool), typeof(GroupBox), new PropertyMetadata(false, OnIsCollapsibleChanged));

        /// <summary>
        ///     The is content enabled property.
        /// </summary>
        public static readonly DependencyProperty IsContentEnabledProperty =
            DependencyProperty.Register(nameof(IsContentEnabled), typeof(bool), typeof(GroupBox), new PropertyMetadata(true));

        /// <summary>
        ///     The is expanded property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register(nameof(IsExpanded), typeof(bool), typeof(GroupBox), new PropertyMetadata(true));

        /// <summary>
        ///     The use content enable check box property.
        /// </summary>
        public static readonly DependencyProperty UseContentEnableCheckBoxProperty =
            DependencyProperty.Register(
                nameof(UseContentEnableCheckBox), 
                typeof(bool), 
                typeof(GroupBox), 
                new PropertyMetadata(false));

        // ToggleButton that controls the collapsed and visible state of the GroupBox.
        /// <summary>
        /// The expand collapse button.
        /// </summary>
        private ToggleButton expandCollapseButton;

        /// <summary>
        /// The is collapsible changed.
        /// </summary>
        private EventHandler isCollapsibleChanged;

        /// <summary>
        /// The is group box expanded changed.
        /// </summary>
        private EventHandler isGroupBoxExpandedChanged;

        /// <summary>
        ///     Initializes static members of the <see cref="GroupBox" /> class.
        /// </summary>
        static GroupBox()
        {
            // Points the default style key at this type, so WPF looks up the GroupBox template in
            // the theme dictionary instead of using the HeaderedContentControl look.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GroupBox), new FrameworkPropertyMetadata(typeof(GroupBox)));
        }

        /// <summary>
        ///     The is collapsible changed to property.
        /// </summary>
        public event EventHandler IsCollapsibleChanged
        {
            // Hand-written accessors keep subscribers in a private delegate field;
            // Delegate.Combine and Remove treat a null field as empty, so the first add and the
            // last remove need no check.
            add { this.isCollapsibleChanged = (EventHandler)Delegate.Combine(this.isCollapsibleChanged, value); }
            remove { this.isCollapsibleChanged = (EventHandler)Delegate.Remove(this.isCollapsibleChanged, value); }
        }

        /// <summary>
        ///     The is group box expanded changed.
        /// </summary>
        public event EventHandler IsGroupBoxExpandedChanged
        {
            add { this.isGroupBoxExpandedChanged = (EventHandler)Delegate.Combine(this.isGroupBoxExpandedChanged, value); }
            remove { this.isGroupBoxExpandedChanged = (EventHandler)Delegate.Remove(this.isGroupBoxExpandedChanged, value); }
        }

        /// <summary>
        ///     Gets or sets the first row.
        /// </summary>
        public FrameworkElement FirstRow
        {
            get { return (FrameworkElement)this.GetValue(FirstRowProperty); }
            set { this.SetValue(FirstRowProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is collapsible.
        /// </summary>
        public bool IsCollapsible
        {
            get { return (bool)this.GetValue(IsCollapsibleProperty); }
            set { this.SetValue(IsCollapsibleProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is content enabled.
        /// </summary>
        public bool IsContentEnabled
        {
            get { return (bool)this.GetValue(IsContentEnabledProperty); }
            set { this.SetValue(IsContentEnabledProperty, value); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)this.GetValue(IsExpandedProperty); }
            set { this.SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        ///     Gets a value indicating whether is group box expanded.
        /// </summary>
        public bool IsGroupBoxExpanded
        {
            // Reports expanded whenever the box cannot collapse, so a non-collapsible box counts
            // as open whatever IsExpanded holds.
            get { return !this.IsCollapsible || this.IsExpanded; }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether to use the content enable check box.
        /// </summary>
        public bool UseContentEnableCheckBox
        {
            get { return (bool)this.GetValue(UseContentEnableCheckBoxProperty); }
            set { this.SetValue(UseContentEnableCheckBoxProperty, value); }
        }

        /// <summary>
        ///     The collapse.
        /// </summary>
        public void Collapse()
        {
            this.IsExpanded = false;
        }

        /// <summary>
        ///     The expand.
        /// </summary>
        public void Expand()
        {
            this.IsExpanded = true;
        }

        /// <summary>
        ///     The on apply template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The cast throws if the template has a part with this name that is not a
            // ToggleButton; a template without the part yields null and no handlers are attached.
            var newExpandCollapseButton = (ToggleButton)this.GetTemplateChild("expandCollapseButton");
            // OnApplyTemplate can run again when the template changes, so handlers come off the
            // old button before the new one is wired, and the old button does not keep raising
            // events.
            if (this.expandCollapseButton != null)
            {
                this.expandCollapseButton.Checked -= this.OnIsCollapsibleChanged;
                this.expandCollapseButton.Unchecked -= this.On_IsExpandedChanged;
            }

            this.expandCollapseButton = newExpandCollapseButton;
            if (this.expandCollapseButton != null)
            {
                // Checking the button and unchecking it both end in IsGroupBoxExpandedChanged,
                // with the button as sender and null event arguments.
                this.expandCollapseButton.Checked += this.OnIsCollapsibleChanged;
                this.expandCollapseButton.Unchecked += this.On_IsExpandedChanged;
            }
        }

        /// <summary>
        ///     The on is collapsible changed.
        /// </summary>
        /// <param name="o">
        ///     The o.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private static void OnIsCollapsibleChanged(object o, DependencyPropertyChangedEventArgs e)
        {
            // Static property callback from the IsCollapsible metadata; it only forwards to the
            // instance, which raises IsCollapsibleChanged.
            var groupBox = (GroupBox)o;
            groupBox.OnIsCollapsibleChanged(e);
        }

        /// <summary>
        ///     The on check changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void OnIsCollapsibleChanged(object sender, RoutedEventArgs e)
        {
            // Raised from the button's Checked event; subscribers get the toggle button as sender,
            // not the GroupBox, and null event arguments.
            if (this.isGroupBoxExpandedChanged != null)
            {
                this.isGroupBoxExpandedChanged(this.expandCollapseButton, null);
            }
        }

        /// <summary>
        ///     The on is group box expanded.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void On_IsExpandedChanged(object sender, RoutedEventArgs e)
        {
            // Raised from the button's Unchecked event; the sender and arguments match the Checked
            // path, so handlers cannot tell the direction from them and must read
            // IsGroupBoxExpanded.
            if (this.isGroupBoxExpandedChanged != null)
            {
                this.isGroupBoxExpandedChanged(this.expandCollapseButton, null);
            }
        }

        /// <summary>
        /// The on is collapsible changed.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnIsCollapsibleChanged(DependencyPropertyChangedEventArgs e)
        {
            // Runs on every IsCollapsible change; the DependencyPropertyChangedEventArgs are
            // dropped and subscribers get EventArgs.Empty.
            if (this.isCollapsibleChanged != null)
            {
                this.isCollapsibleChanged(this, EventArgs.Empty);
            }
        }
    }
}
