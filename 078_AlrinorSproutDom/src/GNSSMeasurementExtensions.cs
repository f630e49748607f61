using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Properties;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
   /// <summary>
   /// Define extensions for the gnss measurement.
   /// </summary>
   public static class GNSSMeasurementExtensions
   {
      /// <summary>
      ///     Calculate the slope distance length of this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The measurement to use for the calculation.</param>
      /// <returns>The slope distance length.</returns>
      public static double CalculateLength(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            return double.NaN;
         }

         // A NaN in any component returns NaN rather than a partial length.
         if (!gnssMeasurement.HasDXDYDZ())
         {
            return double.NaN;
         }

         // This is the Euclidean length of the DX, DY, DZ vector, in the units of those
         // components.
         return System.Math.Sqrt(gnssMeasurement.DX * gnssMeasurement.DX + gnssMeasurement.DY * gnssMeasurement.DY + gnssMeasurement.DZ * gnssMeasurement.DZ);
      }

      /// <summary>
      ///     Get the standard deviation of the slope distance based on above coordinates matrix in ellipsoidal coordinates (BL&lth).
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement object.</param>
      /// <param name="standardDeviationSlopeDistance">The computed standard deviation.</param>
      /// <returns><c>true</c> is the standard deviation was computed, otherwise <c>false</c>.</returns>
      public static bool CalculateStandardDeviationLength(this IGNSSMeasurement gnssMeasurement, out double standardDeviationSlopeDistance)
      {
         standardDeviationSlopeDistance = double.NaN;

         // Without Quality the out value stays NaN and false is returned. DX, DY and DZ are not
         // checked for NaN here.
         if (gnssMeasurement.Quality == null)
         {
            return false;
         }

         // The squared components serve both the length s and the diagonal weights of the variance
         // sum.
         var q11 = gnssMeasurement.DX * gnssMeasurement.DX;
         var q22 = gnssMeasurement.DY * gnssMeasurement.DY;
         var q33 = gnssMeasurement.DZ * gnssMeasurement.DZ;
         var s = System.Math.Sqrt(q11 + q22 + q33);

         double q = q11 * gnssMeasurement.Quality.Q11;
         q += q22 * gnssMeasurement.Quality.Q22;
         q += q33 * gnssMeasurement.Quality.Q33;
         // The off-diagonal terms count twice because Q is symmetric (Q12 = Q21 and so on).
         q += 2 * gnssMeasurement.DX * gnssMeasurement.DY * gnssMeasurement.Quality.Q12;
         q += 2 * gnssMeasurement.DX * gnssMeasurement.DZ * gnssMeasurement.Quality.Q13;
         q += 2 * gnssMeasurement.DY * gnssMeasurement.DZ * gnssMeasurement.Quality.Q23;

         // The result is m0 / s * sqrt(dᵀ·Q·d), where d = (DX, DY, DZ), Q is the cofactor matrix
         // and m0 is MeanError. For example, DX=3, DY=4, DZ=0 gives s=5. With Q11=Q22=1, the other
         // terms 0 and m0=1, q = 9+16 = 25 and the result is 1/5·5 = 1. When q is zero, negative
         // or NaN the result is 0, not NaN. This also covers a zero-length vector, where q is 0
         // and s would be 0.
         standardDeviationSlopeDistance = q > 0 ? gnssMeasurement.Quality.MeanError / s * System.Math.Sqrt(q) : 0;

         return true;
      }

      /// <summary>
      ///     Create a point id.
      /// </summary>
      /// <param name="gnssMeasurement">Instance of the measurement.</param>
      /// <returns>The Id of the point.</returns>
      public static string CreatePointId(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            throw new ArgumentNullException("gnssMeasurement");
         }

         if (gnssMeasurement.IsEvent())
         {
            // An event measurement needs a target setup whose EventDescriptor is an
            // IGNSSEventDescriptor. Otherwise the cast or the call throws, and a null descriptor
            // falls through to the serial-number id.
            var se = (IGNSSEventDescriptor)gnssMeasurement.TargetGNSSInstrumentSetup().EventDescriptor;
            if (se != null)
            {
               // The id has the form "<port>_yyMMdd_HHmmss", taken from the measurement time.
               return FastConvert.ToString(se.Port) + "_" + gnssMeasurement.DateTime.ToString("yyMMdd_HHmmss");
            }
         }

         IGNSSInstrumentInfo id = gnssMeasurement.TargetGNSSInstrumentSetup()?.Interval?.Track?.InstrumentInfo;

         string p;

         if (id != null)
         {
            object sn = id.SerialNumber;
            // SerialNumber is cast to string, so a non-string value would throw here.
            if (string.IsNullOrEmpty((string)sn))
            {
               p = string.Empty;
            }
            else
            {
               p = id.SerialNumber + "_";
            }
         }
         else
         {
            p = string.Empty;
         }

         // Without a serial number the id is only the "yyMMdd_HHmmss" timestamp, so two such
         // measurements in the same second get the same id.
         return p + gnssMeasurement.DateTime.ToString("yyMMdd_HHmmss");
      }

      /// <summary>
      ///     Establish the role of a gnss measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The measurement to evaluate.</param>
      /// <param name="isRTK">Is the measurement part of an RTK survey.</param>
      /// <returns>The measurement role.</returns>
      /// <remarks>The flag <paramref name="isRTK"/> is added for backward compatibility as it is not clear if using GPSMeasurement.RTKPositionMode would
      /// give always the right answer about the current mode. We suspect the existence of some strange measurements that do not have this property properly set.</remarks>
      public static PointRole EstablishPointRole(this IGNSSMeasurement gnssMeasurement, bool isRTK)
      {
         if (gnssMeasurement == null)
         {
            throw new ArgumentNullException("gnssMeasurement");
         }

         // A baseline flagged IonoFree always gets an RTK role, whatever isRTK says.
         if ((gnssMeasurement.BaselineFlags & GNSSBaselineFlags.IonoFree) > 0)
         {
            return gnssMeasurement.EstablishRTKPointRole();
         }

         // isRTK alone decides between the two role tables when the IonoFree flag is absent.
         return isRTK ? gnssMeasurement.EstablishRTKPointRole() : gnssMeasurement.EstablishPostProcessedPointRole();
      }

      /// <summary>
      ///     Establish the role for a post processed gnss point.
      /// </summary>
      /// <param name="gnssMeasurement">The measurement to test.</param>
      /// <returns>The point role.</returns>
      public static PointRole EstablishPostProcessedPointRole(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            throw new ArgumentNullException("gnssMeasurement");
         }

         // SPP is tested before PositionKind, so a navigated measurement without a target always
         // maps to SPP.
         if (gnssMeasurement.IsSPP())
         {
            return PointRole.SPP;
         }

         switch (gnssMeasurement.PositionKind)
         {
            case PositionKind.Code: return PointRole.GNSSCodeMeasuredPP;
            case PositionKind.PhaseFloat: return PointRole.GNSSFloatMeasuredPP;
            case PositionKind.xRTK: return PointRole.GNSSPhaseMeasuredPPXRTK;
            case PositionKind.PhaseFixed: return PointRole.GNSSPhaseMeasuredPP;
         }

         // Any PositionKind not listed above falls back to the generic post-processed role.
         return PointRole.GNSSMeasuredPP;
      }

      /// <summary>
      ///     Establish the role of a gnss measurement for RTK purposes.
      /// </summary>
      /// <param name="gnssMeasurement">The measurement to test.</param>
      /// <returns>The point role.</returns>
      /// <example>gnssPoint.Attributes["Role"] = gnssMeasurement.EstablishRTKPointRole();</example>
      public static PointRole EstablishRTKPointRole(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            throw new ArgumentNullException("gnssMeasurement");
         }

         // For RTK the same SPP case maps to Navigated instead of SPP.
         if (gnssMeasurement.IsSPP())
         {
            return PointRole.Navigated;
         }

         switch (gnssMeasurement.PositionKind)
         {
            case PositionKind.Code: return PointRole.GNSSCodeMeasuredRTK;
            case PositionKind.PhaseFloat: return PointRole.GNSSFloatMeasuredRTK;
            case PositionKind.xRTK: return PointRole.GNSSPhaseMeasuredXRTK;
            case PositionKind.PhaseFixed: return PointRole.GNSSPhaseMeasuredRTK;
         }

         // Any PositionKind not listed above falls back to the generic RTK role.
         return PointRole.GNSSMeasuredRTK;
      }

      /// <summary>
      /// Formats the position/solution kinds as string value.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurements.</param>
      /// <returns>The position kind value including the system(s) used.</returns>
      public static string FormattedPositionKind(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            throw new ArgumentNullException("gnssMeasurement");
         }

         // Navigated positions return their plain translation before any NoSolution or DX/DY/DZ
         // check.
         if (gnssMeasurement.PositionKind == PositionKind.Navigated)
         {
            return gnssMeasurement.PositionKind.GetTranslation();
         }

         // The NoSolution flag and missing DX/DY/DZ give the same label.
         if ((gnssMeasurement.BaselineFlags & GNSSBaselineFlags.NoSolution) == GNSSBaselineFlags.NoSolution)
         {
            return Resources.PositionKind_NoSolution;
         }

         if (!gnssMeasurement.HasDXDYDZ())
         {
            return Resources.PositionKind_NoSolution;
         }

         var result = gnssMeasurement.PositionKind.GetTranslation();

         // The fix systems are added only when they differ from the systems used and the solution
         // is xRTK or ambiguity-resolved.
         if (gnssMeasurement.SystemUsed != gnssMeasurement.SystemUsedToFix)
         {
            if (gnssMeasurement.PositionKind == PositionKind.xRTK || (gnssMeasurement.BaselineFlags & GNSSBaselineFlags.AmbiguityResolved) == GNSSBaselineFlags.AmbiguityResolved)
            {
               return string.Format(Resources.SolutionType_FixedAndSystemUsed, result, gnssMeasurement.SystemUsedToFix.GetFlagsTranslation());
            }
         }

         return result;
      }

      /// <summary>
      /// Formats the solution kinds as string value.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurements.</param>
      /// <returns>The solution kind.</returns>
      public static string FormattedSolutionKind(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            throw new ArgumentNullException("gnssMeasurement");
         }

         // Every flag other than IonoFree reports the raw solution kind.
         if ((gnssMeasurement.BaselineFlags & GNSSBaselineFlags.IonoFree) == GNSSBaselineFlags.IonoFree)
         {
            return Resources.SolutionKind_IonoFree;
         }

         return Resources.SolutionKind_Raw;
      }

      /// <summary>
      /// Check if the gnss measurement has valid dx dy dz.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement.</param>
      /// <returns><c>true</c> if valid, otherwise <c>false</c>.</returns>
      public static bool HasDXDYDZ(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            return false;
         }

         // Only NaN counts as missing; zero or infinite components pass.
         if (double.IsNaN(gnssMeasurement.DX))
         {
            return false;
         }

         if (double.IsNaN(gnssMeasurement.DY))
         {
            return false;
         }

         if (double.IsNaN(gnssMeasurement.DZ))
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Determines whether measurement is from a sprout auto point or not.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      /// <returns><c>true</c> if measurement is from a sprout auto point, otherwise <c>false</c>.</returns>
      public static bool IsAutoPoint(this IGNSSMeasurement gnssMeasurement)
      {
         OccupationKind kind;
         OccupationMode mode;

         // SPP measurements have no target, so their kind and mode come from the source setup.
         if (gnssMeasurement.IsSPP())
         {
            kind = gnssMeasurement.SourceOccupationKind();
            mode = gnssMeasurement.SourceOccupationMode();
         }
         else
         {
            kind = gnssMeasurement.TargetOccupationKind();
            mode = gnssMeasurement.TargetOccupationMode();
         }

         // Kind and mode are read before this check. A missing source still gives false for both
         // the SPP and the non-SPP branch.
         if (gnssMeasurement.Source == null)
         {
            return false;
         }

         if (kind != OccupationKind.Instantaneous && kind != OccupationKind.NextEpoch)
         {
            return false;
         }

         // This range check relies on the numeric order of OccupationMode: values above None up to
         // Observation count, and None itself does not.
         return mode > OccupationMode.Unknown && mode <= OccupationMode.Observation;
      }

      /// <summary>
      /// Determines whether measurement is a gnss baseline or not.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement.</param>
      /// <returns><c>true</c> if measurement is a baseline measurement, otherwise <c>false</c>.</returns>
      public static bool IsBaseline(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement.Source == null)
         {
            return false;
         }

         var kind = gnssMeasurement.TargetOccupationKind();

         // Navigated measurements are never baselines, even with a source and a static target.
         if (gnssMeasurement.PositionKind == PositionKind.Navigated)
         {
            return false;
         }

         // The zero value of OccupationKind is rejected as an unset kind.
         if (kind == default(OccupationKind))
         {
            return false;
         }

         // Every set kind except Moving counts as a baseline.
         return kind != OccupationKind.Moving;
      }

      /// <summary>
      /// Determines whether measurement is an event.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      /// <returns><c>true</c> if measurement is an event, otherwise <c>false</c>.</returns>
      public static bool IsEvent(this IGNSSMeasurement gnssMeasurement)
      {
         OccupationKind kind;
         OccupationMode mode;

         if (gnssMeasurement.IsSPP())
         {
            kind = gnssMeasurement.SourceOccupationKind();
            mode = gnssMeasurement.SourceOccupationMode();
         }
         else
         {
            kind = gnssMeasurement.TargetOccupationKind();
            mode = gnssMeasurement.TargetOccupationMode();
         }

         if (gnssMeasurement.Source == null)
         {
            return false;
         }

         // An event needs an Instantaneous or NextEpoch occupation in Event mode.
         if (kind == OccupationKind.Instantaneous || kind == OccupationKind.NextEpoch)
         {
            return mode == OccupationMode.Event;
         }

         return false;
      }

      /// <summary>
      /// Determines whether measurement is extracted from a kinematic track.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      /// <returns><c>true</c>if measurement is extracted from a kinematic track, otherwise <c>false</c>.</returns>
      public static bool IsExtractedFromKinematicTrack(this IGNSSMeasurement gnssMeasurement)
      {
         return gnssMeasurement.TargetTechnicalPoint().IsExtractedFromKinematicTrack();
      }

      /// <summary>
      /// Determines whether measurement target is hidden or not.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      /// <returns><c>true</c>if measurement target is hidden, otherwise <c>false</c>.</returns>
      public static bool IsHidden(this IGNSSMeasurement gnssMeasurement)
      {
         return gnssMeasurement.TargetTechnicalPoint().IsHiddenMeasurementTarget();
      }

      /// <summary>
      /// Determines whether measurement is from inside mvs trajectory or not.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      public static bool IsInsideMvsTrajectory(this IGNSSMeasurement gnssMeasurement)
      {
         return gnssMeasurement.TargetTechnicalPoint().IsInsideMvsTrajectory();
      }

      /// <summary>
      /// Determines whether measurement is a moving point measurement or not.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      /// <returns><c>true</c> if measurement is a moving measurement, otherwise <c>false</c>.</returns>
      public static bool IsMoving(this IGNSSMeasurement gnssMeasurement)
      {
         OccupationKind kind;

         if (gnssMeasurement.IsSPP())
         {
            kind = gnssMeasurement.SourceOccupationKind();
         }
         else
         {
            kind = gnssMeasurement.TargetOccupationKind();
         }

         if (gnssMeasurement.Source == null)
         {
            return false;
         }

         return kind == OccupationKind.Moving;
      }

      /// <summary>
      /// Determines whether measurement is a handled by spp interface or not.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      /// <returns><c>true</c> if measurement is a spp measurement, otherwise <c>false</c>.</returns>
      public static bool IsSPP(this IGNSSMeasurement gnssMeasurement)
      {
         // A measurement counts as SPP only when it has no target and is Navigated. Any
         // measurement with a target is never SPP.
         if (gnssMeasurement.Target == null)
         {
            return gnssMeasurement.PositionKind == PositionKind.Navigated;
         }

         return false;
      }

      /// <summary>
      /// Determines whether measurement is a static spp measurement or not.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement to check.</param>
      /// <returns><c>true</c> if measurement is a static spp measurement, otherwise <c>false</c>.</returns>
      public static bool IsStaticSPP(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement.IsSPP())
         {
            return gnssMeasurement.SourceOccupationKind() == OccupationKind.Static;
         }

         return false;
      }

      /// <summary>
      /// Gets instance of the interval where the measurement is stored from the source setup for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>Instance of the interval where the measurement is stored, null if this measurement is not stored there.</returns>
      public static IGNSSInterval SourceInterval(this IGNSSMeasurement gnssMeasurement)
      {
         // This returns null when the measurement or its source is missing, or when the source is
         // not an IGNSSInstrumentSetup.
         return (gnssMeasurement?.Source as IGNSSInstrumentSetup)?.Interval;
      }

      /// <summary>
      /// Gets the source occupation kind for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>The source occupation kind if source exists, OccupationKind.Unknown otherwise.</returns>
      public static OccupationKind SourceOccupationKind(this IGNSSMeasurement gnssMeasurement)
      {
         var sgs = gnssMeasurement.SourceGNSSInstrumentSetup();
         if (sgs == null)
         {
            return OccupationKind.Unknown;
         }

         return sgs.OccupationKind;
      }

      /// <summary>
      /// Gets the source occupation mode for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>The source occupation mode if source exists, occupation mode unknown otherwise.</returns>
      public static OccupationMode SourceOccupationMode(this IGNSSMeasurement gnssMeasurement)
      {
         var sgs = gnssMeasurement.SourceGNSSInstrumentSetup();
         if (sgs == null)
         {
            return OccupationMode.Unknown;
         }

         return sgs.OccupationMode;
      }

      /// <summary>
      /// Returns the track where the measurement is stored from the source setup for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>Instance of the track where the measurement is stored or null if measurement is not stored there.</returns>
      public static IGNSSTrack SourceTrack(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            return null;
         }

         // A source of any other type gives null instead of an exception.
         var setup = gnssMeasurement.Source as IGNSSInstrumentSetup;

         if (setup == null)
         {
            return null;
         }

         var interval = setup.Interval;

         if (interval == null)
         {
            return null;
         }

         return interval.Track;
      }

      /// <summary>
      /// Gets instance of the interval where the measurement is stored for the target setup for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>Instance of the interval where the measurement is stored, null if this measurement is not stored there</returns>
      public static IGNSSInterval TargetInterval(this IGNSSMeasurement gnssMeasurement)
      {
         return gnssMeasurement.TargetGNSSInstrumentSetup()?.Interval;
      }

      /// <summary>
      /// Gets the target occupation kind for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>The target occupation kind if target exists, occupation kind unknown otherwise.</returns>
      public static OccupationKind TargetOccupationKind(this IGNSSMeasurement gnssMeasurement)
      {
         var tgs = gnssMeasurement.TargetGNSSInstrumentSetup();
         if (tgs == null)
         {
            return OccupationKind.Unknown;
         }

         return tgs.OccupationKind;
      }

      /// <summary>
      /// Gets the target occupation mode for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>The target occupation mode if target exists, occupation mode unknown otherwise.</returns>
      public static OccupationMode TargetOccupationMode(this IGNSSMeasurement gnssMeasurement)
      {
         var tgs = gnssMeasurement.TargetGNSSInstrumentSetup();
         if (tgs == null)
         {
            return OccupationMode.Unknown;
         }

         return tgs.OccupationMode;
      }

      /// <summary>
      /// Returns the track where the measurement is stored from the target setup for this measurement.
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>Instance of the track where the measurement is stored or null if measurement is not stored there.</returns>
      public static IGNSSTrack TargetTrack(this IGNSSMeasurement gnssMeasurement)
      {
         return gnssMeasurement.TargetGNSSInstrumentSetup()?.Interval?.Track;
      }

      /// <summary>
      /// Gets the name of the track where the gnss measurement was stored.
      /// </summary>
      /// <param name="gnssMeasurement">The gnss measurement.</param>
      /// <returns>The name of the track where the gnss measurement was stored.</returns>
      public static string TrackName(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            throw new ArgumentNullException("gnssMeasurement");
         }

         // SPP measurements take their track from the source, all others from the target. The
         // track may be null here.
         var track = gnssMeasurement.IsSPP() ? gnssMeasurement.SourceTrack() : gnssMeasurement.TargetTrack();
         return track.Name();
      }

      /// <summary>
      /// Transform Qxx-Ellipsoidal to Qxx-Cartesian
      /// In order to calculate error ellipsoid Ea[towards North] and Eb [towards East],
      /// we should transform Qxx-Ellipsoidal to Qxx-Cartesian firstly.
      /// Refer to the formula "4.63” in Brussels IERS conventions 2003 Technical Note No.32
      /// </summary>
      /// <param name="gnssMeasurement">The GNSS measurement.</param>
      /// <returns>Is success true else false.</returns>
      public static bool TransformQxxEllipsoidalToCartesian(this IGNSSMeasurement gnssMeasurement)
      {
         if (gnssMeasurement == null)
         {
            return false;
         }

         var qEllipsoidal = gnssMeasurement.Quality;

         if (qEllipsoidal == null)
         {
            return false;
         }

         // A position that is missing or not in WGS84 leaves Quality unchanged and returns false.
         var position = (IPosition)gnssMeasurement.TargetPosition();

         if (position == null)
         {
            return false;
         }

         if (!position.IsWGS84())
         {
            return false;
         }

         // Transform the Cartesian coordinates to ellipsoidal coordinates
         var geoPosition = new Position(position);
         // The conversion runs on the copy, so the measurement's own position keeps its Cartesian
         // form. Positions that are already ellipsoidal pass straight through.
         if (position.IsWGS84Cartesian() && !geoPosition.ConvertWGS84CartesianToEllipsoidal())
         {
            return false;
         }

         // Transform Qxx-Ellipsoidal to Qxx-Cartesian
         var qEllipsoidalMatrix = new double[3, 3];
         // The Quality terms are mirrored into a full symmetric 3×3 matrix so the products below
         // can use plain indexing.
         qEllipsoidalMatrix[0, 0] = qEllipsoidal.Q11;
         qEllipsoidalMatrix[1, 1] = qEllipsoidal.Q22;
         qEllipsoidalMatrix[2, 2] = qEllipsoidal.Q33;
         qEllipsoidalMatrix[0, 1] = qEllipsoidal.Q12;
         qEllipsoidalMatrix[1, 0] = qEllipsoidal.Q12;
         qEllipsoidalMatrix[0, 2] = qEllipsoidal.Q13;
         qEllipsoidalMatrix[2, 0] = qEllipsoidal.Q13;
         qEllipsoidalMatrix[1, 2] = qEllipsoidal.Q23;
         qEllipsoidalMatrix[2, 1] = qEllipsoidal.Q23;

         // X is read as latitude and Y as longitude, in radians because Math.Sin and Math.Cos take
         // radians. geoPosition must be ellipsoidal here.
         var sinLatitude = System.Math.Sin(geoPosition.X);
         var cosLatitude = System.Math.Cos(geoPosition.X);
         var sinLongitude = System.Math.Sin(geoPosition.Y);
         var cosLongitude = System.Math.Cos(geoPosition.Y);

         // Row 0 is the local north direction, row 1 the east direction (no Z part, so m12 is 0)
         // and row 2 the up direction.
         var m00 = -sinLatitude * cosLongitude;
         var m01 = -sinLatitude * sinLongitude;
         var m02 = cosLatitude;
         var m10 = -sinLongitude;
         var m11 = cosLongitude;
         var m12 = 0.0;
         var m20 = cosLatitude * cosLongitude;
         var m21 = cosLatitude * sinLongitude;
         var m22 = sinLatitude;
         var mVariancesMatrix = new double[3, 3];

         mVariancesMatrix[0, 0] = m00;
         mVariancesMatrix[0, 1] = m01;
         mVariancesMatrix[0, 2] = m02;
         mVariancesMatrix[1, 0] = m10;
         mVariancesMatrix[1, 1] = m11;
         mVariancesMatrix[1, 2] = m12;
         mVariancesMatrix[2, 0] = m20;
         mVariancesMatrix[2, 1] = m21;
         mVariancesMatrix[2, 2] = m22;

         var invEllipsoidalMatrix = new double[3, 3];
         for (int i = 0; i < 3; ++i)
         {
            for (int j = 0; j < 3; ++j)
            {
               invEllipsoidalMatrix[i, j] = 0.0;
            }
         }

         for (int i = 0; i < 3; ++i)
         {
            for (int j = 0; j < 3; ++j)
            {
               for (int k = 0; k < 3; ++k)
               {
                  // The index order [k, i] reads M transposed, so this loop builds Mᵀ·Q. Swapping
                  // i and k here changes the transform.
                  invEllipsoidalMatrix[i, j] = invEllipsoidalMatrix[i, j] + mVariancesMatrix[k, i] * qEllipsoidalMatrix[k, j];
               }
            }
         }

         var cartesianMatrix = new double[3, 3];
         for (var i = 0; i < 3; ++i)
         {
            for (var j = 0; j < 3; ++j)
            {
               cartesianMatrix[i, j] = 0.0;
            }
         }

         for (var i = 0; i < 3; ++i)
         {
            for (var j = 0; j < 3; ++j)
            {
               for (var k = 0; k < 3; ++k)
               {
                  // Multiplying by M on the right gives Mᵀ·Q·M, the covariance in Cartesian axes.
                  // Each row of M is a unit vector of the local north, east and up axes in
                  // Cartesian terms.
                  cartesianMatrix[i, j] = cartesianMatrix[i, j] + invEllipsoidalMatrix[i, k] * mVariancesMatrix[k, j];
               }
            }
         }

         // Only the upper triangle is written back; Mᵀ·Q·M is symmetric when Q is. Quality is
         // overwritten in place, so a second call would transform the already Cartesian values
         // again.
         gnssMeasurement.Quality.Q11 = cartesianMatrix[0, 0];
         gnssMeasurement.Quality.Q12 = cartesianMatrix[0, 1];
         gnssMeasurement.Quality.Q13 = cartesianMatrix[0, 2];
         gnssMeasurement.Quality.Q22 = cartesianMatrix[1, 1];
         gnssMeasurement.Quality.Q23 = cartesianMatrix[1, 2];
         gnssMeasurement.Quality.Q33 = cartesianMatrix[2, 2];

         return true;
      }
   }
}
