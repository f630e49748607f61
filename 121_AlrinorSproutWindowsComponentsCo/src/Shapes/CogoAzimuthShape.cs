/*
 * Keeps a sector angle that only the class can set, and a shape list that callers can enumerate
 * but not replace.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Point3 = Alrinor.Sprout.Geometry.Shapes.Point3;

namespace Alrinor.Sprout.Windows.Components.Cogo.Shapes
{
    public partial class CogoAzimuthShape
    {
        private double dh;

        private readonly List<IShape> shapes;

        public double SectorAngle
        {
            get { return dh; }
            private set { dh = value; }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so callers see any later changes to it.
        /// </summary>
        public IEnumerable<IShape> GetShapes()
        {
            return shapes;
        }
    }
}
