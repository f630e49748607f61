using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using System;
using System.Globalization;

namespace Alrinor.Sprout.Data.LandXml
{
	internal static class HeCsTools
	{
		/// <summary>
		/// Converts Lambert2 (Lambert projection without scale factor) from LandXML to the internal model representation.
		/// </summary>
		/// <param name="p">Defines the LandXML element.</param>
		/// <returns>The internal model representation.</returns>
		internal static Lambert2 ToLambert2_a(this HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale p)
		{
			return new Lambert2()
			{
				FalseE = p.falseE,
				FalseN = p.falseN,
				Lambda0 = p.lambda0,
				Phi0 = p.phi0,
				Phi1 = p.phi1,
				Phi2 = p.phi2
			};
		}

		/// <summary>
		/// Converts CassiniSoldner from LandXML to the internal model representation.
		/// </summary>
		/// <param name="p">Defines the LandXML element.</param>
		/// <returns>The internal model representation.</returns>
		internal static CassiniSoldner ToCassiniSoldner(this HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection p)
		{
			var cs = new CassiniSoldner();
			cs.FalseE = p.falseE;
			cs.FalseN = p.falseN;
			cs.Lambda0 = p.lambda0;
			cs.Phi0 = p.phi0;
			return cs;
		}

		/// <summary>
		/// Converts DoubleStereographic from LandXML to the internal model representation.
		/// </summary>
		/// <param name="p">Defines the LandXML element.</param>
		/// <returns>The internal model representation.</returns>
		internal static DoubleStereographic ToDoubleStereographic(this HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection p)
		{
			var ds = new DoubleStereographic();
			ds.FalseE = p.falseE;
			ds.FalseN = p.falseN;
			ds.Lambda0 = p.lambda0;
			ds.Phi0 = p.phi0;
			ds.Scale = p.scale0;
			return ds;
		}

		/// <summary>
		/// Converts Lambert2 (Lambert projection) from LandXML to the internal model representation.
		/// </summary>
		/// <param name="p">Defines the LandXML element.</param>
		/// <returns>The internal model representation.</returns>
		internal static Lambert2 ToLambert2_a(this HexagonLandXMLCoordinateSystemProjectionLambertProjection p)
		{
			// A null text throws here, and text with a thousands comma such as "1,000.5" becomes
			// "1.000.5" and fails to parse.
			var standardParallel2 = Convert.ToDouble(p.standardParallel2.Replace(",", "."), CultureInfo.InvariantCulture);
			var standardParallel1 = Convert.ToDouble(p.standardParallel1.Replace(",", "."), CultureInfo.InvariantCulture);
			var latitudeOfOrigin = Convert.ToDouble(p.latitudeOfOrigin.Replace(",", "."), CultureInfo.InvariantCulture);
			var CentralMeridian = Convert.ToDouble(p.centralMeridian.Replace(",", "."), CultureInfo.InvariantCulture);
			var scaleFactor = Convert.ToDouble(p.scaleFactor.Replace(",", "."), CultureInfo.InvariantCulture);
			var falseEasting = Convert.ToDouble(p.falseEasting.Replace(",", "."), CultureInfo.InvariantCulture);
			var falseNorthing = Convert.ToDouble(p.falseNorthing.Replace(",", "."), CultureInfo.InvariantCulture);

			return new Lambert2()
			{
				Lambda0 = CentralMeridian,
				Phi0 = latitudeOfOrigin,
				Phi1 = standardParallel1,
				Phi2 = standardParallel2,
				FalseE = falseEasting,
				FalseN = falseNorthing,
				Scale = scaleFactor
			};
		}
	}
}
