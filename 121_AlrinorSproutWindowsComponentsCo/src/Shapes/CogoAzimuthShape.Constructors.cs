using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Cogo.Shapes
{
    public partial class CogoAzimuthShape
    {
        /// <summary>
        /// The angle indicator at a centre point, in the local grid: the arm to the back point, the
        /// arm to the end point and an arc between them. The sector angle runs counterclockwise
        /// from the back arm to the end arm, in radians (0 to 2 pi), as the factory's lines and
        /// arcs measure angles.
        /// </summary>
        public CogoAzimuthShape(IDocumentContext documentContext, IPoint3 centerPoint, IPoint3 backPoint, IPoint3 endPoint)
        {
            double backAngle = System.Math.Atan2(backPoint.GetY() - centerPoint.GetY(), backPoint.GetX() - centerPoint.GetX());
            double sectorAngle = System.Math.Atan2(endPoint.GetY() - centerPoint.GetY(), endPoint.GetX() - centerPoint.GetX()) - backAngle;
            if (sectorAngle < 0)
            {
                sectorAngle += 2 * System.Math.PI;
            }

            SectorAngle = sectorAngle;
            shapes = new List<IShape> { new LineSegment(centerPoint, backPoint), new LineSegment(centerPoint, endPoint) };

            double radius = System.Math.Min(Distance(centerPoint, backPoint), Distance(centerPoint, endPoint)) / 3.0;
            if (radius > 0)
            {
                shapes.Add(new Arc(Vector3D.UnitZ, centerPoint, radius, backAngle, sectorAngle));
            }
        }

        private static double Distance(IPoint3 point1, IPoint3 point2)
        {
            double dx = point2.GetX() - point1.GetX();
            double dy = point2.GetY() - point1.GetY();
            return System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
