/*
 * Turns a LandXML projection element into one of the model's IProjection types. The constructor
 * finds the projection-type item and fails early if none exists. GetProjection then tests that
 * item against each supported LandXML projection class in turn, converts the first match, writes
 * its parameters to the debug log and returns it. Any other item type throws
 * InvalidOperationException.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using NLog;
using System;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml
{
	internal class VelbevanProjectionLoader
	{
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

		private IProjection _projection;
		/// <summary>
		/// Set by the constructor; GetProjection reads its Item.
		/// </summary>
		private HexagonLandXMLCoordinateSystemProjectionType _xmlProjectionType;
		private HexagonLandXMLCoordinateSystemProjection _xmlProjection;

		public VelbevanProjectionLoader(HexagonLandXMLCoordinateSystemProjection velbevanProjection)
		{
			_xmlProjection = velbevanProjection;
			// Items can hold mixed element kinds; only the first projection-type entry is used and
			// later ones are ignored.
			var projType = velbevanProjection.Items.FirstOrDefault(o => o is HexagonLandXMLCoordinateSystemProjectionType);
			// Failing here means GetProjection never runs without a projection-type item.
			if (projType == null)
				throw new InvalidOperationException();

			_xmlProjectionType = (HexagonLandXMLCoordinateSystemProjectionType)projType;
		}

		public IProjection GetProjection()
		{
			// Item is a single object, so at most one of these casts succeeds; the order only
			// decides which check runs first.
			var lc2 = _xmlProjectionType.Item as HexagonLandXMLCoordinateSystemProjectionLambertProjection;
			if (lc2 != null)
			{
				// This overload parses string attributes and accepts a comma or a point as the
				// decimal separator, e.g. "45,5" becomes 45.5.
				var projection = lc2.ToLambert2_a();
				WriteLog(projection);
				return projection;
			}

			var lc2ws = _xmlProjectionType.Item as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
			if (lc2ws != null)
			{
				// This overload copies numeric fields directly and never assigns Scale.
				var projection = lc2ws.ToLambert2_a();
				WriteLog(projection);
				return projection;
			}

			var lcc = _xmlProjectionType.Item as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
			if (lcc != null)
			{
				var projection = ToLambert(lcc);
				WriteLog(projection);
				return ToLambert(lcc);
			}

			var p = _xmlProjectionType.Item as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
			if (p != null)
			{
				var projection = p.ToDoubleStereographic();
				WriteLog(projection);
				return projection;
			}

			var tm = _xmlProjectionType.Item as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
			if (tm != null)
			{
				var projection = tm.ToCassiniSoldner();
				WriteLog(projection);
				return projection;
			}

			// Item may be null here; the null-conditional makes the type name interpolate as empty
			// instead of throwing.
			throw new InvalidOperationException($"Projection of type '{_xmlProjectionType.Item?.GetType().ToString()}' not supported.");
		}

		private Lambert ToLambert(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lcc)
		{
			return new Lambert()
			{
				FalseE = lcc.falseE,
				FalseN = lcc.falseN,
				Lambda0 = lcc.lambda0,
				Phi0 = lcc.phi0,
				Phi = lcc.phi,
				Scale = lcc.scale0
			};
		}

		/// <summary>
		/// Dumps the converted parameters at debug level, angles in radians and in degrees; types
		/// other than the four tested produce no output.
		/// </summary>
		private void WriteLog(IProjection projection)
		{
			if (projection is Lambert2)
			{
				var e = projection as Lambert2;
				Log.Debug($"Projection Lambert2 contributed by Velbevan/ObvaNix.");
				Log.Debug($"\t- Arithmetic mean latitude \n\t\t {e.Phi0} (rad) {ConvertHelper.RadToDeg(e.Phi0)} (deg)");
				Log.Debug($"\t- Central meridian \n\t\t {e.Lambda0} (rad) {ConvertHelper.RadToDeg(e.Lambda0)} (deg)");
				Log.Debug($"\t- Standard parallel 1 \n\t\t {e.Phi1} (rad) {ConvertHelper.RadToDeg(e.Phi1)} (deg)");
				Log.Debug($"\t- Standard parallel 2 \n\t\t {e.Phi2} (rad) {ConvertHelper.RadToDeg(e.Phi2)} (deg)");
				Log.Debug($"\t- Scale \n\t\t {e.Scale}");
				Log.Debug($"\t- False Easting \n\t\t {e.FalseE} (m)");
				Log.Debug($"\t- False Northing \n\t\t {e.FalseN} (m)");
			}
			else if (projection is Lambert)
			{
				var e = projection as Lambert;
				Log.Debug($"Projection Lambert (Lambert_Conformal_Conic in LandXML) contributed by Velbevan/ObvaNix.");
				Log.Debug($"\t- Latitude of origin \n\t\t {e.Phi0} (rad) {ConvertHelper.RadToDeg(e.Phi0)} (deg)");
				Log.Debug($"\t- Central meridian \n\t\t {e.Lambda0} (rad) {ConvertHelper.RadToDeg(e.Lambda0)} (deg)");
				Log.Debug($"\t- Standard parallel 1 \n\t\t {e.Phi1} (rad) {ConvertHelper.RadToDeg(e.Phi1)} (deg)");
				Log.Debug($"\t- Standard parallel 2 \n\t\t {e.Phi} (rad) {ConvertHelper.RadToDeg(e.Phi)} (deg)");
				Log.Debug($"\t- Scale factor \n\t\t {e.Scale}");
				Log.Debug($"\t- False Easting \n\t\t {e.FalseE} (m)");
				Log.Debug($"\t- False Northing \n\t\t {e.FalseN} (m)");
			}
			else if (projection is DoubleStereographic)
			{
				var e = projection as DoubleStereographic;
				Log.Debug($"Projection DoubleStereographic contributed by Velbevan/ObvaNix.");
				Log.Debug($"\t- Latitude of origin (rad) \n\t\t {e.Phi0} (rad) {ConvertHelper.RadToDeg(e.Phi0)} (deg)");
				Log.Debug($"\t- Longitude of origin (rad) \n\t\t {e.Lambda0} (rad) {ConvertHelper.RadToDeg(e.Lambda0)} (deg)");
				Log.Debug($"\t- False Easting\n\t\t {e.FalseE} (m)");
				Log.Debug($"\t- False Northing \n\t\t {e.FalseN} (m)");
				Log.Debug($"\t- Scale factor \n\t\t {e.Scale}");
			}
			else if (projection is CassiniSoldner)
			{
				var e = projection as CassiniSoldner;
				// No scale line, since ToCassiniSoldner copies only the origin and the false
				// offsets.
				Log.Debug($"Projection CassiniSoldner (as Transverse Mercator in LandXML) contributed by Velbevan/ObvaNix.");
				Log.Debug($"\t- Latitude of origin \n\t\t {e.Phi0} (rad) {ConvertHelper.RadToDeg(e.Phi0)} (deg)");
				Log.Debug($"\t- Longitude of origin \n\t\t {e.Lambda0} (rad) {ConvertHelper.RadToDeg(e.Lambda0)} (deg)");
				Log.Debug($"\t- False Easting\n\t\t {e.FalseE} (m)");
				Log.Debug($"\t- False Northing \n\t\t {e.FalseN} (m)");
			}
		}
	}
}
