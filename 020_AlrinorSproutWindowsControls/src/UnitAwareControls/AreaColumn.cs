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
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Persistence;
	using Alrinor.Sprout.Persistence.Settings;

	/// <summary>
	/// The area column.
	/// </summary>
	public sealed class AreaColumn : UnitAwareBaseColumn
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the header.
		/// </summary>
		public override object Header
		{
			get
			{
				// The header text comes from a resource whose name is made from the area unit
				// type; with ShowUnitInHeader set, the unit is put into that text as a format
				// argument.
				string result = (string)Resources.ResourceManager.GetObject(
					string.Format(CultureInfo.InvariantCulture, Constants.ResourceNameFormat, UnitType.Area));
				if (this.ShowUnitInHeader)
				{
					// Uses the IoC session rather than this column's session, so the header
					// follows whichever project is active at that moment.
					result = result.FormatWith(this.GetUnit(IoC.Get<Session>().GetProject()));
				}

				return result;
			}

			set
			{
				base.Header = value;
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
			return new AreaValueConverter();
		}

		#endregion

		/// <summary>
		/// represents the <see cref="IValueConverter"/> implementation to convert the value to string for
		/// <see cref="GridViewDataColumn"/> rendering.
		/// </summary>
		internal sealed class AreaValueConverter : IValueConverter
		{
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
					// Null, UnsetValue and NaN are all shown as a dash and are never passed to the
					// formatter.
					return "\u2013"; // DASH
				}

				
				// The project's area display unit is read first; the parameter's own unit is
				// checked afterwards.
				var persistedUnitProject = IoC.Get<Session>().GetProject().Units.DisplayUnits.AreaUnit;

				var persistedPrecision = IoC.Get<Session>().GetProject().Units.RoundingDigits.GetRoundingValue<AreaUnit>();

				var converterParameter = parameter as UnitConverterParameter;

				AreaUnit unit = persistedUnitProject;
				int precision = persistedPrecision;
				bool convertFromCoordinateSystemUnit = false;
				// A UnitConverterParameter overrides the project's unit, precision and
				// coordinate-system flag.
				if (converterParameter != null)
				{
					unit = converterParameter.Unit;
					precision = converterParameter.Digits;
					convertFromCoordinateSystemUnit = converterParameter.ConvertFromCoordinateSystemUnit;
				}

				return ((double)value).Format(unit, precision, convertFromCoordinateSystemUnit);				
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
				// NaN is returned for empty input, for UnsetValue and for text that does not
				// parse, so the bound property receives NaN for input it cannot read.
				const double defaultValue = double.NaN;
				AreaUnit convertUnit = IoC.Get<Session>().GetProject().Units.DisplayUnits.AreaUnit;
				AreaUnit prevUnit = convertUnit;
				double result = defaultValue;
				bool convertToCoordinateSystemUnit = false;

				string stringValue = value != null ? value.ToString() : null;
				if (!string.IsNullOrEmpty(stringValue) &&
					stringValue != UnitAwareBaseControl.UnsetValue.ToString(culture))
				{
					UnitConverterParameter converterParameter = parameter as UnitConverterParameter;
					if (converterParameter != null)
					{
						AreaUnit parameterUnit = converterParameter.Unit;
						// Text is accepted only if it parses with the given culture or as a
						// Polish/invariant double; otherwise the method returns NaN without
						// converting.
						if (value == UnitAwareBaseControl.UnsetValue ||
							value is string &&
							(!(Utilities.CanConvertToDouble((string)value, culture) ||
							Utilities.CanConvertToPolishInvariantDouble((string)value, culture))))
						{
							return defaultValue;
						}

						// The source and target units are the same, so Convert parses the text
						// without rescaling it between units.
						prevUnit = parameterUnit;
						convertUnit = parameterUnit;
						convertToCoordinateSystemUnit = converterParameter.ConvertToCoordinateSystemUnit;
					}

					// Without a converter parameter, the project's area display unit is used for
					// both the source and the target.
					result = UnitExtensions.Convert(stringValue, prevUnit, convertUnit, convertToCoordinateSystemUnit);
				}

				return result;
			}

			#endregion
		}
	}
}
