using System;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    public abstract class CmCurve3d : CmGeometricObj
    {
        /// <summary>
        /// Returns true if the curve is closed.
        /// </summary>
        public abstract bool IsClosed
        {
            get;
        }

        /// <summary>
        /// Returns a point on the curve at a given relative position from 0 to 1.
        /// </summary>
        public abstract Point3D PointAt(double u);

        /// <summary>
        /// Evaluates the point on the curve specified by given parameter.
        /// </summary>
        protected abstract Point3D EvalPoint(double param);

        /// <summary>
        /// Returns the start point of the curve.
        /// </summary>
        public abstract Point3D GetStartPoint();

        /// <summary>
        /// Returns the end point of the curve.
        /// </summary>
        public abstract Point3D GetEndPoint();

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected CmCurve3d() {}

        /// <summary>
        /// Copy constructor.
        /// </summary>
        protected CmCurve3d(CmCurve3d other)
            : base(other) {}
    }

    /// <summary>
    /// Class to represent cylinder.
    /// Origin stands for the center of the bottom of the cylinder.
    /// </summary>
    public class CmCylinder : CmCappableSurface
    {
        #region Fields
        private double _Radius;
        private double _Height;
        #endregion

        #region Public Properties
        /// <summary>
        /// Radius of cylinder.
        /// </summary>
        public double Radius { get {return _Radius; } }
        /// <summary>
        /// Height of cylinder.
        /// </summary>
        public double Height { get {return _Height; } }
        /// <summary>
        /// Bottom point (also the origin) of the cylinder.
        /// </summary>
        public Point3D Bottom { get { return Origin; } }
        /// <summary>
        ///  Top point of the cylinder.
        /// </summary>
        public Point3D Top { get { return Origin + Height * ZAxis; } }
        #endregion

        #region Constructor/Deconstructor
        /// <summary>
        ///  Copy Constructor
        /// </summary>
        public CmCylinder(CmCylinder other) : base(other)
        {
            _Radius = other._Radius;
            _Height = other._Height;
        }
        public CmCylinder(Point3D bottom, Point3D top, double radius)
        {
            _Radius = radius;
            _Height = (top - bottom).Length;
            // A zero-length axis has no direction. The height becomes 1e-05 so the cylinder keeps
            // a non-zero extent, and the rotation is left at the default quaternion.
            if (_Height == 0)
            {
                _Height = 1e-05;
                Origin = bottom;
                Rotation = new Quaternion();
            }
            else
            {
                Vector3D zAxis = (top - bottom).UnitVector();
                // Choose a perpendicular vector aligning with the axes of the world co-ordinate system. 
                Vector3D xAxis = zAxis.PerpendicularVectorAligned();
                Vector3D yAxis = zAxis.Cross(xAxis);

                Origin = bottom;
                // The frame vectors are transposed before conversion. Every constructor in this
                // file builds its rotation the same way.
                Rotation = new Quaternion(new Matrix3x3(xAxis, yAxis, zAxis).Transpose());
            }
        }
        public CmCylinder(double radius,
            double height,
            Point3D rOrigin,
            Vector3D rAxis,
            CapType capFlag)
        {
            _Radius = radius;
            _Height = height;
            // Both caps get the same flag.
            Cap0 = Cap1 = capFlag;
            Origin = rOrigin;
            Vector3D unitZDir = rAxis.UnitVector();
            // Despite its name, this is a direction perpendicular to the axis and becomes the
            // local X axis. The following cross product gives local Y.
            Vector3D ptFarthest = unitZDir.PerpendicularVectorAligned();
            Vector3D unitXDir = unitZDir.Cross(ptFarthest);

            Rotation = new Quaternion(new Matrix3x3(ptFarthest, unitXDir, unitZDir).Transpose());
        }
        #endregion

        #region Overrides of CmGeometricObj
        /// <summary>
        /// Transforms the object and scales its radius and height.
        /// </summary>
        public override void TransformBy(Core.CmTransform transform)
        {
            base.TransformBy(transform);
            // Only the uniform scale factor is applied to the radius and height. The base call
            // moves the origin and rotation.
            double scale = transform.Scale;
            //Scale radius and height
            _Height *= scale;
            _Radius *= scale;
        }
        #endregion

        #region Overrides of CmShape
        public override bool SupportClipping()
        {
            return true;
        }

        public override Core.ICmClipping GetClipping()
        {
            // The clipping volume is a cone of constant radius, limited to the cylinder's extent
            // by the near and far ends set below.
            Core.CmPickCone cone = new Core.CmPickCone(Origin, ZAxis, Radius, false);
            cone.SetNearEnd(Origin);
            cone.SetFarEnd(Origin + Height * ZAxis);
            return cone;
        }
        #endregion

        #region Overrides of CmCappableSurface
        /// <summary>
        ///  Get the radius of the cap at the given index.
        /// </summary>
        protected override double GetCapRadius(int capInd)
        {
            return Radius;
        }
        /// <summary>
        /// Returns the plane of a given cap. Returns false if no plane is defined
        /// for the given cap index.
        /// </summary>
        protected override bool GetCapPlane(int capInd, out Core.CmPlaneWBasis rPlane)
        {
            // Cap 0 lies at the bottom with an outward normal of -Z. Cap 1 lies at the top with
            // +Z. Any other index has no plane.
            Point3D pt = Origin;
            Vector3D normal = ZAxis;
            Vector3D xAxis = XAxis;
            if (capInd == 0)
                normal = -normal;
            else if (capInd == 1)
                pt = pt + Height * normal;
            else
            {
                rPlane = null;
                return false;
            }
            rPlane = new Core.CmPlaneWBasis();
            rPlane.Set(pt, normal);
            rPlane.SetFirstOrt(xAxis);
            return true;
        }
        #endregion

        #region Overrides of CmGeometricObj
        /// <summary>
        /// Returns a rectangular box covering the object.
        /// </summary>
        public override bool GetRangeBox(out CmRectangularBox range)
        {
            Vector3D extents = new Vector3D(2 * Radius, 2 * Radius, Height);
            // The box centre is halfway up the axis, and the box is oriented with the cylinder's
            // own rotation, so it fits tightly in local coordinates.
            range = new CmRectangularBox(Origin + 0.5 * Height * ZAxis, Rotation, extents);
            return true;
        }
        /// <summary>
        /// Returns the axis aligned bounding box.
        /// </summary>
        public override bool GetBoundingBox(out Core.CmBbox3d rBbox)
        {
            // The box is cached after the first call. The caller gets a copy, so changes made by
            // the caller cannot alter the cache.
            if (_BoundingBox != null)
            {
                rBbox = new Core.CmBbox3d(_BoundingBox);
                return true;
            }
            Point3D rOrigin = Origin;
            Vector3D xvc = XAxis, yvc = YAxis, zvc = ZAxis;
            Point3D[] corners = new Point3D[4];
            for (int i = 0; i < 3; ++i)
            {
                // A circle of radius R spanned by the X and Y axes reaches R*sqrt(x_i^2+y_i^2)
                // along world axis i. Example: an upright cylinder gives R, R, 0.
                double suum = Radius * Math.Sqrt(xvc[i] * xvc[i] + yvc[i] * yvc[i]);
                corners[0][i] = rOrigin[i] - suum;
                corners[1][i] = rOrigin[i] + suum;
            }
            Vector3D newZVc = Height * zvc;
            // Corners 0 and 1 bound the bottom circle. Shifting them by the axis vector bounds the
            // top circle.
            corners[2] = corners[0] + newZVc;
            corners[3] = corners[1] + newZVc;
            rBbox = new Core.CmBbox3d(4, corners);
            Core.CmBbox3d pBox3d;
            // Caps can stick out beyond the tube, for example when they are not flat, so their box
            // is merged in.
            if (GetBoundingBoxOfCaps(out pBox3d))
                rBbox.Add(pBox3d);
            _BoundingBox = new Core.CmBbox3d(rBbox);
            return true;
        }
        /// <summary>
        /// Returns the signed distance from a point to the surface of the object.
        /// </summary>
        public override bool GetSignedDistanceToSurface(ref Point3D point, out double rDistance, double distSqrCutoff)
        {
            // Start rDistance at the larger of the cutoff and 1. The cap branch compares against
            // this value, so a cap distance counts only if it is nearer than it.
            rDistance = distSqrCutoff > 1 ? distSqrCutoff : 1;
            Vector3D pointVec = point - Origin;
            // Despite the name, this is the axial coordinate of the point: how far it lies along
            // ZAxis from the bottom, not a cosine.
            double cosTheta = pointVec.Dot(ZAxis);
            // Only a point between the two cap planes can have its nearest surface point on the
            // side wall.
            if (cosTheta <= Height && cosTheta >= 0)
            {
                Vector3D axisPoint = pointVec - ZAxis * cosTheta;
                // This is the radial distance minus the radius. It is positive outside the wall
                // and negative inside. Example: radius 2, point 3 from the axis gives 1.
                rDistance = axisPoint.Length - Radius;
                // return true when the distance from the point to the cylinder surface or
                // the top/bottom caps of the cylinder is less than or equal to the distance
                // from the point to the bottom cap.
                // returning true means that the result into 'rDistance' parameter is valid
                // and no need to calculate sedistance from the point to the caps. otherwise,
                // the distance to one of caps should be calculated.
                if (rDistance >= 0)
                    return true;
                // Inside the tube, the side wall is nearest only if its depth is less than the gap
                // to the nearer cap plane. Example: height 10, axial position 1, depth 1.5 falls
                // through to cap 0.
                if (-rDistance < Math.Min(Height - cosTheta, cosTheta))
                    return true;
            }
            // The nearer cap is chosen by which half of the height the axial position lies in.
            // Points below the bottom pick cap 0 and points above the top pick cap 1.
            int capInd = (cosTheta <= Height * .5) ? 0 : 1;
            // Reset the bound, because the side-wall branch may have overwritten rDistance with a
            // negative value.
            rDistance = distSqrCutoff > 1 ? distSqrCutoff : 1;
            double distToFurtherCap;
            if (GetSignedDistanceToCap(capInd, ref point, out distToFurtherCap, distSqrCutoff)
                && Math.Abs(distToFurtherCap) < Math.Abs(rDistance))
            {
                rDistance = distToFurtherCap;
                return true;
            }
            // The cap result is returned even when it was not accepted, but the false return marks
            // it as not beating the bound.
            rDistance = distToFurtherCap;
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Class to represent elbow. Origin stands for the center of the torus 
    /// which the elbow around.
    /// </summary>
    public class CmElbow : CmCappableSurface
    {
        #region Fields
        private double _MinorRadius;
        private double _MajorRadius;
        private readonly double _SweepAngle;
        private readonly int _MiterCount;
        #endregion

        #region Property Methods
        /// <summary>
        /// Gets the radius of the minor disc of the elbow.
        /// </summary>
        public double MinorRadius { get { return _MinorRadius; } }
        /// <summary>
        /// Gets the major radius of the elbow.
        /// </summary>
        public double MajorRadius { get { return _MajorRadius; } }
        /// <summary>
        /// Gets the angle net of the sweep.
        /// </summary>
        public double SweepAngle { get { return _SweepAngle; } }
        /// <summary>
        /// Get the count of miters generated from elbow to bend pipe.
        /// </summary>
        public int MiterCount
        {
            get
            {
                return _MiterCount;
            }
        }
        /// <summary>
        /// Reference X axis when angle is 0.
        /// </summary>
        public Vector3D RefXAxis { get { return XAxis; } }
        /// <summary>
        /// Reference Y axis when angle is pi/2.
        /// </summary>
        public Vector3D RefYAxis { get { return YAxis; } }
        /// <summary>
        /// Gets whether or not it is a closed elbow.
        /// </summary>
        protected bool IsClosed
        {
            get
            {
                // The elbow is treated as a full torus when the sweep is within GeomParamTol of
                // 2*pi.
                return Math.Abs(_SweepAngle - Math.PI * 2) < GeomParamTol;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Copy Constructor
        /// </summary>
        public CmElbow(CmElbow other) : base(other)
        {
            _MinorRadius = other._MinorRadius;
            _MajorRadius = other._MajorRadius;
            _SweepAngle = other._SweepAngle;
            _MiterCount = other._MiterCount;
        }
        /// <summary>
        /// Elbow is a part of torus with minor radius t, and major radius R.
        /// While elbow is formed by an arc with radius t and swept by an 
        /// angle along a arc with radius R.
        /// </summary>
        /// <param name="origin">Origin of the elbow.</param>
        /// <param name="rotation">Quaterion showing the orientation of the elbow.</param>
        /// <param name="minorRadius">Minor radius.</param>
        /// <param name="majorRadius">Major radius.</param>
        /// <param name="endAngle">The angle of the sweep.</param>
        /// <param name="miterCount">Count of miters.</param>
        public CmElbow(Point3D origin, Quaternion rotation, double minorRadius, double majorRadius, double endAngle, int miterCount)
            : base(origin, rotation)
        {
            _MinorRadius = minorRadius;
            _MajorRadius = majorRadius;
            _SweepAngle = endAngle;
            _MiterCount = miterCount;
        }
        /// <summary>
        /// Generate an elbow with start point and end point, normal. Current elbow is pretty much 
        /// a primitive, not a general cyclone shape as it only provides some minimal required operations 
        /// in cyclone shape, such as range data, clipping, etc.
        /// </summary>
        /// <param name="start">Start point of elbow.</param>
        /// <param name="end">End point of elbow.</param>
        /// <param name="normal">Normal of plane of the elbow.</param>
        /// <param name="minorRadius">Minor radius of the elbow.</param>
        /// <param name="bendRatio">Ratio between the major radius and minor radius.</param>
        public CmElbow(Point3D start, Point3D end, Vector3D normal, double minorRadius, double bendRatio)
        {
            _MinorRadius = minorRadius;
            _MajorRadius = minorRadius * bendRatio;
            // Get the vector from end to start.
            Vector3D vStartEnd = end - start;
            // This is the distance from the chord midpoint to the torus centre: sqrt(R^2 -
            // (c/2)^2). Example: R=2, chord 2 gives sqrt(3). A chord longer than 2R makes the root
            // negative.
            double a = Math.Sqrt(_MajorRadius * _MajorRadius - vStartEnd.LengthSquared / 4.0);
            Vector3D normalUnit = normal.UnitVector();
            Vector3D normalxStartEnd = normalUnit.Cross(vStartEnd);
            Vector3D normalxStartEndUnit = normalxStartEnd.UnitVector();
            // The centre is offset from the chord midpoint along normal x chord, so it lies in the
            // elbow plane.
            Point3D center = (start + end) / 2.0 + a * normalxStartEndUnit;
            // Get start x axis. 
            normalxStartEnd = start - center;
            Vector3D xAxis0 = normalxStartEnd.UnitVector();
            Vector3D y = normalUnit.Cross(xAxis0);
            Origin = center;
            // Local X points from the centre to the start, so a sweep angle of 0 is the start
            // point.
            Rotation = new Quaternion(new Matrix3x3(xAxis0, y, normalUnit).Transpose());
            normalxStartEnd = end - center;
            Vector3D xAxis1 = normalxStartEnd.UnitVector();
            Vector3D vCenterStart = start - center;
            // Despite its name, this holds the angle between the start and end radii, from 0 to
            // pi, not a cosine.
            double cosTheta = Math.Acos(Math.Max(-1.0, Math.Min(1.0, xAxis1.Dot(vCenterStart.UnitVector()))));
            normalxStartEnd = start - center;
            normalxStartEnd = normalxStartEnd.Cross(end - start);
            normalxStartEnd = normalxStartEnd.UnitVector();
            // If (start-center) x (end-start) points against the normal, the arc goes the long way
            // around, so the angle is replaced by 2*pi minus it. Example: 90 degrees becomes 270.
            _SweepAngle = normalxStartEnd.Dot(normalUnit) < 0 ? 2 * Math.PI - cosTheta : cosTheta;
            // No need to mitering for the elbow generated from start and end.
            _MiterCount = 0;
        }
        #endregion

        #region Overrides of CmCappableSurface
        //Needs to transform the radius of tube after transformed by matrix.
        public override void TransformBy(Core.CmTransform transform)
        {
            base.TransformBy(transform);
            double scale = transform.Scale;
            //Scale minor Radius and major radius.
            _MinorRadius *= scale;
            _MajorRadius *= scale;
        }
        /// <summary>
        ///  Get the radius of the cap at the given index.
        /// </summary>
        protected override double GetCapRadius(int capInd)
        {
            return _MinorRadius;
        }
        /// <summary>
        /// Returns the plane of a given cap. Returns false if no plane is defined
        /// for the given cap index.
        /// </summary>
        protected override bool GetCapPlane(int capInd, out Core.CmPlaneWBasis rPlane)
        {
            Vector3D xAxis = XAxis, yAxis = YAxis;
            rPlane = null;
            double ang;
            switch (capInd)
            {
                case 0:
                    ang = 0;
                    break;
                case 1:
                    ang = _SweepAngle;
                    break;
                default:
                    return false;
            }
            double cos = Math.Cos(ang);
            double sin = Math.Sin(ang);
            // Calculate the radial direction at the angle 
            Vector3D normal = cos * xAxis + sin * yAxis;  //reference xaxis when angle = ang
            Point3D origin = Origin + normal * _MajorRadius;
            // This is the spine tangent at ang. Example: at ang 0 it equals yAxis.
            Vector3D basis0 = cos * yAxis - sin * xAxis;
            if (capInd == 0)
                basis0 = -basis0;
            rPlane = new Core.CmPlaneWBasis();
            rPlane.Set(origin, basis0);
            rPlane.SetFirstOrt(normal);
            return true;

        }

        #endregion

        #region Overrides of CmGeometricObj
        public override bool GetBoundingBox(out Core.CmBbox3d rBbox)
        {
            if (_BoundingBox != null)
            {
                rBbox = new Core.CmBbox3d(_BoundingBox);
                return true;
            }
            Vector3D xvc = RefXAxis, yvc = RefYAxis;
            Point3D rOrigin = Origin;

            Vector3D spineExtents = new Vector3D(), totalExtents = new Vector3D();
            rBbox = new Core.CmBbox3d();
            for (int i = 0; i < 3; ++i)
            {
                // The spine circle of radius R reaches R*sqrt(x_i^2+y_i^2) along world axis i.
                // Adding the minor radius covers the tube around it.
                spineExtents[i] = _MajorRadius * Math.Sqrt(xvc[i] * xvc[i] + yvc[i] * yvc[i]);
                totalExtents[i] = spineExtents[i] + _MinorRadius;
            }
            if (IsClosed)
            {
                Point3D[] rBox = new Point3D[2];
                // A closed elbow is a whole torus, so its box is symmetric about the origin.
                rBox[0] = rOrigin - totalExtents;
                rBox[1] = rOrigin + totalExtents;
                rBbox.Set(rBox);
            }
            else
            {
                Point3D[] endPt = new Point3D[2];
                GetEndSweepPoints(ref endPt[0], ref endPt[1]);
                Vector3D[] xAx = new Vector3D[2];
                Vector3D[] yAx = new Vector3D[2];
                Vector3D[] zAx = new Vector3D[2];
                // The tangent and radial directions at each end span that end's cross-section
                // circle. Their cross product gives its second in-plane axis.
                GetEndSweepNormalAndRefXs(ref zAx[0], ref zAx[1], ref xAx[0], ref xAx[1]);
                yAx[0] = zAx[0].Cross(xAx[0]);
                yAx[1] = zAx[1].Cross(xAx[1]);
                Vector3D[] axisDirs = new Vector3D[6];
                Vector3D[] axisOffsets = new Vector3D[6];
                Vector3D offset = new Vector3D(0.0);
                for (int i = 0; i < 3; ++i)
                {
                    Vector3D vTmp = new Vector3D(0.0);
                    vTmp[i] = spineExtents[i];
                    offset = new Vector3D(0.0);
                    offset[i] = totalExtents[i];
                    axisDirs[i] = -vTmp;
                    axisDirs[i + 3] = vTmp;
                    axisOffsets[i] = -offset;
                    axisOffsets[i + 3] = offset;
                }
                double sweepStart, sweepEnd;
                GetSweepAngles(out sweepStart, out sweepEnd);
                rBbox.Set(endPt);
                Point3D rMinPt = rBbox.MinCorner, rMaxPt = rBbox.MaxCorner;
                for (int i = 0; i < 2; ++i)
                {
                    Point3D endSweepPt = endPt[i];
                    Vector3D refXAxis = xAx[i], refYAxis = yAx[i];
                    for (int j = 0; j < 3; ++j)
                    {
                        // Each end's cross-section circle of radius r widens the box by
                        // r*sqrt(a_j^2+b_j^2) per axis around the end point.
                        double spread = _MinorRadius * Math.Sqrt(refXAxis[j] * refXAxis[j] + refYAxis[j] * refYAxis[j]);
                        double minPtXYZ = endSweepPt[j] - spread;
                        double maxPtXYZ = endSweepPt[j] + spread;
                        if (minPtXYZ < rMinPt[j]) rMinPt[j] = minPtXYZ;
                        if (maxPtXYZ > rMaxPt[j]) rMaxPt[j] = maxPtXYZ;
                    }
                }

                // Inside the sweep, the spine reaches its extreme along a world axis only if the
                // angle of that axis direction, measured in the elbow plane, lies within the
                // sweep. Only then is the box pushed out to origin ± totalExtents.
                for (int i = 0; i < 6; ++i)
                {
                    // A zero direction means the spine plane is perpendicular to this axis, and no
                    // angle can be taken from it.
                    if (axisDirs[i] != Vector3D.ZeroVector)
                    {
                        Vector3D tmpVec = axisDirs[i];
                        double ang2PI = Math.Atan2(yvc.Dot(tmpVec), xvc.Dot(tmpVec));
                        if (CmGeomUtils.AngleInRange(ang2PI, sweepStart, sweepEnd, 100))
                        {
                            Point3D pt = rOrigin + axisOffsets[i];
                            Vector3D dta = axisOffsets[i];
                            for (int j = 0; j < 3; ++j)
                            {
                                // Only coordinates with a non-zero signed offset extend the box,
                                // and only in the direction of their sign.
                                if (dta[j] == 0) continue;
                                if (dta[j] < 0) { if (pt[j] < rMinPt[j]) rMinPt[j] = pt[j]; }
                                else { if (pt[j] > rMaxPt[j]) rMaxPt[j] = pt[j]; }
                            }
                        }
                    }
                }
                rBbox.Set(rMinPt, rMaxPt);
            }
            _BoundingBox = new Core.CmBbox3d(rBbox);
            return true;
        }

        /// <summary>
        /// Gets the signed distance from given point and object.
        /// </summary>
        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            double startSweepAngle, endSweepAngle;
            GetSweepAngles(out startSweepAngle, out endSweepAngle);
            Vector3D vec = rPoint - Origin;
            Vector3D v = RefXAxis;
            double x = v.Dot(vec);
            v = RefYAxis;
            double y = v.Dot(vec);
            double ang = Math.Atan2(y, x);
            rDistance = distSqrCutoff > 1 ? distSqrCutoff : 1;
            // A point whose angle around the centre lies within the sweep is measured against the
            // torus. Otherwise the nearer of the two caps is used.
            if (CmGeomUtils.AngleInRange(ang, startSweepAngle, endSweepAngle))
            {
                return GetSignedDistanceToSurface_Torus(ref rPoint, out rDistance, distSqrCutoff);
            }
            else
            {
                bool rValue = false;
                // Either cap may win. The result is true only if one beats the initial max(cutoff,
                // 1) bound.
                for (int i = 0; i < 2; ++i)
                {
                    double rDist;
                    if (GetSignedDistanceToCap(i, ref rPoint, out rDist, distSqrCutoff)
                        && Math.Abs(rDist) < Math.Abs(rDistance))
                    {
                        rDistance = rDist;
                        rValue = true;
                    }
                }
                return rValue;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Gets the points on the start/end point on the elbow spine.
        /// </summary>
        protected void GetEndSweepPoints(ref Point3D stPnt, ref Point3D enPnt)
        {
            double startAngle, endAngle;
            GetSweepAngles(out startAngle, out endAngle);
            double ang = Math.Cos(startAngle);
            double sinAng = Math.Sin(startAngle);
            Vector3D refXAxis = XAxis, refYAxis = YAxis;
            Point3D origin = Origin;
            for (int i = 0; i < 3; ++i)
            {
                // This is a point on the spine circle: origin + R(cos a * X + sin a * Y).
                stPnt[i] = origin[i] + _MajorRadius * (refXAxis[i] * ang + refYAxis[i] * sinAng);
            }
            ang = Math.Cos(endAngle);
            sinAng = Math.Sin(endAngle);
            for (int i = 0; i < 3; ++i)
            {
                enPnt[i] = origin[i] + _MajorRadius * (refXAxis[i] * ang + refYAxis[i] * sinAng);
            }
        }
        /// <summary>
        /// Gets the normal of the plane tangent at the start/end point with the torus,       
        /// </summary>
        protected void GetEndSweepNormalAndRefXs(ref Vector3D stNor, ref Vector3D enNor, ref Vector3D stX, ref Vector3D enX)
        {
            double startSweepAngle, endSweepAngle;
            GetSweepAngles(out startSweepAngle, out endSweepAngle);
            Vector3D refXAxis = XAxis, refYAxis = YAxis;
            double ang = Math.Cos(startSweepAngle);
            double sinAng = Math.Sin(startSweepAngle);
            stNor = ang * refYAxis - sinAng * refXAxis;
            // At the start the tangent and radial directions are both negated, which gives the
            // opposite sense from the end's pair.
            stNor = -stNor;
            stX = ang * refXAxis + sinAng * refYAxis;
            stX = -stX;
            ang = Math.Cos(endSweepAngle);
            sinAng = Math.Sin(endSweepAngle);
            enNor = ang * refYAxis - sinAng * refXAxis;
            enX = ang * refXAxis + sinAng * refYAxis;
        }
        /// <summary>
        /// Gets the distance from the given point and the torus.
        /// </summary>
        protected bool GetSignedDistanceToSurface_Torus(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            Vector3D v = rPoint - Origin;
            double vecLenth = v.LengthSquared;
            double rc = distSqrCutoff > 1 ? distSqrCutoff : 1;
            double rc2 = rc + _MajorRadius + _MinorRadius;
            // A point farther than bound + R + r from the centre is reported at the bound without
            // computing the exact distance.
            if (vecLenth > rc2 * rc2)
            {
                rDistance = rc;
                return true;
            }
            Vector3D zAxis = ZAxis;
            double d = v.Dot(zAxis);
            Vector3D pvc = v - d * zAxis;
            double dl = pvc.Length - _MajorRadius;
            // The distance to the nearest spine point minus the tube radius. Example: R=5, r=1,
            // point 7 out in the plane gives 1, and a point on the spine gives -1.
            rDistance = Math.Sqrt(dl * dl + d * d) - _MinorRadius;
            return true;
        }
        /// <summary>
        /// Gets the start angle and end angle when the elbow sweeps along the circle with 
        /// radius equal to 'MajorRadius'.
        /// </summary>
        protected void GetSweepAngles(out double startAngle, out double endAngle)
        {
            // The sweep always starts at angle 0, which is the local X axis.
            startAngle = 0.0;
            endAngle = _SweepAngle;
        }
        #endregion
    }

    /// <summary>
    /// Class to represent elliptic arc.
    /// </summary>
    public class CmEllipticArc3d : CmCurve3d
    {
        #region Fields
        private Point3D _Center;
        private Quaternion _Rotation;
        private double _RadiusX;
        private double _RadiusY;
        private readonly double _StartAngle;
        private readonly double _SweepAngle;
        #endregion

        #region Public Properties
        /// <summary>
        /// Center of the ellipse.
        /// </summary>
        public Point3D Center { get { return _Center; } }
        /// <summary>
        /// Orientation of the ellipse.
        /// </summary>
        public Quaternion Rotation { get { return _Rotation; } }
        /// <summary>
        /// Radius along the X axis.
        /// </summary>
        public double RadiusX { get { return _RadiusX; } }
        /// <summary>
        /// Radius along the Y axis.
        /// </summary>
        public double RadiusY { get { return _RadiusY; } }
        /// <summary>
        /// Start angle of the arc.
        /// </summary>
        public double StartAngle { get { return _StartAngle; } }
        /// <summary>
        /// Sweep angle of the arc.
        /// </summary>
        public double SweepAngle { get { return _SweepAngle; } }
        /// <summary>
        /// X axis of the ellipse.
        /// </summary>
        public Vector3D XAxis { get { return _Rotation * Vector3D.XAxis; } }
        /// <summary>
        /// Y axis of the ellipse.
        /// </summary>
        public Vector3D YAxis { get { return _Rotation * Vector3D.YAxis; } }
        /// <summary>
        /// Normal of the plane of the ellipse.
        /// </summary>
        public Vector3D Normal { get { return _Rotation * Vector3D.ZAxis; } }
        #endregion

        #region Constructors
        /// <summary>
        ///  Copy Constructor
        /// </summary>
        public CmEllipticArc3d(CmEllipticArc3d other) : base(other)
        {
            _Center = other._Center;
            _Rotation = new Quaternion(other._Rotation);
            _RadiusX = other._RadiusX;
            _RadiusY = other._RadiusY;
            _StartAngle = other._StartAngle;
            _SweepAngle = other._SweepAngle;
        }
        public CmEllipticArc3d(Point3D center, Quaternion rotation,
            double radiusx, double radiusy, double startAngle, double sweep)
        {
            _Center = center;
            _Rotation = new Quaternion(rotation);
            _RadiusX = radiusx;
            _RadiusY = radiusy;
            _StartAngle = startAngle;
            _SweepAngle = sweep;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true if the curve is closed.
        /// </summary>
        public override bool IsClosed
        {
            get
            {
                // Closed means the sweep is within Tolerances.Angle of a full turn.
                return Math.Abs(_SweepAngle - 2 * Math.PI) < Tolerances.Angle;
            }
        }

        /// <summary>
        /// Returns a point on the curve at a given relative position between (0, 1).
        /// </summary>
        public override Point3D PointAt(double u)
        {
            Core.CmPlaneWBasis ellPlane = new Core.CmPlaneWBasis(_Center, _Rotation * Vector3D.ZAxis, _Rotation * Vector3D.XAxis);
            // u maps linearly to the ellipse parameter. Example: start 0, sweep pi and u 0.5 give
            // pi/2, which is the point (0, RadiusY) in the plane.
            double InParam = StartAngle + u * SweepAngle;
            Point2D ellPose = new Point2D(RadiusX * Math.Cos(InParam), RadiusY * Math.Sin(InParam));
            return ellPlane.Point3d(ellPose);
        }

        /// <summary>
        /// Evaluates the point on the curve specified by given parameter.
        /// </summary>
        protected override Point3D EvalPoint(double param)
        {
            double x = RadiusX * Math.Cos(param), y = RadiusY * Math.Sin(param);
            return Center + x * XAxis + y * YAxis;
        }

        /// <summary>
        /// Returns the start point of the curve.
        /// </summary>
        public override Point3D GetStartPoint()
        {
            return EvalPoint(_StartAngle);
        }

        /// <summary>
        /// Returns the end point of the curve.
        /// </summary>
        public override Point3D GetEndPoint()
        {
            return EvalPoint(_StartAngle + _SweepAngle);
        }
        #endregion

        #region Overrides of CmGeometricObj
        /// <summary>
        /// Transforms the object according to the transformation.
        /// The object is transformed by the given transformation matrix.
        /// </summary>
        public override void TransformBy(Core.CmTransform transform)
        {
            // Compose the given transform with the transform present in the arc => that transform
            // is the totalTransform.
            Core.CmTransform totalTransform =
                transform * new Core.CmTransform((Vector3D)_Center) *
                new Core.CmTransform(_Rotation);

            // The new transform corresponds to the new center and rotation.
            _Center = (Point3D)totalTransform.Translation;
            _Rotation = totalTransform.Rotation;

            // Now lets scale the radius by the scale factor in the given transform.
            double scale = transform.Scale;
            _RadiusX *= scale;
            _RadiusY *= scale;
            _BoundingBox = null;
        }

        /// <summary>
        /// Returns the axis aligned bounding box.
        /// </summary>
        public override bool GetBoundingBox(out Core.CmBbox3d pBbox)
        {
            if (_BoundingBox != null)
            {
                pBbox = new Core.CmBbox3d(_BoundingBox);
                return true;
            }
            Vector3D xvc = XAxis, yvc = YAxis;
            Vector3D center = (Vector3D)Center;
            pBbox = new Core.CmBbox3d();
            Vector3D xyz = new Vector3D();
            for (int i = 0; i < 3; ++i) 
            {
                // An ellipse with semi-axes a and b reaches sqrt(a^2 x_i^2 + b^2 y_i^2) along
                // world axis i.
                xyz[i] = Math.Sqrt(RadiusX * RadiusX * xvc[i] * xvc[i] + RadiusY * RadiusY * yvc[i] * yvc[i]);
            }
            if (IsClosed) //full ellipse or ellipse arc
            {
                Point3D[] rBox = new Point3D[2];
                rBox[0] = (Point3D)(center - xyz);
                rBox[1] = (Point3D)(center + xyz);
                pBbox.Set(rBox);
            }
            else
            {
                // An open arc starts from the box of its end points. Axis extremes are added only
                // where the arc actually passes through them.
                pBbox.Add(GetStartPoint());
                pBbox.Add(GetEndPoint());
                Point3D MinPnt = pBbox.MinCorner, MaxPnt = pBbox.MaxCorner;
                Vector3D[] vector = new Vector3D[6];
                for (int i = 0; i < 3; ++i)
                {
                    Vector3D tmpVc = new Vector3D(0.0);
                    tmpVc[i] = xyz[i];
                    vector[i] = -tmpVc;
                    vector[i + 3] = tmpVc;
                }
                for (int i = 0; i < 6; ++i)
                {
                    if (vector[i] != Vector3D.ZeroVector)
                    {
                        Vector3D tmp = vector[i];
                        // This is the ellipse parameter where the extreme along this axis occurs.
                        // Example: axes aligned with the world and +X gives 0.
                        double ang = Math.Atan2(RadiusY * yvc.Dot(tmp), RadiusX * xvc.Dot(tmp));
                        if (CmGeomUtils.AngleInRange(ang, _StartAngle, _StartAngle + _SweepAngle, 100))
                        {
                            Point3D pt = (Point3D)(center + vector[i]);
                            for (int j = 0; j < 3; ++j)
                            {
                                // Only the signed non-zero coordinate of the direction moves the
                                // matching side of the box.
                                if (tmp[j] == 0) continue;
                                else if (tmp[j] < 0) { if (pt[j] < MinPnt[j]) MinPnt[j] = pt[j]; }
                                else if (tmp[j] > 0) { if (pt[j] > MaxPnt[j]) MaxPnt[j] = pt[j]; }
                            }
                        }
                    }
                }
                pBbox.Set(MinPnt, MaxPnt);
            }
            _BoundingBox = new Core.CmBbox3d(pBbox);
            return true;
        }
        /// <summary>
        /// Returns the signed distance from a point to the surface of the object.
        /// </summary>
        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            double InDist = Math.Min(RadiusX, RadiusY);
            Vector3D vt = rPoint - Center;
            // A point exactly at the centre gets the smaller radius as its distance.
            if (vt.LengthSquared == 0)
                rDistance = InDist;
            else
            {
                // The point's projection is scaled into unit-circle coordinates so the ellipse
                // parameter can be read with Atan2.
                double xx = vt.Dot(XAxis) / RadiusX;
                double yy = vt.Dot(YAxis) / RadiusY;
                double sqrtLen = xx * xx + yy * yy;
                // A point on the normal line through the centre is given sqrt(h^2 + min radius^2)
                // as its distance, where h is its distance from the centre.
                if (sqrtLen == 0)
                    rDistance = Math.Sqrt(vt.LengthSquared + InDist * InDist);
                else if (CmGeomUtils.AngleInRange(Math.Atan2(yy, xx), _StartAngle, _StartAngle + _SweepAngle))
                {
                    sqrtLen = Math.Sqrt(sqrtLen);
                    // Scaling back by the radii over the scaled length puts the projected point
                    // onto the ellipse along the same ray.
                    xx *= RadiusX / sqrtLen;
                    yy *= RadiusY / sqrtLen;
                    Vector3D vchtmp = XAxis * xx + YAxis * yy;
                    Vector3D alttmp = vt - vchtmp;
                    double bririvo = alttmp.LengthSquared;
                    // Here distSqrCutoff is compared with a squared length, so results are capped
                    // at its square root.
                    rDistance = (bririvo < distSqrCutoff) ? Math.Sqrt(bririvo) : Math.Sqrt(distSqrCutoff);
                }
                else
                {
                    // Outside the angular range, the nearer end point stands in for the nearest
                    // point of the arc.
                    Vector3D ep = rPoint - GetEndPoint();
                    Vector3D sp = rPoint - GetStartPoint();
                    double tmpMin = Math.Min(ep.LengthSquared, sp.LengthSquared);
                    rDistance = (tmpMin < distSqrCutoff) ? Math.Sqrt(tmpMin) : Math.Sqrt(distSqrCutoff);
                }
            }
            return true;
        }
        #endregion

    }
}
