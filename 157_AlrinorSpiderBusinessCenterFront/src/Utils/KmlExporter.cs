/*
 * Builds a KML document string from a list of sites. Each site becomes a point placemark with a
 * description built from a template, plus a polygon placemark that approximates a coverage circle
 * of fixed radius. ComposeXml stores the callout template in a per-thread field, builds both
 * placemark lists, registers a normal style, a highlight style and a style map for the points and
 * again for the circles, puts the features into two folders and serializes. Site coordinates
 * arrive in radians and are converted to degrees before use. Placemarks link to styles only by Id,
 * so the Ids in the style factories must match the relative style URLs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Math = System.Math;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
	using Placemark = SharpKml.Dom.Placemark;

	public class KmlExporter
	{
		private const string IconLink = "http://maps.google.com/mapfiles/kml/paddle/red-diamond.png";
		/// <summary>
		/// Hotspot offsets in pixels, shared by both icon styles so the icon stays anchored at the
		/// same point when highlighted.
		/// </summary>
		private const int HotSpotX = 32;
		private const int HotSpotY = 1;


		/// <summary>
		/// Kept per thread, because ComposeXml sets it before building the placemarks that
		/// read it on the same thread.
		/// </summary>
		[ThreadStatic]
		private static string _calloutTemplate;
		/// <summary>
		/// Captures the text between double braces, so "{{Site Name}}" yields "Site Name"; '{' is
		/// excluded from the key. The case-insensitive flag affects only matching:
		/// CreateDescription compares keys case-sensitively, so "{{site name}}" becomes "-".
		/// </summary>
		private static readonly Regex PlaceholderPattern = new Regex(@"{{([^{]+)}}", RegexOptions.Compiled | RegexOptions.IgnoreCase);

		/// <summary>
		/// Coverage radius in metres; divided by EarthRadius it gives the circle's angular radius,
		/// 35000/6371000 ≈ 0.005494 rad ≈ 0.315°.
		/// </summary>
		private const int SiteRadius = 35000;
		private const int EarthRadius = 6371000;
		/// <summary>
		/// Vertices per coverage circle; bearings step by 360/90 = 4°, from 0° to 356°.
		/// </summary>
		private const int CircleCoordsCount = 90;

		public static string ComposeXml(IList<Site> sites, string calloutTemplate, string kmlName)
		{
			// Must be set before CreatePlacemarkSites runs, because that method reads this field
			// instead of taking the template as an argument; a null template makes the regex
			// replacement throw.
			_calloutTemplate = calloutTemplate;
			var placemarks = CreatePlacemarkSites(sites);
			var placemarkCircles = CreatePlacemarkCircles(sites, SiteRadius);
			var kml = new SharpKml.Dom.Kml();
			var document = new SharpKml.Dom.Document { Name = kmlName };
			kml.Feature = document;
			// The Ids of the styles added here are the targets of the placemarks' relative
			// StyleUrl values ("StyleCollection", "CircleStyleCollection") and of the style map
			// pairs.
			document.AddStyle(CreateNormalStyle());
			document.AddStyle(CreateMouseoverlStyle());
			document.AddStyle(CreateStyleMap());
			document.AddStyle(CreateNormalCircleStyle());
			document.AddStyle(CreateMouseoverCirclelStyle());
			document.AddStyle(CretateCircleStyleMap());
			var folder = new SharpKml.Dom.Folder { Name = "Sites" };
			foreach (var placemark in placemarks)
			{
				folder.AddFeature(placemark);
			}
			var folderCircle = new SharpKml.Dom.Folder { Name = "Coverage" };
			foreach (var placemark in placemarkCircles)
			{
				folderCircle.AddFeature(placemark);
			}
			document.GXBalloonVisibility = true;
			document.AddFeature(folder);
			document.AddFeature(folderCircle);
			// The serializer exposes its result through the Xml property only after Serialize has
			// run.
			var serializer = new SharpKml.Base.Serializer();
			serializer.Serialize(kml);
			return serializer.Xml;
		}
		#region KML Circles
		/// <summary>
		/// Each item of the non-generic sequence is cast to Site by the foreach, so a non-Site
		/// element throws InvalidCastException. The radius is in metres and is passed unchanged to
		/// the point calculation.
		/// </summary>
		public static LinkedList<Placemark> CreatePlacemarkCircles(IEnumerable sites, int radius)
		{
			var placemarks = new LinkedList<Placemark>();
			foreach (Site site in sites)
			{
				LinkedList<SharpKml.Base.Vector> circlePoints = new LinkedList<SharpKml.Base.Vector>();
				//calc circle coordinates
				double center_lat = RadianToDegree(site.SiteLatitude);
				double center_lon = RadianToDegree(site.SiteLongitude);
				for (int i = 0; i != CircleCoordsCount; i++)
				{
					// The i-th vertex uses bearing i/90*360 degrees; for example, i = 45 gives
					// 180°, where the cosine is -1 and the point lies due south of the centre.
					circlePoints.AddLast(CalcDegreeCircleAroundPoint(center_lat, center_lon, radius, ((double)i) / CircleCoordsCount * 360.0));
				}
				// The polygon's outer ring is made of the computed vertices, with tessellation on,
				// and the polygon takes the circle style map.
				Placemark placemark = new Placemark
				{
					Name = site.SiteCode + " Coverage",
					StyleUrl = new Uri("CircleStyleCollection", UriKind.Relative),
					Geometry = new SharpKml.Dom.Polygon
					{
						Tessellate = true,
						OuterBoundary = new SharpKml.Dom.OuterBoundary
						{
							LinearRing = new SharpKml.Dom.LinearRing
							{
								Coordinates = new SharpKml.Dom.CoordinateCollection(circlePoints)
							}
						}
					},
					Snippet = new SharpKml.Dom.Snippet { Text = site.SiteName, MaximumLines = 1 }
				};
				placemarks.AddLast(placemark);
			}
			return placemarks;
		}
		#endregion

		#region KML Sites
		/// <summary>
		/// Uses the same cast rule as CreatePlacemarkCircles. The Vector here receives degrees,
		/// latitude first.
		/// </summary>
		public static LinkedList<Placemark> CreatePlacemarkSites(IEnumerable sites)
		{
			var placemarks = new LinkedList<Placemark>();
			foreach (Site sb in sites)
			{
				var lat = RadianToDegree(sb.SiteLatitude);
				var lon = RadianToDegree(sb.SiteLongitude);
				var placemark = new Placemark {
					Name = sb.SiteCode,
					Description = new SharpKml.Dom.Description(),
					StyleUrl = new Uri("StyleCollection", UriKind.Relative),
					Geometry = new SharpKml.Dom.Point
					{
						Coordinate = new SharpKml.Base.Vector(lat, lon)
					},
				};

				// Reads the per-thread template set by ComposeXml; on a thread where ComposeXml
				// has not run, it is null.
				placemark.Description.Text = CreateDescription(_calloutTemplate, sb);
				placemark.Snippet = new SharpKml.Dom.Snippet { Text = sb.SiteName, MaximumLines = 1 };

				placemarks.AddLast(placemark);
			}

			return placemarks;
		}

		/// <summary>
		/// Replaces every {{key}} with the matching site value. Unknown keys and empty text fields
		/// become "-".
		/// </summary>
		private static string CreateDescription(string template, Site site)
		{
			return PlaceholderPattern.Replace(template, match =>
			{
				switch (match.Groups[1].Value)
				{
					case "Site Code":
						return site.SiteCode;
					case "Site Name":
						return site.SiteName;
					case "RTCM Id":
						// Zero-pads to four digits; RefStationId 42 gives "0042".
						return string.Format("{0:D4}", site.RefStationId);
					case "Latitude":
						// Radians become degrees, then degree-minute-second text with a hemisphere
						// letter, and a degree sign is appended after it.
						return $"{FormatLatitude(RadianToDegree(site.SiteLatitude))}°";
					case "Longitude":
						return $"{FormatLongitude(RadianToDegree(site.SiteLongitude))}°";
					case "Elevation":
						// Uses the invariant culture, so a SiteHeight of 1234.5 gives "1,234.50".
						return string.Format(CultureInfo.InvariantCulture, "{0,1:N2}", site.SiteHeight);
					case "City":
						return !string.IsNullOrEmpty(site.OperatorAgencyCity) ? site.OperatorAgencyCity : "-";
					case "Receiver Type":
						return !string.IsNullOrEmpty(site.ReceiverType) ? site.ReceiverType : "-";
					case "Antenna Type":
						return !string.IsNullOrEmpty(site.AntennaType) ? site.AntennaType : "-";
					case "Elevation Mask":
						// Unlike Elevation, this value is formatted with the current culture.
						return string.Format("{0,1:N2}", site.AntennaTotalVerticalHeight);
					default:
						return "-";
				}

			});
		}

		/// <summary>
		/// Applies the same "-" fallback as the Receiver Type placeholder; unlike the other members
		/// it is an instance method.
		/// </summary>
		public string GetReceiverType(Site site)
		{
			return !string.IsNullOrEmpty(site.ReceiverType) ? site.ReceiverType : "-";
		}
		#endregion

		#region KML Styles
		/// <summary>
		/// Pairs the normal and highlight icon styles under the Id "StyleCollection", which the
		/// site placemarks reference.
		/// </summary>
		public static SharpKml.Dom.StyleMapCollection CreateStyleMap()
		{
			var pair1 = new SharpKml.Dom.Pair
			{
				StyleUrl = new Uri("DefaultStyle", UriKind.Relative),
				State = SharpKml.Dom.StyleState.Normal
			};
			var pair2 = new SharpKml.Dom.Pair
			{
				StyleUrl = new Uri("MouseoverStyle", UriKind.Relative),
				State = SharpKml.Dom.StyleState.Highlight
			};
			SharpKml.Dom.StyleMapCollection styleMap = new SharpKml.Dom.StyleMapCollection
			{
				Id = "StyleCollection"
			};
			styleMap.Add(pair1);
			styleMap.Add(pair2);
			return styleMap;
		}

		/// <summary>
		/// The highlight icon is scaled to 1.5 instead of 1.1 and keeps the same icon and hotspot.
		/// With no LabelStyle, the placemark name is shown here.
		/// </summary>
		public static SharpKml.Dom.Style CreateMouseoverlStyle()
		{
			var icon = new SharpKml.Dom.IconStyle
			{
				Scale = 1.5,
				Icon = new SharpKml.Dom.IconStyle.IconLink(new Uri(IconLink)),
				Hotspot = new SharpKml.Dom.Hotspot(){
					X = HotSpotX,
					Y = HotSpotY,
					XUnits = SharpKml.Dom.Unit.Pixel,
					YUnits = SharpKml.Dom.Unit.Pixel
				}
			};
			icon.Hotspot.Y = 1;

			SharpKml.Dom.Style normalStyle = new SharpKml.Dom.Style
			{
				Id = "MouseoverStyle",
				Icon = icon
			};
			return normalStyle;
		}

		public static SharpKml.Dom.Style CreateNormalStyle()
		{
			var icon = new SharpKml.Dom.IconStyle
			{
				Scale = 1.1,
				Icon = new SharpKml.Dom.IconStyle.IconLink(new Uri(IconLink)),
				Hotspot = new SharpKml.Dom.Hotspot()
				{
					X = HotSpotX,
					Y = HotSpotY,
					XUnits = SharpKml.Dom.Unit.Pixel,
					YUnits = SharpKml.Dom.Unit.Pixel
				}
			};

			// A label scale of 0 hides the placemark name in the normal state, so names appear
			// only while highlighted.
			var label = new SharpKml.Dom.LabelStyle { Scale = 0.0 };

			SharpKml.Dom.Style normalStyle = new SharpKml.Dom.Style
			{
				Id = "DefaultStyle",
				Icon = icon,
				Label = label
			};
			return normalStyle;
		}
		#endregion

		#region KML Styles for circles
		/// <summary>
		/// Circle counterpart of CreateStyleMap, referenced by the coverage placemarks through
		/// "CircleStyleCollection".
		/// </summary>
		public static SharpKml.Dom.StyleMapCollection CretateCircleStyleMap()
		{
			var pair1 = new SharpKml.Dom.Pair
			{
				StyleUrl = new Uri("DefaultCircleStyle", UriKind.Relative),
				State = SharpKml.Dom.StyleState.Normal
			};
			var pair2 = new SharpKml.Dom.Pair
			{
				StyleUrl = new Uri("MouseoverCircleStyle", UriKind.Relative),
				State = SharpKml.Dom.StyleState.Highlight
			};
			SharpKml.Dom.StyleMapCollection styleMap = new SharpKml.Dom.StyleMapCollection
			{
				Id = "CircleStyleCollection"
			};
			styleMap.Add(pair1);
			styleMap.Add(pair2);
			return styleMap;
		}
		public static SharpKml.Dom.Style CreateMouseoverCirclelStyle()
		{
			var normalStyle = new SharpKml.Dom.Style { Id = "MouseoverCircleStyle" };
			normalStyle.Polygon = new SharpKml.Dom.PolygonStyle()
			{
				Color = new SharpKml.Base.Color32(128, 255, 0, 0)
			};
			return normalStyle;
		}

		/// <summary>
		/// The two circle styles differ only in fill colour.
		/// </summary>
		public static SharpKml.Dom.Style CreateNormalCircleStyle()
		{
			var normalStyle = new SharpKml.Dom.Style { Id = "DefaultCircleStyle" };
			normalStyle.Polygon = new SharpKml.Dom.PolygonStyle()
			{
				Color = new SharpKml.Base.Color32(128, 255, 128, 0)
			};
			return normalStyle;
		}
		#endregion

		#region Utils
		public static double DegreeToRadian(double angle)
		{
			return Math.PI * angle / 180.0;
		}

		/// <summary>
		/// Site latitudes and longitudes are stored in radians, and every use in this class passes
		/// through this conversion.
		/// </summary>
		public static double RadianToDegree(double angle)
		{
			return angle * (180.0 / Math.PI);
		}

		//given a point in datum, specify the circle parameters and one angle on the circle to calculate another point in the same circle
		public static SharpKml.Base.Vector CalcDegreeCircleAroundPoint(double latitude, double longitude, double radius, double angle)
		{
			// Flat approximation: the bearing's cosine scales the angular radius into a north
			// offset in radians. Bearing 0° with 35 km gives +0.005494 rad, about +0.315° of
			// latitude.
			var resultRadiusX = Math.Cos(DegreeToRadian(angle)) * radius / EarthRadius;
			double resultRadiusY; //longitude-related. however longitude-tangent is not clearly defined when 90degree  -90degree
			// The longitude offset is divided by cos(latitude) to widen it; at 60° latitude the
			// 0.315° becomes about 0.630°. When the cosine is within 0.001 of zero, about 0.057°
			// from a pole, the division is skipped.
			if (Math.Abs(Math.Cos(DegreeToRadian(latitude))) > 0.001)
			{
				resultRadiusY = Math.Sin(DegreeToRadian(angle)) * radius / EarthRadius / Math.Cos(DegreeToRadian(latitude));
			}
			else //dividing by cos(latitude) is undefined at the poles, because cos(-90,90)=0
			{
				resultRadiusY = Math.Sin(DegreeToRadian(angle)) * radius / EarthRadius;
			}
			// Offsets are converted back to degrees and added to the centre; altitude is fixed at
			// 0.
			return new SharpKml.Base.Vector {
				Latitude = RadianToDegree(resultRadiusX) + latitude,
				Longitude = RadianToDegree(resultRadiusY) + longitude,
				Altitude = 0
			};
		}

		#region CoordinateFormatting
		/// <summary>
		/// A negative value takes the negative hemisphere letter and is made positive; -33.5 with
		/// 'S','N' gives "33° 30' 00'' S".
		/// </summary>
		private static string FormatCoordinate(double loc, char negHemi, char posHemi)
		{
			char hemi;
			if (loc < 0)
			{
				hemi = negHemi;
				loc *= -1;
			}
			else
			{
				hemi = posHemi;
			}
			return string.Format("{0} {1}", ToDateMinuteSecond(loc), hemi);
		}

		/// <summary>
		/// Splits the value into whole degrees, whole minutes and rounded seconds, then carries
		/// upward when rounding reaches 60. For 47.9999 the minutes are 59 and the seconds 59.64,
		/// which rounds to 60; minutes then reach 60 and carry, giving "48° 00' 00''".
		/// </summary>
		private static string ToDateMinuteSecond(double deg)
		{
			double floor = Math.Floor(Math.Abs(deg));
			double rem = (Math.Abs(deg) - floor) * 60.0;
			var minFloor = (int)Math.Floor(rem);
			double rem2 = (rem - minFloor) * 60.0;
			var sec = (int)Math.Round(rem2);
			if (sec == 60)
			{
				minFloor++;
				sec = 0;
			}
			if (minFloor == 60)
			{
				floor++;
				minFloor = 0;
			}
			// The format pads each part to two digits; degrees of 100 or more print in full.
			return String.Format("{0:00}° {1:00}' {2:00}''", floor, minFloor, sec);
		}
		public static string FormatLatitude(double lat)
		{
			return FormatCoordinate(lat, 'S', 'N');
		}

		public static string FormatLongitude(double lng)
		{
			return FormatCoordinate(lng, 'W', 'E');
		}
		#endregion
		#endregion
	}
}
