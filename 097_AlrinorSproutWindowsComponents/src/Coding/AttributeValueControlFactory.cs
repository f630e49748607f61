/*
 * Builds the WPF control used to edit one code attribute's value and binds it two-way to the given
 * path. The attribute's value region picks the branch first: free values get a text box or an
 * unbounded numeric box, a range gets a numeric box bounded by the range, and a choice gets a
 * combo box over the choice list. The two numeric helpers configure a NumericInputControl, put a
 * converter on the caller's binding object and return the control wrapped by WrapWithGrid. Any
 * exception is logged, and the caller then gets null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.ClassificationRules;
using Alrinor.Sprout.Windows.Components.Coding.Converter;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Behaviors;
using Alrinor.Sprout.Windows.Controls.Enums;
using NLog;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Coding
{
	internal class AttributeValueControlFactory
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public static FrameworkElement GetEditElement(CodeAttributeGridViewModel codeAttribute, string bindingPath)
		{
			if (codeAttribute == null)
			{
				throw new ArgumentNullException(nameof(codeAttribute));
			}

			System.Windows.Data.Binding binding = new System.Windows.Data.Binding(bindingPath)
			{
				Mode = System.Windows.Data.BindingMode.TwoWay,
				ValidatesOnNotifyDataErrors = false
			};

			try
			{
				switch (codeAttribute.ValueRegion)
				{
				case CodeAttributeRegion.None:
					switch (codeAttribute.AttributeType)
					{
					case CodeAttributeType.String:
					case CodeAttributeType.Text:
					{
						System.Windows.Controls.TextBox textBox = new System.Windows.Controls.TextBox();
						textBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, binding);
						CodeManagerContext codeManagerContext = (CodeManagerContext)codeAttribute.CodeManagerContext;
						CodeClassification codeClassification = codeManagerContext?.CodeClassification;
						// The first DefaultValueMaxLengthLimit rule wins; a null context,
						// classification or rule list leaves this null.
						DefaultValueMaxLengthLimit defaultValueMaxLengthLimit = codeClassification?.Rules?.OfType<DefaultValueMaxLengthLimit>().FirstOrDefault<DefaultValueMaxLengthLimit>();
						// Without a rule the limit falls back to 48 characters.
						textBox.MaxLength = ((defaultValueMaxLengthLimit != null) ? defaultValueMaxLengthLimit.MaximumLength : 48);
						return textBox;
					}
					case CodeAttributeType.Int:
						// Free integers accept the full int range, and the converter is told not
						// to allow null.
						return AttributeValueControlFactory.GetEditControlForInt(binding, new int?(int.MinValue), new int?(int.MaxValue), false);
					case CodeAttributeType.Real:
						return AttributeValueControlFactory.GetEditControlForDouble(binding, new double?(double.MinValue), new double?(double.MaxValue));
					}
					break;

				case CodeAttributeRegion.Range:
					// While the attribute reports errors, its range bounds are ignored and the
					// full numeric range is offered instead.
					if (codeAttribute.HasErrors)
					{
						switch (codeAttribute.AttributeType)
						{
						case CodeAttributeType.Int:
							return AttributeValueControlFactory.GetEditControlForInt(binding, new int?(int.MinValue), new int?(int.MaxValue), true);
						case CodeAttributeType.Real:
							return AttributeValueControlFactory.GetEditControlForDouble(binding, new double?(double.MinValue), new double?(double.MaxValue));
						default:
							throw new InvalidOperationException();
						}
					}

					// Seeds an unset default with the lower bound, so a range 5..10 with no
					// default starts at 5.
					if (codeAttribute.RangeFrom != null && codeAttribute.DefaultValue == null)
					{
						codeAttribute.DefaultValue = codeAttribute.RangeFrom;
					}

					switch (codeAttribute.AttributeType)
					{
					case CodeAttributeType.Int:
						// The `as int?` cast yields null when a bound is not a boxed int, and
						// GetEditControlForInt then leaves that bound unset.
						return AttributeValueControlFactory.GetEditControlForInt(binding, codeAttribute.RangeFrom as int?, codeAttribute.RangeTo as int?, true);
					case CodeAttributeType.Real:
						return AttributeValueControlFactory.GetEditControlForDouble(binding, codeAttribute.RangeFrom as double?, codeAttribute.RangeTo as double?);
					default:
						throw new InvalidOperationException();
					}

				case CodeAttributeRegion.Choice:
				{
					RadComboBox radComboBox = new RadComboBox();
					// Copying keeps the insertion below from changing the attribute's own
					// Choicelist.
					List<object> list = new List<object>(codeAttribute.Choicelist);
					list.Insert(0, DefaultValue.Null);
					radComboBox.ItemsSource = list;
					radComboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, binding);
					return radComboBox;
				}
				}
			}
			catch (Exception ex)
			{
				// InvalidOperationException from an unsupported type in the range branch also ends
				// here.
				AttributeValueControlFactory.Logger.Error(ex, Strings.AttributeValueControlFactory_Error);
			}
			// Also reached when no branch matches, for example a free value of a type other than
			// String, Text, Int or Real.
			return null;
		}

		internal static FrameworkElement GetEditControlForDouble(System.Windows.Data.Binding binding, double? min, double? max)
		{
			NumericInputControl numericInputControl = new NumericInputControl
			{
				AllowNaNWithRanges = true
			};
			// The behavior and the MaxTextLength property both cap input at 16 characters.
			Interaction.GetBehaviors(numericInputControl).Add(new EnforecMaxTextLengthBehavior(16));
			numericInputControl.MaxTextLength = 16;
			numericInputControl.NumericType = NumericType.Double;
			// Bounds are clamped to ±99999999999999.9, so double.MaxValue or a missing bound both
			// become 99999999999999.9.
			numericInputControl.MaxValue = System.Math.Min(max ?? 99999999999999.9, 99999999999999.9);
			numericInputControl.MinValue = System.Math.Max(min ?? -99999999999999.9, -99999999999999.9);
			numericInputControl.Precision = 4;
			binding.Mode = System.Windows.Data.BindingMode.TwoWay;
			// Replaces any converter already on the binding, so the caller's binding object is
			// changed too.
			binding.Converter = new NaNAsNullConverter();
			numericInputControl.SetBinding(NumericInputControl.ValueProperty, binding);
			return numericInputControl.WrapWithGrid();
		}

		internal static FrameworkElement GetEditControlForInt(System.Windows.Data.Binding binding, int? min, int? max, bool allowNull)
		{
			NumericInputControl numericInputControl = new NumericInputControl
			{
				AllowNaNWithRanges = true,
				NumericType = NumericType.Integer
			};
			// A missing bound leaves the control's own limit in place.
			if (min.HasValue)
			{
				numericInputControl.MinValue = min.Value;
			}
			if (max.HasValue)
			{
				numericInputControl.MaxValue = max.Value;
			}
			binding.Mode = System.Windows.Data.BindingMode.TwoWay;
			// AllowNull is true only on the range path.
			binding.Converter = new IntDoubleConverter
			{
				AllowNull = allowNull
			};
			numericInputControl.SetBinding(NumericInputControl.ValueProperty, binding);
			numericInputControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
			return numericInputControl.WrapWithGrid();
		}
	}
}
