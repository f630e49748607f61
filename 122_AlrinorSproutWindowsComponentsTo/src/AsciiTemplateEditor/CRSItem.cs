using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Comparable and localized representation of CoordinateSystem and GeodeticDatum.
    /// </summary>
    public class CRSItem : PropertyChangedBase
    {
        private readonly CoordinateSystemKind coordinateSystemKind;
        private readonly GeodeticDatumKind geodeticDatumKind;

        /// <summary>
        /// Initializes a new instance of the <see cref="CRSItem"/> class.
        /// </summary>
        /// <param name="coordinateSystemKind">The coordinate system kind.</param>
        /// <param name="geodeticDatumKind">The geodetic datum kind.</param>
        public CRSItem(CoordinateSystemKind coordinateSystemKind, GeodeticDatumKind geodeticDatumKind)
        {
            // Both kinds are readonly, so an item keeps the same coordinate system and datum for
            // its whole life.
            this.coordinateSystemKind = coordinateSystemKind;
            this.geodeticDatumKind = geodeticDatumKind;
        }

        /// <summary>
        /// Gets a prefixed automation id string.
        /// </summary>
        public string AutomationId
        {
            get
            {
                // The Module resource string is a format pattern; the datum fills placeholder 0
                // and the coordinate system placeholder 1, so the resource text decides the order
                // and prefix of the id.
                return string.Format(ResourceProvider.GetResourceStringByType(nameof(Module), typeof(Module)),
                                     geodeticDatumKind, coordinateSystemKind);
            }
        }

        /// <summary>
        /// Gets the CoordinateSystem.
        /// </summary>
        public CoordinateSystemKind CoordinateSystemKind
        {
            get { return coordinateSystemKind; }
        }

        /// <summary>
        /// Gets the GeodeticDatum.
        /// </summary>
        public GeodeticDatumKind GeodeticDatumKind
        {
            get { return geodeticDatumKind; }
        }
    }
}
