namespace Alrinor.Sprout.Geometry.Shapes
{
  using System;
  using System.Runtime.Serialization;

  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;

  /// <summary>
  /// Represents the symbol displaying a text on screen.
  /// </summary>
  [Serializable]
  public class Label : Symbol
  {
    /// <summary>
    /// When true, the text flows backwards.
    /// </summary>
    [DataMember(Name = "bw")]
    private bool backward;

    [DataMember(Name = "fn")]
    private string fontName;

    /// <summary>
    /// The horizontal alignment of the text box to its anchor point.
    /// </summary>
    [DataMember(Name = "ha")]
    private HorizontalAlign horizontalAlign;

    /// <summary>
    /// The text to be displayed on screen.
    /// </summary>
    [DataMember(Name = "t")]
    private string text;

    /// <summary>
    /// The <see cref="TextStyle"/> of the text.
    /// </summary>
    [DataMember(Name = "ts")]
    private TextStyle textStyle;

    /// <summary>
    /// When true, the text is drawn upside down.
    /// </summary>
    [DataMember(Name = "usd")]
    private bool upsideDown;

    /// <summary>
    /// The vertical alignment of the text box to its anchor point.
    /// </summary>
    [DataMember(Name = "va")]
    private VerticalAlign verticalAlign;

    /// <summary>
    /// Width factor
    /// </summary>
    [DataMember(Name = "wf")]
    private float widthFactor;

    /// <summary>
    /// Represents the symbol displaying a text on screen.
    /// Note that this constructor does not initialize either <see cref="IPoint3"/>
    /// or <see cref="Vector3D"/>. These properties should be set
    /// afterwards.
    /// </summary>
    /// <param name="text">The text to be displayed.</param>
    /// <param name="dimension">The dimension.</param>
    public Label(string text, DimensionKind dimension = DimensionKind.XYZ)
      : base(dimension)
    {
      // All four constructors set the same defaults: width factor 1, filled style and cylindrical
      // billboarding. Keep them in step when a default changes. The alignment and flag fields keep
      // their zero defaults.
      this.widthFactor = 1f;
      this.text = text;
      this.textStyle = TextStyle.Filled;
      this.BillboardKind = BillboardKind.Cylindrical;
    }



    /// <summary>
    /// Represents the symbol displaying a text on screen.
    /// </summary>
    /// <param name="text">The text to be displayed.</param>
    /// <param name="position">The position of the text</param>
    /// <param name="dimension">The dimension.</param>
    public Label(string text, IPoint3 position, DimensionKind dimension = DimensionKind.XYZ)
      : base(position, dimension)
    {
      this.widthFactor = 1f;
      this.text = text;
      this.textStyle = TextStyle.Filled;
      this.BillboardKind = BillboardKind.Cylindrical;
    }

    /// <summary>
    /// Represents the symbol displaying a text on screen.
    /// </summary>
    /// <param name="text">The text to be displayed.</param>
    /// <param name="normal">The normal vector to be used for aligning and scaling the text.</param>
    /// <param name="position">The position of the text</param>
    /// <param name="dimension">The dimension.</param>
    public Label(
      string text,
      Vector3D normal,
      IPoint3 position,
      DimensionKind dimension = DimensionKind.XYZ)
      : base(normal, position, dimension)
    {
      this.widthFactor = 1f;
      this.text = text;
      this.textStyle = TextStyle.Filled;
      this.BillboardKind = BillboardKind.Cylindrical;
    }

    /// <summary>
    /// Represents the symbol displaying a text on screen.
    /// </summary>
    /// <param name="text">The text to be displayed.</param>
    /// <param name="normal">The normal vector to be used for aligning and scaling the text.</param>
    /// <param name="position">The position of the text</param>
    /// <param name="dimension">The dimension.</param>
    public Label(string text, Vector3D normal, Vector3D position, DimensionKind dimension = DimensionKind.XYZ)
      : base(normal, new Point3(position), dimension)
    {
      this.widthFactor = 1f;
      this.text = text;
      this.textStyle = TextStyle.Filled;
      this.BillboardKind = BillboardKind.Cylindrical;
    }

    /// <summary>
    /// Is the text flow backwards.
    /// </summary>
    public bool Backward
    {
      get
      {
        return this.backward;
      }

      set
      {
        this.backward = value;
      }
    }

    /// <summary>
    /// The name of the font.
    /// </summary>
    public string FontName
    {
      get
      {
        return this.fontName;
      }

      set
      {
        this.fontName = value;
      }
    }

    /// <summary>
    /// The horizontal alignment of the text box to its anchor point.
    /// </summary>
    public HorizontalAlign HorizontalAlign
    {
      get
      {
        return this.horizontalAlign;
      }

      set
      {
        this.horizontalAlign = value;
      }
    }

    /// <summary>
    /// The text to be displayed on screen.
    /// </summary>
    public string Text
    {
      get
      {
        return this.text;
      }

      set
      {
        this.text = value;
      }
    }

    /// <summary>
    /// The <see cref="TextStyle"/> of the text.
    /// </summary>
    public TextStyle TextStyle
    {
      get
      {
        return this.textStyle;
      }

      set
      {
        this.textStyle = value;
      }
    }

    public bool UpsideDown
    {
      get
      {
        return this.upsideDown;
      }

      set
      {
        this.upsideDown = value;
      }
    }

    /// <summary>
    /// The vertical alignment of the text box to its anchor point.
    /// </summary>
    public VerticalAlign VerticalAlign
    {
      get
      {
        return this.verticalAlign;
      }

      set
      {
        this.verticalAlign = value;
      }
    }

    /// <summary>
    /// Width factor
    /// </summary>
    public float WidthFactor
    {
      get
      {
        return this.widthFactor;
      }

      set
      {
        this.widthFactor = value;
      }
    }

    /// <summary>
    /// Determines if the object is equal to another.
    /// </summary>
    /// <param name="other">The other object.</param>
    /// <returns>True if equal, false otherwise.</returns>
    public override bool Equals(IShape other)
    {
      // A label always equals itself by reference, which skips the field comparisons.
      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // The comparison uses only fields declared here before deferring to the base class. The
      // width factor is compared approximately and is NaN-aware, so two NaN widths count as equal.
      // Text and font name are compared ordinally, and two null values count as equal.
      var shape = other as Label;
      return !ReferenceEquals(shape, null) &&
             this.backward == shape.backward &&
             this.horizontalAlign == shape.horizontalAlign &&
             this.textStyle == shape.textStyle &&
             this.upsideDown == shape.upsideDown &&
             this.verticalAlign == shape.verticalAlign &&
             MathPrecision.AlmostEqualNaNAware(this.widthFactor, shape.widthFactor) &&
             string.Equals(this.text, shape.text) &&
             string.Equals(this.fontName, shape.fontName) &&
             base.Equals(other);
    }
  }
}
