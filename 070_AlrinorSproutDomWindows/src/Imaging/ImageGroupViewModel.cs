using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
  ///<summary>
  /// Image group combining image stations
  ///</summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof (ImageGroupMetadata))]
  public class ImageGroupViewModel : GroupableViewModel, IImageGroup
  {
    #region fields
    private string name;
    private string description;
    private DateTime dateTime;
    private List<IImageStation> imageStations;
    private IStereoPairApplication stereoPairApplication;
    private IMvsApplication mvsApplication;
    private double orientationQuality;
    private IImage currentImage;
    #endregion

    #region ctor

  #region generated ctors

            public ImageGroupViewModel(ImageGroup boxedObject) : this()
        {
      if (boxedObject == null) throw new ArgumentNullException("boxedObject");
      BoxedObject = boxedObject;
    }
    #endregion

    protected ImageGroupViewModel()
    {
      imageStations = new List<IImageStation>();
    }
    #endregion

    #region properties
    public string Name
    {
      get { return name; }
      set
      {
        if(Equals(value, name)) return;
        name = value;
        RaisePropertyChangedEvent("Name");
      }
    }

    public string Description
    {
      get { return description; }
      set
      {
        if(Equals(value, description)) return;
        description = value;
        RaisePropertyChangedEvent("Description");
      }
    }

    public DateTime DateTime
    {
      get { return dateTime; }
      set
      {
        if(Equals(value, dateTime)) return;
        dateTime = value;
        RaisePropertyChangedEvent("DateTime");
      }
    }

    public List<IImageStation> ImageStations
    {
      get { return imageStations; }
      private set
      {
        if(!Equals(value, imageStations))
        {
          imageStations = value;
          RaisePropertyChangedEvent("ImageStations");
        }
      }
    }

    public IStereoPairApplication StereoPairApplication
    {
      get { return stereoPairApplication; }
      set
      {
        if(value == stereoPairApplication) return;
        stereoPairApplication = value;
        RaisePropertyChangedEvent("StereoPairApplication");
      }
    }

    public IMvsApplication MvsApplication
    {
      get { return mvsApplication; }
      set
      {
        if(value == mvsApplication) return;
        mvsApplication = value;
        RaisePropertyChangedEvent("MvsApplication");
      }
    }

    public double OrientationQuality
    {
      get { return orientationQuality; }
      set
      {
        if(Equals(value, orientationQuality)) return;
        orientationQuality = value;
        RaisePropertyChangedEvent("OrientationQuality");
      }
    }

    #region IEquatable<IImageGroup> Members
    public bool Equals(IImageGroup other)
    {
      return ImageGroupMetadata.AreEqual(this, other);
    }
    #endregion
    #endregion

    #region IImageGroup Members
    public bool CanRemoveImages
    {
      get { return true; }
    }

    public IImage CurrentImage { 
      get
      {
        return currentImage ?? (currentImage = Images.FirstOrDefault());
      }
      set
      {
        currentImage = value;
        RaisePropertyChangedEvent("CurrentImage");
      }
    }

    public bool HasImages { get { return ImageCount > 0; } }

    public int ImageCount { get { return Images.Count(); } }

    public IEnumerable<IImage> Images
    {
      get { return ImageStations.SelectMany(s => s.Images); }
    }

    public int OrientedImageCount
    {
      get { return Images.Count(IsCountedAsOriented); }
    }

    public int StationsCount
    {
      get { return ImageStations.Count(s => !(s.Setup is ICameraPose)); }
    }

    public double TotalGigaPixel
    {
      get { return Images.Sum(i => (double)i.Height * i.Width/1e9); }
    }
    #endregion

    private bool IsCountedAsOriented(IImage i)
    {
      if (this.HasOrientationResult()) return i.IsMVSOrientated();
      return i.CameraKind == CameraKind.Spherical && i.IsOrientated();
    }
  }
}
