namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;

	using Telerik.Windows.Controls.GridView;

	using Caliburn.Micro;

	using Alrinor.Sprout.Configuration;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Persistence;
	using Alrinor.Sprout.Persistence.Settings;
	using Alrinor.Sprout.Windows.Controls;

	/// <summary>
	/// The angle column.
	/// </summary>
	public sealed class AngleColumn : UnitAwareBaseColumn
	{
		#region Fields

		/// <summary>
		/// The is normalized property.
		/// </summary>
		public static readonly DependencyProperty IsNormalizedProperty =
			DependencyProperty.Register("IsNormalized", typeof(bool), typeof(AngleColumn), new PropertyMetadata(true));

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the header.
		/// </summary>
		public override object Header
		{
			get
			{
				// Same as the area header, but the resource name is built from the angle unit
				// type.
				string result = (string)Resources.ResourceManager.GetObject(
					string.Format(CultureInfo.InvariantCulture, Constants.ResourceNameFormat, UnitType.Angle));
				if (this.ShowUnitInHeader)
				{
					result = result.FormatWith(this.GetUnit(IoC.Get<Session>().GetProject()));
				}

				return result;
			}

			set
			{
				base.Header = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether is normalized.
		/// </summary>
		public bool IsNormalized
		{
			get
			{
				return (bool)this.GetValue(IsNormalizedProperty);
			}

			set
			{
				this.SetValue(IsNormalizedProperty, value);
			}
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Initially displayed UI element in edit mode by default it is same as <see cref="UnitAwareBaseColumn.CreateCellElement"/>. Override to provide your own.
		/// </summary>
		/// <param name="cell">Currently edited cell.</param>		
		/// <param name="dataItem">Currently edited dataItem.</param>
		/// <returns>FrameworkElement to display in edit mode.</returns>
		public override FrameworkElement CreateCellEditElement(
			GridViewCell cell,
			object dataItem)
		{
			FrameworkElement fe = base.CreateCellEditElement(cell, dataItem);

			return fe;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The get value converter.
		/// </summary>
		/// <returns>
		/// The <see cref="IValueConverter"/>.
		/// </returns>
		protected override IValueConverter GetValueConverter()
		{
			// IsNormalized is read when the converter is created, so changing it later affects
			// only cells created after the change.
			return new AngleValueConverter(this.IsNormalized);
		}

		#endregion

		/// <summary>
		/// represents the <see cref="IValueConverter"/> implementation to convert the value to string for
		/// <see cref="GridViewDataColumn"/> rendering.
		/// </summary>
		internal sealed class AngleValueConverter : IValueConverter
		{
			#region Fields

			/// <summary>
			/// Decides whether angles are normalised when they are displayed and when they are
			/// parsed back.
			/// </summary>
			private readonly bool isNormalized;

			#endregion

			#region Constructors and Destructors

			/// <summary>
			/// The angle value converter.
			/// </summary>
			/// <param name="isNormalized">If display normalize unit.</param>
			public AngleValueConverter(bool isNormalized)
			{
				this.isNormalized = isNormalized;
			}

			#endregion

			#region Public Methods and Operators

			/// <summary>
			/// Convert method of value converter.
			/// </summary>
			/// <param name="value">
			/// The value.
			/// </param>
			/// <param name="targetType">
			/// The target Type.
			/// </param>
			/// <param name="parameter">
			/// The parameter.
			/// </param>
			/// <param name="culture">
			/// The culture.
			/// </param>
			/// <returns>
			/// The <see cref="object"/>.
			/// </returns>
			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				if (value == null ||
					value == UnitAwareBaseControl.UnsetValue ||
					double.IsNaN((double)value))
				{
					return "\u2013"; // DASH
				}

				// The project's angular display unit is the default; the parameter's own unit
				// replaces it below when one is given.
				var persistedUnitProject = IoC.Get<Session>().GetProject().Units.DisplayUnits.AngularUnit;

				var persistedPrecision = IoC.Get<Session>().GetProject().Units.RoundingDigits.GetRoundingValue<AngularUnit>();

				var converterParameter = parameter as UnitConverterParameter;

				AngularUnit unit = persistedUnitProject;
				int precision = persistedPrecision;
				bool convertFromCoordinateSystemUnit = false;
				if (converterParameter != null)
				{
					unit = converterParameter.Unit;
					precision = converterParameter.Digits;
					convertFromCoordinateSystemUnit = converterParameter.ConvertFromCoordinateSystemUnit;
				}

				// Unlike the area converter, this passes isNormalized to Format, so the display
				// depends on the column's setting.
				return ((double)value).Format(unit, precision, convertFromCoordinateSystemUnit, this.isNormalized);
			}

			/// <summary>
			/// The convert back.
			/// </summary>
			/// <param name="value">
			/// The value.
			/// </param>
			/// <param name="targetType">
			/// The target type.
			/// </param>
			/// <param name="parameter">
			/// The parameter.
			/// </param>
			/// <param name="culture">
			/// The culture.
			/// </param>
			/// <returns>
			/// The <see cref="object"/>.
			/// </returns>
			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				// NaN marks input that could not be read, such as empty text, UnsetValue or text
				// that does not parse.
				const double defaultValue = double.NaN;
				AngularUnit convertUnit = IoC.Get<Session>().GetProject().Units.DisplayUnits.AngularUnit;
				AngularUnit prevUnit = convertUnit;
				double result = defaultValue;
				bool convertToCoordinateSystemUnit = false;

				string stringValue = value != null ? value.ToString() : null;
				if (!string.IsNullOrEmpty(stringValue) &&
					stringValue != UnitAwareBaseControl.UnsetValue.ToString(culture))
				{
					UnitConverterParameter converterParameter = parameter as UnitConverterParameter;
					if (converterParameter != null)
					{
						AngularUnit parameterUnit = converterParameter.Unit;
						// Text that parses with neither the given culture nor as a
						// Polish/invariant double causes the method to return NaN.
						if (value == UnitAwareBaseControl.UnsetValue ||
							value is string &&
							(!(Utilities.CanConvertToDouble((string)value, culture) ||
							Utilities.CanConvertToPolishInvariantDouble((string)value, culture))))
						{
							return defaultValue;
						}

						// The source and target units are both the parameter's unit, so this step
						// parses the text but does not rescale it.
						prevUnit = parameterUnit;
						convertUnit = parameterUnit;
						convertToCoordinateSystemUnit = converterParameter.ConvertToCoordinateSystemUnit;
					}

					result = UnitExtensions.Convert(stringValue, prevUnit, convertUnit, convertToCoordinateSystemUnit);
					// Normalisation applies only to values typed as strings, and uses the target
					// unit; values that are already numbers pass through unchanged.
					result = (this.isNormalized && value is string) ? result.Normalize(convertUnit) : result;
				}

				return result;
			}

			#endregion
		}
	}
}
