/*
 * Provides a text grid column: a TextBlock from the base class for display and a plain TextBox for
 * editing, both using HorizontalContentAlignment. The editor binds Text with DataMemberBinding and
 * applies MaxLength. When InvalidCharacters is set, the editor also gets a behaviour built from a
 * regex character class. On commit, UpdateSourceWithEditorValue pushes the editor text to the
 * source before the base logic runs. Display uses DataMemberBinding's own converter when it has
 * one, and a shared LabelTextConverter otherwise.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    using Alrinor.Sprout.Windows.Controls.Behaviors;
    using Alrinor.Sprout.Windows.Controls.Converters;
    using Alrinor.Sprout.Windows.Controls.Converter;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Interactivity;
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.Controls.GridView;

    public sealed class TextBoxColumn : ConverterBaseColumn
    {
        /// <summary>
        /// Registered without default metadata, so the default is 0, which TextBox treats as no
        /// length limit.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(int), typeof(TextBoxColumn));

        private static readonly IValueConverter Converter = new LabelTextConverter();

        /// <summary>
        /// A plain property whose default is Left, the zero value of HorizontalAlignment.
        /// </summary>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get;
            set;
        }

        /// <summary>
        /// Each character in this string becomes a member of a regex character class; null or empty
        /// attaches no behaviour.
        /// </summary>
        public string InvalidCharacters
        {
            get;
            set;
        }

        public int MaxLength
        {
            get
            {
                return (int)GetValue(MaxLengthProperty);
            }

            set
            {
                this.SetValue(MaxLengthProperty, value);
            }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            var val = new TextBox
            {
                HorizontalContentAlignment = this.HorizontalContentAlignment,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                MaxLength = this.MaxLength
            };

            val.SetBinding(TextBox.TextProperty, this.DataMemberBinding);

            if (!string.IsNullOrEmpty(this.InvalidCharacters))
            {
                Interaction.GetBehaviors(val).Add(new GenericIgnoreInvalidCharsBehavior(this.InvalidCharacters));
            }

            return val.WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            return this.CreateTextBlock(cell, dataItem, this.HorizontalContentAlignment, true);
        }

        /// <inheritdoc />
        public override IList<string> UpdateSourceWithEditorValue(GridViewCell gridViewCell)
        {
            if (gridViewCell.Content is GridViewEditorPresenter presenter)
            {
                // Finds the TextBox either as the presenter's content or as the first TextBox
                // inside a panel, such as the grid the editor is wrapped in.
                var textBox = presenter.Content as TextBox ?? (presenter.Content as Panel)?.Children.OfType<TextBox>().FirstOrDefault();
                if (textBox != null)
                {
                    var bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);

                    // Only an active binding that has a data item is pushed; otherwise the base
                    // implementation handles the cell alone.
                    if (bindingExpression?.DataItem != null &&
                        bindingExpression.Status == BindingStatus.Active &&
                        bindingExpression.ParentBinding != null)
                    {
                        // TextBox.Text updates its source on lost focus by default, so text typed
                        // into the editor may not have reached the item when the commit runs.
                        bindingExpression.UpdateSource();
                    }
                }
            }

            return base.UpdateSourceWithEditorValue(gridViewCell);
        }

        protected override IValueConverter GetValueConverter()
        {
            var dataMemberBinding = this.DataMemberBinding;
            // A converter set on DataMemberBinding takes precedence over the shared
            // LabelTextConverter.
            return dataMemberBinding?.Converter ?? Converter;
        }

        private sealed class GenericIgnoreInvalidCharsBehavior : IgnoreInvalidCharsBehavior
        {
            public GenericIgnoreInvalidCharsBehavior(string match)
            {
                // Regex.Escape leaves ']' and '-' unescaped, and inside brackets they would close
                // the class or form a range, so both are escaped by hand. For example, "a-]" gives
                // the pattern "[a\-\]]".
                this.Regex = new Regex(@"[" + Regex.Escape(match).Replace("]", @"\]").Replace("-", @"\-") + "]");
            }

            protected override Regex Regex { get; }
        }
    }
}
