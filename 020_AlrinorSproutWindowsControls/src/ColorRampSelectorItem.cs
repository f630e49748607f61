namespace Alrinor.Sprout.Windows.Controls
{
  using System;
  using System.Windows.Media;

  /// <summary>
  /// A color selector item for use with <see cref="ColorRampSelector"/>
  /// </summary>
  public class ColorRampSelectorItem : Caliburn.Micro.PropertyChangedBase
  {
    #region Private Fields

    private Brush brush;

    private bool showText;

    private string text;

    private readonly string id;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ColorRampSelectorItem"/> class.
    /// </summary>
    /// <param name="id">
    ///   The unique ID for this item. Can be anything you like.
    /// </param>
    /// <param name="brush">
    ///   The initial brush for this item.
    /// </param>
    /// <param name="text">
    ///   The text to display if the item is in 'show text' mode.
    /// </param>
    public ColorRampSelectorItem(string id, Brush brush, string text)
    {
      // An id is required; brush and text may be null.
      if (string.IsNullOrEmpty(id))
      {
        throw new ArgumentException("Value cannot be null or empty.");
      }
      this.id = id;

      this.brush = brush;
      this.text = text;
      // Items start in text mode only when they were given non-empty text; later changes to Text
      // do not update ShowText.
      this.showText = !string.IsNullOrEmpty(this.text);
    }

    #endregion

    #region Public Properties
    /// <summary>
    /// The color of the item
    /// </summary>
    public Brush Brush
    {
      get
      {
        return this.brush;
      }

      set
      {
        // Skipping equal values avoids a change notification, so bindings are not refreshed
        // needlessly.
        if (object.Equals(this.brush, value))
        {
          return;
        }

        this.brush = value;
        this.NotifyOfPropertyChange(() => this.Brush);
      }
    }

    /// <summary>
    /// Gets the ID of the instance.
    /// </summary>
    /// <value>
    /// The readonly unique ID.
    /// </value>
    public string Id
    {
      get { return id; }
    }

    /// <summary>
    /// For selectors with a bit more space, this
    /// shows some text along with the color.
    /// </summary>
    public bool ShowText
    {
      get
      {
        return this.showText;
      }

      set
      {
        // Setting the same flag again raises no notification and so does not make the template
        // selector run again.
        if (object.Equals(this.showText, value))
        {
          return;
        }

        this.showText = value;
        this.NotifyOfPropertyChange(() => this.ShowText);
      }
    }

    /// <summary>
    /// The display text (used if ShowText is true)
    /// </summary>
    public string Text
    {
      get
      {
        return this.text;
      }

      set
      {
        // Ordinal comparison; null and an empty string count as different values here.
        if (string.Equals(this.text, value))
        {
          return;
        }

        this.text = value;
        this.NotifyOfPropertyChange(() => this.Text);
      }
    }
    #endregion
  }
}
