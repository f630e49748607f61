namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  using System;

  using Alrinor.Sprout.Dom.Imaging;
  using Alrinor.Sprout.Dom.Imaging.Applications;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Workspace;

  /// <summary>
  /// Parameter class for the <see cref="IOpenViewerCommand"/> command with image and image group.
  /// </summary>
  public sealed class ImageGroupViewerParameters : GenericCommandParameters
  {
    #region Static Fields

    /// <summary>
    /// Created lazily once and shared; maps a binding array of at least four values to parameters
    /// or null.
    /// </summary>
    private static readonly Lazy<object> ConverterField = new(() =>
            new GenericOneWayConverter(Convert));

    #endregion

    #region Fields

    private readonly ObjectProvider<IImage> imageProvider;

    private readonly ObjectProvider<IImageGroup> imageGroupProvider;

    /// <summary>
    /// The only field that can change after construction, through IsEditMode.
    /// </summary>
    private bool isEditMode;

    private readonly ObjectProvider<IStereoPair> stereoPairProvider;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageGroupViewerParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="imageGroup">
    /// The image group to show in the viewer.
    /// </param>
    /// <param name="stereoPair">
    /// The stereo Pair.
    /// </param>
    /// <param name="isEditMode">
    /// Edit mode on or off.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// If any mandatory parameter is <c>null</c>
    /// </exception>
    public ImageGroupViewerParameters(IDocumentContext documentContext, ObjectProvider<IImageGroup> imageGroup, ObjectProvider<IStereoPair> stereoPair, bool isEditMode)
        : this(documentContext, imageGroup, isEditMode)
    {
      // The stereo pair is not null-checked, so it may be null when this constructor is called
      // directly.
      this.stereoPairProvider = stereoPair;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageGroupViewerParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="imageGroup">
    /// The image group to show in the viewer.
    /// </param>
    /// <param name="image">
    /// The image to show in the viewer.
    /// </param>
    /// <param name="isEditMode">
    /// Edit mode on or off.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// If any mandatory parameter is <c>null</c>
    /// </exception>
    public ImageGroupViewerParameters(IDocumentContext documentContext, ObjectProvider<IImageGroup> imageGroup, ObjectProvider<IImage> image, bool isEditMode)
        : this(documentContext, imageGroup, isEditMode)
    {
      // The image is not null-checked, and Image stays null when one of the other constructors is
      // used.
      this.imageProvider = image;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageGroupViewerParameters"/> class.
    /// </summary>
    /// <param name="documentContext">
    /// The document context.
    /// </param>
    /// <param name="imageGroup">
    /// The image group to show in the viewer.
    /// </param>
    /// <param name="isEditMode">
    /// Edit mode on or off.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// If 'imageGroup' is <c>null</c>
    /// </exception>
    public ImageGroupViewerParameters(IDocumentContext documentContext, ObjectProvider<IImageGroup> imageGroup, bool isEditMode)
        : base(documentContext)
    {
      // Only the image group is required; the other two constructors chain here for this check.
      this.imageGroupProvider = imageGroup ?? throw new ArgumentNullException(nameof(imageGroup));

      this.IsEditMode = isEditMode;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the object property converter to <see cref="ImageGroupViewerParameters"/>.
    /// </summary>
    public static object Converter { get; } = ConverterField.Value;

    /// <summary>
    /// Gets the image to show in the viewer.
    /// </summary>
    public ObjectProvider<IImage> Image => this.imageProvider;

    /// <summary>
    /// Gets the image group to show in the viewer.
    /// </summary>
    public ObjectProvider<IImageGroup> ImageGroup => this.imageGroupProvider;

    /// <summary>
    /// Gets or sets a value indicating whether the viewer should be opened in edit mode.
    /// </summary>
    public bool IsEditMode
    {
      get
      {
        return this.isEditMode;
      }

      set
      {
        this.isEditMode = value;
      }
    }

    /// <summary>
    /// Gets the stereo pair last showed in viewer.
    /// </summary>
    public ObjectProvider<IStereoPair> StereoPair => this.stereoPairProvider;

    #endregion

    #region Methods

    /// <summary>
    /// Needs at least four values: context, bare image group, bare stereo pair, then a boxed bool.
    /// Extra values are ignored, and this path always sets a stereo pair, never an image.
    /// </summary>
    private static object Convert(object values)
    {
      IDocumentContext documentContext = null;
      IImageGroup imageGroup = null;
      IStereoPair stereoPair = null;
      bool isEditMode;
      object o;
      if (values is object[] && ((object[])values).Length >= 4)
      {
        documentContext = ((object[])values)[0] as IDocumentContext;

        if (documentContext == null)
        {
          return null;
        }

        imageGroup = ((object[])values)[1] as IImageGroup;

        if (imageGroup == null)
        {
          return null;
        }

        stereoPair = ((object[])values)[2] as IStereoPair;

        if (stereoPair == null)
        {
          return null;
        }

        o = ((object[])values)[3];

        // An unset or non-bool binding value gives null instead of an invalid cast.
        if (o is not bool)
        {
          return null;
        }

        isEditMode = (bool)o;
        // A null image group provider would make the constructor throw; a null stereo pair
        // provider is stored as given.
        var imageGroupValue = ObjectProvider<IImageGroup>.TryCreate(imageGroup);
        var stereoPairValue = ObjectProvider<IStereoPair>.TryCreate(stereoPair);

        return new ImageGroupViewerParameters(documentContext, imageGroupValue, stereoPairValue, isEditMode);
      }

      return null;
    }

    #endregion
  }
}
