/*
 * Records which of the four sight readings (backsight or foresight, first or second) have been
 * seen for one level target during an XML level import. CanCreateLevelTargetCache decides which
 * measurement kinds qualify for such a cache. SetLevelMeasurementKind marks a kind as seen, and
 * HasLevelMeasurementKind reports it. When the level method has no multiple sights, the
 * second-sight flags always read as true and ignore writes, so only first sights are really
 * tracked.
 */
using System;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;

namespace Alrinor.Sprout.Data.Legacy.Import
{
  internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile
  {
  }

  internal sealed class LevelTargetCache
  {
    private readonly LevelMethod levelMethod;
    private readonly ILevelTarget levelTarget;
    private bool hasBacksightTwoMeasurement = false;
    private bool hasForesightTwoMeasurement = false;
    private bool hasBacksightOneMeasurement = false;
    private bool hasForesightOneMeasurement = false;

    internal LevelTargetCache(ILevelTarget levelTarget, LevelMethod levelMethod)
    {
      // Rejects a null target with ArgumentNullException; the level method is stored as given.
      if (levelTarget == null)
        throw new ArgumentNullException("levelTarget");
      this.levelMethod = levelMethod;
      this.levelTarget = levelTarget;
    }

    internal bool HasBacksightOneMeasurement
    {
      get => this.hasBacksightOneMeasurement;
      set => this.hasBacksightOneMeasurement = value;
    }

    internal bool HasBacksightTwoMeasurement
    {
      get
      {
        // With a single-sight method the second backsight counts as present, so
        // HasLevelMeasurementKind(BacksightTwo) returns true even if it was never set.
        if (!this.levelMethod.HasMultipleSights())
          return true;
        return this.hasBacksightTwoMeasurement;
      }
      set
      {
        // With a single-sight method the write is dropped and the field stays false, but the
        // getter still reports true.
        if (!this.levelMethod.HasMultipleSights())
          return;
        this.hasBacksightTwoMeasurement = value;
      }
    }

    internal bool HasForesightOneMeasurement
    {
      get => this.hasForesightOneMeasurement;
      set => this.hasForesightOneMeasurement = value;
    }

    internal bool HasForesightTwoMeasurement
    {
      get
      {
        // Same single-sight rule as the second backsight: reads true without a recorded reading.
        if (!this.levelMethod.HasMultipleSights())
          return true;
        return this.hasForesightTwoMeasurement;
      }
      set
      {
        if (!this.levelMethod.HasMultipleSights())
          return;
        this.hasForesightTwoMeasurement = value;
      }
    }

    internal ILevelTarget LevelTarget => this.levelTarget;

    internal string PointId => this.LevelTarget == null ? string.Empty : this.LevelTarget.PointId();

    internal ITechnicalPoint TechnicalPoint
    {
      get
      {
        ILevelTarget levelTarget = this.LevelTarget;
        return levelTarget == null ? (ITechnicalPoint) null : levelTarget.TechnicalPoint;
      }
    }

    /// <summary>
    /// Only the four sight kinds qualify; every other kind returns false.
    /// </summary>
    internal static bool CanCreateLevelTargetCache(LevelMeasurementKind levelMeasurementKind)
    {
      switch (levelMeasurementKind)
      {
        case LevelMeasurementKind.BacksightOne:
        case LevelMeasurementKind.BacksightTwo:
        case LevelMeasurementKind.ForesightOne:
        case LevelMeasurementKind.ForesightTwo:
          return true;
        default:
          return false;
      }
    }

    internal bool HasLevelMeasurementKind(LevelMeasurementKind levelMeasurementKind)
    {
      switch (levelMeasurementKind)
      {
        case LevelMeasurementKind.BacksightOne:
          return this.HasBacksightOneMeasurement;
        case LevelMeasurementKind.BacksightTwo:
          return this.HasBacksightTwoMeasurement;
        case LevelMeasurementKind.ForesightOne:
          return this.HasForesightOneMeasurement;
        case LevelMeasurementKind.ForesightTwo:
          return this.HasForesightTwoMeasurement;
        default:
          // Kinds other than the four sights report true, so callers treat them as already
          // present.
          return true;
      }
    }

    /// <summary>
    /// Flags only move from false to true here, so repeated calls change nothing; other kinds are
    /// ignored.
    /// </summary>
    internal void SetLevelMeasurementKind(LevelMeasurementKind levelMeasurementKind)
    {
      switch (levelMeasurementKind)
      {
        case LevelMeasurementKind.BacksightOne:
          this.HasBacksightOneMeasurement = true;
          break;
        case LevelMeasurementKind.BacksightTwo:
          this.HasBacksightTwoMeasurement = true;
          break;
        case LevelMeasurementKind.ForesightOne:
          this.HasForesightOneMeasurement = true;
          break;
        case LevelMeasurementKind.ForesightTwo:
          this.HasForesightTwoMeasurement = true;
          break;
      }
    }
  }
}
