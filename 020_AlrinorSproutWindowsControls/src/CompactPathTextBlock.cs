namespace Alrinor.Sprout.Windows.Controls
{
  using System.Globalization;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;

  using Alrinor.Sprout.Utility;

  /// <summary>
  ///   The compact path text block.
  /// </summary>
  public class CompactPathTextBlock : CompactPathBase
  {
    #region Private Fields

    private TextBlock textBlock;

    #endregion

    #region Constructors

    /// <summary>
    ///   Initializes static members of the <see cref="CompactPathTextBlock" /> class.
    /// </summary>
    static CompactPathTextBlock()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(CompactPathTextBlock),
        new FrameworkPropertyMetadata(typeof(CompactPathTextBlock)));
    }
    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // The template must contain a TextBlock named PART_TextBlock; without it this control cannot
      // measure and fails here.
      this.textBlock = this.GetTemplateChild("PART_TextBlock") as TextBlock;
      if (this.textBlock == null)
      {
        throw new System.NotImplementedException("PART_TextBlock");
      }

      // Every time a template is applied, another handler is added; resizing triggers compaction
      // again.
      this.textBlock.SizeChanged += this.OnTextBlockSizeChanged;
      // Text may have been set before the template was applied, when no width could be measured,
      // so the path is recomputed now.
      this.UpdateCompactPath(this.Text);
    }

    #endregion

    #region Methods

    /// <summary>
    /// The create formatted text.
    /// </summary>
    /// <returns>
    /// The <see cref="FormattedText"/>.
    /// </returns>
    protected override FormattedText CreateFormattedText()
    {
      // Measures Text with the inner TextBlock's font, so font settings must be on that element
      // for the measurement to match what is drawn.
      return new FormattedText(
          this.Text,
          CultureInfo.CurrentUICulture,
          FlowDirection.LeftToRight,
          new Typeface(this.textBlock.FontFamily, this.textBlock.FontStyle, this.textBlock.FontWeight, this.textBlock.FontStretch),
          this.textBlock.FontSize,
          Brushes.Black);
    }

    /// <summary>
    /// The get actual width.
    /// </summary>
    /// <returns>
    /// The <see cref="double"/>.
    /// </returns>
    protected override double GetActualWidth()
    {
      // Before the template is applied there is nothing to measure, and NaN tells GetTextLength to
      // return zero.
      if (this.textBlock == null)
      {
        return double.NaN;
      }

      // Padding is taken off so that only the width available for glyphs counts.
      return this.textBlock.ActualWidth - (this.textBlock.Padding.Left + this.textBlock.Padding.Right);
    }
    #endregion

    #region Methods

    /// <summary>
    /// The on text block size changed.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs e)
    {
      this.UpdateCompactPath(this.Text);
    }

    #endregion
  }
}
