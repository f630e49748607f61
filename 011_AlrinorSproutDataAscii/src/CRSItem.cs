/*
 * Pairs a coordinate system kind or a geodetic datum kind with a display name, and derives from
 * PropertyChangedBase so it can be bound in the UI.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Ascii
{
    public class CRSItem : PropertyChangedBase
    {
        private readonly CoordinateSystemKind _coordinateSystemKind;
        private readonly GeodeticDatumKind _geodeticDatumKind;

        public CRSItem(CoordinateSystemKind coordinateSystemKind, GeodeticDatumKind geodeticDatumKind)
        {
            _coordinateSystemKind = coordinateSystemKind;
            _geodeticDatumKind = geodeticDatumKind;
        }

        /// <summary>
        /// Datum-only form: the coordinate system kind stays null, which makes DisplayName fall
        /// back to the datum.
        /// </summary>
        public CRSItem(GeodeticDatumKind geodeticDatumKind)
        {
            _geodeticDatumKind = geodeticDatumKind;
        }

        public CoordinateSystemKind CoordinateSystemKind
        {
            get { return _coordinateSystemKind; }
        }

        public string DisplayName
        {
            // The coordinate system's translation wins whenever one was given; otherwise the
            // datum's translation is shown.
            get { return _coordinateSystemKind != null ? _coordinateSystemKind.GetTranslation() : _geodeticDatumKind.GetTranslation(); }
        }

        public GeodeticDatumKind GeodeticDatumKind
        {
            get { return _geodeticDatumKind; }
        }
    }
}
