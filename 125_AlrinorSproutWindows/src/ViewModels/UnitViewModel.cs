using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.ViewModels
{
	/// <summary>
	/// Base for one selectable unit-and-precision choice in the settings view. It holds the static
	/// lists of choices per quantity and the shared precision sample strings.
	/// </summary>
	public abstract class UnitViewModel : BaseViewModel
	{
		/// <summary>
		/// These are plain constants. Nothing in this type ties them to a position in the lists, so
		/// reordering a list does not update them.
		/// </summary>
		public const int DefaultAngularUnitIndex = 3;
		public const int DefaultLinearUnitIndex = 3;

		/// <summary>
		/// Matches only a run of digits at the very start of the name, possibly an empty run.
		/// Digits later in the name are not touched.
		/// </summary>
		private static readonly Regex RegexOnlyUnits = new Regex(@"^(\d*)", RegexOptions.Compiled);
		/// <summary>
		/// Each sample string is built once per type and shared by every choice below that uses the
		/// same precision.
		/// </summary>
		private static readonly string Precision00 = PrecisionDisplay(0);
		private static readonly string Precision01 = PrecisionDisplay(1);
		private static readonly string Precision02 = PrecisionDisplay(2);
		private static readonly string Precision03 = PrecisionDisplay(3);
		private static readonly string Precision04 = PrecisionDisplay(4);
		private static readonly string Precision05 = PrecisionDisplay(5);
		private static readonly string Precision06 = PrecisionDisplay(6);
		private static readonly string Precision07 = PrecisionDisplay(7);
		private static readonly string Precision08 = PrecisionDisplay(8);
		/// <summary>
		/// The DMS samples are offset by one from their names: PrecisionDMS01 is built with
		/// precision 0, PrecisionDMS02 with precision 1, and so on up to PrecisionDMS06 with
		/// precision 5. The trailing seconds mark is part of the sample.
		/// </summary>
		private static readonly string PrecisionDMS01 = PrecisionDisplay(0, "0", "\"");
		private static readonly string PrecisionDMS02 = PrecisionDisplay(1, "0", "\"");
		private static readonly string PrecisionDMS03 = PrecisionDisplay(2, "0", "\"");
		private static readonly string PrecisionDMS04 = PrecisionDisplay(3, "0", "\"");
		private static readonly string PrecisionDMS05 = PrecisionDisplay(4, "0", "\"");
		private static readonly string PrecisionDMS06 = PrecisionDisplay(5, "0", "\"");

		private bool isSelected;

		private static readonly Dictionary<int, string> precisions;
		private readonly int precision;

		protected UnitViewModel(string name, int precision) : base(name)
		{
			// Precision is fixed at construction. Only selection can change afterwards.
			this.precision = precision;
		}

		protected UnitViewModel(string name, int precision, bool isCurrentUnit) : base(name)
		{
			this.precision = precision;
			// Assigns through the property rather than the field, so a true value raises a change
			// notification even while the object is still being constructed. A false value raises
			// nothing because it equals the default.
			IsSelected = isCurrentUnit;
		}

		[CLSCompliant(false)]
		public static IList<UnitViewModel<AngularUnit>> AngularUnits
		{
			get
			{
				// A new array with new view models is built on every read. Selection set on one
				// result is therefore never seen through another read. The array is fixed-size, so
				// Add or Remove on the returned IList throws NotSupportedException. The angular
				// list offers DMS only up to precision 2; the latitude/longitude list goes
				// further.
				return new[]
					   {
						   new UnitViewModel<AngularUnit>(1, AngularUnit.Genon, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.Genon, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.Genon, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.Genon, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.Genon, Precision05),
						   new UnitViewModel<AngularUnit>(0, AngularUnit.DegreeDMS, PrecisionDMS01),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.DegreeDMS, PrecisionDMS02),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.DegreeDMS, PrecisionDMS03),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.Degree, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.Degree, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.Degree, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.Degree, Precision04),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.Mil, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.Mil, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.Mil, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.Mil, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.Mil, Precision05),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.H360, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.H360, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.H360, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.H360, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.H360, Precision05)
					   };
			}
		}

		[CLSCompliant(false)]
		public static IList<UnitViewModel<AreaUnit>> AreaUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareMeter, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareMeter, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareMeter, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareMeter, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareMeter, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareMile, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareMile, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareMile, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareMile, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareMile, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.Hectare, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.Hectare, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.Hectare, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.Hectare, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.Hectare, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.Acre, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.Acre, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.Acre, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.Acre, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.Acre, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareFoot, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareFoot, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareFoot, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareFoot, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareFoot, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareUsSurveyFoot, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareUsSurveyFoot, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareUsSurveyFoot, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareUsSurveyFoot, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareUsSurveyFoot, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareKilometer, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareKilometer, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareKilometer, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareKilometer, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareKilometer, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareYard, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareYard, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareYard, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareYard, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareYard, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareInch, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareInch, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareInch, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareInch, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareInch, Precision05)
					   };
			}
		}

		[CLSCompliant(false)]
		public static IList<UnitViewModel<AngularUnit>> LatLongUnits
		{
			get
			{
				// Latitude/longitude offers finer choices than the general angular list: DMS from
				// precision 0 to 5 and decimal degrees from 1 to 8.
				return new[]
					   {
						   new UnitViewModel<AngularUnit>(0, AngularUnit.DegreeDMS, PrecisionDMS01),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.DegreeDMS, PrecisionDMS02),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.DegreeDMS, PrecisionDMS03),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.DegreeDMS, PrecisionDMS04),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.DegreeDMS, PrecisionDMS05),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.DegreeDMS, PrecisionDMS06),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.Degree, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.Degree, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.Degree, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.Degree, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.Degree, Precision05),
						   new UnitViewModel<AngularUnit>(6, AngularUnit.Degree, Precision06),
						   new UnitViewModel<AngularUnit>(7, AngularUnit.Degree, Precision07),
						   new UnitViewModel<AngularUnit>(8, AngularUnit.Degree, Precision08)
					   };
			}
		}

		[CLSCompliant(false)]
		public static IList<UnitViewModel<LinearUnit>> LinearUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<LinearUnit>(1, LinearUnit.Meter, Precision01),
						   new UnitViewModel<LinearUnit>(2, LinearUnit.Meter, Precision02),
						   new UnitViewModel<LinearUnit>(3, LinearUnit.Meter, Precision03),
						   new UnitViewModel<LinearUnit>(4, LinearUnit.Meter, Precision04),
						   new UnitViewModel<LinearUnit>(5, LinearUnit.Meter, Precision05),
						   new UnitViewModel<LinearUnit>(1, LinearUnit.Foot, Precision01),
						   new UnitViewModel<LinearUnit>(2, LinearUnit.Foot, Precision02),
						   new UnitViewModel<LinearUnit>(3, LinearUnit.Foot, Precision03),
						   new UnitViewModel<LinearUnit>(4, LinearUnit.Foot, Precision04),
						   new UnitViewModel<LinearUnit>(5, LinearUnit.Foot, Precision05),
						   new UnitViewModel<LinearUnit>(1, LinearUnit.UsSurveyFoot, Precision01),
						   new UnitViewModel<LinearUnit>(2, LinearUnit.UsSurveyFoot, Precision02),
						   new UnitViewModel<LinearUnit>(3, LinearUnit.UsSurveyFoot, Precision03),
						   new UnitViewModel<LinearUnit>(4, LinearUnit.UsSurveyFoot, Precision04),
						   new UnitViewModel<LinearUnit>(5, LinearUnit.UsSurveyFoot, Precision05),
						   new UnitViewModel<LinearUnit>(1, LinearUnit.InternationalInch, Precision01),
						   new UnitViewModel<LinearUnit>(2, LinearUnit.InternationalInch, Precision02),
						   new UnitViewModel<LinearUnit>(3, LinearUnit.InternationalInch, Precision03),
						   new UnitViewModel<LinearUnit>(4, LinearUnit.InternationalInch, Precision04),
						   new UnitViewModel<LinearUnit>(5, LinearUnit.InternationalInch, Precision05)
					   };
			}
		}

		/// <summary>
		/// Returns the one shared dictionary instance, not a copy, so a change made through it is
		/// seen by every caller.
		/// </summary>
		public static Dictionary<int, string> Precisions => precisions;

		[CLSCompliant(false)]
		public static IList<UnitViewModel<PressureUnit>> PressureUnits
		{
			get
			{
				// Pressure choices start at precision 0, which shows the "(0)" sample. Each
				// pressure unit has its own upper limit.
				return new[]
					   {
						   new UnitViewModel<PressureUnit>(0, PressureUnit.Pascal, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.Pascal, Precision01),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.InchOfMercury, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.InchOfMercury, Precision01),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.InchOfWater, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.InchOfWater, Precision01),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.HectaPascal, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.HectaPascal, Precision01),
						   new UnitViewModel<PressureUnit>(2, PressureUnit.HectaPascal, Precision02),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.Bar, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.Bar, Precision01),
						   new UnitViewModel<PressureUnit>(2, PressureUnit.Bar, Precision02)
					   };
			}
		}

		[CLSCompliant(false)]
		public static IList<UnitViewModel<SlopeUnit>> SlopeUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.Percent, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.Percent, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.Percent, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.Percent, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.Percent, Precision05),
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.Permil, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.Permil, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.Permil, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.Permil, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.Permil, Precision05),
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.Inclination, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.Inclination, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.Inclination, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.Inclination, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.Inclination, Precision05),
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.Unitless, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.Unitless, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.Unitless, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.Unitless, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.Unitless, Precision05)
					   };
			}
		}

		[CLSCompliant(false)]
		public static IList<UnitViewModel<TemperatureUnit>> TemperatureUnits
		{
			get
			{
				// Celsius stops at one decimal, while Fahrenheit allows two.
				return new[]
					   {
						   new UnitViewModel<TemperatureUnit>(0, TemperatureUnit.DegreeCelsius, Precision00),
						   new UnitViewModel<TemperatureUnit>(1, TemperatureUnit.DegreeCelsius, Precision01),
						   new UnitViewModel<TemperatureUnit>(0, TemperatureUnit.DegreeFahrenheit, Precision00),
						   new UnitViewModel<TemperatureUnit>(1, TemperatureUnit.DegreeFahrenheit, Precision01),
						   new UnitViewModel<TemperatureUnit>(2, TemperatureUnit.DegreeFahrenheit, Precision02)
					   };
			}
		}

		[CLSCompliant(false)]
		public static IList<UnitViewModel<VolumeUnit>> VolumeUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.CubicMeter, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.CubicMeter, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.CubicMeter, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.CubicMeter, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.CubicMeter, Precision05),
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.CubicInch, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.CubicInch, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.CubicInch, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.CubicInch, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.CubicInch, Precision05),
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.CubicYard, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.CubicYard, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.CubicYard, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.CubicYard, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.CubicYard, Precision05),
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.CubicFoot, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.CubicFoot, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.CubicFoot, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.CubicFoot, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.CubicFoot, Precision05),
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.CubicUsSurveyFoot, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.CubicUsSurveyFoot, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.CubicUsSurveyFoot, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.CubicUsSurveyFoot, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.CubicUsSurveyFoot, Precision05),
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.Liter, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.Liter, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.Liter, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.Liter, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.Liter, Precision05)
					   };
			}
		}

		public bool IsSelected
		{
			get { return isSelected; }
			// The equality guard means the change notification fires only on a real change, so
			// setting the same value again raises nothing.
			set
			{
				if (isSelected == value)
				{
					return;
				}

				isSelected = value;
				// The property name is passed as a literal. Renaming IsSelected without updating
				// this string would leave bindings to the new name without notification.
				NotifyOfPropertyChange("IsSelected");
			}
		}

		public int Precision => precision;

		/// <summary>
		/// Removes any leading digits from Name, so "3Meter" becomes "Meter". A name with no
		/// leading digits is returned unchanged, because the empty match replaces nothing.
		/// </summary>
		public string UnitName => RegexOnlyUnits.Replace(Name, string.Empty);

		private static string PrecisionDisplay(int precision, string undefined = "0", string suffix = "")
		{
			// Builds the sample shown beside each precision choice. A precision of 0 yields "(" +
			// undefined + suffix + ")", so "(0)" by default. Otherwise the sample is one unit in
			// the last decimal place: for precision 3, 1 / 10^3 = 0.001, formatted to 3 decimals,
			// gives "(0.001)". With the seconds suffix, precision 1 gives "(0.1\")".
			return $"({(precision == 0 ? undefined : FastConvert.ToString(1d / System.Math.Pow(10d, precision), precision))}{suffix})";
		}

		/// <summary>
		/// Static field initializers run in textual order before this body, so Precision00 to
		/// Precision05 are already built when the dictionary is filled. Moving this table into a
		/// field initializer placed above those fields would store nulls.
		/// </summary>
		static UnitViewModel()
		{
			// Only keys 0 to 5 exist. Precisions 6 to 8, used by the latitude/longitude degree
			// choices, have no entry, so indexing with them throws KeyNotFoundException.
			precisions = new Dictionary<int, string>
				 {{0, Precision00}, {1, Precision01}, {2, Precision02}, {3, Precision03}, {4, Precision04}, {5, Precision05}};
		}
	}
}
