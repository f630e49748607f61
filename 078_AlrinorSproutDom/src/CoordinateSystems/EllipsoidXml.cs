/*
 * Root wrapper that XmlSerializer maps to an ellipsoids element in the coordinatesystems
 * namespace, reading each ellipsoid child element into one PredefinedEllipsoid array entry.
 */
using System.Xml.Serialization;

using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
[XmlRoot("ellipsoids", Namespace = "http://schemas.example/sprout/schema/coordinatesystems-1.0")]
public sealed class EllipsoidXml
{
    private PredefinedEllipsoid[] ellipsoids;

    /// <summary>
    /// Initializes a new instance of the <see cref="EllipsoidXml"/> class.
    /// </summary>
    public EllipsoidXml()
    {
    }

    [XmlElement("ellipsoid", Order = 1)]
    public PredefinedEllipsoid[] Ellipsoids
    {
        // Returns the stored array itself, not a copy, so callers share its elements.
        get { return ellipsoids; }
        set { ellipsoids = value; }
    }
}
}
