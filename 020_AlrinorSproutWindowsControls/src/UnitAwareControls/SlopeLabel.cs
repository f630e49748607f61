/*
 * Displays a slope as text. Callers either set Value directly or set VerticalValue and
 * HorizontalValue, and the shared callback of those two stores their ratio as Value. The base
 * label's value and precision hooks, as well as changes to SlopeUnit or the angular Unit, all
 * route to SetValueInUnit. SetValueInUnit formats Value with ToSlopeString, or shows the shared
 * NaN text when Value is missing or NaN.
 */
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System.Windows;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
  public class SlopeLabel : UnitAwareBaseLabel
  {
    public static readonly DependencyProperty SlopeUnitProperty;
    public static readonly DependencyProperty HorizontalValueProperty;
    public static readonly DependencyProperty VerticalValueProperty;
    public static readonly DependencyProperty UnitProperty;

    static SlopeLabel()
    {
      // SlopeUnit and Unit share one callback because either one changes how the same Value is
      // written.
      SlopeLabel.SlopeUnitProperty = DependencyProperty.Register(nameof (SlopeUnit), typeof (SlopeUnit), typeof (SlopeLabel), (PropertyMetadata) new UIPropertyMetadata((object) SlopeUnit.RiseOverRun, new PropertyChangedCallback(SlopeLabel.OnUnitPropertyChangedCallback)));
      // Rise and run default to 0.0, and the callback fires only on an actual change, so Value is
      // not computed from them until one of them is set.
      SlopeLabel.HorizontalValueProperty = DependencyProperty.Register(nameof (HorizontalValue), typeof (double), typeof (SlopeLabel), (PropertyMetadata) new UIPropertyMetadata((object) 0.0, new PropertyChangedCallback(SlopeLabel.OnRunOrRiseValuePropertyChanged)));
      SlopeLabel.VerticalValueProperty = DependencyProperty.Register(nameof (VerticalValue), typeof (double), typeof (SlopeLabel), (PropertyMetadata) new UIPropertyMetadata((object) 0.0, new PropertyChangedCallback(SlopeLabel.OnRunOrRiseValuePropertyChanged)));
      SlopeLabel.UnitProperty = DependencyProperty.Register(nameof (Unit), typeof (AngularUnit), typeof (SlopeLabel), (PropertyMetadata) new UIPropertyMetadata((object) AngularUnit.DecimalDegrees, new PropertyChangedCallback(SlopeLabel.OnUnitPropertyChangedCallback)));
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (SlopeLabel), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (SlopeLabel)));
    }

    public double HorizontalValue
    {
      get
      {
        return (double) this.GetValue(SlopeLabel.HorizontalValueProperty);
      }
      set
      {
        this.SetValue(SlopeLabel.HorizontalValueProperty, (object) value);
      }
    }

    public SlopeUnit SlopeUnit
    {
      get
      {
        return (SlopeUnit) this.GetValue(SlopeLabel.SlopeUnitProperty);
      }
      set
      {
        this.SetValue(SlopeLabel.SlopeUnitProperty, (object) value);
      }
    }

    public AngularUnit Unit
    {
      get
      {
        return (AngularUnit) this.GetValue(SlopeLabel.UnitProperty);
      }
      set
      {
        this.SetValue(SlopeLabel.UnitProperty, (object) value);
      }
    }

    public double VerticalValue
    {
      get
      {
        return (double) this.GetValue(SlopeLabel.VerticalValueProperty);
      }
      set
      {
        this.SetValue(SlopeLabel.VerticalValueProperty, (object) value);
      }
    }

    protected override void PrecisionPropertyChanged()
    {
      // A precision change reformats the current Value; nothing is recomputed from rise and run.
      this.SetValueInUnit();
    }

    protected override void SetValueInUnit()
    {
      double? nullable = this.Value;
      // A null or NaN Value shows Settings.Instance.NaNText instead of calling the formatter.
      if (!nullable.HasValue || double.IsNaN(nullable.Value))
      {
        this.TryUpdateText(Settings.Instance.NaNText);
      }
      else
      {
        // ToSlopeString gets SlopeUnit, Precision, Unit and ShowAbbreviation, so the text reflects
        // all four current settings.
        this.TryUpdateText(nullable.Value.ToSlopeString(this.SlopeUnit, this.Precision, this.Unit, this.ShowAbbreviation));
      }
    }

    protected override void ValuePropertyChanged()
    {
      this.SetValueInUnit();
    }

    private static void OnRunOrRiseValuePropertyChanged(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      if (!(d is SlopeLabel slopeLabel))
        return;
      // Value is rise over run: VerticalValue 2 and HorizontalValue 50 give 0.04. A zero run gives
      // infinity for a nonzero rise, and 0/0 gives NaN, which SetValueInUnit shows as NaNText.
      slopeLabel.Value = new double?(slopeLabel.VerticalValue / slopeLabel.HorizontalValue);
    }

    private static void OnUnitPropertyChangedCallback(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      (d as SlopeLabel)?.SetValueInUnit();
    }
  }
}
