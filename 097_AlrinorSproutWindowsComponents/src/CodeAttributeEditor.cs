namespace Alrinor.Sprout.Windows.Components {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using Alrinor.Sprout.Windows.Controls.Enums;
    using Properties;
    using Telerik.Windows.Controls;
    using Binding = System.Windows.Data.Binding;
    using Selector = System.Windows.Controls.Primitives.Selector;
    using UserControl = System.Windows.Controls.UserControl;
    
    /// <summary>
    ///   Component to display code attribute editor.
    /// </summary>
    public partial class CodeAttributeEditor : UserControl
    {
        /// <summary>
        ///   Indexer special characters.
        /// </summary>
        private static readonly char[] IndexerSpecialCharacters = new[] { '[', ']', '.', ',', '\'', '\"' };

        /// <summary>
        ///   An Integer value converter.
        /// </summary>
        [ValueConversion(typeof (object), typeof (int))]
        private sealed class IntegerValueConverter : IValueConverter
        {
            /// <summary>Converts a value.</summary>
            /// <param name="value">The value produced by the binding source.</param>
            /// <param name="targetType">The type of the binding target property.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>A converted value.</returns>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Boxed ints pass through unchanged, so the numeric control and the stored
                // attribute share the same value.
                if (value is int)
                {
                    return value;
                }

                // A double is truncated toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
                if (value is double)
                {
                    var doubleValue = (double)value;

                    // NaN is the combo box's empty placeholder. It falls through to the string
                    // check and converts to null, which clears the stored value.
                    if (!Double.IsNaN(doubleValue))
                    {
                        return (int)doubleValue;
                    }
                }

                int integerValue;

                var stringValue = value as string;

                // Strings are parsed with the current culture. Any other type, or text that does
                // not parse, becomes null.
                return (stringValue != null) && Int32.TryParse(stringValue, out integerValue) 
                    ? (object)integerValue 
                    : null;
            }

            /// <summary>Converts a value.</summary>
            /// <param name="value">The value that is produced by the binding target.</param>
            /// <param name="targetType">The type to convert to.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>A converted value.</returns>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Both directions share one conversion, so the stored attribute ends up as an int
                // or null whichever side the value comes from.
                return Convert(value, targetType, parameter, culture);
            }
        }

        /// <summary>
        ///   A double value converter.
        /// </summary>
        [ValueConversion(typeof (object), typeof (double))]
        private sealed class DoubleValueConverter : IValueConverter
        {
            /// <summary>Converts a value.</summary>
            /// <param name="value">The value produced by the binding source.</param>
            /// <param name="targetType">The type of the binding target property.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>A converted value.</returns>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // An int is widened to a double, so 3 becomes 3.0. This lets a Real attribute hold
                // values that were stored as integers.
                if (value is int)
                {
                    var intValue = (int)value;

                    return (double)intValue;
                }

                if (value is double)
                {
                    // NaN is returned as is, so the mandatory rule can still see the empty
                    // placeholder and reject it.
                    return value;
                }

                double doubleValue;

                var stringValue = value as string;

                // Strings are parsed with the current culture. A decimal separator that does not
                // match that culture yields null.
                return ((stringValue != null) && Double.TryParse(stringValue, out doubleValue)) ? (object)doubleValue : null;
            }

            /// <summary>Converts a value.</summary>
            /// <param name="value">The value that is produced by the binding target.</param>
            /// <param name="targetType">The type to convert to.</param>
            /// <param name="parameter">The converter parameter to use.</param>
            /// <param name="culture">The culture to use in the converter.</param>
            /// <returns>A converted value.</returns>
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Convert(value, targetType, parameter, culture);
            }
        }

        /// <summary>
        ///   A Mandatory validation rule.
        /// </summary>
        private sealed class MandatoryValidationRule : ValidationRule
        {
            #region Static Fields

            /// <summary>
            ///   Mandatory validation error content.
            /// </summary>
            private static readonly object ErrorContent;
            #endregion

            #region Fields

            /// <summary>
            ///   Code attribute editor.
            /// </summary>
            private readonly object editor;
            #endregion

            #region Constructors and Destructors

            /// <summary>
            ///   Initializes a new instance of the <see cref="MandatoryValidationRule" /> class.
            /// </summary>
            /// <param name = "editor">Code attribute editor.</param>
            public MandatoryValidationRule(CodeAttributeEditor editor)
                : base(ValidationStep.UpdatedValue, true)
            {
                this.editor = editor;
            }

            #endregion

            #region Methods

            /// <summary>When overridden in a derived class, performs validation checks on a value.</summary>
            /// <param name="value">The value from the binding target to check.</param>
            /// <param name="cultureInfo">The culture to use in this rule.</param>
            /// <param name="owner">The binding expression to check.</param>
            /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult" /> object.</returns>
            public override ValidationResult Validate(object value, CultureInfo cultureInfo, BindingExpressionBase owner)
            {
                    // While validation is off, every value passes. This lets a new form show empty
                    // mandatory fields without errors until validation is switched on.
                    if (!((CodeAttributeEditor)this.editor).IsValidationEnabled)
                    {
                        return ValidationResult.ValidResult;
                    }

                    // A null value means nothing is set, including text or selections that the
                    // converters could not turn into a number.
                    if (value == null)
                    {
                        return new ValidationResult(false, ErrorContent);
                    }

                    // NaN is the numeric placeholder of the combo boxes, so choosing it counts as
                    // leaving the field empty.
                    if (value is double)
                    {
                        var doubleValue = (double)value;

                        if (Double.IsNaN(doubleValue))
                        {
                            return new ValidationResult(false, ErrorContent);
                        }
                    }
                    else if (string.Equals(value as string, string.Empty))
                    {
                        return new ValidationResult(false, ErrorContent);
                    }

                    return ValidationResult.ValidResult;
            }

            /// <summary>
            ///   When overridden in a derived class, performs validation checks on a value.
            /// </summary>
            /// <param name="value">The value from the binding target to check.</param>
            /// <param name="cultureInfo">The culture to use in this rule.</param>
            /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult" /> object.</returns>
            public override ValidationResult Validate(object value, CultureInfo cultureInfo)
            {
                // The binding engine calls the three-argument overload, so this one only answers
                // callers that use it directly, and always reports valid.
                return ValidationResult.ValidResult;
            }

            #endregion

            static MandatoryValidationRule()
            {
                // The message is read from resources once per process, so a change of UI culture
                // after first use does not alter it.
                ErrorContent = Properties.Resources.MandatoryValidationRule_ErrorContent_Value_is_mandatory;
            }
        }

        /// <summary>
        ///   Collection of dynamically generated controls indexable by their names.
        /// </summary>
        private readonly Dictionary<string, FrameworkElement> allControls = new Dictionary<string, FrameworkElement>();

        /// <summary>
        ///   Item template for the combo boxes of code attributes of kind "OPEN", parsed from XAML.
        /// </summary>
        private readonly DataTemplate comboBoxItemTemplate;

        /// <summary>Identifies the <see cref="CodeInstance" /> dependency property.</summary>
        public static readonly DependencyProperty CodeInstanceProperty = DependencyProperty.Register("CodeInstance", typeof (Alrinor.Sprout.Dom.Coding.ICodeInstance), typeof (CodeAttributeEditor), new PropertyMetadata(null));

        /// <summary>Identifies the <see cref="Code" /> dependency property.</summary>
        public static readonly DependencyProperty CodeProperty = DependencyProperty.Register("Code", typeof (Alrinor.Sprout.Dom.Coding.ICode), typeof (CodeAttributeEditor), new PropertyMetadata(null));

        /// <summary>Identifies the <see cref="HasErrors" /> dependency property.</summary>
        public static readonly DependencyProperty HasErrorsProperty = DependencyProperty.Register("HasErrors", typeof (bool), typeof (CodeAttributeEditor), new PropertyMetadata(false));

        /// <summary>Identifies the <see cref="IsReadOnly" /> dependency property.</summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof (bool), typeof (CodeAttributeEditor), new PropertyMetadata(false));

        /// <summary>Identifies the <see cref="IsValidationEnabled" /> dependency property.</summary>
        public static readonly DependencyProperty IsValidationEnabledProperty = DependencyProperty.Register("IsValidationEnabled", typeof (bool), typeof (CodeAttributeEditor), new PropertyMetadata(false, OnValidationChanged));

        /// <summary>
        ///   An integer value converter.
        /// </summary>
        private static readonly IValueConverter CardinalValueConverter = new IntegerValueConverter();

        /// <summary>
        ///   A double value converter.
        /// </summary>
        private static readonly IValueConverter RealValueConverter = new DoubleValueConverter();

        /// <summary>
        ///   Gets/sets <see cref="ICode" /> to be displayed and edited.
        /// </summary>
        public Alrinor.Sprout.Dom.Coding.ICode Code
        {
            get
            {
                return (Alrinor.Sprout.Dom.Coding.ICode)GetValue(CodeProperty);
            }

            set
            {
                SetValue(CodeProperty, value);
            }
        }

        /// <summary>
        ///   Gets/sets <see cref="ICodeInstance" /> to be displayed and edited.
        /// </summary>
        public Alrinor.Sprout.Dom.Coding.ICodeInstance CodeInstance
        {
            get
            {
                return (Alrinor.Sprout.Dom.Coding.ICodeInstance)GetValue(CodeInstanceProperty);
            }

            set
            {
                SetValue(CodeInstanceProperty, value);
            }
        }

        /// <summary>
        ///   Gets a value indicating whether there are one or more controls in the infinite tree of descendants that are having an error attached with the <see cref="EnableValidation"/> method.
        /// </summary>
        /// <remarks>
        ///   Is <c>true</c> if there are one or more controls in the infinite tree of descendants that are having an error attached with the <see cref="EnableValidation"/> method; otherwise, is <c>false</c>. This is a dependency property.
        /// </remarks>
        public bool HasErrors
        {
            get
            {
                return (bool)GetValue(HasErrorsProperty);
            }

            set
            {
                SetValue(HasErrorsProperty, value);
            }
        }

        /// <summary>
        ///   Gets/sets a value indicating whether this instance is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }

            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }

        /// <summary>
        ///   Gets/sets a value indicating whether validation of controls is enabled.
        /// </summary>
        public bool IsValidationEnabled
        {
            get
            {
                return (bool)GetValue(IsValidationEnabledProperty);
            }

            set
            {
                SetValue(IsValidationEnabledProperty, value);
            }
        }

        /// <summary>
        ///   Enables range constraints.
        /// </summary>
        /// <param name="unitAwareControl">Unit aware control to bind to.</param>
        /// <param name="codeAttribute">Attribute.</param>
        private static void EnableRangeConstraints(object unitAwareControl, object codeAttribute)
        {
            if (codeAttribute == null)
            {
                return;
            }

            if (unitAwareControl == null)
            {
                return;
            }

            // Integer limits apply only to closed value regions, and only when RangeFrom and
            // RangeTo are boxed ints. A double bound on an Integer attribute is ignored.
            if (((ICodeAttribute)codeAttribute).AttributeType == CodeAttributeType.Int)
            {
                if (((ICodeAttribute)codeAttribute).ValueRegion != CodeAttributeRegion.Closed)
                {
                    return;
                }

                var rawIntegerRangeFrom = ((ICodeAttribute)codeAttribute).RangeFrom;

                if (rawIntegerRangeFrom is int)
                {
                    var rangeFrom = (int)rawIntegerRangeFrom;

                    ((UnitAwareBaseControl)unitAwareControl).MinValue = rangeFrom;
                }

                var rawIntegerRangeTo = ((ICodeAttribute)codeAttribute).RangeTo;

                if (rawIntegerRangeTo is int)
                {
                    var rangeTo = (int)rawIntegerRangeTo;

                    ((UnitAwareBaseControl)unitAwareControl).MaxValue = rangeTo;
                }

                return;
            }

            // Non-integer attributes take their limits whenever the bounds are boxed doubles,
            // whatever their value region. A missing bound leaves that side of the range
            // unchanged.
            var rawRangeFrom = ((ICodeAttribute)codeAttribute).RangeFrom;

            if (rawRangeFrom is double)
            {
                var rangeFrom = (double)rawRangeFrom;

                ((UnitAwareBaseControl)unitAwareControl).MinValue = rangeFrom;
            }

            var rawRangeTo = ((ICodeAttribute)codeAttribute).RangeTo;

            if (rawRangeTo is double)
            {
                var rangeTo = (double)rawRangeTo;

                ((UnitAwareBaseControl)unitAwareControl).MaxValue = rangeTo;
            }
        }

        /// <summary>
        ///   Converts property name marked as index to correct binding property path.
        /// </summary>
        /// <param name = "path">Property path to be converted.</param>
        /// <returns>Converted property path.</returns>
        private static string EscapePropertyIndexerPath(object path)
        {
            // Each special character gets a '^' put in front of it. For example, "a.b" becomes
            // "a^.b" and "x,y" becomes "x^,y". Other characters are copied as they are.
            var builder
            = new System.Text.StringBuilder();

            // The path must be a string. Any other type throws an InvalidCastException here.
            var pathString = (string)path;

            for (var i = 0; i < pathString.Length; i++)
            {
                var c = pathString[i];

                if (IndexerSpecialCharacters.Contains(c))
                {
                    builder.Append("^" + c);

                    continue;
                }

                builder.Append(c);
            }

            var result = builder.ToString();

            return result;
        }

        /// <summary>
        ///   Handles the validation changes.
        /// </summary>
        private static void OnValidationChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((CodeAttributeEditor)d).EnableValidation();
        }

        /// <summary>
        ///   Creates a combo box item.
        /// </summary>
        /// <param name="codeAttribute">Code attribute.</param>
        /// <returns>UI component. </returns>
        private FrameworkElement CreateComboBoxItem(ICodeAttribute codeAttribute)
        {
            var codeInstance = CodeInstance;

            // The name is escaped before it goes inside the indexer, so names with '.', ',',
            // quotes or brackets still address a single dictionary key.
            var itemSource = EscapePropertyIndexerPath(codeAttribute.Name);

            var binding = new Binding("Attributes[" + itemSource + "]")
                              {
                                  Source = codeInstance, 
                                  Mode = BindingMode.TwoWay, 
                                  UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, 
                                  NotifyOnValidationError = true
                              };

            var comboBox = new RadComboBox
                               {
                                   MinWidth = 150, 
                                   IsReadOnly = IsReadOnly
                               };

            object item;

            // The placeholder item stands for "no value": NaN for numbers and an empty string for
            // text. The mandatory rule treats both as missing.
            switch (codeAttribute.AttributeType)
            {
                case CodeAttributeType.Real:
                    {
                        item = double.NaN;

                        binding.Converter = RealValueConverter;
                        break;
                    }
                case CodeAttributeType.Int:
                    {
                        item = double.NaN;

                        binding.Converter = CardinalValueConverter;
                        break;
                    }
                default:
                    {
                        item = string.Empty;

                        break;
                    }
            }

            if (codeAttribute.Choicelist != null)
            {
                foreach (var choice in codeAttribute.Choicelist)
                {
                    comboBox.Items.Add(choice);
                }

                // Only optional attributes get the placeholder as a choice, so the user can clear
                // them. Mandatory attributes can only take a listed choice.
                if (codeAttribute.AttributeKind == CodeAttributeKind.Normal)
                {
                    comboBox.Items.Add(item);
                }
            }

            if (codeAttribute.AttributeKind == CodeAttributeKind.Mandatory)
            {
                binding.ValidationRules.Add(new MandatoryValidationRule(this));
            }

            // The binding is attached before any selection is made. Selecting an item below
            // therefore writes it back into the code instance through the two-way binding.
            comboBox.SetBinding(Selector.SelectedValueProperty, binding);
            comboBox.ItemTemplate = comboBoxItemTemplate;

            Validation.AddErrorHandler(comboBox, HandleValidationError);

            // A stored value that is not defined falls back to the attribute's default. If neither
            // is defined, the placeholder is selected.
            var rawAttributeValue = codeInstance.Attributes[codeAttribute.Name];

            if (!Alrinor.Sprout.Dom.Coding.CodeInstance.IsAttributeValueDefined(rawAttributeValue))
            {
                rawAttributeValue = codeAttribute.DefaultValue;
            }

            if (!Alrinor.Sprout.Dom.Coding.CodeInstance.IsAttributeValueDefined(rawAttributeValue))
            {
                comboBox.SelectedItem = item;

                return comboBox;
            }

            // Only string attributes are matched here, by their ToString text compared exactly.
            // Numeric attributes rely on SelectedValue from the binding. An unmatched string
            // selects the placeholder.
            if (codeAttribute.AttributeType == CodeAttributeType.String)
            {
                comboBox.SelectedItem = comboBox.Items.OfType<object>()
                    .FirstOrDefault(i => string.Equals(i.ToString(), rawAttributeValue.ToString()))
                                        ?? item;
            }
            
            return comboBox;
        }

        /// <summary>
        ///   Creates a numeric text box item.
        /// </summary>
        /// <param name="codeAttribute">Attribute.</param>
        /// <returns>Numeric text box.</returns>
        private UnitLessTextBox CreateNumericTextBoxItem(ICodeAttribute codeAttribute)
        {
            var element = new UnitLessTextBox { IsReadOnly = IsReadOnly };

            var codeInstance = CodeInstance;

            var itemSource = EscapePropertyIndexerPath(codeAttribute.Name);

            var binding = new Binding("Attributes[" + itemSource + "]")
                              {
                                  Source = codeInstance, 
                                  Mode = BindingMode.TwoWay, 
                                  UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, 
                                  NotifyOnValidationError = true
                              };

            if (codeAttribute.AttributeType == CodeAttributeType.Real)
            {
                element.NumericType = NumericType.Double;
                // Real values show 4 decimals, and all digits while the field has focus. Integers
                // show none.
                element.Precision = 4;
                element.ShowMaxPrecisionOnFocus = true;
            }
            else
            {
                element.NumericType = NumericType.Integer;
                element.Precision = 0;
            }
            
            Validation.AddErrorHandler(element, HandleValidationError);

            // The numeric control reports its own input errors through HasErrorChanged, separately
            // from WPF binding validation, so both sources feed HasErrors.
            element.HasErrorChanged += OnHasErrorsChanged;

            if (codeAttribute.AttributeType == CodeAttributeType.Int)
            {
                binding.Converter = CardinalValueConverter;
            }
            else if (codeAttribute.AttributeType == CodeAttributeType.Real)
            {
                binding.Converter = RealValueConverter;
            }

            if (codeAttribute.AttributeKind == CodeAttributeKind.Mandatory)
            {
                binding.ValidationRules.Add(new MandatoryValidationRule(this));
            }

            // The binding is set last, so its converter and mandatory rule are in place before the
            // first value transfer.
            element.SetBinding(UnitAwareBaseControl.ValueProperty, binding);

            return element;
        }

        /// <summary>
        ///   Create simple text box item to be used for dynamically created text boxes.
        /// </summary>
        /// <param name="attributeName">Attribute name.</param>
        /// <returns>Simple text box.</returns>
        private TextBox CreateSimpleTextBoxItem(string attributeName)
        {
            // MaxLength caps only what is typed. Longer stored values are still shown in full.
            var element = new TextBox { MaxLength = 48, MinWidth = 150, IsReadOnly = IsReadOnly };

            var codeInstance = CodeInstance;

            var itemSource = EscapePropertyIndexerPath(attributeName);

            // Extra attributes carry no validation rule and no error handler, so they never affect
            // HasErrors.
            var binding = new Binding { Source = codeInstance, Path = new PropertyPath("Attributes[" + itemSource + "]"), Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };

            element.SetBinding(TextBox.TextProperty, binding);

            return element;
        }

        /// <summary>
        ///   Creates a simple text box item.
        /// </summary>
        /// <param name="codeAttribute">Code attribute.</param>
        /// <returns>UI component.</returns>
        private TextBox CreateTextBoxItem(ICodeAttribute codeAttribute)
        {
            var element = new TextBox
                              {
                                  MaxLength = 48, 
                                  MinWidth = 150, 
                                  IsReadOnly = IsReadOnly
                              };

            var codeInstance = CodeInstance;
            var itemSource = EscapePropertyIndexerPath(codeAttribute.Name);

            var binding = new Binding("Attributes[" + itemSource + "]")
                              {
                                  Source = codeInstance, 
                                  Mode = BindingMode.TwoWay, 
                                  UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, 
                                  NotifyOnValidationError = true
                              };

            if (codeAttribute.AttributeKind == CodeAttributeKind.Mandatory)
            {
                binding.ValidationRules.Add(new MandatoryValidationRule(this));
            }
            
            element.SetBinding(TextBox.TextProperty, binding);

            Validation.AddErrorHandler(element, HandleValidationError);
            return element;
        }

        /// <summary>
        ///   Enables the validation.
        /// </summary>
        private void EnableValidation()
        {
            // Each control pushes its current value to the source again, so the mandatory rules
            // re-run under the new IsValidationEnabled setting.
            foreach (var kv in allControls)
            {
                var element = kv.Value;

                if (element == null)
                {
                    continue;
                }

                // The checks are ordered to match the three kinds of bound control: numeric value,
                // then text, then combo box selection. Each control takes the first binding found.
                var bindingExpression = element.GetBindingExpression(UnitAwareBaseControl.ValueProperty);

                if (bindingExpression != null)
                {
                    var unitAwareBaseControl = element as UnitAwareBaseControl;

                    // Names are matched ignoring case, as when the controls were built. A missing
                    // attribute leaves the range unchanged.
                    var attribute = Code.Attributes.FirstOrDefault(c => StringComparer.OrdinalIgnoreCase.Equals(c.Name, kv.Key));

                    // Limits are applied before UpdateSource, so the value is checked against the
                    // current range.
                    EnableRangeConstraints(unitAwareBaseControl, attribute);

                    bindingExpression.UpdateSource();

                    continue;
                }

                var textBoxBindingExpression = (BindingExpression)element.GetBindingExpression(TextBox.TextProperty);

                if (textBoxBindingExpression != null)
                {
                    textBoxBindingExpression.UpdateSource();

                    continue;
                }

                var comboBoxBindingExpression = element.GetBindingExpression(Selector.SelectedValueProperty);

                if (comboBoxBindingExpression != null)
                {
                    comboBoxBindingExpression.UpdateSource();
                }
            }
        }

        /// <summary>
        ///   Handles the has errors changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void HandleValidationError(object sender, ValidationErrorEventArgs e)
        {
            // An added error can set the flag straight away. A removed error needs a full rescan,
            // because other controls may still hold errors.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                this.HasErrors = true;

                return;
            }

            this.RefreshHasErrors();
        }

        /// <summary>
        ///   Loads property grid items from attributes of code.
        /// </summary>
        private void LoadPropertyGridItems()
        {
            // Both collections are cleared first, so reloading never duplicates rows. Adding a key
            // twice to allControls would throw.
            this.allControls.Clear();
            this.PropertyGrid.Items.Clear();

            var codeInstance = CodeInstance;

            var code = Code;

            if (codeInstance == null)
            {
                return;
            }

            // A missing dictionary is replaced by an empty one, so the indexer bindings have a
            // target.
            if (codeInstance.Attributes == null)
            {
                codeInstance.Attributes = new Dictionary<string, object>();
            }

            var interpolationGroup = new PropertyGridGroup { HeaderVisibility = Visibility.Collapsed };

            this.PropertyGrid.Items.Add(interpolationGroup);

            // With no code, every stored value is shown as plain text. Those rows cannot fail
            // validation, so there are no errors.
            if (code == null)
            {
                foreach (var kv in codeInstance.Attributes)
                {
                    var attributeItem = new PropertyGridItem { Header = kv.Key };

                    var element = this.CreateSimpleTextBoxItem(kv.Key);

                    attributeItem.Content = element;
                    interpolationGroup.Items.Add(attributeItem);

                    this.allControls.Add(kv.Key, element);
                }

                this.HasErrors = false;

                return;
            }

            foreach (var attribute in code.Attributes)
            {
                var attributeItem = new PropertyGridItem { Header = attribute.Name };

                // The key is added with a null value when absent, so every code attribute has an
                // entry for its binding to read and write.
                codeInstance.Attributes.TryAdd(attribute.Name, () => null);

                FrameworkElement element;

                // An open value region gets a pick list whatever the attribute type. Otherwise
                // numbers get a numeric field and everything else gets a text box.
                if (attribute.ValueRegion == CodeAttributeRegion.Open)
                {
                    element = this.CreateComboBoxItem(attribute);
                }
                else if (attribute.AttributeType == CodeAttributeType.Int || attribute.AttributeType == CodeAttributeType.Real)
                {
                    element = this.CreateNumericTextBoxItem(attribute);
                }
                else
                {
                    element = this.CreateTextBoxItem(attribute);
                }

                attributeItem.Content = element;

                interpolationGroup.Items.Add(attributeItem);

                // Two code attributes with the same name would make Add throw an
                // ArgumentException.
                this.allControls.Add(attribute.Name, element);
            }

            foreach (var kv in codeInstance.Attributes)
            {
                // Stored keys that match a code attribute, ignoring case, already have a control.
                // Only the remaining ones are shown as plain text.
                if (code.Attributes.Any(attr => StringComparer.OrdinalIgnoreCase.Equals(kv.Key, attr.Name)))
                {
                    continue;
                }

                var attributeItem = new PropertyGridItem { Header = kv.Key };

                var element = this.CreateSimpleTextBoxItem(kv.Key);

                attributeItem.Content = element;
                interpolationGroup.Items.Add(attributeItem);
                allControls.Add(kv.Key, element);
            }

            // The flag is recomputed from the new controls, so an error left over from a previous
            // load does not persist.
            this.RefreshHasErrors();
        }

        private void OnControlLoaded(object d, RoutedEventArgs e)
        {
            var control = (CodeAttributeEditor)d;

            // Validation is switched off before the rebuild, so fresh mandatory fields start
            // without errors. Setting it runs EnableValidation on the old controls only if the
            // value actually changes.
            control.IsValidationEnabled = false;

            control.LoadPropertyGridItems();
        }

        /// <summary>
        /// Handles the HasErrorChanged event of the element.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OnHasErrorsChanged(object sender, EventArgs e)
        {
            var targetDependencyObject = sender as DependencyObject;

            // If the sender is not a dependency object, its state cannot be read, so every control
            // is checked again.
            if (targetDependencyObject == null)
            {
                this.RefreshHasErrors();

                return;
            }

            if ((bool)targetDependencyObject.GetValue(ControlWithInputValidation.HasErrorProperty))
            {
                this.HasErrors = true;

                return;
            }

            this.RefreshHasErrors();
        }

        /// <summary>
        /// Refreshes whether at least one control from all controls currently attached with <see cref="EnableValidation"/> has error attached.
        /// </summary>
        private void RefreshHasErrors()
        {
            var refreshedHasErrors = false;

            foreach (var uiControl in this.allControls.Values)
            {
                // A control counts as failing if WPF binding validation or
                // ControlWithInputValidation.HasError reports an error. Plain controls read the
                // default false for the second one.
                if (Validation.GetHasError(uiControl) == false
                    && !(bool)uiControl.GetValue(ControlWithInputValidation.HasErrorProperty))
                {
                    continue;
                }

                refreshedHasErrors = true;

                // One error is enough, so the scan stops at the first failing control.
                break;
            }

            this.HasErrors = refreshedHasErrors;
        }
    }
}
