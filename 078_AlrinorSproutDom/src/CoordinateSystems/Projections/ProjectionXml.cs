/*
 * Root type for XML serialization of a projections document: each projection element under the
 * root becomes one entry of the PredefinedProjection array, in document order.
 */
using Alrinor.Sprout.Model;

using System.Xml.Serialization;


namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
	[XmlRoot("projections", Namespace = "http://alrinor-geosystems.com/sprout/schema/coordinatesystems-1.0")]
	public sealed class ProjectionXml
	{
		private PredefinedProjection[] projections;

		[XmlElement("projection", Order = 1)]
		public PredefinedProjection[] Projections
		{
			get
			{
				return projections;
			}
			set
			{
				projections = value;
			}
		}
	}
}
