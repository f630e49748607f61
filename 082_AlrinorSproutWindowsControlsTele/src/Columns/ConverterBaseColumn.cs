/*
 * Serves as the abstract base for the custom columns. It lets subclasses supply a value converter
 * and parameter, attaches them to the data-member binding, and offers helpers for text cells,
 * filter editors and Caliburn message attachment. The Telerik base keeps its data-member binding
 * and a use-binding switch in private fields, so static delegates are built once over those fields
 * by reflection. The constructor switches the flag on, and MemberPath writes the binding field
 * directly while it is still empty. Clipboard copying skips hidden columns. GetConvertedValue
 * converts only when both converter and parameter are non-null.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Controls.Behaviors;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Message = Caliburn.Micro.Message;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public abstract class ConverterBaseColumn : GridViewBoundColumnBase
    {
        /// <summary>
        /// Reads GridViewBoundColumnBase's private dataMemberBinding field. Built once for the type
        /// and shared by all instances.
        /// </summary>
        private static readonly Func<object, object> DataMemberBindingGetter = (Func<object, object>)DelegateFactory.CreateGetter(
                                                                                                            typeof(GridViewBoundColumnBase).GetField("dataMemberBinding", BindingFlags.NonPublic | BindingFlags.Instance)
            );
        private static readonly Action<object, object> DataMemberBindingSetter = (Action<object, object>)DelegateFactory.CreateSetter(
                                                                                                              typeof(GridViewBoundColumnBase).GetField("dataMemberBinding", BindingFlags.NonPublic | BindingFlags.Instance)
            );
        /// <summary>
        /// Writes the base class's private shouldUseBinding field.
        /// </summary>
        private static readonly Action<object, object> ShouldUseBindingSetter = (Action<object, object>)DelegateFactory.CreateSetter(
                                                                                                             typeof(GridViewBoundColumnBase).GetField("shouldUseBinding", BindingFlags.NonPublic | BindingFlags.Instance)
            );


        protected ConverterBaseColumn()
        {
            // Runs for every derived column before any of its own constructor code.
            ShouldUseBindingSetter(this, true);
        }

        /// <summary>
        /// Caliburn message text. A null or empty value means SetAttach does nothing.
        /// </summary>
        public string Attach { get; set; }

        /// <summary>
        /// The getter returns null when no binding exists. The setter always builds a new OneWay
        /// binding with the subclass converter, parameter and NaN fallback text.
        /// </summary>
        public PropertyPath MemberPath
        {
            get => DataMemberBinding?.Path;
            set
            {
                var dataMemberBinding = new Binding
                {
                    Path = value,
                    Mode = BindingMode.OneWay,
                    Converter = GetValueConverter(),
                    ConverterParameter = GetValueConverterParameter(),
                    FallbackValue = Settings.Instance.NaNText
                };
                // When the private field is still empty, the binding is stored directly, bypassing
                // the public DataMemberBinding setter; every later assignment goes through that
                // setter.
                if (DataMemberBindingGetter(this) == null)
                    DataMemberBindingSetter(this, dataMemberBinding);
                else
                    DataMemberBinding = dataMemberBinding;
            }
        }

        /// <summary>
        /// Always true, so text cells are always seeded from GetCellContent before binding.
        /// </summary>
        protected bool HasInitialValue => true;

        /// <summary>
        /// Hidden columns cancel their cell and contribute null to the copied data.
        /// </summary>
        public override object OnCopyingCellClipboardContent(object item, out bool cancelledCell)
        {
            cancelledCell = !IsVisible;
            return cancelledCell ? null : GetCellContent(item);
        }

        /// <summary>
        /// Null stays null. Otherwise the value is converted to DataType with the invariant
        /// culture. For example, with no converter, 3.5 comes back as 3.5 unchanged.
        /// </summary>
        internal object GetConvertedValue(object value)
        {
            if (value == null)
                return null;
            var valueConverter = GetValueConverter();
            var valueConverterParameter = GetValueConverterParameter();
            return valueConverter == null || valueConverterParameter == null ? value : valueConverter.Convert(value, DataType, valueConverterParameter, CultureInfo.InvariantCulture);
        }

        protected TextBlock CreateTextBlock(GridViewCell cell, object dataItem, HorizontalAlignment alignment, bool reuseContent = true)
        {
            TextBlock textBlock;
            // Reuse path: an existing TextBlock in the cell is realigned and updated instead of
            // being replaced.
            if (reuseContent)
            {
                textBlock = cell.Content as TextBlock;
                if (textBlock != null)
                {
                    textBlock.HorizontalAlignment = alignment;
                    var content1 = GetCellContent(dataItem);
                    // The != on two objects compares references, so equal values held in different
                    // objects still count as a change and trigger an update and rebind.
                    if (textBlock.GetValue(TextBlock.TextProperty) != content1)
                    {
                        if (content1 == null)
                            textBlock.ClearValue(TextBlock.TextProperty);
                        else
                            textBlock.SetValue(TextBlock.TextProperty, content1);
                        // The binding is reattached after the direct value write.
                        textBlock.SetBinding(TextBlock.TextProperty, DataMemberBinding);
                    }
                    return textBlock;
                }
            }
            // Fresh block: the initial value is set first, then the binding is attached, so the
            // text is visible immediately.
            textBlock = new TextBlock { HorizontalAlignment = alignment };
            if (HasInitialValue)
            {
                textBlock.SetValue(TextBlock.TextProperty, GetCellContent(dataItem));
                cell.HasInitialValue = HasInitialValue;
            }
            textBlock.SetBinding(TextBlock.TextProperty, DataMemberBinding);
            return textBlock;
        }

        /// <summary>
        /// Builds a TextBox bound two-way to the filter's Value through the given converter.
        /// Conversion exceptions become validation errors. The text is committed on Enter and fully
        /// selected on focus.
        /// </summary>
        protected virtual FrameworkElement CreateFieldFilterEditor(IValueConverter converter, object converterParameter, CultureInfo converterCulture)
        {
            var textBox = new TextBox();
            var binding = new Binding("Value")
            {
                ValidatesOnExceptions = true,
                Mode = BindingMode.TwoWay,
                FallbackValue = null,
                Converter = converter,
                ConverterParameter = converterParameter,
                ConverterCulture = converterCulture
            };
            textBox.SetBinding(TextBox.TextProperty, binding);
            TextBoxBehavior.SetUpdateTextOnEnter(textBox, true);
            TextBoxBehavior.SetSelectAllTextOnFocus(textBox, true);
            return textBox;
        }

        /// <summary>
        /// Defaults to no converter, which leaves the data-member binding untouched in
        /// OnDataMemberBindingChanged and makes GetConvertedValue return values as they are.
        /// </summary>
        protected virtual IValueConverter GetValueConverter()
        {
            return null;
        }

        protected virtual object GetValueConverterParameter()
        {
            return null;
        }

        protected override void OnDataMemberBindingChanged()
        {
            var dataMemberBinding = DataMemberBinding;
            // The subclass converter is filled in only when the binding has none of its own, so a
            // converter set explicitly on the binding wins.
            if (GetValueConverter() != null && dataMemberBinding.Converter == null)
            {
                dataMemberBinding.Converter = GetValueConverter();
                dataMemberBinding.ConverterParameter = GetValueConverterParameter();
                dataMemberBinding.FallbackValue = Settings.Instance.NaNText;
            }
            base.OnDataMemberBindingChanged();
        }
        
        protected void SetAttach(DependencyObject target)
        {
            if (!string.IsNullOrEmpty(Attach))
                Message.SetAttach(target, Attach);
        }
    }
}
