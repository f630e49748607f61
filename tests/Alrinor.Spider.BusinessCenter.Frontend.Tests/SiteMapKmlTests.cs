/*
 * Builds KML for a single site with KmlExporter.ComposeXml and parses the result with XDocument.
 * The first test reads the Sites and Coverage folders and the document name. The second follows
 * each folder's style reference through its style map to the style used in the normal state.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Xunit;

namespace Alrinor.Spider.BusinessCenter.Frontend.Tests
{
	/// <summary>
	/// The site map KML download: sites become placemarks with the callout filled in, plus a
	/// coverage circle each.
	/// </summary>
	public sealed class SiteMapKmlTests
	{
		private static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";

		[Fact]
		public void SitesBecomePlacemarksWithFilledCalloutAndCoverage()
		{
			var site = new Site { SiteCode = "ZIM2", SiteName = "Zimmerwald", RefStationId = 12, SiteLatitude = Math.PI / 4, SiteLongitude = Math.PI / 36, SiteHeight = 956.3 };

			// The callout template fills the placeholders it knows and turns the unknown one into
			// "-". RefStationId 12 comes out padded as "0012".
			var xml = KmlExporter.ComposeXml(new[] { site }, "{{Site Name}} / {{RTCM Id}} / {{Unknown}}", "Network");

			var doc = XDocument.Parse(xml);
			// ToDictionary throws on a repeated folder name, so "Sites" and "Coverage" must each
			// occur only once.
			var folders = doc.Descendants(Kml + "Folder").ToDictionary(f => (string)f.Element(Kml + "name"));
			var placemark = folders["Sites"].Element(Kml + "Placemark");
			Assert.Equal("ZIM2", (string)placemark.Element(Kml + "name"));
			Assert.Equal("Zimmerwald / 0012 / -", (string)placemark.Element(Kml + "description"));
			// The radians are written as degrees in longitude,latitude order: PI/36 gives 5 and
			// PI/4 gives 45.
			Assert.Equal("5,45", (string)placemark.Descendants(Kml + "coordinates").Single());
			var ring = ((string)folders["Coverage"].Descendants(Kml + "coordinates").Single()).Split(' ');
			Assert.Equal(90, ring.Length);
			Assert.Equal("Network", (string)doc.Root.Element(Kml + "Document").Element(Kml + "name"));
		}

		[Fact]
		public void SitesShowTheirIconAndCoverageCirclesTheirFill()
		{
			var site = new Site { SiteCode = "ZIM2", SiteName = "Zimmerwald", SiteLatitude = Math.PI / 4, SiteLongitude = Math.PI / 36 };

			var doc = XDocument.Parse(KmlExporter.ComposeXml(new[] { site }, "{{Site Name}}", "Network"));

			var styles = doc.Descendants().Where(e => e.Name == Kml + "Style" || e.Name == Kml + "StyleMap").ToLookup(e => (string)e.Attribute("id"));
			// Every style id must belong to exactly one element, so each styleUrl resolves without
			// ambiguity.
			Assert.All(styles, s => Assert.Single(s));
			// Follows the folder's single styleUrl to a StyleMap, takes its "normal" pair, follows
			// that pair's styleUrl and joins the names of the child elements the target Style
			// holds.
			string NormalStyle(string folder)
			{
				var url = ((string)doc.Descendants(Kml + "Folder").Single(f => (string)f.Element(Kml + "name") == folder).Descendants(Kml + "styleUrl").Single()).TrimStart('#');
				var pair = styles[url].Single().Elements(Kml + "Pair").Single(p => (string)p.Element(Kml + "key") == "normal");
				return string.Join(",", styles[((string)pair.Element(Kml + "styleUrl")).TrimStart('#')].Single().Elements().Select(e => e.Name.LocalName));
			}
			Assert.Equal(("IconStyle,LabelStyle", "PolyStyle"), (NormalStyle("Sites"), NormalStyle("Coverage")));
		}
	}
}
