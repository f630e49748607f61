/*
 * Maps a cscsmodels root element in its schema namespace to an array for XmlSerializer, each
 * repeated cscsmodel child becoming one PredefinedCscsModel.
 */
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
	[XmlRoot("cscsmodels", Namespace = "http://alrinor-geosystems.com/sprout/schema/cscsmodels-1.0")]
	public sealed class CscsModelXml
	{
		[XmlElement("cscsmodel", Order = 1)]
		public PredefinedCscsModel[] CscsModels {
			get {
				return this.cscsModels;
			}
			set {
				this.cscsModels = value;
			}
		}
		
		private PredefinedCscsModel[] cscsModels;
	}
}
