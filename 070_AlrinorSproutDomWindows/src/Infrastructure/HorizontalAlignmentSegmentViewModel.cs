namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
  using System;
  using System.CodeDom.Compiler;
  using Alrinor.Sprout.Dom.Extended;
  using Alrinor.Sprout.Dom.Infrastructure;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Geomatics.Infrastructure;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Windows;
  using Alrinor.Sprout.Workspace;

  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(HorizontalAlignmentSegmentMetadata))]
  public class HorizontalAlignmentSegmentViewModel : SproutDomainViewModel, IContainsExtendedDomainObject, IHorizontalAlignmentSegment, IMetadataProvider, IEquatable<IHorizontalAlignmentSegment>
  {
    private HorizontalSegmentConstructionData constructionData;
    private ExtendedDomainObjectProvider extendedDomainObjectProvider;
    private double deltaStartDistanceAlong;
    private bool tangentialContinuity;
    private IHorizontalCurveSegment geometry;
    public double CPEasting
    {
      get
      {
        HorizontalSegmentConstructionData data = this.ConstructionData;
        if (data == null)
        {
          return double.NaN;
        }

        {
          IPoint3 centerPoint = data.CenterPoint;
          if (centerPoint == null)
          {
            return double.NaN;
          }

          double? coordinate = centerPoint.GetX();
          return coordinate.GetValueOrDefault();
        }
      }
    }

    public double CPNorthing
    {
      get
      {
        HorizontalSegmentConstructionData data = this.ConstructionData;
        if (data == null)
        {
          return double.NaN;
        }

        {
          IPoint3 centerPoint = data.CenterPoint;
          if (centerPoint == null)
          {
            return double.NaN;
          }

          double? coordinate = centerPoint.GetY();
          return coordinate.GetValueOrDefault();
        }
      }
    }

    public double DeltaAzimuth => this.ConstructionData.DeltaAzimuth;

    public double DeltaStartDistanceAlong
    {
      get
      {
        return this.deltaStartDistanceAlong;
      }

      set
      {
        if (object.Equals(value, this.deltaStartDistanceAlong))
        {
          return;
        }

        this.deltaStartDistanceAlong = value;
        this.RaisePropertyChangedEvent("DeltaStartDistanceAlong");
      }
    }

    public DirectionKind DirectionKind => this.ConstructionData.DirectionKind;

    public double EndAzimuth => this.ConstructionData.EndAzimuth;

    public ExtendedDomainObject Extended => this.ExtendedDomainObjectProvider.Extended;

    public Func<ExtendedDomainObject> ExtendedDomainObjectFactory
    {
      get => this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory;
      set => this.ExtendedDomainObjectProvider.ExtendedDomainObjectFactory = value;
    }

    public double Length
    {
      get
      {
        if (this.geometry?.Shape == null)
        {
          return double.NaN;
        }

        return this.geometry.Shape.GetLength();
      }
    }

    private HorizontalSegmentConstructionData ConstructionData
    {
      get
      {
        if (this.constructionData == null)
        {
          this.constructionData = HorizontalSegmentConstructionData.FromCurve(this.geometry?.Shape);
        }

        return this.constructionData;
      }
    }

    private ExtendedDomainObjectProvider ExtendedDomainObjectProvider
    {
      get
      {
        if (this.extendedDomainObjectProvider == null)
        {
          this.extendedDomainObjectProvider = new ExtendedDomainObjectProvider(this);
        }

        return this.extendedDomainObjectProvider;
      }
    }

    public double Parameter_A
    {
      get
      {
        return this.ConstructionData.Parameter;
      }
    }

    public double Radius => this.ConstructionData.Radius;

    public double RadiusIn =>
      this.ConstructionData.RadiusIn;

    public double RadiusOut => this.ConstructionData.RadiusOut;

    public double StartAzimuth => this.ConstructionData.StartAzimuth;

    public bool TangentialContinuity
    {
      get
      {
        return this.tangentialContinuity;
      }

      set
      {
        if (object.Equals(value, this.tangentialContinuity))
        {
          return;
        }

        this.tangentialContinuity = value;
        this.RaisePropertyChangedEvent("TangentialContinuity");
      }
    }

    public IHorizontalCurveSegment Geometry
    {
      get
      {
        return this.geometry;
      }

      set
      {
        if (value == this.geometry)
        {
          return;
        }

        this.geometry = value;
        this.constructionData = null;
        this.RaisePropertyChangedEvent("Geometry");
      }
    }

    public HorizontalAlignmentSegmentViewModel(HorizontalAlignmentSegment boxedObject)
        : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException("boxedObject");
      }

      this.BoxedObject = boxedObject;
    }

    protected HorizontalAlignmentSegmentViewModel()
        : base()
    {
      this.tangentialContinuity = true;
    }

    public T CreateExtended<T>(IPerspective perspective)
        where T : ExtendedDomainObject
    {
      return this.ExtendedDomainObjectProvider.CreateExtended<T>(perspective);
    }

    public bool Equals(IHorizontalAlignmentSegment other)
    {
      return HorizontalAlignmentSegmentMetadata.AreEqual(this, other);
    }

    public void PrepareExtended(IPerspective perspective)
    {
      this.ExtendedDomainObjectProvider.PrepareExtended(perspective);
    }
  }
}
