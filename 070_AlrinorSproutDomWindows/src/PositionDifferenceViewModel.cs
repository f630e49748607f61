namespace Alrinor.Sprout.Dom.Windows
{
  using Alrinor.Sprout.Geometry.Contracts;
  using Alrinor.Sprout.Math;
  using Alrinor.Sprout.Media;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Model.Constraints;
  using Alrinor.Sprout.Model.Windows;
  using System;
  using System.CodeDom.Compiler;
  using System.Diagnostics.CodeAnalysis;

  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(PositionDifferenceMetadata))]
  public class PositionDifferenceViewModel : SproutDomainViewModel, IPositionDifference
  {
    private double dX;
    private double dY;
    private double dZ;
    private double azimuth;
    private double verticalAngle;
    private double slopeDistance;
    private double horizontalDistance;
    private double heightDifference;
    private DimensionKind dimensionDifference;
    private ICoordinateReferenceSystem cRS;

    public PositionDifferenceViewModel(PositionDifference boxedObject) : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException("boxedObject");
      }

      this.BoxedObject = boxedObject;
    }

    protected PositionDifferenceViewModel() : base()
    {
      this.dX = double.NaN;
      this.dY = double.NaN;
      this.dZ = double.NaN;
      this.azimuth = double.NaN;
      this.verticalAngle = double.NaN;
      this.slopeDistance = double.NaN;
      this.horizontalDistance = double.NaN;
      this.heightDifference = double.NaN;
      this.cRS = (ICoordinateReferenceSystem)Box(new CoordinateReferenceSystem(), this.BoxingContext);
    }

    public double DX
    {
      get
      {
        return this.dX;
      }

      set
      {
        if (object.Equals(value, this.dX))
        {
          return;
        }

        this.dX = value;
        this.RaisePropertyChangedEvent("DX");
      }
    }

    public double DY
    {
      get
      {
        return this.dY;
      }

      set
      {
        if (object.Equals(value, this.dY))
        {
          return;
        }

        this.dY = value;
        this.RaisePropertyChangedEvent("DY");
      }
    }

    public double DZ
    {
      get
      {
        return this.dZ;
      }

      set
      {
        if (object.Equals(value, this.dZ))
        {
          return;
        }

        this.dZ = value;
        this.RaisePropertyChangedEvent("DZ");
      }
    }

    public double Azimuth
    {
      get
      {
        return this.azimuth;
      }

      set
      {
        DoubleWrapConstraint.Ensure(ref value, 0, 2 * System.Math.PI);
        if (object.Equals(value, this.azimuth))
        {
          return;
        }

        this.azimuth = value;
        this.RaisePropertyChangedEvent("Azimuth");
      }
    }

    public double VerticalAngle
    {
      get
      {
        return this.verticalAngle;
      }

      set
      {
        DoubleWrapConstraint.Ensure(ref value, 0, 2 * System.Math.PI);
        if (object.Equals(value, this.verticalAngle))
        {
          return;
        }

        this.verticalAngle = value;
        this.RaisePropertyChangedEvent("VerticalAngle");
      }
    }

    public double SlopeDistance
    {
      get
      {
        return this.slopeDistance;
      }

      set
      {
        if (object.Equals(value, this.slopeDistance))
        {
          return;
        }

        this.slopeDistance = value;
        this.RaisePropertyChangedEvent("SlopeDistance");
      }
    }

    public double HorizontalDistance
    {
      get
      {
        return this.horizontalDistance;
      }

      set
      {
        if (object.Equals(value, this.horizontalDistance))
        {
          return;
        }

        this.horizontalDistance = value;
        this.RaisePropertyChangedEvent("HorizontalDistance");
      }
    }

    public double HeightDifference
    {
      get
      {
        return this.heightDifference;
      }

      set
      {
        if (object.Equals(value, this.heightDifference))
        {
          return;
        }

        this.heightDifference = value;
        this.RaisePropertyChangedEvent("HeightDifference");
      }
    }

    public DimensionKind DimensionDifference
    {
      get
      {
        return this.dimensionDifference;
      }

      set
      {
        if (object.Equals(value, this.dimensionDifference))
        {
          return;
        }

        this.dimensionDifference = value;
        this.RaisePropertyChangedEvent("DimensionDifference");
      }
    }

    public ICoordinateReferenceSystem CRS
    {
      get
      {
        return this.cRS;
      }

      set
      {
        if (value == this.cRS)
        {
          return;
        }

        this.cRS = value;
        this.RaisePropertyChangedEvent("CRS");
      }
    }

    public bool Equals(IPositionDifference other)
    {
      return PositionDifferenceMetadata.AreEqual(this, other);
    }
  }
}
