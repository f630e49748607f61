using System;
using System.Diagnostics.Contracts;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.1-SNAPSHOT")]
  [System.Serializable]
  [MetadataTypeAttribute(typeof(PositionMetadata))]
  public sealed partial class Position: Point3, IDomainObject, IPosition
  {
    public bool IsDeepValid
    {
      get
      {
        return true;
      }
    }

    public bool IsValid
    {
      get
      {
        return true;
      }
    }

    public SproutMetadataObject Metadata
    {
      get
      {
        return null;
      }
    }

    IPoint3 IPoint3.Clone(Double x, Double y, Double z, DimensionKind dimension)
    {
      return null;
    }

    public Double Undulation
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    public ICoordinateQuality Quality
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    public ICoordinateReferenceSystem CRS
    {
      get
      {
        return null;
      }
      set
      {
      }
    }
    public override string ToString()
    {
      return null;
    }

    public Boolean Equals(Position other)
    {
      return true;
    }

    public override Boolean Equals(object obj)
    {
      return true;
    }

    public bool Equals(IPosition other)
    {
      return true;
    }

    public override int GetHashCode()
    {
      return 0;
    }

    Double IPosition.X
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }
    Double IPosition.Y
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }
    Double IPosition.Z
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    static Position()
    {
      ToStringBuilder = new ToStringBuilder<Position>().IncludeAllPublic().Compile();
      EqualsBuilder = new EqualsBuilder<Position>()
        .Include(input => input.Undulation)
        .Include(input => input.CRS)
        .Compile();
      HashCodeBuilder = new HashCodeBuilder<Position>()
        .Include(input => input.Undulation)
        .Include(input => input.CRS)
        .Compile();
    }
  }
}
