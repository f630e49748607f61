/*
 * Maps an XML document with a root element named projections to an array of predefined
 * transformations, for reading or writing with XmlSerializer.
 */
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
	[XmlRoot("projections", Namespace = "http://schemas.example/sprout/schema/coordinatesystems-1.0")]
	public sealed class TransformationXml
	{
		private PredefinedTransformation[] transformations = null;

		/// <summary>
		/// Each transformation child element becomes one array entry, with no wrapping container
		/// element.
		/// </summary>
		[XmlElement("transformation", Order = 1)]
		public PredefinedTransformation[] Transformations
		{
			get => transformations;
			set => transformations = value;
		}
	}
}
