/*
 * A mutable settings object that holds a linear unit together with four station label settings:
 * label text, character, format kind and precision. Two partial update methods each copy one
 * group. UpdateUnitsSettingsFrom takes only the linear unit from a UnitConverterParameter, and
 * UpdateInfrastructureSettingsFrom takes only the station label group from another instance.
 * Equality comes in two strengths: against another InfrastructureParameter all five settings must
 * match, while against a UnitConverterParameter only the linear unit counts.
 */
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using System;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
  public sealed class InfrastructureParameter : SharedParameter, IEquatable<InfrastructureParameter>
  {
    private LinearUnit linearUnit;
    private string stationLabel;
    private string stationLabelCharacter;
    private StationLabelFormatKind stationLabelFormatKind;
    private int stationLabelPrecision;

    public InfrastructureParameter()
    {
      // LinearUnit starts as Meter, the strings start as null and the precision starts at 0.
      this.linearUnit = LinearUnit.Meter;
    }

    public InfrastructureParameter(InfrastructureParameter other)
    {
      // Meter is set before CopyFrom, which throws ArgumentNullException when other is null.
      this.linearUnit = LinearUnit.Meter;
      this.CopyFrom(other);
    }

    public LinearUnit LinearUnit
    {
      get
      {
        return this.linearUnit;
      }
      set
      {
        this.linearUnit = value;
      }
    }

    public string StationLabel
    {
      get
      {
        return this.stationLabel;
      }
      set
      {
        this.stationLabel = value;
      }
    }

    public string StationLabelCharacter
    {
      get
      {
        return this.stationLabelCharacter;
      }
      set
      {
        this.stationLabelCharacter = value;
      }
    }

    public StationLabelFormatKind StationLabelFormatKind
    {
      get
      {
        return this.stationLabelFormatKind;
      }
      set
      {
        this.stationLabelFormatKind = value;
      }
    }

    public int StationLabelPrecision
    {
      get
      {
        return this.stationLabelPrecision;
      }
      set
      {
        this.stationLabelPrecision = value;
      }
    }

    public static bool Equals(
      InfrastructureParameter left,
      InfrastructureParameter right)
    {
      // A null left returns false, even when right is also null.
      if (left != null)
        return left.Equals(right);
      return false;
    }

    public static bool Equals(
      InfrastructureParameter infrastructureParameter,
      UnitConverterParameter unitConverterParameter)
    {
      // Only LinearUnit is compared, and a null infrastructureParameter gives false.
      if (infrastructureParameter != null)
        return infrastructureParameter.Equals(unitConverterParameter);
      return false;
    }

    public InfrastructureParameter CopyFrom(InfrastructureParameter other)
    {
      if (other == null)
        throw new ArgumentNullException(nameof (other));
      // Copying onto itself returns at once without invoking the clone factory.
      if (object.ReferenceEquals((object) this, (object) other))
        return this;
      // The member copy is handed to CloneFactory.Default, with a fresh CloningContext for each
      // call.
      CloneFactory.Default.CloneFrom(new CloningContext(), (object) this, (object) other);
      return this;
    }

    public InfrastructureParameter UpdateUnitsSettingsFrom(
      UnitConverterParameter unitConverterParameter)
    {
      if (unitConverterParameter == null)
        throw new ArgumentNullException(nameof (unitConverterParameter));
      // Only the linear unit is copied; the station label settings keep their values.
      this.LinearUnit = unitConverterParameter.LinearUnit;
      return this;
    }

    public InfrastructureParameter UpdateInfrastructureSettingsFrom(
      InfrastructureParameter infrastructureParameter)
    {
      if (infrastructureParameter == null)
        throw new ArgumentNullException(nameof (infrastructureParameter));
      // LinearUnit is not copied here; only the four station label settings are.
      this.StationLabel = infrastructureParameter.StationLabel;
      this.StationLabelPrecision = infrastructureParameter.StationLabelPrecision;
      this.StationLabelCharacter = infrastructureParameter.StationLabelCharacter;
      this.StationLabelFormatKind = infrastructureParameter.StationLabelFormatKind;
      return this;
    }

    public bool Equals(InfrastructureParameter other)
    {
      // Strings compare by value with ==, so two nulls match, and all five settings must agree.
      if (other != null && this.StationLabel == other.StationLabel && (this.StationLabelCharacter == other.StationLabelCharacter && this.StationLabelFormatKind == other.StationLabelFormatKind) && this.StationLabelPrecision == other.StationLabelPrecision)
        return this.LinearUnit == other.LinearUnit;
      return false;
    }

    public bool Equals(UnitConverterParameter other)
    {
      if (other != null)
        return this.LinearUnit == other.LinearUnit;
      return false;
    }
  }
}
