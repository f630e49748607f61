/*
 * Wraps a coordinate system kind and exposes its translated name for display.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Ascii
{
    public class CoordinateSystemKindItem
    {
        private CoordinateSystemKind _coordinateSystemKind;

        public CoordinateSystemKindItem(CoordinateSystemKind coordinateSystemKind)
        {
            _coordinateSystemKind = coordinateSystemKind;
        }

        public CoordinateSystemKind Type
        {
            get { return _coordinateSystemKind; }
            private set { _coordinateSystemKind = value; }
        }

        /// <summary>
        /// Translates on every read.
        /// </summary>
        public string Name { get { return _coordinateSystemKind.GetTranslation(); } }
    }
}
