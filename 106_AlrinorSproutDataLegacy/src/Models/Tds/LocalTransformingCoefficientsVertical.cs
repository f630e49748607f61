using System;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	/// <summary>
	///     Représente des informations issues du format 'LT_COEFFsFI_ORT'.
	/// </summary>
	internal sealed class LocalTransformingCoefficientsVertical
	{
		/// <summary>
		/// Every double field starts as NaN, so a value the record omits or that fails to parse
		/// stays NaN rather than reading as a real zero.
		/// </summary>
		private double baseEllipsoidHeight;

		private double baseLatitude;

		private double baseLongitude;

		private double coefficientA;

		private double coefficientB;

		private double coefficientC;

		/// <summary>
		/// Stays null when the record has no PNO field.
		/// </summary>
		private string pointName;

		/// <summary>
		///     Initialise une nouvelle instance avec des valeurs non définies.
		/// </summary>
		public LocalTransformingCoefficientsVertical()
		{
			this.baseEllipsoidHeight = Double.NaN;
			this.baseLatitude = Double.NaN;
			this.baseLongitude = Double.NaN;
			this.coefficientA = Double.NaN;
			this.coefficientB = Double.NaN;
			this.coefficientC = Double.NaN;
		}

		/// <summary>
		///     Obtient la hauteur ellipsoïdale du point de base.
		/// </summary>
		public Double BaseEllipsoidHeight
		{
			get
			{
				return this.baseEllipsoidHeight;
			}
			private set
			{
				this.baseEllipsoidHeight = value;
			}
		}

		/// <summary>
		///     Obtient la latitude du point de base.
		/// </summary>
		public Double BaseLatitude
		{
			get
			{
				return this.baseLatitude;
			}
			private set
			{
				this.baseLatitude = value;
			}
		}

		/// <summary>
		///     Obtient la longitude du point de base.
		/// </summary>
		public Double BaseLongitude
		{
			get
			{
				return this.baseLongitude;
			}
			private set
			{
				this.baseLongitude = value;
			}
		}

		/// <summary>
		///     Obtient le coefficient A de l'ajustement local vertical.
		/// </summary>
		public Double CoefficientA
		{
			get
			{
				return this.coefficientA;
			}
			private set
			{
				this.coefficientA = value;
			}
		}

		/// <summary>
		///     Obtient le coefficient B de l'ajustement local vertical.
		/// </summary>
		public Double CoefficientB
		{
			get
			{
				return this.coefficientB;
			}
			private set
			{
				this.coefficientB = value;
			}
		}

		/// <summary>
		///     Obtient le coefficient C de l'ajustement local vertical.
		/// </summary>
		public Double CoefficientC
		{
			get
			{
				return this.coefficientC;
			}
			private set
			{
				this.coefficientC = value;
			}
		}

		/// <summary>
		///     Obtient le nom du point de base.
		/// </summary>
		public String PointName
		{
			get
			{
				return this.pointName;
			}
			private set
			{
				this.pointName = value;
			}
		}

		/// <summary>
		///     Converti la valeur fournie en une instance de type <see
		///     cref="LocalTransformingCoefficientsVertical" />.
		/// </summary>
		/// <returns>
		///     Une instance valide si la conversion se déroule correctement; sinon, null.
		/// </returns>
		public static LocalTransformingCoefficientsVertical Parse(String value)
		{
			Dictionary<String, String> dictionary;
			LocalTransformingCoefficientsVertical item;
			String str;
			String str1;
			Double num;
			String str2;
			Double num1;
			String str3;
			Double num2;
			String str4;
			Double num3;
			String str5;
			Double num4;
			String str6;
			Double num5;
			// Null or empty input yields null, not an instance full of NaN.
			if (String.IsNullOrEmpty(value))
			{
				return null;
			}
			// A null field table means the text could not be split into fields, so no instance is
			// built.
			dictionary = Conversion.GetFieldHeaders(value);
			if (dictionary == null)
			{
				return null;
			}
			item = new LocalTransformingCoefficientsVertical();
			// PNO is copied as given, with no trimming or check; a missing key leaves the name
			// null.
			if (dictionary.TryGetValue("PNO", out str))
			{
				item.PointName = str;
			}
			// InvariantCulture with NumberStyles.Any reads "45.5" as 45.5 on any machine locale;
			// NumberStyles.Any also admits signs, exponents, thousands separators and currency
			// symbols.
			if (dictionary.TryGetValue("PHI_0", out str1) && Double.TryParse(str1, NumberStyles.Any, CultureInfo.InvariantCulture, out num))
			{
				item.BaseLatitude = num;
			}
			// Each field is independent: a bad LAM_0 leaves only BaseLongitude as NaN while the
			// others still load.
			if (dictionary.TryGetValue("LAM_0", out str2) && Double.TryParse(str2, NumberStyles.Any, CultureInfo.InvariantCulture, out num1))
			{
				item.BaseLongitude = num1;
			}
			if (dictionary.TryGetValue("GHL_0", out str3) && Double.TryParse(str3, NumberStyles.Any, CultureInfo.InvariantCulture, out num2))
			{
				item.BaseEllipsoidHeight = num2;
			}
			// AOFIT, BOFIT and COFIT fill coefficients A, B and C in that order; swapping keys
			// would silently swap coefficients.
			if (dictionary.TryGetValue("AOFIT", out str4) && Double.TryParse(str4, NumberStyles.Any, CultureInfo.InvariantCulture, out num3))
			{
				item.CoefficientA = num3;
			}
			if (dictionary.TryGetValue("BOFIT", out str5) && Double.TryParse(str5, NumberStyles.Any, CultureInfo.InvariantCulture, out num4))
			{
				item.CoefficientB = num4;
			}
			if (dictionary.TryGetValue("COFIT", out str6) && Double.TryParse(str6, NumberStyles.Any, CultureInfo.InvariantCulture, out num5))
			{
				item.CoefficientC = num5;
			}
			// An instance is returned even when no known key was present, so callers must test
			// each value for NaN.
			return item;
		}
	}
}
