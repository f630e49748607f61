/*
 * Builds the catalogs of unit-and-precision choices. Each static list getter creates a new array
 * of UnitViewModel<T> entries that pairs a unit with a number of decimal places and a label in
 * parentheses. PrecisionDisplay computes the labels once, in the static field initializers, which
 * run before the static constructor copies the first six labels into the shared Precisions
 * dictionary. Each instance keeps a fixed precision and an IsSelected flag that calls
 * NotifyOfPropertyChange only when the value actually changes. UnitName builds a display name by
 * stripping leading digits from the inherited Name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.ViewModels
{
	/// <summary>
	/// Base for one selectable unit entry. It holds a precision that is fixed at construction and a
	/// selection flag that can change, and it hosts the static catalogs of UnitViewModel&lt;T&gt;
	/// entries.
	/// </summary>
	public abstract class UnitViewModel : BaseViewModel
	{
		/// <summary>
		/// Zero-based position 3 of AngularUnits is Grads at precision 4, and of LinearUnits is
		/// Meter at precision 4. If these indexes are applied to those arrays, reordering the
		/// arrays changes which entry they pick.
		/// </summary>
		public const int DefaultAngularUnitIndex = 3;
		public const int DefaultLinearUnitIndex = 3;

		/// <summary>
		/// Matches a run of zero or more digits anchored at the start of the string. The group
		/// captures nothing that is used; only the whole match matters to Replace.
		/// </summary>
		private static readonly Regex RegexOnlyUnits = new Regex(@"^(\d*)", RegexOptions.Compiled);
		/// <summary>
		/// Computed once when the type initializes. PrecisionDisplay(2) wraps
		/// FastConvert.ToString(0.01, 2) in parentheses, while precision 0 yields "(0)" without
		/// calling FastConvert.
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
		/// These seconds-mark labels are numbered one above their precision. PrecisionDMS01 is
		/// precision 0 and gives "(0\")". PrecisionDMS02 is precision 1 and formats 0.1. The
		/// catalogs pair them the same way, for example precision 2 with PrecisionDMS03.
		/// </summary>
		private static readonly string PrecisionDMS01 = PrecisionDisplay(0, "0", "\"");
		private static readonly string PrecisionDMS02 = PrecisionDisplay(1, "0", "\"");
		private static readonly string PrecisionDMS03 = PrecisionDisplay(2, "0", "\"");
		private static readonly string PrecisionDMS04 = PrecisionDisplay(3, "0", "\"");
		private static readonly string PrecisionDMS05 = PrecisionDisplay(4, "0", "\"");
		private static readonly string PrecisionDMS06 = PrecisionDisplay(5, "0", "\"");

		private bool isSelected;

		/// <summary>
		/// Set only by the static constructor. Its keys are 0 to 5, so the labels for precisions 6
		/// to 8 have no entry here.
		/// </summary>
		private static readonly Dictionary<int, string> precisions;
		/// <summary>
		/// Fixed at construction. The catalogs in this class pass values from 0 to 8.
		/// </summary>
		private readonly int precision;

		/// <summary>
		/// Leaves IsSelected at its default false without going through the setter, so no change
		/// notification is raised.
		/// </summary>
		protected UnitViewModel(string name, int precision) : base(name)
		{
			this.precision = precision;
		}

		/// <summary>
		/// Assigns through the IsSelected setter, so a true isCurrentUnit reaches
		/// NotifyOfPropertyChange during construction. A false value equals the field default and
		/// hits the setter's early return.
		/// </summary>
		protected UnitViewModel(string name, int precision, bool isCurrentUnit) : base(name)
		{
			this.precision = precision;
			IsSelected = isCurrentUnit;
		}

		/// <summary>
		/// Each get returns a fresh 22-element array, so a selection flag set on one result never
		/// appears in another; a caller that needs stable instances must keep the list it received.
		/// Because the list is an array, Add and Remove throw NotSupportedException. Entries are
		/// grouped by unit in ascending precision. DMS offers only precisions 0 to 2 here.
		/// </summary>
		[CLSCompliant(false)]
		public static IList<UnitViewModel<AngularUnit>> AngularUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<AngularUnit>(1, AngularUnit.Grads, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.Grads, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.Grads, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.Grads, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.Grads, Precision05),
						   new UnitViewModel<AngularUnit>(0, AngularUnit.DecimalDMS, PrecisionDMS01),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.DecimalDMS, PrecisionDMS02),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.DecimalDMS, PrecisionDMS03),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.DecimalDegrees, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.DecimalDegrees, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.DecimalDegrees, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.DecimalDegrees, Precision04),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.MilNato, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.MilNato, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.MilNato, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.MilNato, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.MilNato, Precision05),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.H360, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.H360, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.H360, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.H360, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.H360, Precision05)
					   };
			}
		}

		/// <summary>
		/// Nine area units, each at precisions 1 to 5, giving 45 new entries per call. No
		/// precision-0 entry is offered for area.
		/// </summary>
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
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareMiles, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareMiles, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareMiles, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareMiles, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareMiles, Precision05),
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
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareFeet, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareFeet, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareFeet, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareFeet, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareFeet, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareUsSurveyFeet, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareUsSurveyFeet, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareUsSurveyFeet, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareUsSurveyFeet, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareUsSurveyFeet, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareKilometers, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareKilometers, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareKilometers, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareKilometers, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareKilometers, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareYards, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareYards, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareYards, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareYards, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareYards, Precision05),
						   new UnitViewModel<AreaUnit>(1, AreaUnit.SquareInch, Precision01),
						   new UnitViewModel<AreaUnit>(2, AreaUnit.SquareInch, Precision02),
						   new UnitViewModel<AreaUnit>(3, AreaUnit.SquareInch, Precision03),
						   new UnitViewModel<AreaUnit>(4, AreaUnit.SquareInch, Precision04),
						   new UnitViewModel<AreaUnit>(5, AreaUnit.SquareInch, Precision05)
					   };
			}
		}

		/// <summary>
		/// Fourteen angular entries. The first six are DMS at precisions 0 to 5 using the
		/// PrecisionDMS labels, followed by decimal degrees at 1 to 8. This is the only catalog
		/// that uses Precision06 to Precision08.
		/// </summary>
		[CLSCompliant(false)]
		public static IList<UnitViewModel<AngularUnit>> LatLongUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<AngularUnit>(0, AngularUnit.DecimalDMS, PrecisionDMS01),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.DecimalDMS, PrecisionDMS02),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.DecimalDMS, PrecisionDMS03),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.DecimalDMS, PrecisionDMS04),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.DecimalDMS, PrecisionDMS05),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.DecimalDMS, PrecisionDMS06),
						   new UnitViewModel<AngularUnit>(1, AngularUnit.DecimalDegrees, Precision01),
						   new UnitViewModel<AngularUnit>(2, AngularUnit.DecimalDegrees, Precision02),
						   new UnitViewModel<AngularUnit>(3, AngularUnit.DecimalDegrees, Precision03),
						   new UnitViewModel<AngularUnit>(4, AngularUnit.DecimalDegrees, Precision04),
						   new UnitViewModel<AngularUnit>(5, AngularUnit.DecimalDegrees, Precision05),
						   new UnitViewModel<AngularUnit>(6, AngularUnit.DecimalDegrees, Precision06),
						   new UnitViewModel<AngularUnit>(7, AngularUnit.DecimalDegrees, Precision07),
						   new UnitViewModel<AngularUnit>(8, AngularUnit.DecimalDegrees, Precision08)
					   };
			}
		}

		/// <summary>
		/// Four linear units at precisions 1 to 5, giving 20 new entries per call.
		/// </summary>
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
						   new UnitViewModel<LinearUnit>(1, LinearUnit.Inch, Precision01),
						   new UnitViewModel<LinearUnit>(2, LinearUnit.Inch, Precision02),
						   new UnitViewModel<LinearUnit>(3, LinearUnit.Inch, Precision03),
						   new UnitViewModel<LinearUnit>(4, LinearUnit.Inch, Precision04),
						   new UnitViewModel<LinearUnit>(5, LinearUnit.Inch, Precision05)
					   };
			}
		}

		/// <summary>
		/// Returns the single shared dictionary itself, so a change made through any caller is seen
		/// by every other. Reading key 6 or higher with the indexer throws KeyNotFoundException,
		/// while TryGetValue returns false.
		/// </summary>
		public static Dictionary<int, string> Precisions => precisions;

		/// <summary>
		/// Twelve entries starting at precision 0, labelled "(0)" through Precision00. Pascal, inch
		/// of mercury and inch of water stop at one decimal place, and hectopascal and bar stop at
		/// two.
		/// </summary>
		[CLSCompliant(false)]
		public static IList<UnitViewModel<PressureUnit>> PressureUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<PressureUnit>(0, PressureUnit.Pascal, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.Pascal, Precision01),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.InchOfMercury, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.InchOfMercury, Precision01),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.InchOfWater, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.InchOfWater, Precision01),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.HectoPascal, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.HectoPascal, Precision01),
						   new UnitViewModel<PressureUnit>(2, PressureUnit.HectoPascal, Precision02),
						   new UnitViewModel<PressureUnit>(0, PressureUnit.Bar, Precision00),
						   new UnitViewModel<PressureUnit>(1, PressureUnit.Bar, Precision01),
						   new UnitViewModel<PressureUnit>(2, PressureUnit.Bar, Precision02)
					   };
			}
		}

		/// <summary>
		/// Four slope kinds at precisions 1 to 5, giving 20 new entries per call.
		/// </summary>
		[CLSCompliant(false)]
		public static IList<UnitViewModel<SlopeUnit>> SlopeUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.Percentage, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.Percentage, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.Percentage, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.Percentage, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.Percentage, Precision05),
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.Permil, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.Permil, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.Permil, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.Permil, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.Permil, Precision05),
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.ElevationAngle, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.ElevationAngle, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.ElevationAngle, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.ElevationAngle, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.ElevationAngle, Precision05),
						   new UnitViewModel<SlopeUnit>(1, SlopeUnit.Unitless, Precision01),
						   new UnitViewModel<SlopeUnit>(2, SlopeUnit.Unitless, Precision02),
						   new UnitViewModel<SlopeUnit>(3, SlopeUnit.Unitless, Precision03),
						   new UnitViewModel<SlopeUnit>(4, SlopeUnit.Unitless, Precision04),
						   new UnitViewModel<SlopeUnit>(5, SlopeUnit.Unitless, Precision05)
					   };
			}
		}

		/// <summary>
		/// Five entries: Celsius at precisions 0 and 1, Fahrenheit at 0 to 2. Like pressure, it
		/// uses the "(0)" label for whole numbers.
		/// </summary>
		[CLSCompliant(false)]
		public static IList<UnitViewModel<TemperatureUnit>> TemperatureUnits
		{
			get
			{
				return new[]
					   {
						   new UnitViewModel<TemperatureUnit>(0, TemperatureUnit.Celsius, Precision00),
						   new UnitViewModel<TemperatureUnit>(1, TemperatureUnit.Celsius, Precision01),
						   new UnitViewModel<TemperatureUnit>(0, TemperatureUnit.Fahrenheit, Precision00),
						   new UnitViewModel<TemperatureUnit>(1, TemperatureUnit.Fahrenheit, Precision01),
						   new UnitViewModel<TemperatureUnit>(2, TemperatureUnit.Fahrenheit, Precision02)
					   };
			}
		}

		/// <summary>
		/// Six volume units at precisions 1 to 5, giving 30 new entries per call.
		/// </summary>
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
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.CubicFeet, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.CubicFeet, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.CubicFeet, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.CubicFeet, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.CubicFeet, Precision05),
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.CubicUsSurveyFeet, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.CubicUsSurveyFeet, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.CubicUsSurveyFeet, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.CubicUsSurveyFeet, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.CubicUsSurveyFeet, Precision05),
						   new UnitViewModel<VolumeUnit>(1, VolumeUnit.Liter, Precision01),
						   new UnitViewModel<VolumeUnit>(2, VolumeUnit.Liter, Precision02),
						   new UnitViewModel<VolumeUnit>(3, VolumeUnit.Liter, Precision03),
						   new UnitViewModel<VolumeUnit>(4, VolumeUnit.Liter, Precision04),
						   new UnitViewModel<VolumeUnit>(5, VolumeUnit.Liter, Precision05)
					   };
			}
		}

		/// <summary>
		/// Selection state for this entry. Each catalog call returns new instances, so the flag
		/// belongs only to the list it came from.
		/// </summary>
		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				// Assigning the value it already holds returns here, so repeated writes of the
				// same value raise no change notification.
				if (isSelected == value)
				{
					return;
				}

				isSelected = value;
				// The field is written before notifying, so a handler that reads IsSelected sees
				// the new value. The string must be kept in step with the property name if the
				// property is renamed.
				NotifyOfPropertyChange("IsSelected");
			}
		}

		/// <summary>
		/// The number of decimal places this entry stands for, as passed by the catalog that
		/// created it.
		/// </summary>
		public int Precision => precision;

		/// <summary>
		/// Removes a run of leading digits from Name, so "12abc" becomes "abc". A name with no
		/// leading digits comes back unchanged, because the empty match is replaced by an empty
		/// string. Digits after the first non-digit are kept. Regex.Replace throws
		/// ArgumentNullException if Name is null.
		/// </summary>
		public string UnitName => RegexOnlyUnits.Replace(Name, string.Empty);

		/// <summary>
		/// Builds a label in parentheses. The text in undefined stands in for the number when
		/// precision is 0, and suffix is placed just before the closing parenthesis.
		/// </summary>
		private static string PrecisionDisplay(int precision, string undefined = "0", string suffix = "")
		{
			// For precision 3, Math.Pow gives 1000 and 1/1000 is 0.001, which FastConvert.ToString
			// formats with 3 digits. With a suffix of "\"", the suffix is inserted after the
			// number, inside the parentheses.
			return $"({(precision == 0 ? undefined : FastConvert.ToString(1d / System.Math.Pow(10d, precision), precision))}{suffix})";
		}

		/// <summary>
		/// C# runs all static field initializers in textual order before this body, so Precision00
		/// to Precision05 already hold their labels here. A field initializer for the dictionary
		/// placed above those fields would instead capture null values.
		/// </summary>
		static UnitViewModel()
		{
			// Maps precisions 0 to 5 to the same label strings the catalogs use, so a lookup and a
			// catalog entry show identical text.
			precisions = new Dictionary<int, string>
				 {{0, Precision00}, {1, Precision01}, {2, Precision02}, {3, Precision03}, {4, Precision04}, {5, Precision05}};
		}
	}
}
