/*
 * Holds the settings a reader uses while reading entities: units, coordinate reference system,
 * style reader and flags for reversing the axes. All are plain settable properties with no
 * defaults of their own.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.Oda
{
    internal sealed class EntityReaderContext
    {
        public AngularUnit AngularUnit { get; set; }

        public CoordinateReferenceSystem CoordinateReferenceSystem { get; set; }

        public EntityStyleReader EntityStyleReader { get; set; }

        public LinearUnit LinearUnit { get; set; }

        public bool ReverseEastAxis { get; set; }

        public bool ReverseNorthAxis { get; set; }
    }
}
