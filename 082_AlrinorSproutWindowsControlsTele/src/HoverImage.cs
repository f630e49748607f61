namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    using global::Telerik.Windows.Controls;

    /// <summary>
    /// Attached property that swaps the small image of a ribbon button while the mouse hovers over it.
    /// </summary>
    public static class HoverImage
    {
        // SmallImageProperty of attached property declaration
        public static readonly DependencyProperty SmallImageProperty = DependencyProperty.RegisterAttached(
            "SmallImage", 
            typeof(ImageSource), 
            typeof(HoverImage), 
            new PropertyMetadata(default(ImageSource), OnHoverImageChanged));

        /// <summary>
        /// The private attached slot holds one enforcer per button, so handlers are registered only
        /// once however often SmallImage is set.
        /// </summary>
        private static readonly DependencyProperty EnforcerProperty = DependencyProperty.RegisterAttached(
            "Enforcer", 
            typeof(HoverImageEnforcer), 
            typeof(HoverImage), 
            new PropertyMetadata(default(HoverImageEnforcer)));

        // Getter and Setter declaration

        /// <summary>
        /// Gets the small hover image.
        /// </summary>
        /// <param name="element">The button.</param>
        /// <returns>The small hover image.</returns>
        public static ImageSource GetSmallImage(RadRibbonButton element)
        {
            return (ImageSource)element.GetValue(SmallImageProperty);
        }

        /// <summary>
        /// Sets the small hover image.
        /// </summary>
        /// <param name="element">The button.</param>
        /// <param name="value">The small hover image.</param>
        public static void SetSmallImage(RadRibbonButton element, ImageSource value)
        {
            element.SetValue(SmallImageProperty, value);
        }

        /// <summary>
        /// Called when the small hover image changed.
        /// </summary>
        /// <param name="d">The button.</param>
        /// <param name="e">The event data.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1652:EnableXmlDocumentationOutput", Justification = "Compiler error since StyleCop 6.1.0")]
        [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1513:ClosingCurlyBracketMustBeFollowedByBlankLine", Justification = "Code block after if statement")]
        private static void OnHoverImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws if the attached property is set on anything other than a
            // RadRibbonButton.
            var button = (RadRibbonButton)d;
            var newValue = e.NewValue as ImageSource;

            // consume null new value
            if (newValue != null)
            {
                // A null new value is ignored, so clearing the hover image leaves the last one in
                // place.
                var enforcer = (HoverImageEnforcer)button.GetValue(EnforcerProperty);
                if (enforcer == null)
                {
                    // The button's current SmallImage is captured as the image to restore when the
                    // mouse leaves.
                    enforcer = new HoverImageEnforcer(
                        button,
                        button.SmallImage,
                        newValue);

                    // save the enforcer on the button
                    button.SetValue(EnforcerProperty, enforcer);
                }
                else
                {
                    // overwrite source small Image for new value of HoverImage
                    enforcer.SmallHoverImage = newValue;
                }
            }
        }

        /// <summary>
        /// Switches the small image of a button on mouse enter and leave.
        /// </summary>
        private class HoverImageEnforcer
        {
            private ImageSource smallImage;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="button">The button.</param>
            /// <param name="smallImage">The small image.</param>
            /// <param name="smallHoverImage">The small hover image.</param>
            [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1652:EnableXmlDocumentationOutput", Justification = "Compiler error since StyleCop 6.1.0")]
            public HoverImageEnforcer(RadRibbonButton button, ImageSource smallImage, ImageSource smallHoverImage)
            {
                this.smallImage = smallImage;

                // Kept in a public property so a later change to the attached value can replace
                // the hover image without registering handlers again.
                this.SmallHoverImage = smallHoverImage;

                // check if button is loaded
                if (button.IsLoaded)
                {
                    // register hover event
                    this.RegisterEvents(button);
                }
                else
                {
                    // register button loaded event
                    button.Loaded += this.OnButtonLoaded;
                }
            }

            public ImageSource SmallHoverImage { get; set; }

            private void OnButtonLoaded(object sender, RoutedEventArgs e)
            {
                var button = sender as RadRibbonButton;
                if (button == null)
                {
                    return;
                }

                // smallImage should belong to radButton
                this.smallImage = button.SmallImage;

                // Loaded can fire again after an unload; the handler is removed so events are not
                // subscribed twice.
                this.RegisterEvents(sender as RadRibbonButton);

                // unregister button loaded event
                button.Loaded -= this.OnButtonLoaded;
            }

            private void OnMouseEnter(object sender, MouseEventArgs e)
            {
                // set small small hover image
                var button = sender as RadRibbonButton;
                if (button == null)
                {
                    return;
                }

                button.SmallImage = this.SmallHoverImage;
            }

            private void OnMouseLeave(object sender, MouseEventArgs e)
            {
                // recover image when mouse leave
                var button = sender as RadRibbonButton;
                if (button == null)
                {
                    return;
                }

                // The restore image is the one captured when the enforcer was created or the
                // button loaded, so a SmallImage change made later is overwritten when the mouse
                // leaves.
                button.SmallImage = this.smallImage;
            }

            /// <summary>
            /// Registers the mouse events.
            /// </summary>
            /// <param name="button">
            /// The button.
            /// </param>
            [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "Checked")]
            private void RegisterEvents(RadRibbonButton button)
            {
                if (button == null)
                {
                    return;
                }

                button.MouseEnter += this.OnMouseEnter;
                button.MouseLeave += this.OnMouseLeave;
            }
        }
    }
}
