using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
  ///<summary>
  /// Image stations combine one <see cref="P:Alrinor.Sprout.Dom.Imaging.ImageStation.Setup" /> with images.
  ///</summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof (ImageStationMetadata))]
  public class ImageStationViewModel : SproutDomainViewModel, IImageStation
  {
    #region fields
    private ISetup setup;
    private List<IImage> images;
    #endregion

    #region ctor

  #region generated ctors

            public ImageStationViewModel(ImageStation boxedObject) : this()
        {
      if (boxedObject == null) throw new ArgumentNullException("boxedObject");
      BoxedObject = boxedObject;
    }
    #endregion

    protected ImageStationViewModel()
    {
      images = new List<IImage>();
    }
    #endregion

    #region properties
    public ISetup Setup
    {
      get { return setup; }
      set
      {
        if(value == setup) return;
        setup = value;
        RaisePropertyChangedEvent("Setup");
      }
    }

    public List<IImage> Images
    {
      get { return images; }
      private set
      {
        if(!Equals(value, images))
        {
          images = value;
          RaisePropertyChangedEvent("Images");
        }
      }
    }

    #region IEquatable<IImageStation> Members
    public bool Equals(IImageStation other)
    {
      return ImageStationMetadata.AreEqual(this, other);
    }
    #endregion
    #endregion
  }
}
