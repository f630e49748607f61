namespace Alrinor.Sprout.Windows.Controls
{
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;

  using Alrinor.Sprout.Utility;

  /// <summary>
  /// Base class for compact path controls.
  /// </summary>
  public abstract class CompactPathBase : ContentControl
  {
    #region Public Fields

    /// <summary>
    ///   The compact path property.
    /// </summary>
    public static readonly DependencyProperty CompactPathProperty = DependencyProperty.Register(
      "CompactPath",
      typeof(string),
      typeof(CompactPathBase),
      new PropertyMetadata((object)null));

    /// <summary>
    ///   The text property.
    /// </summary>
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
      "Text",
      typeof(string),
      typeof(CompactPathBase),
      new PropertyMetadata(string.Empty, OnTextPropertyChanged));

    #endregion

    #region Private Fields

    /// <summary>
    /// Only stored here; the base class itself never reads it.
    /// </summary>
    private FrameworkElement textControl;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes static members of the <see cref="CompactPathBase"/> class.
    /// </summary>
    static CompactPathBase()
    {
      // Points the default style lookup at this type, so the theme needs a style keyed by
      // CompactPathBase.
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
        typeof(CompactPathBase),
        new FrameworkPropertyMetadata(typeof(CompactPathBase)));
    }

    #endregion

    #region Public Properties

    /// <summary>
    ///   Gets the compact path.
    /// </summary>
    public string CompactPath
    {
      get
      {
        return (string)this.GetValue(CompactPathProperty);
      }

      private set
      {
        this.SetValue(CompactPathProperty, value);
      }
    }

    /// <summary>
    ///   Gets or sets the text.
    /// </summary>
    public string Text
    {
      get
      {
        return (string)this.GetValue(TextProperty);
      }

      set
      {
        this.SetValue(TextProperty, value);
      }
    }

    #endregion

    #region Properties

    /// <summary>
    ///   Gets or sets the text control.
    /// </summary>
    protected FrameworkElement TextControl
    {
      get
      {
        return this.textControl;
      }

      set
      {
        this.textControl = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// The create formatted text.
    /// </summary>
    /// <returns>
    /// The <see cref="FormattedText"/>.
    /// </returns>
    protected abstract FormattedText CreateFormattedText();

    /// <summary>
    /// The get actual width.
    /// </summary>
    /// <returns>
    /// The <see cref="double"/>.
    /// </returns>
    protected abstract double GetActualWidth();

    /// <summary>
    /// The update compact path.
    /// </summary>
    /// <param name="fullText">
    /// The full text.
    /// </param>
    protected void UpdateCompactPath(string fullText)
    {
      if (fullText == null)
      {
        this.CompactPath = null;
      }
      else
      {
        // The length is the number of characters expected to fit, worked out from the width ratio
        // in GetTextLength.
        var length = this.GetTextLength(fullText);
        // An unchanged length means the whole text fits, or the text is empty.
        if (length == fullText.Length)
        {
          this.CompactPath = fullText;
        }
        else
        {
          // A zero length, from no width or no layout yet, is raised to one so the compaction
          // still has a positive target.
          if (length == 0)
          {
            length++;
          }

          // One more character than the estimate is allowed, so truncation never goes below the
          // estimate.
          length++;
          string result;
          // If compaction fails, the full text is shown and left to the control to clip.
          this.CompactPath = StringUtils.TryGetCompactPath(fullText, length, out result) ? result : fullText;
        }
      }

      // The tooltip always holds the full path, so a shortened path can still be read in full;
      // blank text gets no tooltip.
      this.ToolTip = (string.IsNullOrWhiteSpace(fullText)) ? null : fullText;
    }

    /// <summary>
    /// The on text property changed.
    /// </summary>
    /// <param name="d">
    /// The d.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((CompactPathBase)d).UpdateCompactPath((string)e.NewValue);
    }

    /// <summary>
    /// The get text length.
    /// </summary>
    /// <param name="fullText">
    /// The full text.
    /// </param>
    /// <returns>
    /// The <see cref="int"/>.
    /// </returns>
    private int GetTextLength(string fullText)
    {
      if (string.IsNullOrEmpty(fullText))
      {
        return 0;
      }

      // NaN means no width can be measured yet, for instance before a template is applied.
      var controlWidth = this.GetActualWidth();
      if (double.IsNaN(controlWidth))
      {
        return 0;
      }

      var formattedText = this.CreateFormattedText();
      // The six units pad the measured text width. For example, a width of 106 for text 200 wide
      // gives 0.5, so a 40-character path is cut to 20.
      var reducedLength = controlWidth / (formattedText.Width + 6);
      // A ratio of exactly 1 still falls through, but then yields the full length anyway.
      if (reducedLength > 1)
      {
        return fullText.Length;
      }

      return (int)(fullText.Length * reducedLength);
    }

    #endregion
  }
}
