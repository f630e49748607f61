/*
 * Translates GNSS processing results from the domain model into EllipseNeo output objects:
 * ambiguity and tracking statistics, DOP ranges, processing parameters, receiver data, epochs,
 * versions and point classes. The ambiguity and tracking section builders take a satellite-system
 * mask. They ask CanCreateStatistics which of L1, L2, L5, E5b and E5ab fit that mask. Each fitting
 * band goes to a per-band builder, which filters satellites by the mask and turns status intervals
 * into epochs through CreateEpoch and FormattedTimeSpan. Empty band results come back as null. The
 * To* mappers translate enums value by value, logging unsupported ones through the shared static
 * logger. Nothing else is shared, so calls need no order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JetBrains.Annotations;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.EllipseNeo.Base
{
    using SatelliteSystem = Alrinor.Sprout.Dom.Gnss.SatelliteSystem;
    /// <summary>
    /// Declared abstract with only static members, so it is never instantiated itself. The only
    /// shared state is the static logger, which makes the methods independent of call order.
    /// </summary>
    internal abstract class EllipseNeoConversion
    {
        #region Constants

        public const string FileListIdentifierEnd = "</File>";
        public const string FileListIdentifierStart = "<File>";
        public const string HeaderGeneral = "0.1,VBScript,5,8,18347,";
        public const double MinDistForStochasticModelDefault = 8000.0;
        public const string Separator = ",";
        /// <summary>
        /// Read by GetUseStochasticModelDefault, which turns it into 1 or 0 for output.
        /// </summary>
        public const bool UseStochasticModelDefault = true;

        #endregion

        #region Fields

        // Logger for this class
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region Methods

        /// <summary>
        /// Wraps CreateAmbiguityStatistics for one band and discards the result when it carries no
        /// percentages, so the band slot stays null rather than holding an all-zero entry.
        /// Per-satellite epochs play no part in this test: a result with AmbFixStat filled but all
        /// three percentages near zero is still discarded.
        /// </summary>
        [CanBeNull]
        public static AmbStat CreateAmbiguityStat(IGNSSAmbiguityStatistic ambiguityStatistic,
                                                  Dom.Gnss.FrequencyBand frequencyBand,
                                                  SatelliteSystem satelliteSystem)
        {
            // The builder below always returns an object, so the null decision rests on the
            // percentages alone.
            AmbStat ambStat = CreateAmbiguityStatistics(ambiguityStatistic, frequencyBand, satelliteSystem);

            // AlmostZero is a tolerance comparison, so tiny residues count as zero. Example: a
            // coverage fraction of 0.00001 becomes 100 * 0.00001 = 0.001, which rounds to 0.00 at
            // two places and passes this test.
            if (ambStat.PercentageFixed.AlmostZero() && ambStat.PercentageFixedCont.AlmostZero() &&
                ambStat.PercentageNotFixed.AlmostZero())
            {
                return null;
            }

            return ambStat;
        }

        /// <summary>
        /// Builds the per-band record in two independent parts: band-level percentages from
        /// AmbiguityFrequencyBandCoverage, then one entry per satellite from
        /// SatelliteAmbiguityStatus. Each part is skipped on its own when its source is null or
        /// lacks the band. The result can therefore hold percentages without satellites, satellites
        /// without percentages, or neither. The statistic itself must not be null, since its
        /// properties are read directly.
        /// </summary>
        [NotNull]
        public static AmbStat CreateAmbiguityStatistics([NotNull] IGNSSAmbiguityStatistic ambiguityStatistic,
                                                        Dom.Gnss.FrequencyBand frequencyBand,
                                                        SatelliteSystem satelliteSystem)
        {
            AmbStat ambStat = new AmbStat();

            if (ambiguityStatistic.AmbiguityFrequencyBandCoverage != null &&
                ambiguityStatistic.AmbiguityFrequencyBandCoverage.TryGetValue(frequencyBand,
                                                                              out GNSSAmbiguityCoverage coverage))
            {
                // Coverage is a fraction, scaled to percent and rounded to two places with the
                // default banker's rounding of Math.Round. Example: 0.87654 becomes 87.654 and
                // then 87.65; 0.5 becomes 50.
                ambStat.PercentageFixed    = System.Math.Round(100 * coverage.PercentageOfFixedAmbiguities, 2);
                ambStat.PercentageNotFixed = System.Math.Round(100 * coverage.PercentageOfNotFixedAmbiguities, 2);
            }

            // Returning here still hands back the percentages set above; only the satellite list
            // is left out.
            if (ambiguityStatistic.SatelliteAmbiguityStatus == null)
            {
                return ambStat;
            }

            List<SatelliteAmbiguityStatistics> satelliteStatistics = new List<SatelliteAmbiguityStatistics>();

            // The mask test is satelliteSystem.HasFlag(key.System), so a satellite is kept only
            // when all of its system bits lie inside the requested mask. Example: the mask GPS |
            // Galileo keeps GPS and Galileo satellites and skips Glonass ones without logging.
            // ToList materializes the filtered pairs before the loop runs.
            foreach (KeyValuePair<GNSSSatelliteId, Dictionary<Dom.Gnss.FrequencyBand, List<GNSSAmbiguityStatus>>>
                         satelliteAmbiguityStatus in ambiguityStatistic.SatelliteAmbiguityStatus.
                                                                        Where(sas => satelliteSystem.HasFlag(sas.Key.System)).
                                                                        ToList())
            {
                // Item holds the satellite number, and the ItemElementName set below chooses which
                // system letter it is written under. The two fields are meaningful only as a pair.
                SatelliteAmbiguityStatistics satelliteStatistic = new SatelliteAmbiguityStatistics
                                                                  {
                                                                      Item = satelliteAmbiguityStatus.Key.SatelliteNumber
                                                                  };

                // The checks run in a fixed order and the first matching flag wins, so a key with
                // several system bits is filed under the earliest. GPS maps to G, Glonass to R,
                // Galileo to E, Beidou to C and QZSS to J.
                if (satelliteAmbiguityStatus.Key.System.HasFlag(SatelliteSystem.GPS))
                {
                    satelliteStatistic.ItemElementName = ItemChoiceType1.G;
                }
                else if (satelliteAmbiguityStatus.Key.System.HasFlag(SatelliteSystem.Glonass))
                {
                    satelliteStatistic.ItemElementName = ItemChoiceType1.R;
                }
                else if (satelliteAmbiguityStatus.Key.System.HasFlag(SatelliteSystem.Galileo))
                {
                    satelliteStatistic.ItemElementName = ItemChoiceType1.E;
                }
                else if (satelliteAmbiguityStatus.Key.System.HasFlag(SatelliteSystem.Beidou))
                {
                    satelliteStatistic.ItemElementName = ItemChoiceType1.C;
                }
                else if (satelliteAmbiguityStatus.Key.System.HasFlag(SatelliteSystem.QZSS))
                {
                    satelliteStatistic.ItemElementName = ItemChoiceType1.J;
                }
                else
                {
                    // A satellite whose system passed the mask but matches none of the five
                    // letters is logged and left out entirely, rather than added with an empty
                    // record.
                    Logger.Warn("EllipseNeoConversion.CreateAmbiguityStatistics - Satellite system not supported");
                    continue;
                }

                // A satellite with no data for this band is skipped silently, so the list holds
                // only satellites seen on the band.
                if (!satelliteAmbiguityStatus.Value.TryGetValue(frequencyBand,
                                                               out List<GNSSAmbiguityStatus> ambiguityStatusList))
                {
                    continue;
                }

                // Capacity equals the status count, which is the largest number of epochs the loop
                // can add.
                List<Epoch> epochs = new List<Epoch>(ambiguityStatusList.Count);

                foreach (GNSSAmbiguityStatus ambiguityStatus in ambiguityStatusList)
                {
                    // Fixed and FixedWideLaneOnly go out as accepted epochs, and the three not-fixed kinds
                    // go out as declined epochs. Any other kind is only logged, so the epoch list
                    // can be shorter than the status list.
                    switch (ambiguityStatus.AmbiguityFixKind)
                    {
                        case AmbiguityFixKind.Fixed:
                        case AmbiguityFixKind.FixedWideLaneOnly:
                            // CreateEpoch turns the status interval and its Validity duration into
                            // output form. Accepted and declined epochs share that shape and
                            // differ only in their wrapper type.
                            epochs.Add(new AcceptedEpoch(CreateEpoch(ambiguityStatus.StartEpoch, ambiguityStatus.EndEpoch,
                                                                     ambiguityStatus.Validity)));
                            break;

                        case AmbiguityFixKind.NotFixedBecauseOfContradiction:
                        case AmbiguityFixKind.NotFixed:
                        case AmbiguityFixKind.NotFixedBecauseOfMissingPhase:
                            epochs.Add(new DeclinedEpoch(CreateEpoch(ambiguityStatus.StartEpoch, ambiguityStatus.EndEpoch,
                                                                     ambiguityStatus.Validity)));
                            break;

                        default:
                            Logger.Warn(
                                "EllipseNeoConversion.CreateAmbiguityStatistics - Ambiguity fix kind not implemented for frequency band: {0}",
                                frequencyBand);
                            break;
                    }

                    // This test sits inside the status loop, so Items is replaced by a fresh array
                    // after every status that leaves the list non-empty. After the loop it holds
                    // all epochs in input order. When no status produced an epoch, Items stays
                    // unset.
                    if (epochs.Count > 0)
                    {
                        satelliteStatistic.Items = epochs.ToArray();
                    }
                }

                // The satellite is added even when Items stayed unset. A satellite whose statuses
                // all fell to the default branch still appears with its number and letter.
                satelliteStatistics.Add(satelliteStatistic);
            }

            // AmbFixStat is left unset, not given an empty array, when no satellite qualified.
            if (satelliteStatistics.Count > 0)
            {
                ambStat.AmbFixStat = satelliteStatistics.ToArray();
            }

            return ambStat;
        }

        /// <summary>
        /// Top-level builder for the ambiguity section. A null statistic gives null; otherwise
        /// every field is filled, and band slots are built only for bands that CanCreateStatistics
        /// accepts for the mask. Each band call passes a single band value, so CanCreateStatistics
        /// never reaches its throwing branch from here.
        /// </summary>
        [CanBeNull]
        public static AmbiguityStatistics CreateAmbiguityStatistics([CanBeNull] IGNSSAmbiguityStatistic ambiguityStatistic,
                                                                    SatelliteSystem satelliteSystem)
        {
            if (ambiguityStatistic == null)
            {
                return null;
            }

            // A band slot becomes null in two ways: CanCreateStatistics rejects the band for this
            // mask, or CreateAmbiguityStat finds all percentages near zero. Example: with a
            // Galileo-only mask, L2 is null at once, while L1, L5, E5b and E5ab are built and may
            // still end up null. The L1 condition is written negated but has the same effect as
            // the others. Overall is always built from the whole statistic.
            AmbiguityStatistics ambiguityStatistics = new AmbiguityStatistics
                                                      {
                                                          TimeBetweenIndependentFixes =
                                                              FormattedTimeSpan(
                                                                  ambiguityStatistic.TimeForIndependentFix),
                                                          NumberOf =
                                                              CreateAmbiguityStatisticsNumberOf(ambiguityStatistic,
                                                                                                satelliteSystem),
                                                          L1 =
                                                              !CanCreateStatistics(Dom.Gnss.FrequencyBand.L1, satelliteSystem)
                                                                  ? null
                                                                  : CreateAmbiguityStat(ambiguityStatistic,
                                                                                        Dom.Gnss.FrequencyBand.L1,
                                                                                        satelliteSystem),
                                                          L2 =
                                                              CanCreateStatistics(Dom.Gnss.FrequencyBand.L2, satelliteSystem)
                                                                  ? CreateAmbiguityStat(ambiguityStatistic,
                                                                                        Dom.Gnss.FrequencyBand.L2,
                                                                                        satelliteSystem)
                                                                  : null,
                                                          L5 =
                                                              CanCreateStatistics(Dom.Gnss.FrequencyBand.L5, satelliteSystem)
                                                                  ? CreateAmbiguityStat(ambiguityStatistic,
                                                                                        Dom.Gnss.FrequencyBand.L5,
                                                                                        satelliteSystem)
                                                                  : null,
                                                          E5b =
                                                              CanCreateStatistics(Dom.Gnss.FrequencyBand.E5b, satelliteSystem)
                                                                  ? CreateAmbiguityStat(ambiguityStatistic,
                                                                                        Dom.Gnss.FrequencyBand.E5b,
                                                                                        satelliteSystem)
                                                                  : null,
                                                          E5ab =
                                                              CanCreateStatistics(Dom.Gnss.FrequencyBand.E5ab, satelliteSystem)
                                                                  ? CreateAmbiguityStat(ambiguityStatistic,
                                                                                        Dom.Gnss.FrequencyBand.E5ab,
                                                                                        satelliteSystem)
                                                                  : null,
                                                          Overall = CreateAmbiguityStatisticsOverall(ambiguityStatistic)
                                                      };
            return ambiguityStatistics;
        }

        /// <summary>
        /// Copies the unknown, fixed and independently fixed ambiguity counts of each of five
        /// systems into that system's own fields. A system contributes only if AmbiguityNumeration
        /// has an entry for it and the mask includes it; otherwise its fields keep their initial
        /// values. AmbiguityNumeration must not be null, since every branch calls TryGetValue on it
        /// first.
        /// </summary>
        [NotNull]
        public static AmbStatNumberOf CreateAmbiguityStatisticsNumberOf(
            [NotNull] IGNSSAmbiguityStatistic ambiguityStatistic, SatelliteSystem satelliteSystem)
        {
            AmbStatNumberOf ambStatNumberOf = new AmbStatNumberOf();

            // TryGetValue runs before the mask test, so the lookup happens even for excluded
            // systems, and its out value is then simply not used. GPS counts go into the
            // unsuffixed fields, and each other system writes fields carrying its own suffix.
            if (ambiguityStatistic.AmbiguityNumeration.TryGetValue(SatelliteSystem.GPS, out GNSSAmbiguityNumeration gpsAmb) &&
                satelliteSystem.HasFlag(SatelliteSystem.GPS))
            {
                {
                    ambStatNumberOf.AmbTotal = gpsAmb.NumberOfUnknownAmbiguities;
                    ambStatNumberOf.AmbFixed = gpsAmb.NumberOfFixedAmbiguities;
                    ambStatNumberOf.IndependentFixes = gpsAmb.NumberOfIndependentFixedAmbiguities;
                }
            }

            // Glonass follows the same pattern as GPS and writes the Glonass-suffixed fields.
            if (ambiguityStatistic.AmbiguityNumeration.
                                   TryGetValue(SatelliteSystem.Glonass,
                                               out GNSSAmbiguityNumeration glonassAmb) &&
                satelliteSystem.HasFlag(SatelliteSystem.Glonass))
            {
                {
                    ambStatNumberOf.AmbTotalGlonass = glonassAmb.NumberOfUnknownAmbiguities;
                    ambStatNumberOf.AmbFixedGlonass = glonassAmb.NumberOfFixedAmbiguities;
                    ambStatNumberOf.IndependentFixesGlonass = glonassAmb.NumberOfIndependentFixedAmbiguities;
                }
            }

            if (ambiguityStatistic.AmbiguityNumeration.
                                   TryGetValue(SatelliteSystem.Galileo,
                                               out GNSSAmbiguityNumeration galileoAmb) &&
                satelliteSystem.HasFlag(SatelliteSystem.Galileo))
            {
                {
                    ambStatNumberOf.AmbTotalGalileo = galileoAmb.NumberOfUnknownAmbiguities;
                    ambStatNumberOf.AmbFixedGalileo = galileoAmb.NumberOfFixedAmbiguities;
                    ambStatNumberOf.IndependentFixesGalileo = galileoAmb.NumberOfIndependentFixedAmbiguities;
                }
            }

            if (ambiguityStatistic.AmbiguityNumeration.
                                   TryGetValue(SatelliteSystem.Beidou,
                                               out GNSSAmbiguityNumeration beidouAmb) &&
                satelliteSystem.HasFlag(SatelliteSystem.Beidou))
            {
                {
                    ambStatNumberOf.AmbTotalBeidou = beidouAmb.NumberOfUnknownAmbiguities;
                    ambStatNumberOf.AmbFixedBeidou = beidouAmb.NumberOfFixedAmbiguities;
                    ambStatNumberOf.IndependentFixesBeidou = beidouAmb.NumberOfIndependentFixedAmbiguities;
                }
            }

            // QZSS is the last system handled here; mask bits outside these five systems add
            // nothing.
            if (ambiguityStatistic.AmbiguityNumeration.
                                   TryGetValue(SatelliteSystem.QZSS,
                                               out GNSSAmbiguityNumeration qzssAmb) &&
                satelliteSystem.HasFlag(SatelliteSystem.QZSS))
            {
                {
                    ambStatNumberOf.AmbTotalQzss = qzssAmb.NumberOfUnknownAmbiguities;
                    ambStatNumberOf.AmbFixedQzss = qzssAmb.NumberOfFixedAmbiguities;
                    ambStatNumberOf.IndependentFixesQzss = qzssAmb.NumberOfIndependentFixedAmbiguities;
                }
            }

            return ambStatNumberOf;
        }

        /// <summary>
        /// Creates the ambiguity statistics overall.
        /// </summary>
        /// <param name="ambiguityStatistic">The ambiguity statistic.</param>
        /// <returns>The overall ambiguity statistics</returns>
        [NotNull]
        public static AmbStatOverall CreateAmbiguityStatisticsOverall(
            [NotNull] IGNSSAmbiguityStatistic ambiguityStatistic)
        {
            // Top-level percentages are fractions scaled and rounded the same way as the per-band
            // ones. For example, 0.912 becomes 91.2.
            AmbStatOverall ambStatOverall = new AmbStatOverall
                                            {
                                                PercentageFixed =
                                                    System.Math.Round(
                                                        100 * ambiguityStatistic.PercentageOfFixedAmbiguities,
                                                        2),
                                                PercentageNotFixed =
                                                    System.Math.Round(
                                                        100 * ambiguityStatistic.PercentageOfNotFixedAmbiguities,
                                                        2)
                                            };

            // Without a status list, the percentages alone are returned and AmbFixStat stays
            // unset.
            if (ambiguityStatistic.AmbiguityStatus == null)
            {
                return ambStatOverall;
            }

            // The array has one slot per status, and the loop writes slot i from status i. Output
            // positions therefore match the input list. Unlike the per-satellite builder, nothing
            // here is filtered or compacted.
            ambStatOverall.AmbFixStat = new Epoch[ambiguityStatistic.AmbiguityStatus.Count];

            int counter = default;

            // The counter is bumped after the switch on every pass, so each index from 0 to Count
            // - 1 is visited exactly once, including those whose kind reaches the default branch.
            while (counter < ambiguityStatistic.AmbiguityStatus.Count)
            {
                GNSSAmbiguityStatus currentAmbiguityStatus = ambiguityStatistic.AmbiguityStatus[counter];

                // Fixed and FixedWideLaneOnly become accepted epochs and the three not-fixed kinds
                // become declined ones. Any other kind is logged without a frequency band, because
                // this list is not kept per band.
                switch (currentAmbiguityStatus.AmbiguityFixKind)
                {
                    case AmbiguityFixKind.Fixed:
                    case AmbiguityFixKind.FixedWideLaneOnly:
                        ambStatOverall.AmbFixStat[counter] =
                            new AcceptedEpoch(CreateEpoch(currentAmbiguityStatus.StartEpoch, currentAmbiguityStatus.EndEpoch,
                                                          currentAmbiguityStatus.Validity));
                        break;

                    case AmbiguityFixKind.NotFixedBecauseOfContradiction:
                    case AmbiguityFixKind.NotFixed:
                    case AmbiguityFixKind.NotFixedBecauseOfMissingPhase:
                        ambStatOverall.AmbFixStat[counter] =
                            new DeclinedEpoch(CreateEpoch(currentAmbiguityStatus.StartEpoch, currentAmbiguityStatus.EndEpoch,
                                                          currentAmbiguityStatus.Validity));
                        break;

                    default:
                        Logger.Warn(
                            "EllipseNeoConversion.CreateAmbiguityStatisticsOverall - Ambiguity fix kind not implemented");
                        break;
                }

                counter++;
            }

            return ambStatOverall;
        }

        /// <summary>
        /// Rounds both bounds to four decimal places with banker's rounding. Example: a minimum of
        /// 1.23456 and a maximum of 3.45678 become 1.2346 and 3.4568.
        /// </summary>
        [NotNull]
        public static DOP CreateDOP(double minDOP, double maxDOP) =>
            new DOP
            {
                Min = System.Math.Round(minDOP, 4),
                Max = System.Math.Round(maxDOP, 4)
            };

        /// <summary>
        /// Returns null when either the minimum or the maximum DOP set is missing. Each of GDOP,
        /// HDOP, PDOP and VDOP is written only when both its minimum and maximum are numbers; a NaN
        /// on either side leaves that entry unset. The result can be non-null but empty when all
        /// four pairs contain a NaN.
        /// </summary>
        [CanBeNull]
        public static DOPs CreateDOPs([NotNull] IGNSSBaseline baseline)
        {
            DOPs dop;

            if (baseline.MinDOP == null ||
                baseline.MaxDOP == null)
            {
                return null;
            }

            // GDOP is handled first because its branch decides how the container is created. HDOP,
            // PDOP and VDOP are then added to whichever instance that branch produced.
            if (!double.IsNaN(baseline.MinDOP.GDOP) &&
                !double.IsNaN(baseline.MaxDOP.GDOP))
            {
                dop = new DOPs
                      {
                          GDOP = CreateDOP(baseline.MinDOP.GDOP,
                                           baseline.MaxDOP.GDOP)
                      };
            }
            else
            {
                dop = new DOPs();
            }

            if (!double.IsNaN(baseline.MinDOP.HDOP) &&
                !double.IsNaN(baseline.MaxDOP.HDOP))
            {
                dop.HDOP = CreateDOP(baseline.MinDOP.HDOP, baseline.MaxDOP.HDOP);
            }

            if (!double.IsNaN(baseline.MinDOP.PDOP) &&
                !double.IsNaN(baseline.MaxDOP.PDOP))
            {
                dop.PDOP = CreateDOP(baseline.MinDOP.PDOP, baseline.MaxDOP.PDOP);
            }

            if (!double.IsNaN(baseline.MinDOP.VDOP) &&
                !double.IsNaN(baseline.MaxDOP.VDOP))
            {
                dop.VDOP = CreateDOP(baseline.MinDOP.VDOP, baseline.MaxDOP.VDOP);
            }

            return dop;
        }

        /// <summary>
        /// Creates the epoch.
        /// </summary>
        /// <param name="startEpoch">The start epoch.</param>
        /// <param name="endEpoch">The end epoch.</param>
        /// <param name="duration">The duration.</param>
        /// <returns>The epoch</returns>
        [NotNull]
        public static Epoch CreateEpoch(GPSTime startEpoch, GPSTime endEpoch, TimeSpan duration)
        {
            // GPS time is converted to a UTC DateTime and then relabeled as Local with
            // SpecifyKind. That call changes only the Kind flag and keeps the clock value, so the
            // output carries UTC wall time marked as local.
            DateTime start = DateTime.SpecifyKind(Conversion.GPSTimeToDateTime(startEpoch, 0.0, DateTimeKind.Utc),
                                                  DateTimeKind.Local);
            DateTime end = DateTime.SpecifyKind(Conversion.GPSTimeToDateTime(endEpoch, 0.0, DateTimeKind.Utc),
                                                DateTimeKind.Local);

            // RoundInterval takes start and end by reference and may move them. The rounded
            // values, not the raw ones, go into Start and End, and the returned interval becomes
            // the span text.
            TimeSpan spanTime = DateTimeFormatter.Default.RoundInterval(ref start, ref end);

            // Span goes through FormattedTimeSpan, so it shows only the hours, minutes and seconds
            // of the rounded interval.
            Epoch resultEpoch = new Epoch
                               {
                                   Start = new EpochStart
                                           {
                                               Value = start
                                           },
                                   End = new EpochEnd
                                         {
                                             Value = end
                                         },
                                   Span = new EpochSpan
                                          {
                                              Value = FormattedTimeSpan(spanTime)
                                          }
                               };

            return resultEpoch;
        }

        /// <summary>
        /// A null point gives null. Otherwise the point's time is converted to the UTC time system
        /// and relabeled Local without shifting, which matches how CreateEpoch stamps its values.
        /// </summary>
        [CanBeNull]
        public static PntEpoch CreatePointEpoch(ITechnicalPoint technicalPoint)
        {
            return technicalPoint == null
                       ? null
                       : new PntEpoch
                         {
                             Value = DateTime.SpecifyKind(technicalPoint.DateTime.ApplyTimeSystem(TimeSystemKind.Utc),
                                                          DateTimeKind.Local)
                         };
        }

        /// <summary>
        /// Reads only the dimension reported by GetDimension; the coordinate values themselves are
        /// not inspected.
        /// </summary>
        [NotNull]
        public static DimensionType CreatePositionType([NotNull] IPosition position)
        {
            // XYH (2D plus height) is reported as 3D. Undefined and any unlisted dimension become
            // Invalid, and only the unlisted ones are logged.
            switch (position.GetDimension())
            {
                case DimensionKind.Undefined:
                    return DimensionType.Invalid;

                case DimensionKind.Z:
                    return DimensionType.dim1D;

                case DimensionKind.XY:
                    return DimensionType.dim2D;

                case DimensionKind.XYZ:
                case DimensionKind.XYH:
                    return DimensionType.dim3D;

                default:
                    Logger.Warn("EllipseNeoConversion.CreatePositionType - Not supported PointDimension found");
                    return DimensionType.Invalid;
            }
        }

        /// <summary>
        /// Copies the cut-off angle and the fix limit directly and passes each other value through
        /// its To* mapper, so unsupported values are logged and replaced by that mapper's default
        /// instead of failing. GnssType is built with considerAutomaticMode true, which yields 0
        /// unless some satellites are disabled. CreateUsedProcPar starts from this result and
        /// overwrites several fields.
        /// </summary>
        [NotNull]
        public static ProcessingParameters CreateProcPar(
            [NotNull] IGNSSProcessingParameters processingParameters) =>
            new ProcessingParameters
            {
                CutOffAngle = processingParameters.CutOffAngle,
                EphType = ToEllipseNeoEphemerisType(processingParameters.EphemerisKind),
                FixAmbUpTo = processingParameters.FixAmbiguitesUpTo,
                Freq = ToFrequencyBand(processingParameters.FrequencyBand),
                IonoModel = ToIonoModel(processingParameters.IonosphericModel),
                SampRate =
                    ToSamplingRate(processingParameters.ObservationSamplingRateMsec),
                SolTyp =
                    ToSolutionType(processingParameters.PositionKind, processingParameters.
                                                                          SolutionKind),
                GnssType = ToGnssType(processingParameters, true),
                MinDurationForFloatSol =
                    FormattedTimeSpan(processingParameters.MinDurationForFloatSolution),
                TropoModel =
                    ToTropoModel(processingParameters.TroposphericModel)
            };

        /// <summary>
        /// Walks setup, interval, track and instrument info with null-conditional access. If any
        /// link is null, or the info is not an IGNSSInstrumentInfo, the pattern fails and null is
        /// returned. Otherwise the receiver name comes from IGSName, the id from InstrumentId and
        /// the serial number from SerialNumber.
        /// </summary>
        [CanBeNull]
        public static Receiver CreateReceiver(
            [CanBeNull] IGNSSInstrumentSetup gnssInstrumentSetup)
        {
            if (gnssInstrumentSetup?.
                    Interval?.
                    Track?.
                    InstrumentInfo is IGNSSInstrumentInfo instrumentInfo)
            {
                return new Receiver
                       {
                           Name = instrumentInfo.IGSName,
                           RecId = instrumentInfo.InstrumentId,
                           RecSn = instrumentInfo.SerialNumber
                       };
            }

            return null;
        }

        /// <summary>
        /// Builds the tracking record for one band in two passes: first per-system observation
        /// totals from ObservationStatistic, then per-satellite epochs from TrackingStatus. The
        /// totals are written into NumberOf before TrackingStatus is checked, so an absent status
        /// map still yields counts.
        /// </summary>
        [NotNull]
        public static TrackStat CreateTrackingStatistics(
            [NotNull] IGNSSKernelResult kernelResult, Dom.Gnss.FrequencyBand frequencyBand,
            SatelliteSystem satelliteSystem)
        {
            TrackStat trackStat   = new TrackStat();
            int       obsUsed     = 0;
            int       obsRejected = 0;

            // Each system block runs only when the mask contains the system and the band is one
            // that system is counted on: GPS and QZSS on L1, L2 or L5; Glonass and Beidou on L1 or
            // L2; Galileo on L1, L5, E5b or E5ab. These pairs match the ones CanCreateStatistics
            // accepts.
            if (satelliteSystem.HasFlag(SatelliteSystem.GPS) &&
                (frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L1) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L2) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L5)))
            {
                TrackStatNumberOf gpsNumberOf = CreateTrackStatNumberOf(kernelResult, frequencyBand, SatelliteSystem.GPS);

                // A system's counts are attached, and added to the totals, only when at least one
                // observation was used or rejected; otherwise that system's field stays unset.
                // Example: GPS with 120 used and 8 rejected, plus Galileo with 0 and 0, sets only
                // the GPS field and gives totals of 120 and 8.
                if (gpsNumberOf.ObsUsed > 0 || gpsNumberOf.ObsRejected > 0)
                {
                    trackStat.NumberOfGps =  gpsNumberOf;
                    obsUsed               += trackStat.NumberOfGps.ObsUsed;
                    obsRejected           += trackStat.NumberOfGps.ObsRejected;
                }
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.Glonass) &&
                (frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L1) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L2)))
            {
                TrackStatNumberOf glonassNumberOf =
                    CreateTrackStatNumberOf(kernelResult, frequencyBand, SatelliteSystem.Glonass);

                if (glonassNumberOf.ObsUsed > 0 || glonassNumberOf.ObsRejected > 0)
                {
                    trackStat.NumberOfGlonass =  glonassNumberOf;
                    obsUsed                   += trackStat.NumberOfGlonass.ObsUsed;
                    obsRejected               += trackStat.NumberOfGlonass.ObsRejected;
                }
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.Galileo) &&
                (frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L1) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L5) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.E5b) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.E5ab)))
            {
                TrackStatNumberOf galileoNumberOf =
                    CreateTrackStatNumberOf(kernelResult, frequencyBand, SatelliteSystem.Galileo);

                if (galileoNumberOf.ObsUsed > 0 || galileoNumberOf.ObsRejected > 0)
                {
                    trackStat.NumberOfGalileo =  galileoNumberOf;
                    obsUsed                   += trackStat.NumberOfGalileo.ObsUsed;
                    obsRejected               += trackStat.NumberOfGalileo.ObsRejected;
                }
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.Beidou) &&
                (frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L1) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L2)))
            {
                TrackStatNumberOf beidouNumberOf =
                    CreateTrackStatNumberOf(kernelResult, frequencyBand, SatelliteSystem.Beidou);

                if (beidouNumberOf.ObsUsed > 0 || beidouNumberOf.ObsRejected > 0)
                {
                    trackStat.NumberOfBeidou =  beidouNumberOf;
                    obsUsed                  += trackStat.NumberOfBeidou.ObsUsed;
                    obsRejected              += trackStat.NumberOfBeidou.ObsRejected;
                }
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.QZSS) &&
                (frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L1) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L2) ||
                 frequencyBand.HasFlag(Dom.Gnss.FrequencyBand.L5)))
            {
                TrackStatNumberOf qzssNumberOf = CreateTrackStatNumberOf(kernelResult, frequencyBand, SatelliteSystem.QZSS);

                if (qzssNumberOf.ObsUsed > 0 || qzssNumberOf.ObsRejected > 0)
                {
                    trackStat.NumberOfQzss =  qzssNumberOf;
                    obsUsed                += trackStat.NumberOfQzss.ObsUsed;
                    obsRejected            += trackStat.NumberOfQzss.ObsRejected;
                }
            }

            // The combined totals are always written, even as zeros. CreateTrackStat uses exactly
            // these two numbers to decide whether the band is reported at all.
            trackStat.NumberOf = new TrackStatNumberOf
                                 {
                                     ObsUsed     = obsUsed,
                                     ObsRejected = obsRejected
                                 };

            List<SatelliteTrackStatistics> satelliteTrackStatistics = new List<SatelliteTrackStatistics>();

            // Returning here keeps the counts; only TrackStatSv is left out.
            if (kernelResult.TrackingStatus == null)
            {
                return trackStat;
            }

            // As with ambiguities, a satellite is kept only when its system lies wholly inside the
            // mask. Here the band lookup comes before the letter choice, so a satellite without
            // the band is skipped before any unsupported-system warning can be logged.
            foreach (KeyValuePair<GNSSSatelliteId, Dictionary<Dom.Gnss.FrequencyBand, List<GNSSTrackingStatus>>>
                         satelliteTrackingStatus in kernelResult.TrackingStatus.
                                                                 Where(ts => satelliteSystem.HasFlag(ts.Key.System)))
            {
                if (!satelliteTrackingStatus.Value.TryGetValue(frequencyBand,
                                                              out List<GNSSTrackingStatus> trackingStatusList))
                {
                    continue;
                }

                SatelliteTrackStatistics satelliteTrackStatistic = new SatelliteTrackStatistics();

                // The first matching flag wins, in the order GPS, Glonass, Galileo, Beidou, QZSS,
                // mapped to G, R, E, C and J of ItemChoiceType.
                if (satelliteTrackingStatus.Key.System.HasFlag(SatelliteSystem.GPS))
                {
                    satelliteTrackStatistic.ItemElementName = ItemChoiceType.G;
                }
                else if (satelliteTrackingStatus.Key.System.HasFlag(SatelliteSystem.Glonass))
                {
                    satelliteTrackStatistic.ItemElementName = ItemChoiceType.R;
                }
                else if (satelliteTrackingStatus.Key.System.HasFlag(SatelliteSystem.Galileo))
                {
                    satelliteTrackStatistic.ItemElementName = ItemChoiceType.E;
                }
                else if (satelliteTrackingStatus.Key.System.HasFlag(SatelliteSystem.Beidou))
                {
                    satelliteTrackStatistic.ItemElementName = ItemChoiceType.C;
                }
                else if (satelliteTrackingStatus.Key.System.HasFlag(SatelliteSystem.QZSS))
                {
                    satelliteTrackStatistic.ItemElementName = ItemChoiceType.J;
                }
                else
                {
                    Logger.Warn("EllipseNeoConversion.CreateTrackingStatistics - Satellite system not supported");
                    continue;
                }

                List<Epoch> epochs = new List<Epoch>();
                satelliteTrackStatistic.Item = satelliteTrackingStatus.Key.SatelliteNumber;

                foreach (GNSSTrackingStatus trackingStatus in trackingStatusList)
                {
                    // NotTracked is tested by equality while the others use HasFlag, and Used is
                    // checked before Rejected, so a status carrying both flags is written as used.
                    // CycleSlip without Used or Rejected is only logged, as is any other value, so
                    // the epoch list can be shorter than the status list.
                    if (trackingStatus.Status == TrackingStatus.NotTracked)
                    {
                        epochs.Add(new SatelliteTrackStatisticsNotTracked(CreateEpoch(trackingStatus.StartEpoch,
                                                                                      trackingStatus.EndEpoch,
                                                                                      trackingStatus.Validity)));
                    }
                    else if (trackingStatus.Status.HasFlag(TrackingStatus.Used))
                    {
                        epochs.Add(new SatelliteTrackStatisticsUsed(CreateEpoch(trackingStatus.StartEpoch,
                                                                                trackingStatus.EndEpoch,
                                                                                trackingStatus.Validity)));
                    }
                    else if (trackingStatus.Status.HasFlag(TrackingStatus.Rejected))
                    {
                        epochs.Add(new SatelliteTrackStatisticsRejected(CreateEpoch(trackingStatus.StartEpoch,
                                                                                    trackingStatus.EndEpoch,
                                                                                    trackingStatus.Validity)));
                    }
                    else if (trackingStatus.Status.HasFlag(TrackingStatus.CycleSlip))
                    {
                        Logger.Warn("EllipseNeoConversion.CreateTrackingStatistics - Tracking status not supported");
                    }
                    else
                    {
                        Logger.Warn("EllipseNeoConversion.CreateTrackingStatistics - Unknown tracking status");
                    }
                }

                // Items is set once after the loop and left unset when no epoch was produced; the
                // satellite is still added below.
                if (epochs.Count > 0)
                {
                    satelliteTrackStatistic.Items = epochs.ToArray();
                }

                satelliteTrackStatistics.Add(satelliteTrackStatistic);
            }

            // TrackStatSv stays unset, not empty, when no satellite had data for the band.
            if (satelliteTrackStatistics.Count > 0)
            {
                trackStat.TrackStatSv = satelliteTrackStatistics.ToArray();
            }

            return trackStat;
        }

        /// <summary>
        /// Assembles the tracking section: overall counts from the position and kernel statistics,
        /// then one slot per band through CreateTrackStat. A slot is null when CanCreateStatistics
        /// rejects the band for the mask, or when the band had no used or rejected observations.
        /// Only single band values are passed, so the throwing branch of CanCreateStatistics is not
        /// reached.
        /// </summary>
        [NotNull]
        public static TrackingStatistics CreateTrackingStatistics(
            [CanBeNull] IGNSSPosition gnssPosition, [NotNull] IGNSSKernelResult kernelResult,
            SatelliteSystem satelliteSystem)
        {
            TrackingStatistics trackingStatistics = new TrackingStatistics
                                                    {
                                                        NumberOf =
                                                            CreateTrackStatNumberOfOverall(gnssPosition, kernelResult,
                                                                                           satelliteSystem),
                                                        L1 =
                                                            CanCreateStatistics(Dom.Gnss.FrequencyBand.L1, satelliteSystem)
                                                                ? CreateTrackStat(kernelResult, Dom.Gnss.FrequencyBand.L1,
                                                                                  satelliteSystem)
                                                                : null,
                                                        L2 =
                                                            CanCreateStatistics(Dom.Gnss.FrequencyBand.L2, satelliteSystem)
                                                                ? CreateTrackStat(kernelResult, Dom.Gnss.FrequencyBand.L2,
                                                                                  satelliteSystem)
                                                                : null,
                                                        L5 =
                                                            CanCreateStatistics(Dom.Gnss.FrequencyBand.L5, satelliteSystem)
                                                                ? CreateTrackStat(kernelResult, Dom.Gnss.FrequencyBand.L5,
                                                                                  satelliteSystem)
                                                                : null,
                                                        E5b =
                                                            CanCreateStatistics(Dom.Gnss.FrequencyBand.E5b, satelliteSystem)
                                                                ? CreateTrackStat(kernelResult, Dom.Gnss.FrequencyBand.E5b,
                                                                                  satelliteSystem)
                                                                : null,
                                                        E5ab =
                                                            CanCreateStatistics(Dom.Gnss.FrequencyBand.E5ab, satelliteSystem)
                                                                ? CreateTrackStat(kernelResult, Dom.Gnss.FrequencyBand.E5ab,
                                                                                  satelliteSystem)
                                                                : null
                                                    };
            return trackingStatistics;
        }

        /// <summary>
        /// Drops the per-band record when both combined totals are zero, even if per-satellite
        /// epochs were found. A band with tracking epochs but no counted observations is therefore
        /// not reported.
        /// </summary>
        [CanBeNull]
        public static TrackStat CreateTrackStat(
            [NotNull] IGNSSKernelResult kernelResult, Dom.Gnss.FrequencyBand frequencyBand,
            SatelliteSystem satelliteSystem)
        {
            TrackStat trackingStatistics =
                CreateTrackingStatistics(kernelResult, frequencyBand,
                                         satelliteSystem);

            if (trackingStatistics.NumberOf.ObsUsed == 0 &&
                trackingStatistics.NumberOf.ObsRejected == 0)
            {
                return null;
            }

            return trackingStatistics;
        }

        /// <summary>
        /// Sums available and used observation counts over all satellites of one system on one
        /// band, and derives the rejected count as the difference. Returns null when
        /// ObservationStatistic or KernelStatistic is missing.
        /// </summary>
        [CanBeNull]
        public static TrackStatNumberOf CreateTrackStatNumberOf(
            [NotNull] IGNSSKernelResult kernelResult, Dom.Gnss.FrequencyBand frequencyBand,
            SatelliteSystem satelliteSystem)
        {
            if (kernelResult.ObservationStatistic == null ||
                kernelResult.KernelStatistic == null)
            {
                return null;
            }

            TrackStatNumberOf observationNumberOf = new TrackStatNumberOf();
            int obsTotal                          = 0;
            int obsUsed                           = 0;

            // The filter here is key.System.HasFlag(satelliteSystem), the reverse of the other
            // builders: a satellite counts when its system contains every bit of the argument.
            // Callers in this class pass one system at a time, so the filter selects that system's
            // satellites.
            foreach (KeyValuePair<GNSSSatelliteId, Dictionary<Dom.Gnss.FrequencyBand, GNSSObservationNumeration>>
                         gnssSatelliteIdGroup in kernelResult.ObservationStatistic.
                                                              Where(
                                                                  gnssSatelliteIdGroup =>gnssSatelliteIdGroup.Key.System.HasFlag(satelliteSystem)))
            {
                if (!gnssSatelliteIdGroup.Value.
                                          TryGetValue(frequencyBand, out GNSSObservationNumeration gnssObservationNumeration))
                {
                    continue;
                }

                obsTotal += gnssObservationNumeration.NumberOfAvailableObservations;
                obsUsed  += gnssObservationNumeration.NumberOfUsedObservations;
            }

            // Rejected is derived, not read. Example: satellite A has 100 available and 90 used,
            // satellite B has 50 and 50. The totals are 150 and 140, giving 140 used and 10
            // rejected.
            observationNumberOf.ObsUsed     = obsUsed;
            observationNumberOf.ObsRejected = obsTotal - obsUsed;

            return observationNumberOf;
        }

        /// <summary>
        /// Returns null when there is no position or no kernel statistic. Otherwise it records the
        /// used epoch count as an int and copies each system's used-satellite count into that
        /// system's letter field. A count is copied only when the system's info exists and the mask
        /// includes the system.
        /// </summary>
        [CanBeNull]
        public static TrackStatNumberOfOverall CreateTrackStatNumberOfOverall(
            [CanBeNull] IGNSSPosition gnssPosition, [NotNull] IGNSSKernelResult kernelResult,
            SatelliteSystem satelliteSystem)
        {
            if (gnssPosition == null ||
                kernelResult.KernelStatistic == null)
            {
                return null;
            }

            TrackStatNumberOfOverall stats = new TrackStatNumberOfOverall
                                             {
                                                 EpochsUsed =
                                                     (int)
                                                     kernelResult.KernelStatistic
                                                                 .NumberOfUsedEpochs,
                                                 SvUsed =
                                                     new TrackStatNumberOfSvUsed()
                                             };

            // gnssPosition is cast directly to IGNSSBaseline, so a position that does not
            // implement that interface throws InvalidCastException rather than being skipped.
            if (((IGNSSBaseline) gnssPosition).GpsSvInfo != null &&
                satelliteSystem.HasFlag(SatelliteSystem.GPS))
            {
                stats.SvUsed.G = ((IGNSSBaseline) gnssPosition).GpsSvInfo.SvUsedCount;
            }

            if (((IGNSSBaseline) gnssPosition).GlonassSvInfo != null &&
                satelliteSystem.HasFlag(SatelliteSystem.Glonass))
            {
                stats.SvUsed.R = ((IGNSSBaseline) gnssPosition).GlonassSvInfo.SvUsedCount;
            }

            if (((IGNSSBaseline) gnssPosition).GalileoSvInfo != null &&
                satelliteSystem.HasFlag(SatelliteSystem.Galileo))
            {
                stats.SvUsed.E = ((IGNSSBaseline) gnssPosition).GalileoSvInfo.SvUsedCount;
            }

            if (((IGNSSBaseline) gnssPosition).BeidouSvInfo != null &&
                satelliteSystem.HasFlag(SatelliteSystem.Beidou))
            {
                stats.SvUsed.C = ((IGNSSBaseline) gnssPosition).BeidouSvInfo.SvUsedCount;
            }

            if (((IGNSSBaseline) gnssPosition).QzssSvInfo != null &&
                satelliteSystem.HasFlag(SatelliteSystem.QZSS))
            {
                stats.SvUsed.J = ((IGNSSBaseline) gnssPosition).QzssSvInfo.SvUsedCount;
            }

            return stats;
        }

        /// <summary>
        /// Creates the processing parameters used.
        /// </summary>
        /// <param name="processingParameters">Processing parameters.</param>
        /// <param name="baseline">The baseline solution</param>
        /// <returns>The processing parameters used</returns>
        [NotNull]
        public static ProcessingParameters CreateUsedProcPar(
            [NotNull] IGNSSProcessingParameters processingParameters, [NotNull] IGNSSBaseline baseline)
        {
            // Starts from the planned parameters and then replaces fields with what the baseline
            // actually used. Any field not overwritten below keeps its planned value.
            ProcessingParameters processingPar = CreateProcPar(processingParameters);
            // GnssType is taken from the systems the baseline used, through the mask-based
            // overload, and skips the automatic-mode shortcut of CreateProcPar. The baseline must
            // implement IGNSSMeasurement, or the cast throws InvalidCastException.
            processingPar.GnssType             = ToGnssType(((IGNSSMeasurement) baseline).SystemUsed);

            // An IonoFree solution kind overrides the band and reports IonoFree; any other
            // solution kind maps the baseline's band as usual.
            processingPar.Freq =
                ToFrequencyBand(((IGNSSMeasurement) baseline).FrequencyBand, processingParameters
                                                                                 .
                                                                                 SolutionKind);

            // Ephemeris is overwritten for a system only when its info exists and its kind
            // compares above Unknown in enum order. GPS writes the unsuffixed EphType, and the
            // other systems write their own suffixed fields.
            if (baseline.GpsSvInfo != null &&
                baseline.GpsSvInfo.EphemerisUsed > EphemerisKind.Unknown)
            {
                processingPar.EphType =
                    ToEllipseNeoEphemerisType(baseline.GpsSvInfo.EphemerisUsed);
            }

            if (baseline.GlonassSvInfo != null &&
                baseline.GlonassSvInfo.EphemerisUsed > EphemerisKind.Unknown)
            {
                processingPar.EphTypeGlonass =
                    ToEllipseNeoEphemerisType(baseline.GlonassSvInfo.EphemerisUsed);
            }

            if (baseline.GalileoSvInfo != null &&
                baseline.GalileoSvInfo.EphemerisUsed > EphemerisKind.Unknown)
            {
                processingPar.EphTypeGalileo =
                    ToEllipseNeoEphemerisType(baseline.GalileoSvInfo.EphemerisUsed);
            }

            if (baseline.BeidouSvInfo != null &&
                baseline.BeidouSvInfo.EphemerisUsed > EphemerisKind.Unknown)
            {
                processingPar.EphTypeBeidou =
                    ToEllipseNeoEphemerisType(baseline.BeidouSvInfo.EphemerisUsed);
            }

            return processingPar;
        }

        /// <summary>
        /// Converts the version string to a version instance.
        /// </summary>
        /// <param name="versionString">The version string.</param>
        /// <returns>The version instance</returns>
        public static Version CreateVersion(string[] versionString)
        {
            // Fewer than two parts, or a first or second part that does not parse as an unsigned
            // integer, gives 0.0; parts after the second are ignored. Example: ["3","12","7"]
            // gives 3.12, while ["3","x"] and ["-1","2"] give 0.0. A null array throws
            // NullReferenceException at the Length check.
            if (versionString.Length < 2)
            {
                return new Version
                       {
                           Major = 0,
                           Minor = 0
                       };
            }

            if (!uint.TryParse(versionString[0], out uint major))
            {
                return new Version
                       {
                           Major = 0,
                           Minor = 0
                       };
            }

            if (!uint.TryParse(versionString[1], out uint minor))
            {
                return new Version
                       {
                           Major = 0,
                           Minor = 0
                       };
            }

            return new Version
                   {
                       Major = major,
                       Minor = minor
                   };
        }
        /// <summary>
        /// Writes the hours, minutes and seconds components with the invariant culture. Days and
        /// fractions of a second are dropped, and only the seconds are zero-padded to two digits.
        /// Example: 1 h 2 min 5 s gives "1:2:05", and 26 h 3 min gives "2:3:00" because the whole
        /// day is lost.
        /// </summary>
        [NotNull]
        public static string FormattedTimeSpan(TimeSpan timeSpan) =>
            string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}", timeSpan.Hours,
                          timeSpan.Minutes, timeSpan.Seconds.ToString(@"00.#", CultureInfo.InvariantCulture));

        public static int GetAmbuiguityStatisticsOverall(IGNSSAmbiguityStatistic ambiguityStatistic)
        {
            if (ambiguityStatistic == null)
            {
                return 0;
            }

            // Returns 1 if any status is Fixed or FixedWideLaneOnly, and 0 otherwise or when the statistic
            // is null. AmbiguityStatus itself is not null-checked.
            return ambiguityStatistic.AmbiguityStatus.Any(ambstat =>
                                                              ambstat.AmbiguityFixKind == AmbiguityFixKind.Fixed ||
                                                              ambstat.AmbiguityFixKind ==
                                                              AmbiguityFixKind.FixedWideLaneOnly)
                       ? 1
                       : 0;
        }

        /// <summary>
        /// Exposes the boolean default as 1 or 0; with the constant set to true it always returns
        /// 1.
        /// </summary>
        public static int GetUseStochasticModelDefault() => UseStochasticModelDefault ? 1 : 0;

        [NotNull]
        public static EphemerisType ToEllipseNeoEphemerisType(EphemerisKind ephemerisKind)
        {
            // Almanach and Unknown are written as Broadcast and logged, because the
            // output has only Broadcast and Precise.
            switch (ephemerisKind)
            {
                case EphemerisKind.Broadcast:
                    return EphemerisType.Broadcast;

                case EphemerisKind.Precise:
                    return EphemerisType.Precise;

                case EphemerisKind.Unknown:
                default:
                    Logger.Warn("EllipseNeoConversion.ToEllipseNeoEphemerisType - EphemerisKind not supported. Forcing to: Broadcast");
                    return EphemerisType.Broadcast;
            }
        }

        /// <summary>
        /// Cases match exact values only. L1 | L2 must be exactly those two bits, so a value
        /// carrying an extra band falls to the default branch.
        /// </summary>
        [NotNull]
        public static FrequencyBand ToFrequencyBand(Dom.Gnss.FrequencyBand frequencyBand)
        {
            switch (frequencyBand)
            {
                case Dom.Gnss.FrequencyBand.Unknown:
                    return FrequencyBand.Automatic;

                case Dom.Gnss.FrequencyBand.L1:
                    return FrequencyBand.L1;

                case Dom.Gnss.FrequencyBand.L2:
                    return FrequencyBand.L2;

                case Dom.Gnss.FrequencyBand.L1 | Dom.Gnss.FrequencyBand.L2:
                    return FrequencyBand.L1AndL2;

                // Combined or unlisted bands fall back to Automatic without logging, except for
                // L3, the iono-free combination.
                default:
                    if (frequencyBand == Dom.Gnss.FrequencyBand.L3)
                    {
                        return FrequencyBand.IonoFree;
                    }

                    return FrequencyBand.Automatic;
            }
        }

        /// <summary>
        /// The solution kind takes precedence: an IonoFree solution reports IonoFree whatever band
        /// is given, and otherwise the band alone decides.
        /// </summary>
        [NotNull]
        public static FrequencyBand ToFrequencyBand(Dom.Gnss.FrequencyBand frequencyBand,
                                                    SolutionKind solutionKind)
        {
            if (solutionKind == SolutionKind.IonoFree)
            {
                return FrequencyBand.IonoFree;
            }

            return ToFrequencyBand(frequencyBand);
        }

        /// <summary>
        /// With considerAutomaticMode true and no disabled satellites, this returns the literal 0
        /// without looking at SatelliteSystem. With any disabled satellite, or with the flag false,
        /// it returns the mask-based value. DisabledSatellites must not be null, because its Count
        /// is read first.
        /// </summary>
        public static int ToGnssType([NotNull] IGNSSProcessingParameters processingParameters,
                                     bool considerAutomaticMode)
        {
            if (processingParameters.DisabledSatellites.Count != 0 ||
                !considerAutomaticMode)
            {
                return ToGnssType(processingParameters.SatelliteSystem);
            }

            return 0;
        }

        /// <summary>
        /// Starts from Automatic and ORs in one output flag for each of the five domain systems
        /// present, then returns the combined bits as an int. Example: GPS | Galileo gives
        /// Automatic | Gps | Galileo. Any other mask bits are ignored.
        /// </summary>
        public static int ToGnssType(SatelliteSystem satelliteSystem)
        {
            GnssType gnssType = GnssType.Automatic;

            if (satelliteSystem.HasFlag(SatelliteSystem.GPS))
            {
                gnssType |= GnssType.Gps;
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.Glonass))
            {
                gnssType |= GnssType.Glonass;
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.Galileo))
            {
                gnssType |= GnssType.Galileo;
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.Beidou))
            {
                gnssType |= GnssType.Beidou;
            }

            if (satelliteSystem.HasFlag(SatelliteSystem.QZSS))
            {
                gnssType |= GnssType.Qzss;
            }
            return (int) gnssType;
        }

        /// <summary>
        /// Unknown, Automatic and any unlisted value all become Automatic. Unlike most mappers
        /// here, nothing is logged.
        /// </summary>
        [NotNull]
        public static IonoModel ToIonoModel(Dom.Gnss.IonosphericModel ionoModel)
        {
            switch (ionoModel)
            {
                case Dom.Gnss.IonosphericModel.Unknown:
                case Dom.Gnss.IonosphericModel.Automatic:
                    return IonoModel.Automatic;

                case Dom.Gnss.IonosphericModel.NoModel:
                    return IonoModel.NoModel;

                case Dom.Gnss.IonosphericModel.Standard:
                    return IonoModel.Standard;

                case Dom.Gnss.IonosphericModel.Klobuchar:
                    return IonoModel.Klobuchar;

                case Dom.Gnss.IonosphericModel.Computed:
                    return IonoModel.ComputeModel;

                case Dom.Gnss.IonosphericModel.GlobalRegional:
                    return IonoModel.GlobalRegionalModel;

                default:
                    return IonoModel.Automatic;
            }
        }

        /// <summary>
        /// Roles that are not listed, such as Control, Known and Unknown, are
        /// logged and mapped to EstimatedPoint.
        /// </summary>
        [NotNull]
        public static PointClass ToPointClass(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.SPP:
                    return PointClass.SinglePoint;

                case PointRole.Navigated:
                    return PointClass.NavigatedPoint;

                case PointRole.New:
                    return PointClass.EstimatedPoint;

                case PointRole.Averaged:
                    return PointClass.MeanPoint;

                // The three control-fixed variants collapse into ControlPoint; ToPointSubClass
                // keeps them apart.
                case PointRole.ControlFixed3D:
                case PointRole.ControlFixed1D:
                case PointRole.ControlFixed2D:
                    return PointClass.ControlPoint;

                // Every adjusted variant becomes AdjustedPoint, so the kind of adjustment survives
                // only in the subclass.
                case PointRole.Adjusted:
                case PointRole.AdjustedTraverse:
                case PointRole.AdjustedLeastSquare:
                case PointRole.AdjustedLeastSquare1D:
                case PointRole.AdjustedLeastSquare2D:
                case PointRole.AdjustedLevel:
                case PointRole.AdjustedLeastSquare1D_2D:
                case PointRole.AdjustedLeastSquare2D_1D:
                    return PointClass.AdjustedPoint;

                case PointRole.Measured:
                case PointRole.LevelMeasured:
                case PointRole.LevelMeasuredReduced:
                case PointRole.TPSMeasuredReflectorless:
                case PointRole.TPSMeasured:
                case PointRole.GNSSMeasured:
                case PointRole.TPSMeasuredReflector:
                case PointRole.Calculated:
                case PointRole.TPSMeasuredReduced:
                case PointRole.GNSSMeasuredPP:
                case PointRole.GNSSCodeMeasuredPP:
                case PointRole.GNSSCodeMeasuredRTK:
                case PointRole.GNSSFloatMeasuredPP:
                case PointRole.GNSSFloatMeasuredRTK:
                case PointRole.GNSSPhaseMeasuredPP:
                case PointRole.GNSSPhaseMeasuredRTK:
                case PointRole.GNSSPhaseMeasuredXRTK:
                case PointRole.GNSSPhaseMeasuredPPPConverging:
                case PointRole.GNSSPhaseMeasuredPPPConverged:
                case PointRole.GNSSPhaseMeasuredPPXRTK:
                    return PointClass.MeasuredPoint;

                default:
                    Logger.Warn("EllipseNeoConversion.ToPointClass - PointRole not supported");
                    return PointClass.EstimatedPoint;
            }
        }

        /// <summary>
        /// Refines a role independently of ToPointClass. Plain roles give NoSubClass, GNSS roles
        /// give their solution kind, least-squares roles tell which components were adjusted, and
        /// control-fixed roles tell which components were held. Unlisted roles are logged and
        /// become NoSubClass.
        /// </summary>
        [NotNull]
        public static PointSubClass ToPointSubClass(PointRole pointRole)
        {
            switch (pointRole)
            {
                case PointRole.Unknown:
                case PointRole.New:
                case PointRole.Control:
                case PointRole.Known:
                case PointRole.UserEntered:
                case PointRole.Measured:
                case PointRole.TPSMeasuredReflectorless:
                case PointRole.TPSMeasured:
                case PointRole.GNSSMeasured:
                case PointRole.TPSMeasuredReflector:
                case PointRole.Calculated:
                case PointRole.TPSMeasuredReduced:
                case PointRole.GNSSMeasuredPP:
                case PointRole.Averaged:
                case PointRole.Adjusted:
                case PointRole.AdjustedTraverse:
                case PointRole.AdjustedLevel:
                case PointRole.GNSSMeasuredRTK:
                    return PointSubClass.NoSubClass;

                case PointRole.Navigated:
                case PointRole.SPP:
                case PointRole.GNSSCodeMeasuredPP:
                case PointRole.GNSSCodeMeasuredRTK:
                    return PointSubClass.CodeSolution;

                case PointRole.LevelMeasured:
                case PointRole.LevelMeasuredReduced:
                    return PointSubClass.LevelProcessed;

                case PointRole.GNSSFloatMeasuredPP:
                case PointRole.GNSSFloatMeasuredRTK:
                    return PointSubClass.PhaseFloatSolution;

                case PointRole.GNSSPhaseMeasuredPP:
                case PointRole.GNSSPhaseMeasuredRTK:
                    return PointSubClass.PhaseFixedSolution;

                case PointRole.GNSSPhaseMeasuredPPPConverging:
                case PointRole.GNSSPhaseMeasuredPPPConverged:
                    return PointSubClass.PhaseSolution;

                case PointRole.GNSSPhaseMeasuredXRTK:
                case PointRole.GNSSPhaseMeasuredPPXRTK:
                    return PointSubClass.PhaseXRTKSolution;

                // The combined 1D_2D and 2D_1D adjustments are reported as position and height,
                // the same as a full least-squares adjustment.
                case PointRole.AdjustedLeastSquare:
                case PointRole.AdjustedLeastSquare1D_2D:
                case PointRole.AdjustedLeastSquare2D_1D:
                    return PointSubClass.MOVE3PositionAndHeight;

                case PointRole.AdjustedLeastSquare1D:
                    return PointSubClass.MOVE3HeightOnly;

                case PointRole.AdjustedLeastSquare2D:
                    return PointSubClass.MOVE3PositionOnly;

                case PointRole.ControlFixed1D:
                    return PointSubClass.FixedInHeightOnly;

                case PointRole.ControlFixed2D:
                    return PointSubClass.FixedInPositionOnly;

                case PointRole.ControlFixed3D:
                    return PointSubClass.FixedInPositionAndHeight;

                default:
                    Logger.Warn("EllipseNeoConversion.ToPointSubClass - PointRole not supported");
                    return PointSubClass.NoSubClass;
            }
        }

        [NotNull]
        public static SamplingRate ToSamplingRate(double observationSamplingRateMsec)
        {
            // The input is in milliseconds and is converted to seconds first. The NaN test is on
            // the raw value, which is NaN exactly when the quotient is.
            double observationSamplingRate = observationSamplingRateMsec / 1000.0; //Convert Msec to sec
            if (double.IsNaN(observationSamplingRateMsec))
            {
                Logger.Warn(
                    "ToSamplingRate - Sampling rate is NaN: set to default sampling rate. -> Default: RateAll");
                return SamplingRate.RateAll;
            }

            // The sub-second rates of 0.1, 0.2 and 0.5 s are compared to one decimal place before
            // the integer switch, because the truncation below would turn all of them into 0.
            if (observationSamplingRate.AlmostEqualInDecimalPlaces(0.1, 1))
            {
                return SamplingRate.Rate01;
            }

            if (observationSamplingRate.AlmostEqualInDecimalPlaces(0.2, 1))
            {
                return SamplingRate.Rate02;
            }

            if (observationSamplingRate.AlmostEqualInDecimalPlaces(0.5, 1))
            {
                return SamplingRate.Rate05;
            }

            // The cast truncates toward zero, so any fraction is dropped: 1500 ms becomes 1.5 s,
            // then 1, then Rate1. Whole seconds not listed below, such as 8000 ms giving 8, are
            // logged and become RateAll.
            uint sec = (uint) observationSamplingRate;
            
            switch (sec)
            {
                case 0:
                    return SamplingRate.RateAll;

                case 1:
                    return SamplingRate.Rate1;

                case 2:
                    return SamplingRate.Rate2;

                case 3:
                    return SamplingRate.Rate3;

                case 4:
                    return SamplingRate.Rate4;

                case 5:
                    return SamplingRate.Rate5;

                case 6:
                    return SamplingRate.Rate6;

                case 10:
                    return SamplingRate.Rate10;

                case 12:
                    return SamplingRate.Rate12;

                case 15:
                    return SamplingRate.Rate15;

                case 20:
                    return SamplingRate.Rate20;

                case 30:
                    return SamplingRate.Rate30;

                case 60:
                    return SamplingRate.Rate60;

                default:
                    Logger.Warn(
                        "EllipseNeoConversion.ToSamplingRate - Sampling rate not supported: Set to default sampling rate. -> Default: RateAll sec");
                    return SamplingRate.RateAll;
            }
        }

        /// <summary>
        /// Code, float and fixed phase positions map to their output types. Unknown, xRTK and any
        /// other value are logged and reported as Automatic.
        /// </summary>
        [NotNull]
        public static SolutionType ToSolutionType(PositionKind positionkind, SolutionKind solutionKind)
        {
            switch (positionkind)
            {
                case PositionKind.Code:
                    return SolutionType.Code;

                case PositionKind.PhaseFloat:
                    return SolutionType.Float;

                case PositionKind.PhaseFixed:
                    return SolutionType.Phase;

                case PositionKind.Unknown:
                case PositionKind.xRTK:
                default:
                    Logger.Warn(
                        "EllipseNeoConversion.ToSolutionType - Solution Type not supported, set automatic.");
                    return SolutionType.Automatic;
            }
        }

        /// <summary>
        /// Each listed model maps one to one, with NoModel written as NoTroposphere. Unlisted
        /// values are logged and become Unknown, the same as an explicit Unknown.
        /// </summary>
        [NotNull]
        public static TropoModel ToTropoModel(Dom.Gnss.TroposphericModel troposhericModel)
        {
            switch (troposhericModel)
            {
                case Dom.Gnss.TroposphericModel.Unknown:
                    return TropoModel.Unknown;

                case Dom.Gnss.TroposphericModel.Automatic:
                    return TropoModel.Automatic;

                case Dom.Gnss.TroposphericModel.NoModel:
                    return TropoModel.NoTroposphere;

                case Dom.Gnss.TroposphericModel.Computed:
                    return TropoModel.Computed;

                case Dom.Gnss.TroposphericModel.Hopfield:
                    return TropoModel.Hopfield;

                case Dom.Gnss.TroposphericModel.SimplifiedHopfield:
                    return TropoModel.SimplifiedHopfield;

                case Dom.Gnss.TroposphericModel.Saastamoinen:
                    return TropoModel.Saastamoinen;

                case Dom.Gnss.TroposphericModel.EssenAndFroome:
                    return TropoModel.EssenAndFroome;

                case Dom.Gnss.TroposphericModel.UNBabc:
                    return TropoModel.UNBabc;

                case Dom.Gnss.TroposphericModel.VMF:
                    return TropoModel.VMF;

                default:
                    Logger.Warn(
                        "EllipseNeoConversion.ToTropoModel - Unknown value found in ToTropoModel. Set to Unknown.");
                    return TropoModel.Unknown;
            }
        }

        /// <summary>
        /// Reports whether a band can carry statistics for any system in the mask. E6, L3 (the iono-free combination),
        /// and Unknown (also Automatic) never can, and an unlisted band throws
        /// ArgumentOutOfRangeException, including combined flags such as L1 | L2.
        /// </summary>
        private static bool CanCreateStatistics(Dom.Gnss.FrequencyBand frequencyBand, SatelliteSystem satelliteSystem)
        {
            switch (frequencyBand)
            {
                case Dom.Gnss.FrequencyBand.Unknown:
                case Dom.Gnss.FrequencyBand.E6:
                case Dom.Gnss.FrequencyBand.L3:
                    return false;

                // L1 is accepted when the mask holds any of the five systems; the checks run one
                // by one, but their order does not change the result.
                case Dom.Gnss.FrequencyBand.L1:
                    if (satelliteSystem.HasFlag(SatelliteSystem.GPS))
                    {
                        return true;
                    }

                    if (satelliteSystem.HasFlag(SatelliteSystem.Glonass))
                    {
                        return true;
                    }

                    if (satelliteSystem.HasFlag(SatelliteSystem.Galileo))
                    {
                        return true;
                    }

                    if (satelliteSystem.HasFlag(SatelliteSystem.Beidou))
                    {
                        return true;
                    }

                    return satelliteSystem.HasFlag(SatelliteSystem.QZSS);

                // L2 accepts every system except Galileo.
                case Dom.Gnss.FrequencyBand.L2:
                    if (satelliteSystem.HasFlag(SatelliteSystem.GPS))
                    {
                        return true;
                    }

                    if (satelliteSystem.HasFlag(SatelliteSystem.Glonass))
                    {
                        return true;
                    }

                    if (satelliteSystem.HasFlag(SatelliteSystem.Beidou))
                    {
                        return true;
                    }

                    return satelliteSystem.HasFlag(SatelliteSystem.QZSS);

                // L5 accepts GPS, Galileo or QZSS, so a mask of only Glonass and Beidou gives
                // false.
                case Dom.Gnss.FrequencyBand.L5:
                    if (satelliteSystem.HasFlag(SatelliteSystem.GPS))
                    {
                        return true;
                    }

                    if (satelliteSystem.HasFlag(SatelliteSystem.Galileo))
                    {
                        return true;
                    }

                    return satelliteSystem.HasFlag(SatelliteSystem.QZSS);

                // E5b and E5ab are accepted only when the mask includes Galileo.
                case Dom.Gnss.FrequencyBand.E5b:
                case Dom.Gnss.FrequencyBand.E5ab:
                    return satelliteSystem.HasFlag(SatelliteSystem.Galileo);

                default:
                    throw new ArgumentOutOfRangeException(nameof(frequencyBand), frequencyBand, null);
            }
        }

        #endregion

    }
}
