using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Controls
{
  /// <summary>
  /// Draws a line style either from a numeric stroke pattern or from a textual custom definition,
  /// with an optional label.
  /// </summary>
  public class LineStyleControl : ContentControl
  {
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(int?), typeof(LineStyleControl), new PropertyMetadata(default(int?), OnValueChanged));

    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(nameof(Label), typeof(string), typeof(LineStyleControl), new PropertyMetadata(null, OnLabelChanged));

    public static readonly DependencyProperty CustomDefinitionProperty = DependencyProperty.Register(nameof(CustomDefinition), typeof(string), typeof(LineStyleControl), new PropertyMetadata(string.Empty, OnCustomDefinitionChanged));

    private Func<StackPanel> inlineDefinition;

    private Line line;

    private TextBlock textBlock;

    private TextBlock label;

    /// <summary>
    /// Initializes static members of the <see cref="LineStyleControl"/> class. 
    /// </summary>
    static LineStyleControl()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LineStyleControl), new FrameworkPropertyMetadata(typeof(LineStyleControl)));
    }

    /// <summary>
    /// Gets or sets a user-defined <see cref="LineStyleSelectorItem"/> line style
    /// defined by a string of comma-separated dash and space lengths, for example "1,3".
    /// </summary>
    public string CustomDefinition
    {
      get { return (string)this.GetValue(CustomDefinitionProperty); }

      set { this.SetValue(CustomDefinitionProperty, value); }
    }

    public string Label
    {
      get { return (string)this.GetValue(LabelProperty); }

      set { this.SetValue(LabelProperty, value); }
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    public int? Value
    {
      get { return (int?)this.GetValue(ValueProperty); }

      set { this.SetValue(ValueProperty, value); }
    }

    /// <summary>
    /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
    /// </summary>
    public override void OnApplyTemplate()
    {
      // The template must supply parts named "textBlock", "line" and "label"; a missing part
      // throws.
      this.textBlock = this.GetTemplateChild(nameof(this.textBlock)) as TextBlock;
      if (this.textBlock == null)
      {
        throw new NotImplementedException(nameof(this.textBlock));
      }

      this.line = this.GetTemplateChild(nameof(this.line)) as Line;
      if (this.line == null)
      {
        throw new NotImplementedException(nameof(this.line));
      }

      this.label = this.GetTemplateChild(nameof(this.label)) as TextBlock;
      if (this.label == null)
      {
        throw new NotImplementedException(nameof(this.label));
      }

      base.OnApplyTemplate();

      // A non-empty custom definition takes precedence over the numeric value.
      if (!string.IsNullOrEmpty(this.CustomDefinition))
      {
        this.UpdateByCustomDefinition(this.CustomDefinition);
      }
      else
      {
        this.UpdateByValue(this.Value);
      }

      this.UpdateLabel(this.Label);

      // The handler is attached here, so each template application adds it again.
      this.SizeChanged += this.OnSizeChanged;
    }

    private static Line GetLine(string customDefinition)
    {
      var strokeDashArray = GetStrokeDashArray(customDefinition);

      // The line is as long as one dash period, e.g. "7.5,3" gives a width of 10.5 before
      // stretching.
      double customDefinitionWidth = strokeDashArray.Sum();
      return new Line
      {
        X1 = 0d,
        Y1 = 0d,
        X2 = customDefinitionWidth,
        Y2 = 0d,
        Stroke = new SolidColorBrush(Colors.Black),
        StrokeDashArray = strokeDashArray,
        SnapsToDevicePixels = true,
        VerticalAlignment = VerticalAlignment.Center,
        HorizontalAlignment = HorizontalAlignment.Stretch,
        Stretch = Stretch.Fill,
        Height = 1,
        StrokeThickness = 1
      };
    }

    private static StackPanel GetStackPanel(string customDefinition, IEnumerable extendedDefinitions)
    {
      var stackPanel = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0) };
      int start = 0;
      // Text between label matches becomes dash lines and each match becomes a text block, keeping
      // their order.
      foreach (Match match in extendedDefinitions)
      {
        var line = customDefinition.Substring(start, match.Index - start).Trim(',', ' ', '\t');
        if (!string.IsNullOrEmpty(line))
        {
          stackPanel.Children.Add(GetLine(line));
        }

        // A match's content splits on commas: the first part is the quoted text, the second the
        // font family name.
        var options = match.Value.Trim('[', ']').Split(',');
        var text = options.FirstOrDefault();
        if (!string.IsNullOrEmpty(text))
        {
          stackPanel.Children.Add(
          new TextBlock
          {
	              Text = text.Trim('\"'),
                FontFamily = new FontFamily(options[1]),
                FontSize = 10,
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center
            });
        }

        // Moves past the match so the next segment starts after it.
        start = match.Index + match.Length;
      }

      // Any dash text after the last match is drawn as a trailing line.
      if (start != customDefinition.Length)
      {
        var line = customDefinition.Substring(start, customDefinition.Length - start).Trim(',', ' ', '\t');
        if (!string.IsNullOrEmpty(line))
        {
          stackPanel.Children.Add(GetLine(line));
        }
      }

      return stackPanel;
    }

    /// <summary>
    /// Only the four listed patterns have a dash array; any other value, including 0, gives null
    /// and thus a solid line.
    /// </summary>
    private static DoubleCollection GetStrokeDashArray(int value)
    {
      switch (value)
      {
        case 0xF0F0:
          return new DoubleCollection { 7.5, 6 };
        case 0xAAAA:
          return new DoubleCollection { 1.5, 3 };
        case 0xF2F2:
          return new DoubleCollection { 7.5, 3, 1.5, 3 };
        case 0xFAFA:
          return new DoubleCollection { 7.5, 3, 1.5, 3, 1.5, 3 };
      }

      return null;
    }

    private static DoubleCollection GetStrokeDashArray(string customDefinition)
    {
      // Entries that do not parse as invariant-culture numbers are dropped silently.
      List<double> doubles = customDefinition
        .Split(',')
        .Select(s => double.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var result) ? result : double.NaN)
        .Where(d => !double.IsNaN(d))
        .ToList();

      // If any nonzero length is below 1, all lengths are scaled by 20, e.g. "0.5,-0.25" becomes
      // 10, -5.
      bool rescale = doubles.Any(v => !MathPrecision.AlmostZero(v) && System.Math.Abs(v) < 1);
      // Zero lengths become 1 so a zero dash still shows as a dot.
      doubles = doubles.Select(v => MathPrecision.AlmostZero(v) ? 1 : rescale ? v * 20d : v).ToList();

      // if first elements is an empty line, rescaling makes dotted line to dotted line
      if (doubles.Count > 0 && doubles[0] < 0)
      {
        // A leading negative value means a gap first; inserting a zero-length dash keeps the gap
        // in a gap slot once signs are dropped.
        doubles.Insert(0, 0);
      }

      // Signs only mark dashes versus gaps; WPF needs positive lengths.
      return new DoubleCollection(doubles.Select(System.Math.Abs));
    }

    /// <summary>
    /// Called when <see cref="CustomDefinition" /> changed.
    /// </summary>
    /// <param name="d">
    /// The object on which the dependency property value changed.
    /// </param>
    /// <param name="e">
    /// An argument passed to <see cref="DependencyPropertyChangedEventArgs" />, 
    /// containing the old and new values of the property.
    /// </param>
    private static void OnCustomDefinitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((LineStyleControl)d).OnCustomDefinitionChanged(e);
    }

    /// <summary>
    /// Called when <see cref="Value" /> changed.
    /// </summary>
    /// <param name="d">
    /// The object on which the dependency property value changed.
    /// </param>
    /// <param name="e">
    /// An argument passed to <see cref="DependencyPropertyChangedEventArgs" />, 
    /// containing the old and new values of the property.
    /// </param>
    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((LineStyleControl)d).OnValueChanged(e);
    }

    private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((LineStyleControl)d).OnLabelChanged(e);
    }

    private void OnLabelChanged(DependencyPropertyChangedEventArgs e)
    {
      this.UpdateLabel((string)e.NewValue);
    }

    /// <summary>
    /// Called when <see cref="CustomDefinition" /> changed.
    /// </summary>
    /// <param name="e">
    /// An argument passed to <see cref="DependencyPropertyChangedEventArgs" />, 
    /// containing the old and new values of the property.
    /// </param>
    private void OnCustomDefinitionChanged(DependencyPropertyChangedEventArgs e)
    {
      this.UpdateByCustomDefinition((string)e.NewValue);
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Only the text form repeats its pattern, so resizing only matters when it is visible.
      if (this.textBlock.Visibility == Visibility.Visible)
      {
        // Assumes all inlines are equal width, so the free space divided by one inline's width
        // tells how many to add or remove.
        var inlineWidth = this.textBlock.ActualWidth / this.textBlock.Inlines.Count;

        var remainingWidth = e.NewSize.Width - this.textBlock.ActualWidth - this.label.ActualWidth;

        if (inlineWidth > 0d)
        {
          var inlineDiff = remainingWidth / inlineWidth;
          // Shrinking removes trailing inlines but always keeps at least one.
          if (inlineDiff < 0)
          {
            while (inlineDiff < 0)
            {
              // stop removing inlines if only one remains
              if (this.textBlock.Inlines.Count <= 1)
              {
                break;
              }

              this.textBlock.Inlines.Remove(this.textBlock.Inlines.LastInline);
              inlineDiff += 1;
            }
          }
          else
          {
            // Growing adds whole copies, rounding up, so the last one may overflow and is cut by
            // MaxWidth below.
            while (inlineDiff > 0)
            {
              this.textBlock.Inlines.Add(this.inlineDefinition());
              inlineDiff -= 1;
            }
          }
        }

        var maxWidth = e.NewSize.Width - (this.line.ActualWidth + 10 /* add a little separator margin */ + this.label.ActualWidth);
        this.textBlock.MaxWidth = System.Math.Max(0, maxWidth);
      }
    }

    /// <summary>
    /// Called when <see cref="Value" /> changed.
    /// </summary>
    /// <param name="e">
    /// An argument passed to <see cref="DependencyPropertyChangedEventArgs" />, 
    /// containing the old and new values of the property.
    /// </param>
    private void OnValueChanged(DependencyPropertyChangedEventArgs e)
    {
      this.UpdateByValue((int?)e.NewValue);
    }

    /// <summary>
    /// Updates the visual representation by a specified custom definition.
    /// </summary>
    /// <param name="customDefinition">
    /// The custom definition.
    /// </param>
    private void UpdateByCustomDefinition(string customDefinition)
    {
      if (this.textBlock == null || this.line == null)
      {
        return;
      }

      if (!string.IsNullOrEmpty(customDefinition))
      {
        var extendedDefinitions = Regex.Matches(customDefinition, Dom.Features.LineStyle.LabelExtendedDefinition);

        if (extendedDefinitions.Count > 0)
        {
          // If any label lacks a leading quote, the definition is treated as not displayable and
          // both visuals are hidden.
          if (extendedDefinitions.OfType<Match>().Any(v => !v.Value.Trim(' ', '[', ']').StartsWith("\"")))
          {
            this.line.Visibility = Visibility.Hidden;
            this.textBlock.Visibility = Visibility.Hidden;
          }
          else
          {
            // A factory is kept so the resize handler can build more copies of the pattern.
            this.inlineDefinition = () => GetStackPanel(customDefinition, extendedDefinitions);
            this.textBlock.Inlines.Clear();
            this.textBlock.Inlines.Add(this.inlineDefinition());
            this.line.Visibility = Visibility.Hidden;
            this.textBlock.Visibility = Visibility.Visible;
          }
        }
        else
        {
          this.line.StrokeDashArray = GetStrokeDashArray(customDefinition);
          this.line.Visibility = Visibility.Visible;
          this.textBlock.Visibility = Visibility.Hidden;
        }
      }
      else
      {
        this.line.Visibility = Visibility.Hidden;
        this.textBlock.Visibility = Visibility.Hidden;
      }
    }

    /// <summary>
    /// Updates the visual representation by a specified value.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    private void UpdateByValue(int? value)
    {
      if (this.textBlock == null || this.line == null)
      {
        return;
      }

      if (value != null)
      {
        this.line.StrokeDashArray = GetStrokeDashArray(value.Value);
        this.line.Visibility = Visibility.Visible;
      }
      else
      {
        this.line.Visibility = Visibility.Hidden;
      }

      // The numeric path never uses the text form, so it is always hidden here.
      this.textBlock.Visibility = Visibility.Hidden;
    }

    private void UpdateLabel(string label)
    {
      if (this.label == null)
      {
        return;
      }

      // Labels that name a predefined pattern are hidden rather than shown as text.
      if (!string.IsNullOrEmpty(label) &&
          !Sprout.Media.StrokePattern.IsPredefinedPattern(label))
      {
        this.label.Text = label;
        this.label.Visibility = Visibility.Visible;
      }
      else
      {
        this.label.Visibility = Visibility.Hidden;
      }
    }
  }
}
