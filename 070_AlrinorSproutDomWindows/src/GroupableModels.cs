using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows
{
  [Alrinor.Sprout.Model.MetadataType(typeof (InclinationMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class InclinationViewModel : SproutDomainViewModel, IInclination, IMetadataProvider, IEquatable<IInclination>
  {
    private double length;
    private double cross;

    public InclinationViewModel(Inclination boxedObject)
      : this()
    {
      if (boxedObject == null)
        throw new ArgumentNullException("boxedObject");
      this.BoxedObject = (IDomainObject) boxedObject;
    }

    protected InclinationViewModel()
    {
    }

    public double Length
    {
      get
      {
        return this.length;
      }
      set
      {
        if (object.Equals((object) value, (object) this.length))
          return;
        this.length = value;
        this.RaisePropertyChangedEvent("Length");
      }
    }

    public double Cross
    {
      get
      {
        return this.cross;
      }
      set
      {
        if (object.Equals((object) value, (object) this.cross))
          return;
        this.cross = value;
        this.RaisePropertyChangedEvent("Cross");
      }
    }

    public bool Equals(IInclination other)
    {
      return InclinationMetadata.AreEqual((IInclination) this, other);
    }
  }
}

namespace Alrinor.Sprout.Dom.Windows
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Alrinor.Sprout.Model.MetadataType(typeof (MeasurementMetadata))]
  public abstract class MeasurementEntityViewModel : GroupableViewModel, IMeasurement, IMetadataProvider, IEquatable<IMeasurement>
  {
    private object displayLayer;
    private List<IImage> images;
    private IImage selectedImage;
    private DateTime dateTime;
    private MeasurementFlags measurementFlags;
    private ISetup source;
    private ISetup target;
    private IAdjustedMeasurementResult adjustedResult;
    private IGNSSProcessingMeasurementResult gNSSProcessingResult;

    public IImage CurrentImage
    {
      get
      {
        if (this.selectedImage == null)
          this.selectedImage = Enumerable.FirstOrDefault<IImage>((IEnumerable<IImage>) this.images);
        return this.selectedImage;
      }
      set
      {
        if (object.Equals((object) value, (object) this.selectedImage))
          return;
        this.selectedImage = value;
        this.RaisePropertyChangedEvent("SelectedImage");
        this.RaisePropertyChangedEvent("CurrentImage");
      }
    }

    public object DisplayLayer
    {
      get
      {
        return this.displayLayer;
      }
      set
      {
        if (object.Equals(this.displayLayer, value))
          return;
        this.displayLayer = value;
        this.RaisePropertyChangedEvent("DisplayLayer");
      }
    }

    public bool HasImages
    {
      get
      {
        return this.Images.Count > 0;
      }
    }

    public List<IImage> Images
    {
      get
      {
        return this.images;
      }
      set
      {
        if (object.Equals((object) value, (object) this.images))
          return;
        this.images = value;
        this.selectedImage = null;
        this.RaisePropertyChangedEvent("HasImages");
        this.RaisePropertyChangedEvent("SelectedImage");
        this.RaisePropertyChangedEvent("CurrentImage");
      }
    }

    public bool IsReduced
    {
      get
      {
        return this is ITPSReducedMeasurement;
      }
    }

    public string SourcePointId
    {
      get
      {
        return ((IMeasurement) this).SourcePointId();
      }
    }

    public virtual ITechnicalPoint SourceTechnicalPoint
    {
      get
      {
        return ((IMeasurement) this).SourceTechnicalPoint();
      }
      // GNSS positions keep their own point and override the setter.
      set { }
    }

    public string TargetPointId
    {
      get
      {
        return ((IMeasurement) this).TargetPointId();
      }
    }

    public virtual ITechnicalPoint TargetTechnicalPoint
    {
      get
      {
        return ((IMeasurement) this).TargetTechnicalPoint();
      }
      // GNSS positions keep their own point and override the setter.
      set { }
    }

    protected MeasurementEntityViewModel()
    {
      this.images = new List<IImage>();
    }

    public DateTime DateTime
    {
      get
      {
        return this.dateTime;
      }
      set
      {
        if (object.Equals((object) value, (object) this.dateTime))
          return;
        this.dateTime = value;
        this.RaisePropertyChangedEvent("DateTime");
      }
    }

    public MeasurementFlags MeasurementFlags
    {
      get
      {
        return this.measurementFlags;
      }
      set
      {
        if (object.Equals((object) value, (object) this.measurementFlags))
          return;
        this.measurementFlags = value;
        this.RaisePropertyChangedEvent("MeasurementFlags");
      }
    }

    public virtual ISetup Source
    {
      get
      {
        return this.source;
      }
      set
      {
        if (value == this.source)
          return;
        this.source = value;
        this.RaisePropertyChangedEvent("Source");
      }
    }

    public virtual ISetup Target
    {
      get
      {
        return this.target;
      }
      set
      {
        if (value == this.target)
          return;
        this.target = value;
        this.RaisePropertyChangedEvent("Target");
      }
    }

    public IAdjustedMeasurementResult AdjustedResult
    {
      get
      {
        return this.adjustedResult;
      }
      set
      {
        if (value == this.adjustedResult)
          return;
        this.adjustedResult = value;
        this.RaisePropertyChangedEvent("AdjustedResult");
      }
    }

    public IGNSSProcessingMeasurementResult GNSSProcessingResult
    {
      get
      {
        return this.gNSSProcessingResult;
      }
      set
      {
        if (value == this.gNSSProcessingResult)
          return;
        this.gNSSProcessingResult = value;
        this.RaisePropertyChangedEvent("GNSSProcessingResult");
      }
    }

    public bool Equals(IMeasurement other)
    {
      return MeasurementMetadata.AreEqual((IMeasurement) this, other);
    }
  }
}

namespace Alrinor.Sprout.Dom.Windows
{
  [Alrinor.Sprout.Model.MetadataType(typeof (MeasurementMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public class MeasurementViewModel : VirtualGroupableViewModel, IMeasurement, IMetadataProvider, IEquatable<IMeasurement>
  {
    private DateTime dateTime;
    private MeasurementFlags measurementFlags;
    private ISetup source;
    private ISetup target;
    private IAdjustedMeasurementResult adjustedResult;
    private IGNSSProcessingMeasurementResult gNSSProcessingResult;

    public MeasurementViewModel(Measurement boxedObject)
      : this()
    {
      if (boxedObject == null)
        throw new ArgumentNullException("boxedObject");
      this.BoxedObject = (IDomainObject) boxedObject;
    }

    protected MeasurementViewModel()
    {
    }

    public DateTime DateTime
    {
      get
      {
        return this.dateTime;
      }
      set
      {
        if (object.Equals((object) value, (object) this.dateTime))
          return;
        this.dateTime = value;
        this.RaisePropertyChangedEvent("DateTime");
      }
    }

    public MeasurementFlags MeasurementFlags
    {
      get
      {
        return this.measurementFlags;
      }
      set
      {
        if (object.Equals((object) value, (object) this.measurementFlags))
          return;
        this.measurementFlags = value;
        this.RaisePropertyChangedEvent("MeasurementFlags");
      }
    }

    public virtual ISetup Source
    {
      get
      {
        return this.source;
      }
      set
      {
        if (value == this.source)
          return;
        this.source = value;
        this.RaisePropertyChangedEvent("Source");
      }
    }

    public virtual ISetup Target
    {
      get
      {
        return this.target;
      }
      set
      {
        if (value == this.target)
          return;
        this.target = value;
        this.RaisePropertyChangedEvent("Target");
      }
    }

    public IAdjustedMeasurementResult AdjustedResult
    {
      get
      {
        return this.adjustedResult;
      }
      set
      {
        if (value == this.adjustedResult)
          return;
        this.adjustedResult = value;
        this.RaisePropertyChangedEvent("AdjustedResult");
      }
    }

    public IGNSSProcessingMeasurementResult GNSSProcessingResult
    {
      get
      {
        return this.gNSSProcessingResult;
      }
      set
      {
        if (value == this.gNSSProcessingResult)
          return;
        this.gNSSProcessingResult = value;
        this.RaisePropertyChangedEvent("GNSSProcessingResult");
      }
    }

    public bool Equals(IMeasurement other)
    {
      return MeasurementMetadata.AreEqual((IMeasurement) this, other);
    }
  }
}
