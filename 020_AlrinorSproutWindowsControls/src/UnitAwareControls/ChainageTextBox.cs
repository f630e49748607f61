/*
 * Shows a distance as a formatted station label instead of a plain number. Once the template
 * supplies its inner TextBox, UpdateLabel runs after every change to the value, the value in unit,
 * precision, Character or FormatKind, and whenever focus is lost, and each run overwrites the
 * inner box's text. A missing value, NaN or the empty marker shows EmptyText; any other value is
 * formatted by ToStationLabelString with the current format kind, character and precision.
 */
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
  public class ChainageTextBox : DistanceTextBox
  {
    public static readonly DependencyProperty CharacterProperty;
    public static readonly DependencyProperty FormatKindProperty;
    /// <summary>
    /// This template part stays null until OnApplyTemplate runs, and UpdateLabel does nothing while
    /// it is null.
    /// </summary>
    private TextBox textBox;

    static ChainageTextBox()
    {
      ChainageTextBox.CharacterProperty = DependencyProperty.Register(nameof (Character), typeof (string), typeof (ChainageTextBox), (PropertyMetadata) new UIPropertyMetadata((object) null, new PropertyChangedCallback(ChainageTextBox.OnCharacterPropertyChangedCallback)));
      ChainageTextBox.FormatKindProperty = DependencyProperty.Register(nameof (FormatKind), typeof (StationLabelFormatKind), typeof (ChainageTextBox), (PropertyMetadata) new UIPropertyMetadata((object) StationLabelFormatKind.Kilo, new PropertyChangedCallback(ChainageTextBox.OnFormatKindPropertyChangedCallback)));
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (ChainageTextBox), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (ChainageTextBox)));
    }

    public ChainageTextBox()
    {
      // Reformatting on lost focus rewrites whatever the user typed into station label form once
      // editing ends.
      this.LostFocus += new RoutedEventHandler(this.OnLostFocus);
    }

    public string Character
    {
      get
      {
        return (string) this.GetValue(ChainageTextBox.CharacterProperty);
      }
      set
      {
        this.SetValue(ChainageTextBox.CharacterProperty, (object) value);
      }
    }

    public StationLabelFormatKind FormatKind
    {
      get
      {
        return (StationLabelFormatKind) this.GetValue(ChainageTextBox.FormatKindProperty);
      }
      set
      {
        this.SetValue(ChainageTextBox.FormatKindProperty, (object) value);
      }
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // The template must contain a TextBox part named "TextBox"; if it does not,
      // NotImplementedException is thrown.
      this.textBox = this.GetTemplateChild("TextBox") as TextBox;
      if (this.textBox == null)
        throw new NotImplementedException("TextBox");
      // Updates requested before the template existed were skipped, so the first label is rendered
      // here.
      this.UpdateLabel();
    }

    protected override void UpdatePrecision(int precision)
    {
      // The base class runs first so that whatever it updates is in place before the label is
      // rebuilt.
      base.UpdatePrecision(precision);
      this.UpdateLabel();
    }

    protected override void OnValuePropertyChanged()
    {
      base.OnValuePropertyChanged();
      this.UpdateLabel();
    }

    protected override void OnValueInUnitPropertyChanged()
    {
      base.OnValueInUnitPropertyChanged();
      this.UpdateLabel();
    }

    private static void OnCharacterPropertyChangedCallback(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      ((ChainageTextBox) d).UpdateLabel();
    }

    private static void OnFormatKindPropertyChangedCallback(
      DependencyObject d,
      DependencyPropertyChangedEventArgs e)
    {
      ((ChainageTextBox) d).UpdateLabel();
    }

    private void OnLostFocus(object sender, RoutedEventArgs e)
    {
      this.UpdateLabel();
    }

    private void UpdateLabel()
    {
      if (this.textBox == null)
        return;
      double? valueInUnit = this.ValueInUnit;
      // A value that AlmostEqualNaNAware judges equal to EmptyValueInUnit is treated like a
      // missing one and shows EmptyText.
      if (!valueInUnit.HasValue || double.IsNaN(valueInUnit.Value) || MathPrecision.AlmostEqualNaNAware(this.EmptyValueInUnit, valueInUnit.Value))
      {
        this.textBox.Text = this.EmptyText;
        return;
      }
      TextBox textBox = this.textBox;
      valueInUnit = this.ValueInUnit;
      string str = valueInUnit.HasValue ? valueInUnit.GetValueOrDefault().ToStationLabelString(this.FormatKind, this.Character, this.Precision) : (string) null;
      textBox.Text = str;
    }
  }
}
