using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level {

  [Serializable]
  [MetadataType(typeof (LevelSetupResultMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class LevelSetupResult : DomainObject, ILevelSetupResult, IMetadataProvider, IEquatable<ILevelSetupResult>, IEquatable<LevelSetupResult> {

    private static EqualsBuilder<LevelSetupResult> EqualsBuilder;
    private static HashCodeBuilder<LevelSetupResult> HashCodeBuilder;

    [DataMember(Name = "ih")] private double instrumentHorizon;
    [DataMember(Name = "hd")] private double heightDifference;
    [DataMember(Name = "hdc")] private double heightDifferenceCorrection;
    [DataMember(Name = "sd")] private double stationDistance;
    [DataMember(Name = "sdb")] private double stationDistanceBalance;
    [DataMember(Name = "td")] private double totalDistance;
    [DataMember(Name = "tdb")] private double totalDistanceBalance;
    [DataMember(Name = "sdff")] private double stationDifference;
    [DataMember(Name = "tsdff")] private double totalStationDifference;
    [DataMember(Name = "sbd")] private double stationBacksigthsDifference;
    [DataMember(Name = "sfd")] private double stationForesigthsDifference;

    public LevelSetupResult() {
      heightDifference = double.NaN;
      heightDifferenceCorrection = double.NaN;
      stationDistance = double.NaN;
      stationDistanceBalance = double.NaN;
      totalDistance = double.NaN;
      totalDistanceBalance = double.NaN;
      stationDifference = double.NaN;
      totalStationDifference = double.NaN;
      stationBacksigthsDifference = double.NaN;
      stationForesigthsDifference = double.NaN;
    }

    public LevelSetupResult(LevelSetupResult other) {
      heightDifference = double.NaN;
      heightDifferenceCorrection = double.NaN;
      stationDistance = double.NaN;
      stationDistanceBalance = double.NaN;
      totalDistance = double.NaN;
      totalDistanceBalance = double.NaN;
      stationDifference = double.NaN;
      totalStationDifference = double.NaN;
      stationBacksigthsDifference = double.NaN;
      stationForesigthsDifference = double.NaN;
      CloneFrom(other);
    }

    public double InstrumentHorizon {
      get { return instrumentHorizon; }
      set {
        ThrowIfReadOnly();
        instrumentHorizon = value;
      }
    }

    public double HeightDifference {
      get { return heightDifference; }
      set {
        ThrowIfReadOnly();
        heightDifference = value;
      }
    }

    public double HeightDifferenceCorrection {
      get { return heightDifferenceCorrection; }
      set {
        ThrowIfReadOnly();
        heightDifferenceCorrection = value;
      }
    }

    public double StationDistance {
      get { return stationDistance; }
      set {
        ThrowIfReadOnly();
        PositiveConstraint<double>.ThrowIfNotSatisfied(value);
        stationDistance = value;
      }
    }

    public double StationDistanceBalance {
      get { return stationDistanceBalance; }
      set {
        ThrowIfReadOnly();
        stationDistanceBalance = value;
      }
    }

    public double TotalDistance {
      get { return totalDistance; }
      set {
        ThrowIfReadOnly();
        PositiveConstraint<double>.ThrowIfNotSatisfied(value);
        totalDistance = value;
      }
    }

    public double TotalDistanceBalance {
      get { return totalDistanceBalance; }
      set {
        ThrowIfReadOnly();
        totalDistanceBalance = value;
      }
    }

    public double StationDifference {
      get { return stationDifference; }
      set {
        ThrowIfReadOnly();
        stationDifference = value;
      }
    }

    public double TotalStationDifference {
      get { return totalStationDifference; }
      set {
        ThrowIfReadOnly();
        totalStationDifference = value;
      }
    }

    public double StationBacksigthsDifference {
      get { return stationBacksigthsDifference; }
      set {
        ThrowIfReadOnly();
        stationBacksigthsDifference = value;
      }
    }

    public double StationForesigthsDifference {
      get { return stationForesigthsDifference; }
      set {
        ThrowIfReadOnly();
        stationForesigthsDifference = value;
      }
    }

    public bool Equals(LevelSetupResult other) {
      if (other == null) {
        return false;
      }
      if (GetType() != other.GetType()) {
        return false;
      }
      return EqualsBuilder.AreEqual(this, other);
    }

    public override bool Equals(object obj) {
      return Equals(obj as LevelSetupResult);
    }

    public bool Equals(ILevelSetupResult other) {
      return LevelSetupResultMetadata.AreEqual(this, other);
    }

    public override int GetHashCode() {
      return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    }

    public LevelSetupResult AsReadOnly() {
      MakeReadOnly();
      return this;
    }

    public LevelSetupResult AsConstant() {
      MakeConstant();
      return this;
    }

    public LevelSetupResult CreateWritableClone() {
      return new LevelSetupResult(this);
    }

    static LevelSetupResult() {
      EqualsBuilder = new EqualsBuilder<LevelSetupResult>()
        .Include(o => o.InstrumentHorizon)
        .Include(o => o.HeightDifference)
        .Include(o => o.HeightDifferenceCorrection)
        .Include(o => o.StationDistance)
        .Include(o => o.StationDistanceBalance)
        .Include(o => o.TotalDistance)
        .Include(o => o.TotalDistanceBalance)
        .Include(o => o.StationDifference)
        .Include(o => o.TotalStationDifference)
        .Include(o => o.StationBacksigthsDifference)
        .Include(o => o.StationForesigthsDifference)
        .Compile();

      HashCodeBuilder = new HashCodeBuilder<LevelSetupResult>()
        .Include(o => o.InstrumentHorizon)
        .Include(o => o.HeightDifference)
        .Include(o => o.HeightDifferenceCorrection)
        .Include(o => o.StationDistance)
        .Include(o => o.StationDistanceBalance)
        .Include(o => o.TotalDistance)
        .Include(o => o.TotalDistanceBalance)
        .Include(o => o.StationDifference)
        .Include(o => o.TotalStationDifference)
        .Include(o => o.StationBacksigthsDifference)
        .Include(o => o.StationForesigthsDifference)
        .Compile();
    }

  }

}
