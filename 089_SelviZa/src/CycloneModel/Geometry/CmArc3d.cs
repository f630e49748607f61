using System;

using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry {
  /// <summary>
  /// Curve 3d that represents an arc.
  /// </summary>
  /// <remarks>
  /// An arc is a curve 3d parametrized by its angle about a circle.
  /// </remarks>
  public class CmArc3d : CmCurve3d {
    #region Constructors

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Arc to copy.</param>
    public CmArc3d(CmArc3d other)
      : base(other) {
      _Center = other._Center;
      _Rotation = new Quaternion(other._Rotation);
      _Radius = other._Radius;
      _SweepAngle = other._SweepAngle;
    }

    /// <summary>
    /// Construction from the properties directly.
    /// </summary>
    /// <param name="center">Center of the circle.</param>
    /// <param name="rotation">Rotation of the XY-plane to its normal.</param>
    /// <param name="radius">Radius of the circle.</param>
    /// <param name="sweep">Sweep angle in CCW direction.</param>
    public CmArc3d(Point3D center, Quaternion rotation, double radius, double sweep) {
      _Center = center; // normal is Z-axis rotated by rotation
      _Rotation = new Quaternion(rotation);
      _Radius = radius;
      _SweepAngle = sweep;
    }

    /// <summary>
    /// Create a curve that passes through 3 points.
    /// </summary>
    /// <param name="p1">Start point.</param>
    /// <param name="p2">End point.</param>
    /// <param name="p3">Point on curve in middle.</param>
    /// <param name="isCircle">True if curve should be interpreted as a circle if 3 points are in parametric order.</param>
    public CmArc3d(Point3D p1, Point3D p2, Point3D p3, bool isCircle) {
      Point3D center;
      Vector3D normal;
      double radius, sweep;
      // Throws ArgumentException when the three points are collinear within tolerance.
      ComputeCenterNormal(p1, p2, p3, out center, out normal, out radius, out sweep);
      if (isCircle) {
        // For a full circle the start direction does not depend on p1; it is any vector
        // perpendicular to the normal.
        Vector3D tmpXVector = normal.PerpendicularVectorAligned();
        Vector3D tmpYVector = normal;
        // Normal crossed with X gives the in-plane Y, so the basis is right-handed with Z along
        // the normal.
        Vector3D tmpZVector = tmpYVector.Cross(tmpXVector);

        Vector3D x = tmpXVector;
        Vector3D y = tmpZVector.UnitVector();
        Vector3D z = tmpYVector;

        // The matrix holds the axes as rows; transposing it puts them in the columns, giving the
        // local-to-global rotation.
        Quaternion q = new Quaternion(new Matrix3x3(x, y, z).Transpose());

        _Center = center;
        _Rotation = new Quaternion(q);
        _Radius = radius;
        _SweepAngle = 2 * Math.PI;
      } else {
        // For an open arc the local X axis points from the center to p1, so parameter 0 lands on
        // the start point.
        Vector3D tmpZVector = p1 - center;
        Vector3D tmpXVector = tmpZVector.UnitVector();
        Vector3D tmpYVector = normal;
        tmpZVector = tmpYVector.Cross(tmpXVector);
        Vector3D tmpWVector = tmpZVector.UnitVector();

        Vector3D x = tmpXVector;
        Vector3D y = tmpWVector;
        Vector3D z = tmpYVector;

        Quaternion q = new Quaternion(new Matrix3x3(x, y, z).Transpose());

        _Center = center;
        _Rotation = new Quaternion(q);
        _Radius = radius;
        _SweepAngle = sweep;
      }
    }

    /// <summary>
    /// Create a curve that passes through 3 points.
    /// </summary>
    /// <param name="p1">Start point</param>
    /// <param name="p2">End point</param>
    /// <param name="p3">Point on Arc in middle</param>
    public CmArc3d(Point3D p1, Point3D p2, Point3D p3) {
      Point3D center;
      Vector3D normal;
      double radius, sweep;
      ComputeCenterNormal(p1, p2, p3, out center, out normal, out radius, out sweep);
      Vector3D tmpZVector = p1 - center;
      Vector3D tmpXVector = tmpZVector.UnitVector();
      Vector3D tmpYVector = normal;
      tmpZVector = tmpYVector.Cross(tmpXVector);
      Vector3D tmpWVector = tmpZVector.UnitVector();

      Vector3D x = tmpXVector;
      Vector3D y = tmpWVector;
      Vector3D z = tmpYVector;

      Quaternion q = new Quaternion(new Matrix3x3(x, y, z).Transpose());

      _Center = center;
      _Rotation = new Quaternion(q);
      _Radius = radius;
      _SweepAngle = sweep;
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Center of the circle.
    /// </summary>
    public Point3D Center { get { return _Center; } }

    /// <summary>
    /// Direction of the Z-axis being the normal to the circle,
    /// and the X-axis is pointing to start.
    /// </summary>
    public Quaternion Rotation { get { return _Rotation; } }

    /// <summary>
    /// Radius of the circle.
    /// </summary>
    public double Radius { get { return _Radius; } }

    /// <summary>
    /// Sweep angle in ccw direction, i.e. total angles swept away from start, measured 
    /// in ccw direction towards the end (XisNormalized* direction). If it is equal to a multiple 
    /// of two PI, the arc curve is interpreted as a circle and XisNormalized* is equal to start.
    /// </summary>
    public double SweepAngle { get { return _SweepAngle; } }

    /// <summary>
    /// X axis direction in global coordinates
    /// </summary>
    public Vector3D XAxis { get { return _Rotation * (Vector3D)Vector3D.XAxis; } }

    /// <summary>
    /// Y axis direction in global coordinates
    /// </summary>
    public Vector3D YAxis { get { return _Rotation * (Vector3D)Vector3D.YAxis; } }

    /// <summary>
    /// Normal to the arc in global coordinates
    /// </summary>
    public Vector3D Normal { get { return _Rotation * (Vector3D)Vector3D.ZAxis; } }

    /// <summary>
    /// Only a single full turn counts as closed; a sweep of 4 PI is not treated as closed here.
    /// </summary>
    public override bool IsClosed {
      get { return Math.Abs(_SweepAngle - 2 * Math.PI) < Tolerances.Angle; }
    }

    public override void TransformBy(CmTransform transform) {
      // The transform is composed with the arc's own placement, then the result is split back into
      // center and rotation; the radius is scaled separately because the rotation carries no
      // scale.
      CmTransform tf = transform * new CmTransform((Vector3D)_Center) * new CmTransform(_Rotation);
      _Center = (Point3D)tf.Translation;
      _Rotation = tf.Rotation;
      // _SweepAngle is readonly, so a transform that mirrors the arc cannot reverse its sweep
      // direction.
      _Radius *= transform.Scale;
      _BoundingBox = null;
    }

    /// <summary>
    /// Get position on curve at parameter value u
    /// </summary>
    /// <param name="u">Value between 0 and 1 that defines the position on the curve.</param>
    /// <returns>The position on the curve.</returns>
    public override Point3D PointAt(double u) {
      // At u = 0 the start point is the center plus radius times the local X axis, so no plane
      // needs to be built.
      if (u == 0.0) // for performance reasons:
        return _Center + _Radius * (_Rotation * Vector3D.XAxis);
      CmPlaneWBasis plane = new CmPlaneWBasis(_Center, _Rotation * Vector3D.ZAxis, _Rotation * Vector3D.XAxis);
      double angle = u * _SweepAngle;
      Point2D p = new Point2D(_Radius * Math.Cos(angle), _Radius * Math.Sin(angle));
      return plane.Point3d(p);
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Compute center, normal, radius and sweep angle of the arc through 3 points.
    /// </summary>
    /// <param name="p1">Start point.</param>
    /// <param name="p2">Second point.</param>
    /// <param name="p3">Third point.</param>
    /// <param name="center">Center of the circle.</param>
    /// <param name="normal">Unit normal of the plane of the points.</param>
    /// <param name="radius">Radius of the circle.</param>
    /// <param name="sweep">Sweep angle in CCW direction.</param>
    private static void ComputeCenterNormal(Point3D p1, Point3D p2, Point3D p3, out Point3D center, out Vector3D normal, out double radius, out double sweep) {
      // This cross product is zero exactly when the points are collinear, which the next check
      // relies on.
      normal = (p3 - p1).Cross(p2 - p3);
      if (normal.LengthSquared < Tolerances.LengthSquared)
        throw new ArgumentException("Exception construct arc: 3 Points are co-linear.");
      normal = normal.UnitVector();
      // The points are projected into a plane through p1, so p1 becomes the 2D origin and the
      // circumcenter formula below needs only q2 and q3.
      CmPlane plane = new CmPlane(p1, normal);
      Point2D q2 = plane.Project(p2);
      Point2D q3 = plane.Project(p3);
      double halfSqr2 = (q2.X * q2.X + q2.Y * q2.Y) / 2.0;
      double halfSqr3 = (q3.X * q3.X + q3.Y * q3.Y) / 2.0;
      // det is twice the signed area of the triangle (origin, q2, q3) and cannot be zero because
      // collinear points were rejected above.
      double det = q2.X * q3.Y - q3.X * q2.Y;
      double cx = q3.Y * halfSqr2 - q2.Y * halfSqr3;
      double cy = q2.X * halfSqr3 - q3.X * halfSqr2;
      // This is the circumcenter with p1 at the origin; for example q2=(2,0) and q3=(0,2) give
      // det=4, cx=4/4=1, cy=4/4=1, so the center is (1,1) and the radius is sqrt 2.
      Point2D center2d = new Point2D(cx / det, cy / det);
      radius = ((Vector2D)center2d).Length;
      // The angle between the vectors from the center to p1 and to q2 is taken as the sweep. Acos
      // gives only 0 to PI, so the sign test below extends it to the full range.
      sweep = Math.Acos(Math.Max(-1.0, Math.Min(1.0, (center2d - q2).Dot((Vector2D)center2d) / radius / radius)));
      // When q2 lies on the clockwise side of the center direction, the sweep is the reflex angle.
      if (center2d.Y * q2.X - center2d.X * q2.Y < 0.0)
        sweep = 2 * Math.PI - sweep;
      center = plane.Point3d(center2d);
    }

    /// <summary>
    /// Evaluate curve at parameter value.
    /// </summary>
    /// <param name="param">Parameter to evaluate curve at.</param>
    /// <returns>Point on curve at parameter value.</returns>
    protected override Point3D EvalPoint(double param) {
      double u = Radius * Math.Cos(param);
      double v = Radius * Math.Sin(param);
      Point3D p = this.Center + (u * this.XAxis) + (v * this.YAxis);
      return p;
    }

    /// <summary>
    /// Get start point of curve.
    /// </summary>
    /// <returns>Start point of curve.</returns>
    public override Point3D GetStartPoint() {
      return EvalPoint(0);
    }

    /// <summary>
    /// Get end point of curve.
    /// </summary>
    /// <returns>End point of curve.</returns>
    public override Point3D GetEndPoint() {
      return EvalPoint(_SweepAngle);
    }

    /// <summary>
    /// Get tight bounding box of curve.
    /// </summary>
    /// <param name="pBbox">Bounding box.</param>
    /// <returns>True if successful.</returns>
    public override bool GetBoundingBox(out CmBbox3d pBbox) {
      // The cached box is copied so callers cannot change the cache; TransformBy clears the
      // cache.
      if (_BoundingBox != null) {
        pBbox = new CmBbox3d(_BoundingBox);
        return true;
      }
      pBbox = new CmBbox3d();
      Vector3D xAxis = XAxis;
      Vector3D yAxis = YAxis;
      Vector3D center = (Vector3D)Center;
      Vector3D a = new Vector3D();
      for (int i = 0; i < 3; ++i)
        a[i] = Radius * Math.Sqrt(xAxis[i] * xAxis[i] + yAxis[i] * yAxis[i]);
      if (IsClosed) {
        // A closed circle reaches its full extent on every axis, so the box is the center plus or
        // minus a.
        pBbox.Set(new[] { (Point3D)(center - a), (Point3D)(center + a) });
      } else {
        pBbox.Add(GetStartPoint());
        pBbox.Add(GetEndPoint());
        Point3D mincorner = pBbox.MinCorner;
        Point3D maxcorner = pBbox.MaxCorner;
        // The six candidate points are the circle's extreme points along plus and minus each
        // global axis. Each one is added only if its angle falls within the sweep.
        Vector3D[] dirs = new Vector3D[6];
        for (int i = 0; i < 3; ++i) {
          Vector3D dir = new Vector3D(0.0);
          dir[i] = a[i];
          dirs[i] = -dir;
          dirs[i + 3] = dir;
        }
        for (int i = 0; i < 6; ++i) {
          // An axis with zero extent has no extreme point and is skipped.
          if (dirs[i] != Vector3D.ZeroVector) {
            Vector3D dir = dirs[i];
            double angl = Math.Atan2(yAxis.Dot(dir), xAxis.Dot(dir));
            if (CmGeomUtils.AngleInRange(angl, 0.0, _SweepAngle, 100)) {
              Point3D c = (Point3D)(center + dirs[i]);
              for (int j = 0; j < 3; ++j) {
                if (dir[j] == 0.0) {
                }
                else if (dir[j] < 0) {
                  if (c[j] < mincorner[j])
                    mincorner[j] = c[j];
                }
                else if (dir[j] > 0.0) {
                  if (c[j] > maxcorner[j])
                    maxcorner[j] = c[j];
                }
              }
            }
          }
        }
        pBbox.Set(mincorner, maxcorner);
      }
      _BoundingBox = new CmBbox3d(pBbox);
      return true;
    }

    /// <summary>
    /// Get distance of point to curve.
    /// </summary>
    /// <param name="rPoint">Point to measure distance to.</param>
    /// <param name="rDistance">Distance to curve.</param>
    /// <param name="distSqrCutoff">Altready found minimum distance squared.
    /// Used for faster searching if given.</param>
    /// <returns>True if successful.</returns>
    public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff) {
      Vector3D vecToPoint = rPoint - this.Center;
      // A point at the center is exactly one radius from every point of the circle.
      if (vecToPoint.LengthSquared == 0.0) {
        rDistance = Radius;
        return true;
      }
      //project to plane of the arc
      double normalzedTox = XAxis.Dot(vecToPoint);
      double normalizedToy = YAxis.Dot(vecToPoint);
      //project to arc coordinate system
      if (normalzedTox == 0.0 && normalizedToy == 0.0
          || CmGeomUtils.AngleInRange(Math.Atan2(normalizedToy, normalzedTox), 0.0, this._SweepAngle)) {
        //between start end
        Vector3D projectedPoint = XAxis * normalzedTox
                                  + YAxis * normalizedToy;
        // A point on the normal line through the center is equidistant from the whole circle, so
        // the distance follows from Pythagoras.
        if (projectedPoint.LengthSquared == 0.0) {
          rDistance = Math.Sqrt(vecToPoint.LengthSquared + Radius * Radius);
          return true;
        }
        projectedPoint = projectedPoint.UnitVector();
        projectedPoint *= Radius;
        vecToPoint -= projectedPoint;
        double distSqr = vecToPoint.LengthSquared;
        // Results beyond the cutoff are clamped to the square root of the cutoff instead of being
        // computed exactly.
        rDistance = distSqr < distSqrCutoff ? Math.Sqrt(distSqr) : Math.Sqrt(distSqrCutoff);
        return true;
      }
      // Outside the swept angle, the nearest point of the arc is one of its two end points.
      Vector3D endToPoint = rPoint - GetEndPoint();
      Vector3D startToPoint = rPoint - GetStartPoint();
      double distSqrT = Math.Min(endToPoint.LengthSquared, startToPoint.LengthSquared);
      rDistance = distSqrT < distSqrCutoff ? Math.Sqrt(distSqrT) : Math.Sqrt(distSqrCutoff);
      return true;
    }

    #endregion

    #region Data

    private Point3D _Center;
    private Quaternion _Rotation;
    private double _Radius;
    private readonly double _SweepAngle;

    #endregion
  }
}
