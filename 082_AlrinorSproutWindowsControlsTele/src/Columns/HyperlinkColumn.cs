/*
 * Defines a read-only grid column that shows the bound value as the text of a Hyperlink control,
 * optionally bound to a command and its parameter. A display cell that already holds a hyperlink
 * is reused and only re-measured; the edit element is the same creation wrapped in a grid. The
 * converter override reports the binding's own converter, so the base class never substitutes one.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class HyperlinkColumn : ConverterBaseColumn
    {
        private Binding _commandBinding;
        private Binding _commandParameterBinding;

        public Binding CommandBinding
        {
            get => _commandBinding;
            set
            {
                // Setting the same binding again raises no notification. Bindings apply only to
                // hyperlinks created afterwards.
                if (Equals(_commandBinding, value))
                    return;
                _commandBinding = value;
                OnPropertyChanged(nameof(CommandBinding));
            }
        }

        public Binding CommandParameterBinding
        {
            get => _commandParameterBinding;
            set
            {
                if (Equals(_commandParameterBinding, value))
                    return;
                _commandParameterBinding = value;
                OnPropertyChanged(nameof(CommandParameterBinding));
            }
        }

        /// <summary>
        /// Always read-only; assignments are ignored.
        /// </summary>
        public override bool IsReadOnly
        {
            get => true;
            set { }
        }

        public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
        {
            return CreateCellElement(cell, dataItem).WrapWithGrid();
        }

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            // A reused hyperlink keeps the bindings from its first creation and is only
            // re-measured.
            var element = cell.Content as Hyperlink;
            if (element == null)
            {
                element = new Hyperlink();
                element.SetBinding(Hyperlink.TextProperty, DataMemberBinding);
                if (CommandBinding != null)
                    element.SetBinding(ButtonBase.CommandProperty, CommandBinding);
                if (CommandParameterBinding != null)
                    element.SetBinding(ButtonBase.CommandParameterProperty, CommandParameterBinding);
                SetAttach(element);
            }
            else
                element.InvalidateMeasure();

            return element;
        }

        /// <summary>
        /// Returns whatever converter the current binding already has. As a result,
        /// OnDataMemberBindingChanged never replaces a converter, and a MemberPath assignment
        /// carries the previous binding's converter into the new binding.
        /// </summary>
        protected override IValueConverter GetValueConverter()
        {
            return DataMemberBinding?.Converter;
        }
    }
}
