/*
 * Decides whether a report can be produced and builds the named parameter bundles that reports
 * read. Each Get...Parameters method packs its arguments into a new string-to-object dictionary,
 * using key names held as static members of ReportFactory. Each CanGenerate... method builds the
 * matching bundle and passes it to the shared ReportDirectory.Instance, asking either by report
 * category or by a report name the caller supplies. Single objects are wrapped in one-element
 * arrays so they fit the builders that take sequences. These methods keep no state of their own,
 * and apart from the data-source null and format checks, the answer comes from the directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.Math;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Coding;
using ReportCategory = Alrinor.Sprout.Reporting.ReportCategories;

namespace Alrinor.Sprout.Reporting
{
  public abstract partial class ReportFactory
  {
    /// <summary>
    /// Builds the adjustment bundle (source, kernel result, and a null resolution mode) and returns
    /// the directory's answer for the network adjustment category. Neither argument is checked for
    /// null here, so a null value reaches the directory as a null entry.
    /// </summary>
    public static bool CanGenerateNetworkAdjustmentReport(IAdjustmentResult adjustmentResult, IAdjustmentKernelResult kernelResult)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.NetworkAdjustmentReport, ReportFactory.GetAdjustmentReportParameters(adjustmentResult, kernelResult));
    }
    
    /// <summary>
    /// The builder sorts the sets by name with OrderBy. A null transformationSets therefore throws
    /// ArgumentNullException before the directory is consulted.
    /// </summary>
    public static bool CanGenerateCoordinateSystemsReport(IEnumerable<ITransformationSet> transformationSets, IUnitSettings unitSettings, bool inProject)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.CoordinateSystemsReport, ReportFactory.GetCoordinateSystemsReportParameters(transformationSets, unitSettings, inProject));
    }

    /// <summary>
    /// The applications sequence is passed through unchanged as the bundle's only entry, Source.
    /// </summary>
    public static bool CanGenerateCogoResultReport(IEnumerable<ICogoApplication> applications)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.CogoResultReport, ReportFactory.GetCogoResultReportParameters(applications));
    }

    /// <summary>
    /// Wraps the single map in a one-element array because the builder takes a sequence. A null map
    /// still gives a one-element array holding null, so Source itself is never null here.
    /// </summary>
    public static bool CanGenerateComparisonMapReport(IComparisonMap comparisonMap)
    {
      // The builder's optional camera model is left out, so this bundle carries CameraProjection
      // mapped to null.
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.ComparisonMapReport, ReportFactory.GetComparisonMapReportParameters(new IComparisonMap[] { comparisonMap }));
    }

    /// <summary>
    /// Same wrapping as the comparison-map check. Passing null yields a one-element array
    /// containing null, not a missing Source.
    /// </summary>
    public static bool CanGenerateCutFillMapReport(ICutFillMap cutFillMap)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.CutFillMapReport, ReportFactory.GetCutFillMapReportParameters(new ICutFillMap[] { cutFillMap }));
    }

    /// <summary>
    /// Returns false without consulting the directory when there is no data source or its format is
    /// not listed below. Only accepted formats reach the category check at the end.
    /// </summary>
    public static bool CanGenerateDataSourceReport(IDataSource dataSource)
    {
      if (dataSource == null)
      {
        return false;
      }
      // A C# switch on a string uses ordinal, case-sensitive equality, so a format that differs
      // from a listed one only in letter case falls to default. A null DataFormat also lands in
      // default and yields false.
      switch (dataSource.DataFormat)
      {
        case "FORMAT_01":
        case "FORMAT_02":
        case "FORMAT_03":
        case "FORMAT_04":
        case "FORMAT_05":
        case "FORMAT_06":
        case "FORMAT_07":
        case "FORMAT_08":
        case "FORMAT_09":
        case "FORMAT_10":
        case "FORMAT_11":
          // Every listed format leaves the switch here and goes on to the directory check.
          break;
        default:
          {
            return false;
          }
      }

      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.DataSourceReport, ReportFactory.GetDataSourceReportParameters(dataSource));
    }

    /// <summary>
    /// The foresight applications go in unchanged as Source.
    /// </summary>
    public static bool CanGenerateForesightsReport(IEnumerable<ITPSMeasureForesightApplication> tpsMeasureForesightApplications)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.ForesightsReport, ReportFactory.GetForesightsReportParameters(tpsMeasureForesightApplications));
    }

    /// <summary>
    /// The single interval is wrapped in a one-element array to match the sequence-typed builder.
    /// </summary>
    public static bool CanGenerateGNSSIntervalReport(IGNSSInterval gnssInterval)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.GNSSIntervalsReport, ReportFactory.GetGNSSIntervalReportParameters(new IGNSSInterval[] { gnssInterval }));
    }

    /// <summary>
    /// Wraps the single planning in an array and adds the unit settings, giving a two-key bundle.
    /// </summary>
    public static bool CanGenerateGNSSPlanningReport(IGNSSPlanning gnssPlanning, IUnitSettings unitSettings)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.GNSSPlanningsReport, ReportFactory.GetGNSSPlanningReportParameters(new IGNSSPlanning[] { gnssPlanning }, unitSettings));
    }

    public static bool CanGenerateImagePointsReport(IEnumerable<ITechnicalPoint> technicalPoints, IUnitSettings unitSettings)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.ImagePointsReport, ReportFactory.GetImagePointsReportParameters(technicalPoints, unitSettings));
    }

    /// <summary>
    /// Unlike the map and interval checks, the image group is stored directly as Source and is not
    /// wrapped in an array.
    /// </summary>
    public static bool CanGenerateFlightReport(IImageGroup imageGroup, IUnitSettings unitSettings)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.FlightReport, ReportFactory.GetFlightReportParameters(imageGroup, unitSettings));
    }

    /// <summary>
    /// Uses the five-argument builder with the image group as Source and both result arguments
    /// null. The bundle therefore has MvsProcessingResult and MvsKernelResult keys mapped to null
    /// rather than absent.
    /// </summary>
    public static bool CanGenerateMvsProcessingReport(IImageGroup imageGroup, IUnitSettings unitSettings, IImagingSettings imagingSettings)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.MvsProcessingReport, ReportFactory.GetMvsProcessingReportParameters(imageGroup, null, null, unitSettings, imagingSettings));
    }

    /// <summary>
    /// Uses the four-argument overload with the processing result as Source and a null kernel
    /// result. This bundle has no MvsProcessingResult key at all, unlike the image-group overload
    /// above.
    /// </summary>
    public static bool CanGenerateMvsProcessingReport(IMvsProcessingResult mvsProcessingResult, IUnitSettings unitSettings, IImagingSettings imagingSettings)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.MvsProcessingReport, ReportFactory.GetMvsProcessingReportParameters(mvsProcessingResult, null, unitSettings, imagingSettings));
    }

    /// <summary>
    /// Asks by explicit report name with no parameter bundle, so only the name and the directory's
    /// own data decide. The cast fixes which CanGenerateReport overload receives the null.
    /// </summary>
    public static bool CanGeneratePointsReport(string reportName)
    {
      return ReportDirectory.Instance.CanGenerateReport(reportName, (IDictionary<string, object>) null);
    }

    public static bool CanGenerateSetsOfAnglesReport(IEnumerable<ITPSSetsOfAnglesApplication> tpsSetsOfAnglesApplications)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.SetsOfAnglesReport, ReportFactory.GetSetsOfAnglesReportParameters(tpsSetsOfAnglesApplications));
    }

    /// <summary>
    /// Checks a named report rather than a category. The caller's reportName picks the report, and
    /// the staked-point bundle (points, stakeout settings, units) is what it is checked against.
    /// </summary>
    public static bool CanGenerateStakedPointsReport(string reportName, IEnumerable<ITechnicalPoint> stakedPoints, IStakeoutSettings stakeoutSettings, IUnitSettings unitSettings)
    {
      return ReportDirectory.Instance.CanGenerateReport(reportName, ReportFactory.GetStakedPointsReportParameters(stakedPoints, stakeoutSettings, unitSettings));
    }

    /// <summary>
    /// The concrete InfrastructureSettings value is passed where the builder expects
    /// IInfrastructureSettings. The bundle has the same four keys as the road survey check below;
    /// only the name decides which report is asked about.
    /// </summary>
    public static bool CanGenerateStakedRoadReport(string reportName, IEnumerable<ITechnicalPoint> stakedPoints, IStakeoutSettings stakeoutSettings, IUnitSettings unitSettings, InfrastructureSettings infrastructureSettings)
    {
      return ReportDirectory.Instance.CanGenerateReport(reportName, ReportFactory.GetRoadStakeoutReportParameters(stakedPoints, stakeoutSettings, unitSettings, infrastructureSettings));
    }

    /// <summary>
    /// Builds the same four-key shape as the road stakeout check.
    /// </summary>
    public static bool CanGenerateRoadSurveyReport(string reportName, IEnumerable<ITechnicalPoint> stakedPoints, IStakeoutSettings stakeoutSettings, IUnitSettings unitSettings, InfrastructureSettings infrastructureSettings)
    {
      return ReportDirectory.Instance.CanGenerateReport(reportName, ReportFactory.GetRoadSurveyReportParameters(stakedPoints, stakeoutSettings, unitSettings, infrastructureSettings));
    }

    /// <summary>
    /// Passes a null bundle, so the surface category is judged without any source data.
    /// </summary>
    public static bool CanGenerateSurfaceReport()
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.SurfaceReport, null);
    }

    /// <summary>
    /// The transformation becomes Source, and its set and the unit settings sit under their own
    /// keys.
    /// </summary>
    public static bool CanGenerateTransformationReport(ITransformation transformation, ITransformationSet tranformationSet, IUnitSettings unitSettings)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.TransformationReport, ReportFactory.GetTransformationReportParameters(transformation, tranformationSet, unitSettings));
    }

    /// <summary>
    /// This method takes the kernel result before the adjustment result, but the builder takes the
    /// adjustment result first. The call reorders them, so a change to either signature needs this
    /// call checked.
    /// </summary>
    public static bool CanGenerateTraverseReport(ITPSTraverseApplication tpsTraverseApplication, IAdjustmentKernelResult adjustmentKernelResult, AdjustmentResult adjustmentResult)
    {
      return ReportDirectory.Instance.CanGenerateReportByCategory(ReportCategory.TraverseReport, ReportFactory.GetTraverseReportParameters(tpsTraverseApplication, adjustmentResult, adjustmentKernelResult));
    }

    /// <summary>
    /// The collection initializer calls Add for each entry, so the key members must be non-null and
    /// distinct or construction throws. ResolutionMode is always present with a null value, so a
    /// lookup of that key finds it.
    /// </summary>
    public static IDictionary<string, object> GetAdjustmentReportParameters(IAdjustmentResult source, IAdjustmentKernelResult adjustmentKernelResult)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) source
        },
        {
          ReportFactory.AdjustmentKernelResult,
          (object) adjustmentKernelResult
        },
        {
          ReportFactory.ResolutionMode,
          (object) null
        }
      };
    }

    /// <summary>
    /// Stores the three audit lists as separate entries exactly as passed, without combining or
    /// checking them against each other.
    /// </summary>
    public static IDictionary<string, object> GetAuditLogReportParameters(IList<DateTime> entriesDates, IList<string> entriesNames, IList<string> entriesDetails)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.AuditEntriesDates,
          (object) entriesDates
        },
        {
          ReportFactory.AuditEntriesNames,
          (object) entriesNames
        },
        {
          ReportFactory.AuditEntriesDetails,
          (object) entriesDetails
        }
      };
    }

    /// <summary>
    /// Single-entry bundle with the code tables as Source.
    /// </summary>
    public static IDictionary<string, object> GetCodeTableReportParameters(IEnumerable<ICodeTable> codeTables)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) codeTables
        }
      };
    }

    /// <summary>
    /// dataCameraModel defaults to null, and the CameraProjection key is added either way. For
    /// example, a call with only the maps gives two entries, the second being CameraProjection
    /// mapped to null.
    /// </summary>
    public static IDictionary<string, object> GetComparisonMapReportParameters(IEnumerable<IComparisonMap> comparisonMaps, DataCameraModel dataCameraModel = null)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) comparisonMaps
        },
        {
          ReportFactory.CameraProjection,
          (object) dataCameraModel
        }
      };
    }

    /// <summary>
    /// OrderBy is deferred, so Source holds a lazy ordered query rather than a list. The sort by
    /// Name uses the default culture-sensitive string comparer, runs each time a consumer
    /// enumerates it, and reflects later changes to the underlying collection. The sort is stable,
    /// so sets with equal names keep their input order. inProject is stored boxed as a bool.
    /// </summary>
    public static IDictionary<string, object> GetCoordinateSystemsReportParameters(IEnumerable<ITransformationSet> transformationSets, IUnitSettings unitSettings, bool inProject)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) transformationSets.OrderBy<ITransformationSet, string>((Func<ITransformationSet, string>) (ts => ts.Name))
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        },
        {
          ReportFactory.InProject,
          (object) inProject
        }
      };
    }

    /// <summary>
    /// Single-entry bundle with the applications as Source.
    /// </summary>
    public static IDictionary<string, object> GetCogoResultReportParameters(IEnumerable<ICogoApplication> applications)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) applications
        }
      };
    }

    /// <summary>
    /// Single-entry bundle. The sequence is stored as given, including any null elements added by
    /// the single-map wrapper.
    /// </summary>
    public static IDictionary<string, object> GetCutFillMapReportParameters(IEnumerable<ICutFillMap> cutFillMaps)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) cutFillMaps
        }
      };
    }
    
    /// <summary>
    /// Single-entry bundle. The format check in CanGenerateDataSourceReport is not repeated here,
    /// so any data source can be packed.
    /// </summary>
    public static IDictionary<string, object> GetDataSourceReportParameters(IDataSource dataSource)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) dataSource
        }
      };
    }

    /// <summary>
    /// Single-entry bundle with the foresight applications as Source.
    /// </summary>
    public static IDictionary<string, object> GetForesightsReportParameters(IEnumerable<ITPSMeasureForesightApplication> tpsMeasureForesightApplications)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) tpsMeasureForesightApplications
        }
      };
    }

    /// <summary>
    /// ResolutionMode is always present with a null value, but Source is added only when a sequence
    /// is given. For example, a null argument returns a one-entry dictionary, while a list returns
    /// two entries.
    /// </summary>
    public static IDictionary<string, object> GetGNSSBaselinesReportParameters(IEnumerable<IGNSSBaseline> source)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>{
        {
          ReportFactory.ResolutionMode,
          (object) null
        }
      };
      // Skipping the Add means a consumer sees a missing Source key, not a key mapped to null.
      if (source != null)
      {
        dictionary.Add(ReportFactory.Source, (object) source);
      }
      return dictionary;
    }

    /// <summary>
    /// Single-entry bundle. Callers with one interval wrap it in an array first.
    /// </summary>
    public static IDictionary<string, object> GetGNSSIntervalReportParameters(IEnumerable<IGNSSInterval> gnssIntervals)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) gnssIntervals
        }
      };
    }

    /// <summary>
    /// Two-key bundle of plannings and unit settings.
    /// </summary>
    public static IDictionary<string, object> GetGNSSPlanningReportParameters(IEnumerable<IGNSSPlanning> gnssPlannings, IUnitSettings unitSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) gnssPlannings
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        }
      };
    }

    /// <summary>
    /// The nested result map (processing result to kernel result to positions) is stored whole as
    /// Source, and staticAsKinematics is stored boxed as a bool.
    /// </summary>
    public static IDictionary<string, object> GetGNSSProcessingReportParameters(IDictionary<IGNSSProcessingResult, IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>> gnssProcessingResults, IUnitSettings unitSettings, bool staticAsKinematics)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) gnssProcessingResults
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        },
        {
          ReportFactory.GnssStaticAsKinematics,
          (object) staticAsKinematics
        }
      };
    }

    /// <summary>
    /// Two-key bundle of image points and unit settings.
    /// </summary>
    public static IDictionary<string, object> GetImagePointsReportParameters(IEnumerable<ITechnicalPoint> technicalPoints, IUnitSettings unitSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) technicalPoints
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        }
      };
    }

    /// <summary>
    /// The image group itself is Source, with the unit settings alongside.
    /// </summary>
    public static IDictionary<string, object> GetFlightReportParameters(IImageGroup imageGroup, IUnitSettings unitSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) imageGroup
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        }
      };
    }

    /// <summary>
    /// Takes the general IApplication sequence and stores it unchanged as Source.
    /// </summary>
    public static IDictionary<string, object> GetLevelReportParameters(IEnumerable<IApplication> levelApplications)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) levelApplications
        }
      };
    }

    /// <summary>
    /// Lines and areas are each optional, and there is never a Source key. Both null gives one
    /// entry (ResolutionMode), only areas gives two (ResolutionMode, Areas), and both given gives
    /// three.
    /// </summary>
    public static IDictionary<string, object> GetLinesAreasReportParameters(IEnumerable<ILine> lines, IEnumerable<IArea> areas)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>{
        {
          ReportFactory.ResolutionMode,
          (object) null
        }
      };
      if (lines != null)
      {
        dictionary.Add(ReportFactory.Lines, (object) lines);
      }
      if (areas != null)
      {
        dictionary.Add(ReportFactory.Areas, (object) areas);
      }
      return dictionary;
    }

    /// <summary>
    /// Four-key bundle with the processing result as Source. It has no MvsProcessingResult key, so
    /// a consumer must read the result from Source with this shape.
    /// </summary>
    public static IDictionary<string, object> GetMvsProcessingReportParameters(IMvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, IUnitSettings unitSettings, IImagingSettings imagingSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) mvsProcessingResult
        },
        {
          ReportFactory.MvsKernelResult,
          (object) mvsKernelResult
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        },
        {
          ReportFactory.ImagingSettings,
          (object) imagingSettings
        }
      };
    }

    /// <summary>
    /// Five-key bundle with the image group as Source and the processing result under its own key.
    /// This is the shape built by the image-group availability check.
    /// </summary>
    public static IDictionary<string, object> GetMvsProcessingReportParameters(IImageGroup imageGroup, IMvsProcessingResult mvsProcessingResult, IMvsKernelResult mvsKernelResult, IUnitSettings unitSettings, IImagingSettings imagingSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) imageGroup
        },
        {
          ReportFactory.MvsProcessingResult,
          (object) mvsProcessingResult
        },
        {
          ReportFactory.MvsKernelResult,
          (object) mvsKernelResult
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        },
        {
          ReportFactory.ImagingSettings,
          (object) imagingSettings
        }
      };
    }

    /// <summary>
    /// Same optional-source pattern as the baselines builder: ResolutionMode is always present, and
    /// Source only when the points are non-null.
    /// </summary>
    public static IDictionary<string, object> GetPointsReportParameters(IEnumerable<ITechnicalPoint> source)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>{
        {
          ReportFactory.ResolutionMode,
          (object) null
        }
      };
      // A null source leaves Source absent, giving a one-entry dictionary.
      if (source != null)
      {
        dictionary.Add(ReportFactory.Source, (object) source);
      }
      return dictionary;
    }

    /// <summary>
    /// Single-entry bundle with the sets-of-angles applications as Source.
    /// </summary>
    public static IDictionary<string, object> GetSetsOfAnglesReportParameters(IEnumerable<ITPSSetsOfAnglesApplication> tpsSetsOfAnglesApplications)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) tpsSetsOfAnglesApplications
        }
      };
    }

    /// <summary>
    /// Takes the same input type and yields the same shape as GetTPSObservationsReportParameters;
    /// only the caller decides which report gets it.
    /// </summary>
    public static IDictionary<string, object> GetSetupReportParameters(IEnumerable<ITPSInstrumentSetup> source)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>
      {
        {
          ReportFactory.ResolutionMode,
          (object) null
        }
      };
      // A null source leaves only the ResolutionMode entry.
      if (source != null)
      {
        dictionary.Add(ReportFactory.Source, (object) source);
      }
      return dictionary;
    }

    /// <summary>
    /// The road survey bundle has the same four keys and values as the road stakeout bundle below.
    /// </summary>
    public static IDictionary<string, object> GetRoadSurveyReportParameters(IEnumerable<ITechnicalPoint> stakedPoints, IStakeoutSettings stakeoutSettings, IUnitSettings unitSettings, IInfrastructureSettings infrastructureSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) stakedPoints
        },
        {
          ReportFactory.StakeoutSettings,
          (object) stakeoutSettings
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        },
        {
          ReportFactory.InfrastructureSettings,
          (object) infrastructureSettings
        }
      };
    }

    /// <summary>
    /// The road stakeout bundle: points, stakeout settings, units and infrastructure settings, all
    /// added even when null.
    /// </summary>
    public static IDictionary<string, object> GetRoadStakeoutReportParameters(IEnumerable<ITechnicalPoint> stakedPoints, IStakeoutSettings stakeoutSettings, IUnitSettings unitSettings, IInfrastructureSettings infrastructureSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) stakedPoints
        },
        {
          ReportFactory.StakeoutSettings,
          (object) stakeoutSettings
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        },
        {
          ReportFactory.InfrastructureSettings,
          (object) infrastructureSettings
        }
      };
    }

    /// <summary>
    /// Single-entry bundle holding the concrete ShiftRotateScaleResult as Source.
    /// </summary>
    public static IDictionary<string, object> GetShiftRotateScaleReportParameters(ShiftRotateScaleResult shiftRotateScaleResult)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) shiftRotateScaleResult
        }
      };
    }

    /// <summary>
    /// Three-key bundle; it matches the road bundles minus the infrastructure settings.
    /// </summary>
    public static IDictionary<string, object> GetStakedPointsReportParameters(IEnumerable<ITechnicalPoint> stakedPoints, IStakeoutSettings stakeoutSettings, IUnitSettings unitSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) stakedPoints
        },
        {
          ReportFactory.StakeoutSettings,
          (object) stakeoutSettings
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        }
      };
    }

    /// <summary>
    /// Optional-source pattern: ResolutionMode is always present, and Source only for a non-null
    /// surface sequence.
    /// </summary>
    public static IDictionary<string, object> GetSurfaceReportParameters(IEnumerable<ISurface> source)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>{
        {
          ReportFactory.ResolutionMode,
          (object) null
        }
      };
      // A null source leaves only the ResolutionMode entry.
      if (source != null)
      {
        dictionary.Add(ReportFactory.Source, (object) source);
      }
      return dictionary;
    }

    /// <summary>
    /// This bundle has no Source key; the point results and kernel results are stored as lists
    /// under their own keys, next to the unit settings.
    /// </summary>
    public static IDictionary<string, object> GetTimeSeriesPointResultReportParameters(IList<ITimeSeriesPointResult> timeSeriesPointResults, IList<ITimeSeriesPointKernelResult> timeSeriesPointKernelResults, IUnitSettings unitSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.TimeSeriesPointResults,
          (object) timeSeriesPointResults
        },
        {
          ReportFactory.TimeSeriesPointKernelResults,
          (object) timeSeriesPointKernelResults
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        }
      };
    }

    /// <summary>
    /// Builds the same optional-source shape as the setup builder from the same input type.
    /// </summary>
    public static IDictionary<string, object> GetTPSObservationsReportParameters(IEnumerable<ITPSInstrumentSetup> source)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>
      {
        {
          ReportFactory.ResolutionMode,
          (object) null
        }
      };
      // A null source leaves only the ResolutionMode entry.
      if (source != null)
      {
        dictionary.Add(ReportFactory.Source, (object) source);
      }
      return dictionary;
    }

    /// <summary>
    /// The transformation becomes Source, and its set and the unit settings go under separate keys.
    /// </summary>
    public static IDictionary<string, object> GetTransformationReportParameters(ITransformation transformation, ITransformationSet tranformationSet, IUnitSettings unitSettings)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) transformation
        },
        {
          ReportFactory.TransformationSet,
          (object) tranformationSet
        },
        {
          ReportFactory.UnitSettings,
          (object) unitSettings
        }
      };
    }

    /// <summary>
    /// Source, a null ResolutionMode and both adjustment outputs are all added unconditionally, so
    /// every key is present even when its argument is null.
    /// </summary>
    public static IDictionary<string, object> GetTraverseReportParameters(ITPSTraverseApplication source, IAdjustmentResult adjustmentResult, IAdjustmentKernelResult adjustmentKernelResult)
    {
      return new Dictionary<string, object>
      {
        {
          ReportFactory.Source,
          (object) source
        },
        {
          ReportFactory.ResolutionMode,
          (object) null
        },
        {
          ReportFactory.AdjustmentResult,
          (object) adjustmentResult
        },
        {
          ReportFactory.AdjustmentKernelResult,
          (object) adjustmentKernelResult
        }
      };
    }
  }
}
