namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    using Alrinor.Sprout.Windows.Controls.Converters;
    using Alrinor.Sprout.Windows.Controls.Telerik.Commands;
    using Alrinor.Sprout.Windows.Controls.Telerik.Properties;

    using global::Telerik.Windows.Controls;

    using NLog;

    /// <summary>
    ///     The compact path control. Shows a shortened path in a text box and copies the full path.
    /// </summary>
    public class CompactPathTextBox : CompactPathBase
    {
        /// <summary>
        /// Defaults to true, so the shortened path cannot be edited unless a consumer opts in.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly",
            typeof(bool),
            typeof(CompactPathTextBox),
            new PropertyMetadata(true));

        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// dynamic resource provider for image's Source
        /// </summary>
        private static DynamicResourceProvider dynamicResourceProvider;

        /// <summary>
        ///     The rad context menu.
        /// </summary>
        private RadContextMenu radContextMenu;

        /// <summary>
        ///     The text box.
        /// </summary>
        private TextBox textBox;

        /// <summary>
        ///     The type constructor; sets the default style key of the control to the current type.
        /// </summary>
        static CompactPathTextBox()
        {
            // Points the default style lookup at this type so the theme's template, which has to
            // contain PART_TextBox, is applied instead of the base class template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CompactPathTextBox), new FrameworkPropertyMetadata(typeof(CompactPathTextBox)));
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Text is readonly.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (bool)this.GetValue(IsReadOnlyProperty);
            }

            set
            {
                this.SetValue(IsReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// Called when the template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Without a PART_TextBox the control stays inert: no handlers are attached and
            // width-based shortening gets NaN from GetActualWidth.
            this.textBox = this.GetTemplateChild("PART_TextBox") as TextBox;

            if (this.textBox == null)
            {
                return;
            }

            // Every resize recomputes the shortened text, because how much of the path fits
            // depends on the box's current width.
            this.textBox.SizeChanged += this.OnTextBoxSizeChanged;
            this.textBox.PreviewKeyDown += this.OnTextBoxPreviewKeyDown;
            this.textBox.PreviewMouseRightButtonDown += this.OnTextBoxPreviewMouseRightButtonDown;

            // will be set in OnTextBoxPreviewMouseRightButtonDown() when context menu is created
            // to guarantee correct translations
            this.textBox.ContextMenu = null;

            // Runs once the template parts exist, because measuring needs the text box's font and
            // width.
            this.UpdateCompactPath(this.Text);
        }
        
        /// <summary>
        ///     Creates a formatted text.
        /// </summary>
        /// <returns>The formatted text</returns>
        protected override FormattedText CreateFormattedText()
        {
            // Measures the full Text with the text box's own font and the current DPI, so the
            // width compared against GetActualWidth matches what is actually rendered.
            return new FormattedText(
                this.Text,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(this.textBox.FontFamily, this.textBox.FontStyle, this.textBox.FontWeight, this.textBox.FontStretch),
                this.textBox.FontSize,
                Brushes.Black,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }

        /// <summary>
        ///     The get actual width.
        /// </summary>
        /// <returns>The actual width of path TextBlock/TextBox</returns>
        protected override double GetActualWidth()
        {
            if (this.textBox == null)
            {
                return double.NaN;
            }

            // Padding is subtracted because it cannot hold text; for example a 200-wide box with 4
            // padding on each side leaves 192 for the path.
            return this.textBox.ActualWidth - (this.textBox.Padding.Left + this.textBox.Padding.Right);
        }

        /// <summary>
        ///     Called on control's template preview key down event to clear selection
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The event data.
        /// </param>
        private void OnTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.textBox == null)
            {
                return;
            }

            // keep copy path but change copied text to full path
            if (e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                // to keep copy path when select part of path and ctrl+c
                if (this.textBox.SelectionLength != this.textBox.Text.Length)
                {
                    // A partial selection falls through to the text box's normal copy, so only the
                    // selected characters of the shortened text are copied.
                    return;
                }

                try
                {
                    // The full path is read from the ToolTip, so this relies on the ToolTip
                    // holding the unshortened path.
                    Clipboard.SetData(DataFormats.Text, this.textBox.ToolTip);
                }
                catch (Exception exception)
                {
                    // Clipboard access can throw when another process holds it open; the failure
                    // is only logged and the key is still marked handled.
                    Log.Warn(exception, "Copy path to clipboard failed");
                }

                // to guarantee the right ctrl+c will not be triggered after this
                e.Handled = true;
            }
        }

        /// <summary>
        /// Called on control's template preview mouse right button down event to set context menu.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnTextBoxPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The menu is attached just before the right-click is processed, so it exists by the
            // time the context menu opens.
            this.SetContextMenu();
        }

        /// <summary>
        /// Called on control's template size changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SizeChangedEventArgs"/> instance containing the event data.</param>
        private void OnTextBoxSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdateCompactPath(this.Text);
        }

        /// <summary>
        ///     Set context menu for control's template. when right click happened.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1652:EnableXmlDocumentationOutput", Justification = "Compiler error since StyleCop 6.1.0")]
        private void SetContextMenu()
        {
            if (this.textBox == null)
            {
                return;
            }

            // clean context menu for control's template when set others
            this.textBox.ContextMenu = null;

            // The menu is built only once per control and reused; its headers come from Resources
            // when it is first created.
            if (this.radContextMenu == null)
            {
                // The provider is static, so every instance's menu creation replaces the one
                // shared provider.
                dynamicResourceProvider = new DynamicResourceProvider();
                this.radContextMenu = new RadContextMenu();

                this.radContextMenu.Items.Add(new RadMenuItem
                {
                    Header = Properties.Resources.UseRadContextMenu_Cut,
                    Icon = new Image
                    {
                        Source =
                            dynamicResourceProvider.Convert(
                                "Cut16",
                                typeof(string),
                                null,
                                CultureInfo.InvariantCulture) as ImageSource,
                        Height = 16,
                        Width = 16
                    },
                    Command = ApplicationCommands.Cut
                });

                // Copy uses its own command on the text box instead of ApplicationCommands.Copy,
                // so the menu can copy differently from the shortened text shown.
                this.radContextMenu.Items.Add(new RadMenuItem
                {
                    Header = Properties.Resources.UseRadContextMenu_Copy,
                    Icon = new Image
                    {
                        Source =
                            dynamicResourceProvider.Convert(
                                "Copy16",
                                typeof(string),
                                null,
                                CultureInfo.InvariantCulture) as ImageSource,
                        Height = 16,
                        Width = 16
                    },
                    Command = new CompactPathCopyCommand(this.textBox)
                });

                this.radContextMenu.Items.Add(new RadMenuItem
                {
                    Header = Properties.Resources.UseRadContextMenu_Paste,
                    Icon = new Image
                    {
                        Source =
                            dynamicResourceProvider.Convert(
                                "Past16",
                                typeof(string),
                                null,
                                CultureInfo.InvariantCulture) as ImageSource,
                        Height = 16,
                        Width = 16
                    },
                    Command = ApplicationCommands.Paste
                });
            }

            // set context menu for control's template
            RadContextMenu.SetContextMenu(this.textBox, this.radContextMenu);
        }
    }
}
