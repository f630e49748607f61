using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Alrinor.Sprout.Math;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
  /// <summary>
  ///   A grid view column holding millimeter values.
  /// </summary>
  public sealed class MillimeterColumn : ConverterBaseColumn
  {
    /// <summary>
    /// One converter per column is shared by the cell editors, the text cells and the filter
    /// editor. Stored values are multiplied by 1000 for display, e.g. 0.0125 shows as 12.5.
    /// </summary>
    private readonly MillimeterValueConverter converter =
      new MillimeterValueConverter(1000);

    /// <summary>
    ///   Identifies the <see cref="Precision" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty PrecisionProperty =
      DependencyProperty.Register(
        "Precision",
        typeof(int),
        typeof(MillimeterColumn),
        new FrameworkPropertyMetadata(1, OnPrecisionPropertyChanged));

    /// <summary>
    /// Gets or sets the "Precision" option.
    /// </summary>
    /// <value>
    /// The "Precision" option.
    /// </value>
    public int Precision
    {
      get { return (int) GetValue(PrecisionProperty); }
      set
      {
        SetValue(PrecisionProperty, value);
        // Bindings, styles and XAML set the dependency property without calling this setter, so
        // OnPrecisionPropertyChanged also keeps the converter in step.
        converter.Precision = value;
      }
    }

    /// <summary>
    ///   Creates the cell edit element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>
    ///   The newly created element.
    /// </returns>
    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
      var control =
        new NumericInputControl
        {
          Precision = Precision
        };

      // The converter is shared, so the precision set here applies to every cell of the column and
      // to its filter.
      converter.Precision = Precision;
      // Each change is written to the source at once. INotifyDataErrorInfo validation is off for
      // this binding.
      control.SetBinding(
        NumericInputControl.ValueProperty,
        new Binding(DataMemberBinding.Path.Path)
        {
          Mode = BindingMode.TwoWay,
          Converter = converter,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
          ValidatesOnNotifyDataErrors = false
        });
      return control.WrapWithGrid();
    }

    /// <summary>
    ///   Creates the cell element for a cell in the column.
    /// </summary>
    /// <param name="cell">The cell for which to create an element.</param>
    /// <param name="dataItem">The data item from which to read a value.</param>
    /// <returns>
    ///   The newly created element.
    /// </returns>
    public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
    {
      return CreateTextBlock(cell, dataItem, HorizontalAlignment.Right, true);
    }

    /// <summary>
    ///   Creates the field filter editor for the column.
    /// </summary>
    /// <returns>
    ///   The newly created editor.
    /// </returns>
    public override FrameworkElement CreateFieldFilterEditor()
    {
      if (converter != null)
      {
        // The filter editor uses the same converter and the default math culture, so filter values
        // are typed in the same scaled unit.
        return CreateFieldFilterEditor(converter, null, MathNumberFormat.Default.Culture);
      }

      return base.CreateFieldFilterEditor();
    }

    /// <inheritdoc />
    protected override IValueConverter GetValueConverter()
    {
      return converter;
    }

    /// <summary>
    /// This runs for every Precision change, including those made through bindings.
    /// </summary>
    private static void OnPrecisionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((MillimeterColumn) d).converter.Precision = (int) e.NewValue;
    }

    private sealed class MillimeterValueConverter : IValueConverter
    {
      public int Precision { get; set; } = 1;

      public MillimeterValueConverter(double factor)
      {
        Factor = factor;
      }

      private double Factor { get; }

      #region Implementation of IValueConverter

      /// <summary>
      ///   Converts a value.
      /// </summary>
      /// <param name="value">The value produced by the binding source.</param>
      /// <param name="targetType">The type of the binding target property.</param>
      /// <param name="parameter">The converter parameter to use.</param>
      /// <param name="culture">The culture to use in the converter.</param>
      /// <returns>
      ///   A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
        if (!(value is double))
        {
          return Settings.Instance.NaNText;
        }

        var d = (double) value;
        // NaN and infinities show the NaN text. A double target gets the scaled number
        // unformatted; any other target gets text formatted to Precision, e.g. 0.0125 → "12.5" at
        // precision 1.
        return !(double.IsNaN(d) || double.IsInfinity(d))
          ? targetType == typeof(double)
            ? d * Factor
            : FastConvert.ToString(d * Factor, Precision)
          : Settings.Instance.NaNText;
      }

      /// <summary>
      ///   Converts a value.
      /// </summary>
      /// <param name="value">The value that is produced by the binding target.</param>
      /// <param name="targetType">The type to convert to.</param>
      /// <param name="parameter">The converter parameter to use.</param>
      /// <param name="culture">The culture to use in the converter.</param>
      /// <returns>
      ///   A converted value. If the method returns null, the valid null value is used.
      /// </returns>
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
        // Null yields the filter's unset marker.
        if (value == null)
        {
          return OperatorValueFilterDescriptorBase.UnsetValue;
        }

        // Empty text yields the unset marker. num stays NaN when the value is not a string. The
        // value itself is then unboxed as a double, as the numeric editor supplies.
        double num = double.NaN;
        var text = value as string;
        if (text != null &&
            (text.Length == 0 || !double.TryParse(text, NumberStyles.Number, culture, out num)))
        {
          return OperatorValueFilterDescriptorBase.UnsetValue;
        }

        if (double.IsNaN(num))
        {
          num = (double) value;
        }

        // Reverses the display scaling: 12.5 / 1000 = 0.0125.
        return num / Factor;
      }

      #endregion
    }
  }
}
