/*
 * Turns satellite-system codes into the DOM SatelliteSystem value, either by combining flags from
 * a numeric bit mask or by mapping one named system value.
 */
using System;

namespace Alrinor.Sprout.Data.Sp3
{
	///<summary>
	/// Provides conversion between DOM and BSW enumeration and objects.
	/// </summary>
	internal static class Sp3Conversion
	{
		/// <summary>
		/// Each set bit adds one system: 1 Gps, 2 Glonass, 4 Beidou, 8 Galileo, 16 Qzss, 32
		/// SbasAugmentation; other bits are ignored. For example, 9 gives Gps and Galileo, and 0
		/// gives None.
		/// </summary>
		internal static Dom.Gnss.SatelliteSystem ToSatelliteSystem(UInt16 gnssType)
		{
			Dom.Gnss.SatelliteSystem dataType = Dom.Gnss.SatelliteSystem.None;

			dataType |= ((gnssType & 1) != 0 ? Dom.Gnss.SatelliteSystem.Gps : Dom.Gnss.SatelliteSystem.None);

			if ((gnssType & 2) != 0)
				dataType |= Dom.Gnss.SatelliteSystem.Glonass;

			if ((gnssType & 4) != 0)
				dataType |= Dom.Gnss.SatelliteSystem.Beidou;

			if ((gnssType & 16) != 0)
				dataType |= Dom.Gnss.SatelliteSystem.Qzss;

			if ((gnssType & 32) != 0)
				dataType |= Dom.Gnss.SatelliteSystem.SbasAugmentation;

			if ((gnssType & 8) != 0)
				dataType |= Dom.Gnss.SatelliteSystem.Galileo;

			return dataType;
		}

		/// <summary>
		/// Maps exactly one system per case; any value outside the six listed cases returns None
		/// rather than throwing.
		/// </summary>
		internal static Dom.Gnss.SatelliteSystem ToSatelliteSystem(global::PPI_SATELLITE_SYSTEM satsys)
		{
			switch (satsys)
			{
				case global::PPI_SATELLITE_SYSTEM.PPI_GPS_BIT:
					return Dom.Gnss.SatelliteSystem.Gps;
				case global::PPI_SATELLITE_SYSTEM.PPI_GLONASS_BIT:
					return Dom.Gnss.SatelliteSystem.Glonass;
				case global::PPI_SATELLITE_SYSTEM.PPI_BEIDOU_BIT:
					return Dom.Gnss.SatelliteSystem.Beidou;
				case global::PPI_SATELLITE_SYSTEM.PPI_GALILEO_BIT:
					return Dom.Gnss.SatelliteSystem.Galileo;
				case global::PPI_SATELLITE_SYSTEM.PPI_QZSS_BIT:
					return Dom.Gnss.SatelliteSystem.Qzss;
				case global::PPI_SATELLITE_SYSTEM.PPI_SBAS_BIT:
					return Dom.Gnss.SatelliteSystem.SbasAugmentation;
				default:
					return Dom.Gnss.SatelliteSystem.None;
			}
		}

		/// <summary>
		/// Import Logger
		/// </summary>
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
	}
}
