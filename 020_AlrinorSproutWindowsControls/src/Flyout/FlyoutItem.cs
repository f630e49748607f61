/*
 * Renders one item of a Flyout as a templated WPF content control. Its title, icon, cancel
 * visibility, corner radii and highlight styling are dependency properties for its template to
 * bind to. Four directional indicator parts are looked up each time a template is applied, and
 * each part's Visibility is seeded from a matching read-only property. Those read-only values, and
 * two read-only open-state flags, can be written only through private keys: the class itself,
 * derived types and the same assembly can set them, while other code can only read them. The
 * static constructor points default style lookup at FlyoutItem and binds the Flyout's Ok, Cancel
 * and Close commands for every instance.
 */
namespace Alrinor.Sprout.Windows.Controls.Flyout
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// The flyout item is used by the flyout to render the <see cref="Flyout"/>.
    /// </summary>
    [TemplatePart(Name = "PART_NorthIndicator", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_EastIndicator", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_SouthIndicator", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_WestIndicator", Type = typeof(FrameworkElement))]
    [Description("Flyout item is used by flyout to render the flyout. Style the flyout item to change the visual appearance.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1404:CodeAnalysisSuppressionMustHaveJustification", Justification = "Reviewed. Suppression is OK here.")]
    public class FlyoutItem : ContentControl {
        #region Private Fields

        /// <summary>
        /// Private write key for EastIndicatorVisibility. Only code holding this key can call
        /// SetValue; everyone else gets the read-only identifier below. The default is Visible, so
        /// the east part shows unless a value is set before the template is applied.
        /// </summary>
        private static readonly DependencyPropertyKey EastIndicatorVisibilityPropertyKey = DependencyProperty.RegisterReadOnly("EastIndicatorVisibility", typeof(Visibility), typeof(FlyoutItem), new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Write key for the IsLoadedAferUnloadedAndIsOpen flag, defaulting to false. No code in
        /// this class writes it, so it stays false until a derived or same-assembly caller sets it
        /// through the protected internal setter.
        /// </summary>
        private static readonly DependencyPropertyKey IsLoadedAferUnloadedAndIsOpenPropertyKey = DependencyProperty.RegisterReadOnly("IsLoadedAferUnloadedAndIsOpen", typeof(bool), typeof(FlyoutItem), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Write key for IsOpenForAnimation, defaulting to false. Like the other keys it is
        /// private, so the public identifier cannot be used to change the value.
        /// </summary>
        private static readonly DependencyPropertyKey IsOpenForAnimationPropertyKey = DependencyProperty.RegisterReadOnly("IsOpenForAnimation", typeof(bool), typeof(FlyoutItem), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Write keys for the north, south and west indicator visibilities follow the same pattern
        /// as the east key, each defaulting to Visible.
        /// </summary>
        private static readonly DependencyPropertyKey NorthIndicatorVisibilityPropertyKey = DependencyProperty.RegisterReadOnly("NorthIndicatorVisibility", typeof(Visibility), typeof(FlyoutItem), new FrameworkPropertyMetadata(Visibility.Visible));

        private static readonly DependencyPropertyKey SouthIndicatorVisibilityPropertyKey = DependencyProperty.RegisterReadOnly("SouthIndicatorVisibility", typeof(Visibility), typeof(FlyoutItem), new FrameworkPropertyMetadata(Visibility.Visible));

        private static readonly DependencyPropertyKey WestIndicatorVisibilityPropertyKey = DependencyProperty.RegisterReadOnly("WestIndicatorVisibility", typeof(Visibility), typeof(FlyoutItem), new FrameworkPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Reference to the owning Flyout. Nothing in this class assigns it, so it stays null until
        /// set through the Flyout property from outside.
        /// </summary>
        private Flyout flyout;

        /// <summary>
        /// Cached template parts for the four indicators. They are refreshed on every
        /// OnApplyTemplate and are null when the current template has no matching part, or has one
        /// that is not a FrameworkElement.
        /// </summary>
        private FrameworkElement eastIndicator;

        private FrameworkElement northIndicator;

        private FrameworkElement southIndicator;

        private FrameworkElement westIndicator;

        #endregion Private Fields

        #region Public Fields

        /// <summary>
        /// Identifies the <see cref="CancelVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelVisibilityProperty = DependencyProperty.Register("CancelVisibility", typeof(Visibility), typeof(FlyoutItem), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Identifies the <see cref="CornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(FlyoutItem), new PropertyMetadata(new CornerRadius(0)));

        /// <summary>
        /// Identifies the <see cref="EastIndicatorVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EastIndicatorVisibilityProperty = EastIndicatorVisibilityPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="FocusColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusColorProperty = DependencyProperty.Register("FocusColor", typeof(Brush), typeof(FlyoutItem));

        /// <summary>
        /// Identifies the <see cref="HighlightBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HighlightBorderBrushProperty = DependencyProperty.Register("HighlightBorderBrush", typeof(Brush), typeof(FlyoutItem));

        /// <summary>
        /// Identifies the <see cref="HighlightBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HighlightBorderThicknessProperty = DependencyProperty.Register("HighlightBorderThickness", typeof(Thickness), typeof(FlyoutItem), new PropertyMetadata(new Thickness(0)));

        /// <summary>
        /// Identifies the <see cref="HighlightCornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HighlightCornerRadiusProperty = DependencyProperty.Register("HighlightCornerRadius", typeof(CornerRadius), typeof(FlyoutItem), new PropertyMetadata(new CornerRadius(0)));

        /// <summary>
        /// Identifies the <see cref="Icon"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(object), typeof(FlyoutItem), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IsLoadedAferUnloadedAndIsOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsLoadedAferUnloadedAndIsOpenProperty = IsLoadedAferUnloadedAndIsOpenPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsOpenForAnimation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsOpenForAnimationProperty = IsOpenForAnimationPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="NorthIndicatorVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NorthIndicatorVisibilityProperty = NorthIndicatorVisibilityPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="SouthIndicatorVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SouthIndicatorVisibilityProperty = SouthIndicatorVisibilityPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(FlyoutItem), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="WestIndicatorVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WestIndicatorVisibilityProperty = WestIndicatorVisibilityPropertyKey.DependencyProperty;

        /// <summary>
        /// Category text shared by the Category attributes below, so the designer property grid
        /// lists these properties under one heading.
        /// </summary>
        internal const string ProperyCategory = "FABRIKAM FlyoutItem Properties";

        #endregion Public Fields

        #region Public Constructors

        /// <summary>
        /// Initializes static members of the <see cref="FlyoutItem"/> class.
        /// </summary>
        static FlyoutItem()
        {
            // Makes implicit style lookup use the FlyoutItem type as key, so the default style for
            // this type is found instead of the ContentControl one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FlyoutItem), new FrameworkPropertyMetadata(typeof(FlyoutItem)));
            // Class command bindings are registered once per type, not per instance, so each
            // FlyoutItem takes part in routing of the Flyout's commands without adding bindings in
            // its constructor.
            CommandManager.RegisterClassCommandBinding(typeof(FlyoutItem), new CommandBinding(Flyout.OkCommand, OnOkExecuted));
            // Binds CancelCommand at class level. The handler is static, so it can reach the item
            // only through the sender argument.
            CommandManager.RegisterClassCommandBinding(typeof(FlyoutItem), new CommandBinding(Flyout.CancelCommand, OnCancelExecuted));
            // Binds CloseCommand at class level, in the same way as the Ok and Cancel bindings
            // above.
            CommandManager.RegisterClassCommandBinding(typeof(FlyoutItem), new CommandBinding(Flyout.CloseCommand, OnCloseExecuted));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlyoutItem"/> class.
        /// </summary>
        public FlyoutItem()
        {
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets the visibility of the CancelButton.
        /// </summary>
        public Visibility CancelVisibility
        {
            // Backed by a normal read-write dependency property with a default of Visible, so any
            // caller or binding may change it.
            get { return (Visibility)this.GetValue(CancelVisibilityProperty); }
            set { this.SetValue(CancelVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the CornerRadius.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the CornerRadius.")]
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)this.GetValue(CornerRadiusProperty); }
            set { this.SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the East indicator.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the visibility of the East indicator.")]
        public Visibility EastIndicatorVisibility
        {
            // The getter reads through the public identifier. The setter must use the private key,
            // because calling SetValue with a read-only identifier throws
            // InvalidOperationException.
            get { return (Visibility)this.GetValue(EastIndicatorVisibilityProperty); }
            protected internal set { this.SetValue(EastIndicatorVisibilityPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the color of the focus border.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the color of the focus border.")]
        public Brush FocusColor
        {
            // FocusColorProperty was registered without metadata, so this returns null until a
            // style, binding or caller supplies a brush.
            get { return (Brush)this.GetValue(FocusColorProperty); }
            set { this.SetValue(FocusColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the HighlightBorderBrushProperty.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the HighlightBorderBrushProperty.")]
        public Brush HighlightBorderBrush
        {
            // Like FocusColor, this has no registered default and reads null until set.
            get { return (Brush)this.GetValue(HighlightBorderBrushProperty); }
            set { this.SetValue(HighlightBorderBrushProperty, value); }
        }

        /// <summary>
        ///  Gets or sets the HighlightBorderThickness.
        /// </summary>
        [Category(ProperyCategory)]
        [Description(" Gets or sets the HighlightBorderThickness.")]
        public Thickness HighlightBorderThickness
        {
            // Defaults to a zero Thickness, so no highlight border is drawn unless a style sets
            // one.
            get { return (Thickness)this.GetValue(HighlightBorderThicknessProperty); }
            set { this.SetValue(HighlightBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the HightligtCornerRadius.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the HightligtCornerRadius.")]
        public CornerRadius HighlightCornerRadius
        {
            get { return (CornerRadius)this.GetValue(HighlightCornerRadiusProperty); }
            set { this.SetValue(HighlightCornerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets a icon.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets a icon.")]
        public object Icon
        {
            // Typed as object so the icon can be any content the template presents, such as an
            // element, an image source or text. The default is null.
            get { return this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is loaded afer unloaded and is open.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets a value indicating whether is loaded afer unloaded and is open.")]
        public bool IsLoadedAferUnloadedAndIsOpen
        {
            // Read-only to outside code; only derived or same-assembly code can change it, and
            // only through the private key.
            get { return (bool)this.GetValue(IsLoadedAferUnloadedAndIsOpenProperty); }
            protected internal set { this.SetValue(IsLoadedAferUnloadedAndIsOpenPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is open for animation.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets a value indicating whether is open for animation.")]
        public bool IsOpenForAnimation
        {
            // Read-only to outside code. Setting it goes through IsOpenForAnimationPropertyKey, so
            // the template can react to it without any external caller flipping it.
            get { return (bool)this.GetValue(IsOpenForAnimationProperty); }
            protected internal set { this.SetValue(IsOpenForAnimationPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the north indicator.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the visibility of the north indicator.")]
        public Visibility NorthIndicatorVisibility
        {
            get { return (Visibility)this.GetValue(NorthIndicatorVisibilityProperty); }
            // Setting this after the template is applied does not update the cached part from this
            // class, because the property has no change callback and OnApplyTemplate is the only
            // place the value is copied.
            protected internal set { this.SetValue(NorthIndicatorVisibilityPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the South indicator.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the visibility of the South indicator.")]
        public Visibility SouthIndicatorVisibility
        {
            get { return (Visibility)this.GetValue(SouthIndicatorVisibilityProperty); }
            protected internal set { this.SetValue(SouthIndicatorVisibilityPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a title.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets a title.")]
        public object Title
        {
            // Untyped like Icon, so the title may be a string or any content; the default is null.
            get { return this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the West indicator.
        /// </summary>
        [Category(ProperyCategory)]
        [Description("Gets or sets the visibility of the West indicator.")]
        public Visibility WestIndicatorVisibility
        {
            get { return (Visibility)this.GetValue(WestIndicatorVisibilityProperty); }
            // Same restriction as the other indicator setters: writes go through
            // WestIndicatorVisibilityPropertyKey.
            protected internal set { this.SetValue(WestIndicatorVisibilityPropertyKey, value); }
        }

        /// <summary>
        /// Private setter, so only OnApplyTemplate replaces the cached part. Derived and
        /// same-assembly code can read it but cannot substitute another element.
        /// </summary>
        protected internal FrameworkElement EastIndicator
        {
            get { return this.eastIndicator; }
            private set { this.eastIndicator = value; }
        }

        /// <summary>
        /// Unlike the indicator accessors, both get and set are protected internal, which makes
        /// this the only way the flyout field is populated.
        /// </summary>
        protected internal Flyout Flyout
        {
            get { return this.flyout; }
            set { this.flyout = value; }
        }

        protected internal FrameworkElement NorthIndicator
        {
            get { return this.northIndicator; }
            private set { this.northIndicator = value; }
        }

        protected internal FrameworkElement SouthIndicator
        {
            get { return this.southIndicator; }
            private set { this.southIndicator = value; }
        }

        protected internal FrameworkElement WestIndicator
        {
            get { return this.westIndicator; }
            private set { this.westIndicator = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Called when the control template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Looks up each part by the name declared in the TemplatePart attributes. The as-cast
            // yields null when the part is absent or is not a FrameworkElement, so templates may
            // leave any indicator out.
            this.NorthIndicator = this.GetTemplateChild("PART_NorthIndicator") as FrameworkElement;
            this.EastIndicator = this.GetTemplateChild("PART_EastIndicator") as FrameworkElement;
            this.SouthIndicator = this.GetTemplateChild("PART_SouthIndicator") as FrameworkElement;
            this.WestIndicator = this.GetTemplateChild("PART_WestIndicator") as FrameworkElement;

            // Each null check lets a template that lacks a part still apply. Only parts that exist
            // get their Visibility copied from the matching read-only property; for example, with
            // the defaults, all four found parts become Visible.
            if (this.NorthIndicator != null) {
                this.NorthIndicator.Visibility = this.NorthIndicatorVisibility;
            }

            if (this.EastIndicator != null) {
                this.EastIndicator.Visibility = this.EastIndicatorVisibility;
            }

            if (this.SouthIndicator != null) {
                this.SouthIndicator.Visibility = this.SouthIndicatorVisibility;
            }

            if (this.WestIndicator != null) {
                this.WestIndicator.Visibility = this.WestIndicatorVisibility;
            }

            // The base call comes after the parts are cached and seeded. The copy is one-off for
            // each template application, not a binding.
            base.OnApplyTemplate();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Static Executed handler bound to Flyout.CancelCommand in the static constructor. The
        /// sender is the FlyoutItem whose class binding was reached while the command was routed.
        /// </summary>
        private static void OnCancelExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Static Executed handler for Flyout.CloseCommand, reached in the same way through the
        /// class-level binding.
        /// </summary>
        private static void OnCloseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Static Executed handler for Flyout.OkCommand, registered first among the three bindings
        /// in the static constructor.
        /// </summary>
        private static void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        #endregion Private Methods
    }
}
