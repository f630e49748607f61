/*
 * Shows pressure values in a grid column as text in the pressure unit and precision of the
 * column's UnitConverterParameter. Cells are edited in a PressureTextBox. Formatting and parsing
 * are done by one converter that keeps no state and takes unit and precision from its parameter
 * argument on every call. CanRefresh and GetAbbreviation consider only the pressure unit and
 * precision.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
  /// <summary>
  /// Represents a grid view column holding pressure values.
  /// </summary>
  public sealed class PressureColumn : UnitAwareBaseColumn
  {
    /// <summary>
    /// Static and shared by every PressureColumn. This works because the converter holds no fields.
    /// </summary>
    private static readonly IValueConverter Converter = new PressureValueConverter();

    /// <summary>
    /// Creates the cell edit element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>
    /// The newly created element.
    /// </returns>
    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
      // UnitConverterParameter is dereferenced without a null check, so it must be set before a
      // cell enters edit mode, or a NullReferenceException follows.
      var unitAwareBaseControl = new PressureTextBox
      {
        Unit = UnitConverterParameter.PressureUnit,
        Precision = UnitConverterParameter.PressureUnitPrecision,
        ShowAbbreviation = ShowUnitInCellEdit
      };

      SetValueBinding(unitAwareBaseControl);

      return unitAwareBaseControl.WrapWithGrid();
    }

    /// <inheritdoc />
    protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
    {
      // Returns true when either parameter is missing or the pressure unit or precision differs. A
      // change only to the temperature or latitude settings gives false.
      return UnitConverterParameter == null || newUnitConverterParameter == null ||
             newUnitConverterParameter.PressureUnit != UnitConverterParameter.PressureUnit ||
             newUnitConverterParameter.PressureUnitPrecision != UnitConverterParameter.PressureUnitPrecision;
    }

    /// <inheritdoc />
    protected override string GetAbbreviation()
    {
      // For a unit whose abbreviation is X this yields " [X]", including the leading space.
      // Without a parameter it yields an empty string.
      return UnitConverterParameter != null
        ? " [" + Abbreviation.Get(UnitConverterParameter.PressureUnit) + "]"
        : string.Empty;
    }

    /// <inheritdoc />
    protected override IValueConverter GetValueConverter()
    {
      return Converter;
    }

    private sealed class PressureValueConverter : IValueConverter
    {
      #region Implementation of IValueConverter

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        // Any non-double value, null included, is shown as the configured NaN text. A NaN double
        // gets the same text below.
        if (!(value is double))
        {
          return Settings.Instance.NaNText;
        }

        var unitConverterParameter = (UnitConverterParameter) parameter;
        var d = (double) value;
        // Without a parameter, hectopascal with precision 2 is used. The third argument is fixed
        // to false, unlike the latitude and longitude converters, which pass their stored flags.
        return !double.IsNaN(d)
          ? d.ToPressureString(
            unitConverterParameter?.PressureUnit ?? PressureUnit.HectoPascal,
            unitConverterParameter?.PressureUnitPrecision ?? 2,
            false)
          : Settings.Instance.NaNText;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        var text = value as string;
        // Null, non-string and empty input return the filter descriptor's unset marker.
        if (string.IsNullOrEmpty(text))
        {
          return OperatorValueFilterDescriptorBase.UnsetValue;
        }

        var unitConverterParameter = (UnitConverterParameter) parameter;
        double result;
        // Only plain numbers in the given culture are accepted. For example, "1013.25" under the
        // invariant culture is read in the parameter's unit and converted through ToPressure.
        if (double.TryParse(text, NumberStyles.Number, culture, out result))
        {
          return result.ToPressure(unitConverterParameter?.PressureUnit ?? PressureUnit.HectoPascal);
        }

        // Any other text, such as "1013 hPa", fails NumberStyles.Number parsing and yields the
        // unset marker.
        return OperatorValueFilterDescriptorBase.UnsetValue;
      }

      #endregion
    }
  }
}
