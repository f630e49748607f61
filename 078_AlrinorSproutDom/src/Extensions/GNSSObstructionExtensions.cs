/*
 * Turns a GNSS sky obstruction, given as elevation/azimuth samples, into a closed XY polygon on a
 * polar plot where distance from the origin is the zenith angle and direction is the azimuth.
 * ToPolygon sorts the samples by azimuth and maps each one with ToCartesianPoint. It links
 * neighbouring points with arcs from GetVertices, whose radius changes linearly along the turn,
 * and then closes the outline back to its first vertex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Dom.Extensions
{
    public static class GNSSObstructionExtensions
    {
        public static Polygon ToPolygon(this IGNSSObstruction gnssObstruction)
        {
            List<IPoint3> list = null;
            if (gnssObstruction == null)
            {
                throw new NullReferenceException("gnssObstruction");
            }
            // A null or empty sample list yields no polygon rather than an exception.
            if (gnssObstruction.ElevationAzimuth == null)
            {
                return null;
            }
            if (gnssObstruction.ElevationAzimuth.Count == 0)
            {
                return null;
            }
            list = new List<IPoint3>();
            IPoint3 previousPoint = null;
            double previousAzimuth = double.NaN;
            foreach (GNSSElevationAzimuth elevationAzimuth in from g in gnssObstruction.ElevationAzimuth
                                                              orderby g.Azimuth
                                                              select g)
            {
                Point3 item = ToCartesianPoint(elevationAzimuth);
                if (previousPoint != null)
                {
                    // Consecutive points at the same azimuth are joined directly rather than by an arc.
                    if (elevationAzimuth.Azimuth == previousAzimuth)
                    {
                        list.Add(previousPoint);
                    }
                    else
                    {
                        // The arc starts exactly at the previous point, so that point is emitted
                        // through the arc instead of being added separately.
                        list.AddRange(GetVertices(previousPoint, item));
                    }
                }
                previousPoint = item;
                previousAzimuth = elevationAzimuth.Azimuth;
            }
            // The first vertex is the first sorted point. With a single sample the list is still
            // empty, so the arc runs from the point to itself and becomes a full circle at
            // constant radius.
            list.AddRange(GetVertices(previousPoint, list.Count > 0 ? list.First() : previousPoint));

            return new Polygon(list, Geometry.Contracts.DimensionKind.XY);
        }

        private static IEnumerable<Point3> GetVertices(object startPoint, object endPoint)
        {
            List<Point3> vertices = new List<Point3>();
            double startAngle = System.Math.Atan2(((Geometry.Contracts.IPoint2)startPoint).GetY(), ((Geometry.Contracts.IPoint2)startPoint).GetX());
            double endAngle = System.Math.Atan2(((Geometry.Contracts.IPoint2)endPoint).GetY(), ((Geometry.Contracts.IPoint2)endPoint).GetX());

            // Adding 2π makes every arc turn counterclockwise. Equal angles produce a full turn
            // rather than an empty arc.
            if (endAngle <= startAngle)
            {
                endAngle += System.Math.PI * 2;
            }
            double lengthOfStartPoint = Point3.ToVector3((Geometry.Contracts.IPoint3)startPoint).Length();
            double lengthOfEndPoint = Point3.ToVector3((Geometry.Contracts.IPoint3)endPoint).Length();
            double length = lengthOfStartPoint;
            // Example: start angle 0 and end angle π/2 give steps of π/100. Floating-point
            // accumulation may stop the loop after 50 vertices instead of 51.
            double angleStep = (endAngle - startAngle) / 50;
            double lengthStep = (lengthOfEndPoint - lengthOfStartPoint) / 50;
            for (double angle = startAngle; angle <= endAngle; angle += angleStep)
            {
                double x = length * System.Math.Cos(angle);
                double y = length * System.Math.Sin(angle);
                vertices.Add(new Point3(x, y));
                length += lengthStep;
            }
            return vertices;
        }

        private static Point3 ToCartesianPoint(GNSSElevationAzimuth gnssElevationAzimuth)
        {
            // Elevation π/2 (zenith) maps to radius 0 and elevation 0 maps to π/2. Elevations
            // above π/2 are clamped to the origin.
            double length = System.Math.Max(System.Math.PI / 2 - gnssElevationAzimuth.Elevation, 0);
            return new Point3((length) * System.Math.Cos(gnssElevationAzimuth.Azimuth), (length) * System.Math.Sin(gnssElevationAzimuth.Azimuth));
        }
    }
}
