/*
 * Binds one XML projection element to an object. It holds a neutral name, any number of other
 * names, and one projection settings object whose element name picks its type. AllNames merges the
 * names into one array and caches it on first use.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed class PredefinedProjection
    {
        // Properties:
        [XmlIgnore]
        public ProjectionName[] AllNames
        {
            get
            {
                // Built only on the first read and then cached. After that, changing Names or
                // NeutralName does not change the returned array. With two Names the result has
                // three entries, with the neutral one last; with Names null it holds only
                // NeutralName. If NeutralName is null, that last entry is null.
                if (allNames == null)
                {
                    allNames = Names == null
                              ? new ProjectionName[] { NeutralName }
                              : Names.Concat<ProjectionName>(new NeutralProjectionName[] { NeutralName })
                                     .ToArray();
                }

                return allNames;
            }
        }

        /// <summary>
        /// The element name chooses the runtime type on reading, and the object's runtime type
        /// chooses the element name on writing. Serializing an object of a type outside these
        /// twelve fails in XmlSerializer.
        /// </summary>
        [XmlElement("doubleStereographicProjection", typeof(DoubleStereographicProjection), Order = 3)]
        [XmlElement("cassiniSoldnerProjection", typeof(CassiniSoldnerProjection),           Order = 3)]
        [XmlElement("customizedProjection", typeof(CustomizedProjection),                   Order = 3)]
        [XmlElement("lambert2Projection", typeof(Lambert2Projection),                       Order = 3)]
        [XmlElement("lambertProjection", typeof(LambertProjection),                         Order = 3)]
        [XmlElement("mercatorProjection", typeof(MercatorProjection),                       Order = 3)]
        [XmlElement("obliqueMercatorProjection", typeof(ObliqueMercatorProjection),         Order = 3)]
        [XmlElement("polarStereographicProjection", typeof(PolarStereographicProjection),   Order = 3)]
        [XmlElement("rectifiedSkewedOrthometricProjection", typeof(RectifiedSkewedOrthometricProjection),
                    Order = 3)]
        [XmlElement("transverseMercatorProjection", typeof(TransverseMercatorProjection),          Order = 3)]
        [XmlElement("transverseMercatorSRSProjection", typeof(TransverseMercatorSRSProjection),    Order = 3)]
        [XmlElement("utmProjection", typeof(UtmProjection),                                        Order = 3)]
        public object Item
        {
            get => item;
            set => item = value;
        }

        /// <summary>
        /// Each name is a repeated "name" element with no wrapper. The Order values make the
        /// elements come in the sequence neutralName, then name, then the projection element.
        /// </summary>
        [XmlElement("name", Order = 2)]
        public ProjectionName[] Names
        {
            get => names;
            set => names = value;
        }

        [XmlElement("neutralName", Order = 1)]
        public NeutralProjectionName NeutralName
        {
            get => neutralName;
            set => neutralName = value;
        }

        // Fields:
        private ProjectionName[] allNames;
        /// <summary>
        /// The cache behind AllNames; it stays null until AllNames is first read.
        /// </summary>
        private Object item;

        private ProjectionName[] names;

        private NeutralProjectionName neutralName;

        // Constructors:
        public PredefinedProjection() { }
    }
}
