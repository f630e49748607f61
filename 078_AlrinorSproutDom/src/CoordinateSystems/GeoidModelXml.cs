/*
 * Maps a geoidmodels root element in its schema namespace to an array for XmlSerializer, each
 * repeated geoidmodel child becoming one PredefinedGeoidModel.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
	[XmlRoot("geoidmodels", Namespace = "http://alrinor-geosystems.com/sprout/schema/geoidmodels-1.0")]
	public sealed class GeoidModelXml
	{
		[XmlElement("geoidmodel", Order = 1)]
		public PredefinedGeoidModel[] GeoidModels {
			get {
				return this.geoidModels;
			}
			set {
				this.geoidModels = value;
			}
		}
		
		private PredefinedGeoidModel[] geoidModels;
	}
}
