using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging
{
  [Serializable]
  [MetadataType(typeof(ImageMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class Image : Groupable, IImage, IEquatable<IImage>, IEquatable<Image>
  {
    internal static readonly HashSet<Type> ValidOwnerTypes = new HashSet<Type>
                                                             {
                                                               typeof(IPlacedImage),
                                                               typeof(ISimplePolygon),
                                                               typeof(IImageResamplingSetting),
                                                               typeof(IOmTriangleMultiChip)
                                                             };

    public override bool IsValid
    {
      get
      {
        return !(owners != null && owners.Count > 0 && owners.Any(owner => !ValidOwnerTypes.Any(item => item.IsInstanceOfType(owner)))) && Alrinor.Sprout.Model.DomainObject.IsEntityValid(this);
      }
    }

    /// <summary>
    /// if there is a mediaTagValue in mediaTags for the key
    /// value will be updated and method returns true
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="mediaTag">Tag in mediaTags</param>
    /// <param name="value">obtained value from TryGetValue</param>
    /// <returns>return true is there is a mediaTagValue in mediaTags for the key</returns>
    public bool TryGetMediaTagValue<T>(string mediaTag, out T value)
    {
      object v;

      if (MediaTags != null && MediaTags.TryGetValue(mediaTag, out v))
      {
        value = (T)v;
        return true;
      }

      value = default(T);
      return false;
    }

    #region Constructors (2)

    public Image()
    {
      owners = new List<IEntity>();
      horizontalAngle = double.NaN;
      verticalAngle = double.NaN;
    }

    public Image(Image other)
    {
      owners = new List<IEntity>();
      horizontalAngle = double.NaN;
      verticalAngle = double.NaN;

      CloneFrom(other);
    }

    #endregion Constructors

    #region Properties (23)

    public ISetup InstrumentSetup
    {
      get
      {
        return instrumentSetup;
      }
      set
      {
        ThrowIfReadOnly();
        instrumentSetup = value;
      }
    }

    public List<IEntity> Owners
    {
      get { return owners; }
      private set { ThrowIfReadOnly(); owners = value; }
    }

    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        ThrowIfReadOnly();
        name = value;
      }
    }

    public string Description
    {
      get
      {
        return description;
      }
      set
      {
        ThrowIfReadOnly();
        description = value;
      }
    }

    public DateTime DateTime
    {
      get
      {
        return dateTime;
      }
      set
      {
        ThrowIfReadOnly();
        dateTime = value;
      }
    }

    public ImageKind ImageKind
    {
      get
      {
        return imageKind;
      }
      set
      {
        ThrowIfReadOnly();
        imageKind = value;
      }
    }

    public ImageFlags ImageFlags
    {
      get
      {
        return imageFlags;
      }
      set
      {
        ThrowIfReadOnly();
        imageFlags = value;
      }
    }

    public CameraKind CameraKind
    {
      get
      {
        return cameraKind;
      }
      set
      {
        ThrowIfReadOnly();
        cameraKind = value;
      }
    }

    public double HorizontalAngle
    {
      get
      {
        return horizontalAngle;
      }
      set
      {
        ThrowIfReadOnly();
        horizontalAngle = value;
      }
    }

    public double VerticalAngle
    {
      get
      {
        return verticalAngle;
      }
      set
      {
        ThrowIfReadOnly();
        verticalAngle = value;
      }
    }

    public IInclination Inclination
    {
      get
      {
        return inclination;
      }
      set
      {
        ThrowIfReadOnly();
        inclination = value;
      }
    }

    public int Width
    {
      get
      {
        return width;
      }
      set
      {
        ThrowIfReadOnly();
        width = value;
      }
    }

    public int Height
    {
      get
      {
        return height;
      }
      set
      {
        ThrowIfReadOnly();
        height = value;
      }
    }

    public IDictionary<string, object> MediaTags
    {
      get { return mediaTags; }
      set { ThrowIfReadOnly(); mediaTags = value; }
    }

    public IInteriorOrientation InteriorOrientation
    {
      get
      {
        return interiorOrientation;
      }
      set
      {
        ThrowIfReadOnly();
        interiorOrientation = value;
      }
    }

    public IInteriorOrientation SourceInteriorOrientation
    {
      get
      {
        return sourceInteriorOrientation;
      }
      set
      {
        ThrowIfReadOnly();
        sourceInteriorOrientation = value;
      }
    }

    public IChipWindow ChipWindow
    {
      get
      {
        return chipWindow;
      }
      set
      {
        ThrowIfReadOnly();
        chipWindow = value;
      }
    }

    public VersionInfo FirmwareVersion
    {
      get
      {
        return firmwareVersion;
      }
      set
      {
        ThrowIfReadOnly();
        firmwareVersion = value;
      }
    }

    public byte[] Thumbnail
    {
      get
      {
        return thumbnail;
      }
      set
      {
        ThrowIfReadOnly();
        thumbnail = value;
      }
    }

    public string BlobKey
    {
      get
      {
        return blobKey;
      }
      set
      {
        ThrowIfReadOnly();
        blobKey = value;
      }
    }

    public string FileName
    {
      get
      {
        return fileName;
      }
      set
      {
        ThrowIfReadOnly();
        fileName = value;
      }
    }

    public IMvsProcessingImageResult MvsProcessingResult
    {
      get
      {
        return mvsProcessingResult;
      }
      set
      {
        ThrowIfReadOnly();
        mvsProcessingResult = value;
      }
    }

    public List<IImageFeature> ImageFeatures
    {
      get { return imageFeatures; }
      set { ThrowIfReadOnly(); imageFeatures = value; }
    }

    #endregion Properties

    private static readonly EqualsBuilder<Image> EqualsBuilder = new EqualsBuilder<Image>()
                                                                 .Include(image => image.InstrumentSetup)
                                                                 .Include(image => image.Name)
                                                                 .Include(image => image.Description)
                                                                 .Include(image => image.DateTime)
                                                                 .Include(image => image.ImageKind)
                                                                 .Include(image => image.CameraKind)
                                                                 .Include(image => image.HorizontalAngle)
                                                                 .Include(image => image.VerticalAngle)
                                                                 .Include(image => image.Inclination)
                                                                 .Include(image => image.Width)
                                                                 .Include(image => image.Height)
                                                                 .Include(image => image.InteriorOrientation)
                                                                 .Include(image => image.SourceInteriorOrientation)
                                                                 .Include(image => image.ChipWindow)
                                                                 .Include(image => image.FirmwareVersion)
                                                                 .Compile();

    public bool Equals(Image other)
    {
      if (!base.Equals(other))
      {
        return false;
      }

      return EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(Object obj)
    {
      return Equals(obj as Image);
    }

    public bool Equals(IImage other)
    {
      return ImageMetadata.AreEqual(this, other);
    }

    private static readonly HashCodeBuilder<Image> HashCodeBuilder = new HashCodeBuilder<Image>()
                                                                     .Include(image => image.InstrumentSetup)
                                                                     .Include(image => image.Name)
                                                                     .Include(image => image.Description)
                                                                     .Include(image => image.DateTime)
                                                                     .Include(image => image.ImageKind)
                                                                     .Include(image => image.CameraKind)
                                                                     .Include(image => image.HorizontalAngle)
                                                                     .Include(image => image.VerticalAngle)
                                                                     .Include(image => image.Inclination)
                                                                     .Include(image => image.Width)
                                                                     .Include(image => image.Height)
                                                                     .Include(image => image.InteriorOrientation)
                                                                     .Include(image => image.SourceInteriorOrientation)
                                                                     .Include(image => image.ChipWindow)
                                                                     .Include(image => image.FirmwareVersion)
                                                                     .Compile();

    public override int GetHashCode()
    {
      var val = HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
      return val;
    }

    public Image AsReadOnly()
    {
      MakeReadOnly();
      return this;
    }

    public Image AsConstant()
    {
      MakeConstant();
      return this;
    }

    #region fields

    [DataMember(Name = "IS")]
    private ISetup instrumentSetup;

    [DataMember(Name = "O")]
    private List<IEntity> owners;

    [DataMember(Name = "n")]
    private string name;

    [DataMember(Name = "d")]
    private string description;

    [DataMember(Name = "dt")]
    private DateTime dateTime;

    [DataMember(Name = "sk")]
    private ImageKind imageKind;

    [DataMember(Name = "f")]
    private ImageFlags imageFlags;

    [DataMember(Name = "ck")]
    private CameraKind cameraKind;

    [DataMember(Name = "ha")]
    private double horizontalAngle;

    [DataMember(Name = "va")]
    private double verticalAngle;

    [DataMember(Name = "I")]
    private IInclination inclination;

    [DataMember(Name = "w")]
    private int width;

    [DataMember(Name = "h")]
    private int height;

    [DataMember(Name = "m")]
    private IDictionary<string, object> mediaTags;

    [DataMember(Name = "IO")]
    private IInteriorOrientation interiorOrientation;

    [DataMember(Name = "SIO")]
    private IInteriorOrientation sourceInteriorOrientation;

    [DataMember(Name = "CW")]
    private IChipWindow chipWindow;

    [DataMember(Name = "fv")]
    private VersionInfo firmwareVersion;

    [DataMember(Name = "mt")]
    private byte[] thumbnail;

    [DataMember(Name = "bk")]
    private string blobKey;

    [DataMember(Name = "fn")]
    private string fileName;

    [DataMember(Name = "MVSPR")]
    private IMvsProcessingImageResult mvsProcessingResult;

    [DataMember(Name = "IFEA")]
    private List<IImageFeature> imageFeatures;

    #endregion fields
  }
}
