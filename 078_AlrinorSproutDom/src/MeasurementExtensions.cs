/*
 * Null-tolerant accessors that pull instrument, reflector, point and adjustment data out of a
 * measurement. The measurement's Source and Target setups are the two entry points: point data
 * runs from a setup to its technical point and then to that point's abstract point or position.
 * Instrument values are read only when Source is a TPS instrument setup, and reflector values only
 * when Target is a TPS target. Where the needed object is missing or has the wrong type, doubles
 * come back as NaN, references as null and checks as false. Callers therefore have to test doubles
 * with double.IsNaN, since NaN never compares equal to itself.
 */
using Alrinor.Sprout.Dom.Adjustment;
namespace Alrinor.Sprout.Dom
{
	public static class MeasurementExtensions
	{
		/// <summary>
		/// Both coordinate checks look at the target's technical point, not the source's, so a
		/// measurement with a fully known setup point but an unknown target reports false.
		/// </summary>
		public static bool HasXY(this IMeasurement measurement)
		{
			return measurement != null && measurement.TargetTechnicalPoint().HasXY();
		}
		public static bool HasXYZ(this IMeasurement measurement)
		{
			return measurement != null && measurement.TargetTechnicalPoint().HasXYZ();
		}
		/// <summary>
		/// Only TPS setups carry an instrument height here; a GNSS or other setup gives NaN, the
		/// same result as a null measurement.
		/// </summary>
		public static double InstrumentHeight(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup iTPSInstrumentSetup = measurement.Source as Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup;
			if (iTPSInstrumentSetup == null)
			{
				return double.NaN;
			}
			return iTPSInstrumentSetup.InstrumentHeight;
		}
		public static double InstrumentSetupDeltaAngleRight(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup iTPSInstrumentSetup = measurement.Source as Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup;
			if (iTPSInstrumentSetup == null)
			{
				return double.NaN;
			}
			return iTPSInstrumentSetup.DeltaAngleRight;
		}
		public static double InstrumentSetupOrientationAzimuth(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup iTPSInstrumentSetup = measurement.Source as Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup;
			if (iTPSInstrumentSetup == null)
			{
				return double.NaN;
			}
			return iTPSInstrumentSetup.OrientationAzimuth;
		}
		/// <summary>
		/// A level line application is judged only by its LevelLineFlags, so its MeasurementFlags
		/// are never consulted, even if they have DisabledAdjustment set.
		/// </summary>
		public static bool IsDisabledAdjustment(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return false;
			}
			Alrinor.Sprout.Dom.Level.Applications.ILevelLineApplication iLevelLineApplication = measurement as Alrinor.Sprout.Dom.Level.Applications.ILevelLineApplication;
			if (iLevelLineApplication != null)
			{
				return iLevelLineApplication.LevelLineFlags.HasFlag(LevelLineFlags.DisabledAdjustment);
			}
			return measurement.MeasurementFlags.HasFlag(MeasurementFlags.DisabledAdjustment);
		}
		public static bool IsDisabledReducedMeasurement(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return false;
			}
			return measurement.MeasurementFlags.HasFlag(MeasurementFlags.DisabledReducedMeasurement);
		}
		/// <summary>
		/// The reflector belongs to the target side; a null here can mean a null measurement, a
		/// non-TPS target, or a TPS target without a reflector.
		/// </summary>
		public static Alrinor.Sprout.Dom.Tps.ITPSReflector Reflector(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return null;
			}
			Alrinor.Sprout.Dom.Tps.ITPSTarget iTPSTarget = measurement.Target as Alrinor.Sprout.Dom.Tps.ITPSTarget;
			if (iTPSTarget == null)
			{
				return null;
			}
			return iTPSTarget.Reflector;
		}
		/// <summary>
		/// Going through Reflector() means every one of its null cases becomes NaN; the cast back
		/// is needed because the result was held as object.
		/// </summary>
		public static double ReflectorConstant(this IMeasurement measurement)
		{
			object obj = measurement?.Reflector();
			if (obj == null)
			{
				return double.NaN;
			}
			return ((Alrinor.Sprout.Dom.Tps.ITPSReflector)obj).Constant;
		}
		public static double ReflectorHeight(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return double.NaN;
			}
			Alrinor.Sprout.Dom.Tps.ITPSTarget iTPSTarget = measurement.Target as Alrinor.Sprout.Dom.Tps.ITPSTarget;
			if (iTPSTarget == null)
			{
				return double.NaN;
			}
			return iTPSTarget.ReflectorHeight;
		}
		/// <summary>
		/// Returns true only when major radius, minor radius and phi are all numbers; the height
		/// deviation is copied out but not checked, so it may be NaN on a true result.
		/// </summary>
		public static bool RelativeErrorEllipse(this IMeasurement measurement, out double majorRadius, out double minorRadius, out double standardDeviationHeight, out double phi)
		{
			IAdjustedMeasurementResult adjustedResult = measurement?.AdjustedResult;
			if (adjustedResult == null)
			{
				majorRadius = double.NaN;
				minorRadius = double.NaN;
				standardDeviationHeight = double.NaN;
				phi = double.NaN;
				return false;
			}
			majorRadius = adjustedResult.RelativeErrorEllipseMajorRadius;
			minorRadius = adjustedResult.RelativeErrorEllipseMinorRadius;
			standardDeviationHeight = adjustedResult.RelativeErrorEllipseStandardDeviationHeight;
			phi = adjustedResult.RelativeErrorEllipsePhi;
			// Outputs are assigned before this test, so a false result can still carry values:
			// with major 0.01, minor 0.005 and phi NaN, the method returns false and leaves 0.01
			// and 0.005 in the out parameters.
			if (double.IsNaN(majorRadius) || double.IsNaN(minorRadius))
			{
				return false;
			}
			return !double.IsNaN(phi);
		}
		public static IAbstractPoint SourceAbstractPoint(this IMeasurement measurement)
		{
			return measurement?.SourceTechnicalPoint()?.AbstractPoint;
		}
		public static bool HasTransformationParam(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return false;
			}
			Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup iTPSInstrumentSetup = measurement.Source as Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup;
			if (iTPSInstrumentSetup == null)
			{
				return false;
			}
			return iTPSInstrumentSetup.HasTransformationParam();
		}
		/// <summary>
		/// Only a direct cast of Source; unlike TargetGNSSInstrumentSetup, a GNSS target is not
		/// unwrapped here.
		/// </summary>
		public static Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup SourceGNSSInstrumentSetup(this IMeasurement measurement)
		{
			return measurement?.Source as Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup;
		}
		public static string SourcePointId(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return null;
			}
			ISetup source = measurement.Source;
			if (source == null)
			{
				return null;
			}
			return source.PointId();
		}
		public static IPosition SourcePosition(this IMeasurement measurement)
		{
			return measurement?.SourceTechnicalPoint()?.Position;
		}
		/// <summary>
		/// The Source* point accessors below are built on this one, so they share its null cases.
		/// </summary>
		public static ITechnicalPoint SourceTechnicalPoint(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return null;
			}
			return measurement.Source?.TechnicalPoint;
		}
		public static IAbstractPoint TargetAbstractPoint(this IMeasurement measurement)
		{
			return measurement?.TargetTechnicalPoint()?.AbstractPoint;
		}
		/// <summary>
		/// The target is tried first as a GNSS setup and then as a GNSS target, whose own
		/// InstrumentSetup is returned and may itself be null.
		/// </summary>
		public static Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup TargetGNSSInstrumentSetup(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return null;
			}
			ISetup target = measurement.Target;
			if (target == null)
			{
				return null;
			}
			Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup iGNSSInstrumentSetup = target as Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup;
			if (iGNSSInstrumentSetup != null)
			{
				return iGNSSInstrumentSetup;
			}
			Alrinor.Sprout.Dom.Gnss.IGNSSTarget iGNSSTarget = target as Alrinor.Sprout.Dom.Gnss.IGNSSTarget;
			if (iGNSSTarget == null)
			{
				return null;
			}
			return iGNSSTarget.InstrumentSetup;
		}
		public static string TargetPointId(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return null;
			}
			ISetup target = measurement.Target;
			if (target == null)
			{
				return null;
			}
			return target.PointId();
		}
		public static IPosition TargetPosition(this IMeasurement measurement)
		{
			return measurement?.TargetTechnicalPoint()?.Position;
		}
		/// <summary>
		/// The Target* point accessors and the HasXY checks are built on this one.
		/// </summary>
		public static ITechnicalPoint TargetTechnicalPoint(this IMeasurement measurement)
		{
			if (measurement == null)
			{
				return null;
			}
			return measurement.Target?.TechnicalPoint;
		}
	}
}
