using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Controls
{
  public sealed class LineStyleSelectorItem : PropertyChangedBase
  {
    private string customDefinition;

    private int lineStyle;

    public LineStyleSelectorItem()
    {
      // int.MinValue marks a line style not yet set, distinct from 0x0000, so the first real
      // assignment raises a change notification.
      this.lineStyle = int.MinValue;
    }

    public bool CanParseCustomDefinition
    {
      get
      {
        // Only non-null, non-empty text counts as parseable; the content is not checked.
        return !string.IsNullOrEmpty(this.CustomDefinition);
      }
    }

    /// <summary>
    /// Gets or sets a user-defined <see cref="LineStyleSelectorItem"/> line style
    /// defined by a string of comma-separated dash and space lengths, for example "1,3".
    /// </summary>
    public string CustomDefinition
    {
      get
      {
        return this.customDefinition;
      }

      set
      {
        // Unchanged values are skipped so bound views are not refreshed needlessly.
        if (object.Equals(this.customDefinition, value))
        {
          return;
        }

        this.customDefinition = value;
        this.NotifyOfPropertyChange(() => this.CustomDefinition);
      }
    }

    /// <summary>
    /// Gets or sets <see cref="LineStyleSelectorItem"/> description.
    /// </summary>
    public string Description { get; set; }

    public bool HasText
    {
      get
      {
        return !string.IsNullOrEmpty(this.Text);
      }
    }

    /// <summary>
    /// Gets or sets <see cref="LineStyleSelectorItem"/> ident.
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Gets or sets <see cref="LineStyleSelectorItem"/> line style <see cref="P:StrokePattern.Value"/>.
    /// </summary>
    public int LineStyle
    {
      get
      {
        return this.lineStyle;
      }

      set
      {
        // Setting the same style again raises no notification.
        if (object.Equals(this.lineStyle, value))
        {
          return;
        }

        this.lineStyle = value;
        this.NotifyOfPropertyChange(() => this.LineStyle);
      }
    }

    /// <summary>
    /// Gets or sets <see cref="LineStyleSelectorItem"/> name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets <see cref="LineStyleSelectorItem"/> text.
    /// </summary>
    public string Text { get; set; }
  }
}
