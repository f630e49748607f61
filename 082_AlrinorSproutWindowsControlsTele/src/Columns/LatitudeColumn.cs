/*
 * Shows latitude values in a grid column as text in the angular unit and precision held by the
 * column's UnitConverterParameter. Cells are edited in a LatitudeTextBox that is bound two-way to
 * the column's member path. Display text comes from a LatitudeValueConverter created with the
 * column's current ShowAbbreviation and ShowHemisphere flags, while the editor works on its own
 * Value property. CanRefresh and GetAbbreviation look only at the latitude/longitude unit and
 * precision of the parameter, so changes to its other units do not affect this column.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
  /// <summary>
  /// Represents a grid view column holding latitude values.
  /// </summary>
  public sealed class LatitudeColumn : UnitAwareBaseColumn
  {
    /// <summary>
    /// Identifies the <see cref="ShowAbbreviation"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowAbbreviationProperty =
      DependencyProperty.Register(
        "ShowAbbreviation",
        typeof(bool),
        typeof(LatitudeColumn),
        new PropertyMetadata(true));

    /// <summary>
    /// Identifies the <see cref="ShowHemisphere"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowHemisphereProperty =
      DependencyProperty.Register(
        "ShowHemisphere",
        typeof(bool),
        typeof(LatitudeColumn),
        new PropertyMetadata(true));

    /// <summary>
    /// Gets or sets the "Show UnitAbbreviation" option.
    /// </summary>
    /// <value>
    /// The "Show UnitAbbreviation" option.
    /// </value>
    public bool ShowAbbreviation
    {
      get { return (bool) GetValue(ShowAbbreviationProperty); }
      set { SetValue(ShowAbbreviationProperty, value); }
    }

    /// <summary>
    /// Gets or sets the "Show Hemisphere" option.
    /// </summary>
    /// <value>
    /// The "Show Hemisphere" option.
    /// </value>
    public bool ShowHemisphere
    {
      get { return (bool) GetValue(ShowHemisphereProperty); }
      set { SetValue(ShowHemisphereProperty, value); }
    }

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
      // The editor always shows the hemisphere, whatever the column's ShowHemisphere is, and shows
      // the unit abbreviation according to ShowUnitInCellEdit. UnitConverterParameter is
      // dereferenced here without a null check, so it must be set before a cell enters edit mode,
      // or a NullReferenceException follows.
      var unitAwareBaseControl = new LatitudeTextBox
      {
        Unit = UnitConverterParameter.LatitudeLongitudeUnit,
        Precision = UnitConverterParameter.LatitudeLongitudeUnitPrecision,
        ShowHemisphere = true,
        ShowAbbreviation = ShowUnitInCellEdit
      };

      SetValueBinding(unitAwareBaseControl);

      return unitAwareBaseControl.WrapWithGrid();
    }

    /// <inheritdoc />
    protected override bool CanRefresh(UnitConverterParameter newUnitConverterParameter)
    {
      // Returns true when either parameter is missing or when the unit or precision differs. For
      // example, the same unit with precision going from 2 to 3 gives true, while a parameter that
      // differs only in its pressure or temperature settings gives false.
      return UnitConverterParameter == null || newUnitConverterParameter == null ||
             newUnitConverterParameter.LatitudeLongitudeUnit != UnitConverterParameter.LatitudeLongitudeUnit ||
             newUnitConverterParameter.LatitudeLongitudeUnitPrecision !=
             UnitConverterParameter.LatitudeLongitudeUnitPrecision;
    }

    /// <inheritdoc />
    protected override string GetAbbreviation()
    {
      // For a unit whose abbreviation is X this yields " [X]", including the leading space.
      // Without a parameter it yields an empty string.
      return UnitConverterParameter != null
        ? " [" + Abbreviation.Get(UnitConverterParameter.LatitudeLongitudeUnit) + "]"
        : string.Empty;
    }

    /// <inheritdoc />
    protected override IValueConverter GetValueConverter()
    {
      // A new converter is made on each call and copies both flags at that moment. Changing
      // ShowAbbreviation or ShowHemisphere later affects only converters obtained after the
      // change.
      return new LatitudeValueConverter(ShowAbbreviation, ShowHemisphere);
    }

    private void SetValueBinding(LatitudeTextBox unitAwareBaseControl)
    {
      if (unitAwareBaseControl == null)
      {
        throw new ArgumentNullException(nameof(unitAwareBaseControl));
      }

      // BindingTarget is assigned before SetBinding because that call reads it as the target
      // property, and the column keeps it as UnitAwareBaseControl.ValueProperty.
      BindingTarget = UnitAwareControls.UnitAwareBaseControl.ValueProperty;
      unitAwareBaseControl.SetBinding(
        BindingTarget,
        new Binding {Path = MemberPath, Mode = BindingMode.TwoWay});
    }

    private sealed class LatitudeValueConverter : IValueConverter
    {
      /// <summary>
      /// ConvertBack tries these formats in this order and stops at the first one that parses.
      /// </summary>
      private static readonly DMSKind[] SupportedDmsTypes =
      {
        DMSKind.Degrees,
        DMSKind.DegreesMinutesSeconds,
        DMSKind.DegreesMinutes
      };

      private readonly bool showAbbreviation;

      private readonly bool showHemisphere;

      public LatitudeValueConverter(bool showAbbreviation, bool showHemisphere)
      {
        this.showAbbreviation = showAbbreviation;
        this.showHemisphere = showHemisphere;
      }

      #region Implementation of IValueConverter

      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        // Any value that is not a boxed double, null included, is shown as the configured NaN
        // text. A NaN double gets the same text below.
        if (!(value is double))
        {
          return Settings.Instance.NaNText;
        }

        // A non-null parameter of another type makes this cast throw InvalidCastException. A null
        // parameter falls back to decimal degrees with precision 2.
        var converterParameter = (UnitConverterParameter) parameter;
        var d = (double) value;
        return !double.IsNaN(d)
          ? d.ToLatitudeString(
            converterParameter?.LatitudeLongitudeUnit ?? AngularUnit.DecimalDegrees,
            converterParameter?.LatitudeLongitudeUnitPrecision ?? 2,
            showAbbreviation,
            showHemisphere)
          : Settings.Instance.NaNText;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        var text = value as string;
        // Null, non-string and empty input all return the filter descriptor's unset marker.
        if (string.IsNullOrEmpty(text))
        {
          return OperatorValueFilterDescriptorBase.UnsetValue;
        }

        var converterParameter = (UnitConverterParameter) parameter;
        double result;
        // A plain number in the given culture, such as "45.5" under the invariant culture, is
        // taken to be in the parameter's unit (decimal degrees without a parameter) and converted
        // through ToLatitude.
        if (double.TryParse(text, NumberStyles.Number, culture, out result))
        {
          return result.ToLatitude(converterParameter?.LatitudeLongitudeUnit ?? AngularUnit.DecimalDegrees);
        }

        // Text that is not a plain number is tried against each DMS format in turn, and the value
        // of the first format that parses is left in result.
        foreach (var dmsKind in SupportedDmsTypes)
        {
          if (Latitude.TryParse(text, dmsKind, out result))
          {
            break;
          }
        }

        // result is returned unchanged unless it is NaN, in which case the unset marker is
        // returned instead.
        return !double.IsNaN(result) ? result : OperatorValueFilterDescriptorBase.UnsetValue;
      }

      #endregion
    }
  }
}
