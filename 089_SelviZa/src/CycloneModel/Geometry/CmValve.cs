/*
 * Models a valve as two cones meeting at Origin along the valve axis, a stem cylinder along the
 * stem axis and a hand wheel torus on the stem. The constructor derives the local frame and
 * dimensions from a start point, an end point and a stem point. TransformBy scales every length
 * along with the frame. Explode, GetSurface and the cap methods build the pieces from the same
 * frame and fields. GetBoundingBox joins the four surface boxes and caches the result, and
 * GetSignedDistanceToSurface estimates a distance by testing the valve body, then its ends or
 * elliptic caps, then the stem region.
 */
using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    /// <remarks>
    /// Local coordinate system:
    /// Origin: z-center of valve axis
    /// zAxis: valve axis: direction output flow
    /// yAxis: stem axis: direction from valve to stem bottom
    /// xAxis: orthogonal to above
    /// </remarks>
    public class CmValve : CmCappableSurface
    {
        #region Member variables

        /// <summary>
        /// Radius at both open ends of the valve; ValveRadius and GetCapRadius return this same
        /// value.
        /// </summary>
        private double _ConeRadius;
        /// <summary>
        /// Full axial length; Bottom and Top each lie half of it from Origin.
        /// </summary>
        private double _ValveLength;

        private double _StemLength;

        private double _HandWheelRadius;
        /// <summary>
        /// The wheel center sits at StemLength minus this value along the stem axis, so a negative
        /// value puts the wheel beyond the stem end.
        /// </summary>
        private double _HandWheelOffset;

        /// <summary>
        /// Both thicknesses default to one sixth of the hand wheel radius unless the nine-argument
        /// constructor sets them.
        /// </summary>
        private double _StemThickness;
        private double _HandWheelThickness;

        /// <remarks>Values: [0.0, infinity)</remarks>
        public double ConeRadius { get { return _ConeRadius; } } 

        /// <remarks>Values: [0.0, infinity)</remarks>
        public double ValveLength { get { return _ValveLength; } }

        /// <remarks>Values: [0.0, infinity)</remarks>
        public double StemLength { get { return _StemLength; } }

        /// <remarks>Values: [0.0, infinity)</remarks>
        public double HandWheelRadius { get { return _HandWheelRadius; } }
        /// <remarks>Values: (-infinity, infinity)</remarks>
        public double HandWheelOffset { get { return _HandWheelOffset; } }

        /// <remarks>Values: (0.0, infinity)</remarks>
        public double StemThickness { get { return _StemThickness; } set { _StemThickness = value; } }
        /// <remarks>Values: (0.0, infinity)</remarks>
        public double HandWheelThickness { get { return _HandWheelThickness; } set { _HandWheelThickness = value; } }

        #endregion Member variables

        #region Properties

        public Point3D Bottom
        {
            // Placed symmetrically about Origin; because Origin is the stem's foot on the axis,
            // this equals the constructor's start point only when that foot is the midpoint.
            get { return Origin - (ValveLength / 2) * ZAxis; }
        }

        public Point3D Top
        {
            get { return Origin + (ValveLength / 2) * ZAxis; }
        }

        public Point3D StemPoint
        {
            get { return Origin + StemLength * YAxis; }
        }

        public Vector3D ValveAxis
        {
            get { return ZAxis; }
        }

        public Vector3D StemAxis
        {
            get { return YAxis; }
        }

        public double ValveRadius
        {
            get { return _ConeRadius; }
        }

        public double Height
        {
            // ValveLength scaled by the length of ZAxis.
            get { return (Bottom - Top).Length; }
        }

        #endregion Properties

        #region Constructors

        public CmValve(CmValve other)
            : base(other)
        {
            _ConeRadius = other._ConeRadius;
            _ValveLength = other._ValveLength;

            _StemLength = other._StemLength;

            _HandWheelRadius = other._HandWheelRadius;
            _HandWheelOffset = other._HandWheelOffset;

            _StemThickness = other._StemThickness;
            _HandWheelThickness = other._HandWheelThickness;
        }

        /// <summary>
        /// Example: start (0,0,0), end (4,0,0), stem (1,2,0) gives valveAxis (1,0,0), valveW 1,
        /// Origin (1,0,0), stemAxis (0,1,0), xAxis (0,0,-1), length 4, so Bottom is (-1,0,0) and
        /// Top is (3,0,0). The stem point must lie off the start-end line, or stemAxis has no
        /// direction.
        /// </summary>
        public CmValve(Point3D start, Point3D end, Point3D stem, double radius, double stemLength, double handWheelRadius, double handWheelOffset)
        {
            var valveAxis = (end - start).UnitVector();

            var valveW = (stem - start).Dot(valveAxis); // Stem projected to the valve axis
            var valveProj = start + valveW * valveAxis; // Stem center projected to the local Z axis

            var stemAxis = (stem - valveProj).UnitVector(); // Projection Z center -> stem center
            var xAxis = stemAxis.Cross(valveAxis);

            // Makes the local Z, Y and X axes follow valveAxis, stemAxis and xAxis, matching the
            // frame in the class remarks.
            Rotation = new Quaternion(new Matrix3x3(xAxis, stemAxis, valveAxis).Transpose());

            Origin = valveProj;
            _ValveLength = (end - start).Length;
            _ConeRadius = radius;
            _StemLength = stemLength;

            _HandWheelRadius = handWheelRadius;
            _HandWheelOffset = handWheelOffset;

            // Example: handWheelRadius 0.3 gives a thickness of 0.05 for both the wheel and the
            // stem.
            _HandWheelThickness = handWheelRadius / 6.0;
            _StemThickness = handWheelRadius / 6.0;
        }

        /// <summary>
        /// Runs the seven-argument constructor first, then replaces its one-sixth thickness
        /// defaults.
        /// </summary>
        public CmValve(Point3D start, Point3D end, Point3D stem, double radius, double stemLength, double handWheelRadius, double handWheelOffset, double stemThickness, double handWheelThickness)
            : this (start, end, stem, radius, stemLength, handWheelRadius, handWheelOffset)
        {
            _StemThickness = stemThickness;
            _HandWheelThickness = handWheelThickness;
        }

        #endregion Constructors

        #region Methods

        public override void TransformBy(CmTransform transform)
        {
            // The base call moves the frame; every length, including the offset, is then
            // multiplied by the same scale so the parts keep their proportions.
            base.TransformBy(transform);

            double scale = transform.Scale;
            _ConeRadius *= scale;
            _ValveLength *= scale;
            _StemLength *= scale;

            _HandWheelRadius *= scale;
            _HandWheelOffset *= scale;

            _StemThickness *= scale;
            _HandWheelThickness *= scale;
        }

        public override IEnumerable<CmGeometricObj> Explode()
        {
            // Each cone runs from Origin, with radius 0 there, to one end with ConeRadius; the far
            // ends take this valve's Cap0 and Cap1.
            CmCone inCone = new CmCone(this.Origin, this.Origin - 0.5 * ValveLength * ZAxis, 0, ConeRadius);
            inCone.Cap1 = Cap0;
            yield return inCone;

            CmCone outCone = new CmCone(this.Origin, this.Origin + 0.5 * ValveLength * ZAxis, 0, ConeRadius);
            outCone.Cap1 = Cap1;
            yield return outCone;

            // Stem radius is half of StemThickness.
            CmCylinder stem = new CmCylinder(this.Origin, this.Origin + StemLength * YAxis, StemThickness / 2);
            yield return stem;

            // Orients the torus so its own third axis follows YAxis; with StemLength 2 and
            // HandWheelOffset 0.5 the wheel center is 1.5 from Origin along the stem.
            Quaternion q = new Quaternion(new Matrix3x3(ZAxis, XAxis, YAxis).Transpose());
            CmTorus wheel = new CmTorus(this.Origin + (StemLength - HandWheelOffset) * YAxis, q, HandWheelThickness / 2, HandWheelRadius, 0);
            yield return wheel;
        }

        protected override double GetCapRadius(int capInd)
        {
            return ValveRadius;
        }

        /// <summary>
        /// Cap 0 lies at Bottom facing away along -ValveAxis and cap 1 at Top facing +ValveAxis;
        /// any other index yields false and a null plane.
        /// </summary>
        protected override bool GetCapPlane(int capInd, out CmPlaneWBasis rPlane)
        {
            Point3D p;
            Vector3D n;

            if (capInd == 0)
            {
                p = Bottom;
                n = -ValveAxis;
            }
            else if (capInd == 1)
            {
                p = Top;
                n = ValveAxis;
            }
            else
            {
                rPlane = null;
                return false;
            }

            rPlane = new CmPlaneWBasis();
            rPlane.Set(p, n);
            // Gives both caps the same in-plane reference direction, XAxis.
            rPlane.SetFirstOrt(XAxis);

            return true;
        }

        public override bool GetBoundingBox(out CmBbox3d pBbox)
        {
            if (_BoundingBox != null)
            {
                // Returns a copy so callers cannot alter the cached box.
                pBbox = new CmBbox3d(_BoundingBox);
                return true;
            }

            // Joins the boxes of the four surfaces from GetSurface; if any one fails, the result
            // is null and nothing is cached.
            int cnt = SurfaceCount();
            pBbox = new CmBbox3d();
            for (int i = 0; i < cnt; i++)
            {
                CmSurface surf = GetSurface(i);
                CmBbox3d bbox;
                if (!surf.GetBoundingBox(out bbox))
                {
                    pBbox = null;
                    return false;
                }
                pBbox.Add(bbox);
            }

            _BoundingBox = new CmBbox3d(pBbox);
            return true;
        }

        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            //Init out param
            rDistance = (distSqrCutoff > 1.0 ? distSqrCutoff : 1.0);

            // Valve: inner cone, outer cone or center tube
            Vector3D v = rPoint - (Origin - ZAxis * 0.5 * Height);
            // zcoeff is the position along the axis measured from the bottom end, so 0 to Height
            // spans the valve.
            double zcoeff = v.Dot(ZAxis);
            Vector3D perpComponent = v - ZAxis * zcoeff;

            // Check inner cone
            if (zcoeff <= Height && zcoeff >= 0.0)
            {
                // Measures radially against a cylinder of ValveRadius; a negative result is
                // accepted right away only when it is deeper than the distance to either end
                // plane.
                rDistance = perpComponent.Length - ValveRadius;
                if (rDistance < 0.0 && -rDistance < Math.Min(Height - zcoeff, zcoeff))
                    return true;
            }

            // Nope: try outer cone or end caps

            double partDistance = (distSqrCutoff > 1.0 ? distSqrCutoff : 1.0);

            double midHeightZ = Height * 0.5;
            // Lower half without an elliptic cap: outside the radius the distance goes to the
            // bottom rim circle; inside it is -zcoeff, e.g. zcoeff -0.2 gives 0.2 and zcoeff 0.3
            // gives -0.3.
            if (zcoeff <= midHeightZ && !HasEllipticCapAt(0))
            {
                // perpComponent is the full distance to the mid-axine of the valve
                if (perpComponent.LengthSquared > ValveRadius*ValveRadius)
                {
                    // Get the nearest point
                    perpComponent = perpComponent.UnitVector();
                    perpComponent *= ValveRadius;
                    partDistance = (v - perpComponent).Length;
                }
                else 
                    partDistance = -zcoeff;
            }
            else if (zcoeff >= midHeightZ && !HasEllipticCapAt(1))
            {
                // perpComponent is the full distance to the mid-axine of the valve
                if (perpComponent.LengthSquared > ValveRadius*ValveRadius)
                {
                    // Get the nearest point
                    perpComponent = perpComponent.UnitVector();
                    perpComponent *= ValveRadius;
                    // Same rim logic for the top end, with the rim shifted by Height along the
                    // axis.
                    partDistance = (v - ZAxis*Height - perpComponent).Length;
                }
                else 
                    partDistance = zcoeff - Height;
            }
            else
            {
                // The cap is chosen by the sign of zcoeff; if no elliptic cap applies,
                // partDistance keeps its initial value.
                CmSurface surf = null;
                if (zcoeff < 0.0)
                {
                    // outsize inner cone but has a cap on clint, inside the cap
                    if (HasEllipticCapAt(0))
                        surf = GetCapAt(0);
                }
                else
                {
                    // outsize inner cone but has a cap on client, inside the cap
                    if (HasEllipticCapAt(1))
                        surf = GetCapAt(1);
                }
                
                // get distance to the cap surface
                if (surf != null)
                {
                    // use push distance and not distance squared for 
                    //  comparison to the rDistance
                    surf.GetSignedDistanceToSurface(
                        ref rPoint, 
                        out partDistance,
                        Math.Min(rDistance*rDistance, distSqrCutoff));
                }
            }

            // Both tests put the point inside, so the value nearer zero, the closer boundary,
            // wins.
            if (rDistance < 0.0 && partDistance <= 0.0)
            {
                rDistance = Math.Max(rDistance, partDistance);
                return true;
            }

            // Try stem            
            if (rDistance > 0.0)
                rDistance = Math.Min(rDistance, partDistance);

            // Stem or hand wheel
            v = rPoint - Origin;
            // Restarts the test in the stem frame, measuring from Origin along StemAxis.
            zcoeff = v.Dot(StemAxis);
            perpComponent = v - StemAxis * zcoeff;
            
            // Inside stem?
            if (zcoeff <= StemLength && zcoeff >= 0.0)
            {
                // The radial test uses _HandWheelRadius, not StemThickness, as the cylinder radius
                // around the stem axis.
                rDistance = Math.Min(rDistance, perpComponent.Length - _HandWheelRadius);

                // Some part of wheel success!
                if (rDistance >= 0.0)
                   return true;

                // Inside wheel?
                if (rDistance < 0.0 && -rDistance < Math.Min(StemLength - zcoeff, zcoeff))
                   return true;
            }

            
            // Try end caps
            
            partDistance = (distSqrCutoff > 1.0 ? distSqrCutoff : 1.0);
            
            // End tests for that stem cylinder, with rims at Origin and at StemLength along the
            // stem, using the same inside and outside rule as the valve ends.
            midHeightZ = StemLength * 0.5;
            if (zcoeff <= midHeightZ)
            {
                // perpComponent is the full distance to the mid-axine of the stem
                if (perpComponent.LengthSquared > _HandWheelRadius * _HandWheelRadius)
                {
                    // Get the nearest point
                    perpComponent = perpComponent.UnitVector();
                    perpComponent *= _HandWheelRadius;
                    partDistance = (v - perpComponent).Length;
                }
                else 
                    partDistance = -zcoeff;
            }
            else if (zcoeff >= midHeightZ)
            {
                // perpComponent is the full distance to the mid-axine of the stem
                if (perpComponent.LengthSquared > _HandWheelRadius * _HandWheelRadius)
                {
                    // Get the nearest point
                    perpComponent = perpComponent.UnitVector();
                    perpComponent *= _HandWheelRadius;
                    partDistance = (v - StemAxis * StemLength - perpComponent).Length;
                }
                else 
                    partDistance = zcoeff - StemLength;
            }

            // This method returns true on every path; only rDistance carries the result.
            if (rDistance < 0.0 && partDistance <= 0.0)
                rDistance = Math.Max(rDistance, partDistance);
            else if (rDistance > 0.0)
                rDistance = Math.Min(rDistance, partDistance);

            return true;
        }

        private CmSurface GetInCone()
        {
            //ValveAxis is same as this.ZAxis
            Vector3D axis = ValveAxis;
            Point3D O = Origin;
            double halfH = ValveLength/2;
            CmCappableSurface.CapType cap = CmCappableSurface.CapType.None;
            if (HasDefaultCapAt(0))
            {
                cap = CmCappableSurface.CapType.Hemispheric;
            }
            
            // Uses a hemispheric cap only when a default cap is set at index 0; it points along
            // -axis, so it covers the bottom half.
            CmCone cone = new CmCone(0, ConeRadius, halfH, O, -axis, cap);

            return cone;
        }

        private CmSurface GetOutCone()
        {
            //ValveAxis is same as this.ZAxis
            Vector3D axis = ValveAxis;
            Point3D O = Origin;
            double halfH = ValveLength/2;
            CmCappableSurface.CapType cap = CmCappableSurface.CapType.None;
            if (HasDefaultCapAt(1))
            {
                cap = CmCappableSurface.CapType.Hemispheric;
            }
            
            // Mirror of GetInCone for the top half, checking cap index 1.
            CmCone cone = new CmCone(0, ConeRadius, halfH, O, axis, cap);

            return cone;
        }

        private CmSurface GetStem()
        {
            Vector3D stemAxis = StemAxis;
            Point3D O = Origin;
            double stemL = StemLength;
            
            // The stem is always hemispherically capped, whatever caps the valve has.
            CmCylinder stem = new CmCylinder(StemThickness/2, stemL, O, stemAxis, CmCappableSurface.CapType.Hemispheric);

            return stem;
        }


        private CmSurface GetWheel()
        {
            Vector3D stemAxis = StemAxis;
            Vector3D valveAxis = ValveAxis;

            Point3D O = (Point3D)stemAxis;
            // Same wheel center as in Explode; stemAxis is converted to a point only to build the
            // offset.
            Point3D toCenter = Origin+(StemLength-HandWheelOffset)* O;
            // stemAxis crossed with valveAxis is the constructor's xAxis, so this frame matches
            // the one used in Explode.
            CmTorus wheel = new CmTorus(toCenter, new Quaternion( new Matrix3x3(valveAxis,stemAxis.Cross(valveAxis),stemAxis).Transpose()), HandWheelThickness/2, HandWheelRadius, 0);

            return wheel;
        }

        /// <summary>
        /// Indices 0 to 3 map to the inlet cone, outlet cone, stem and wheel, matching
        /// SurfaceCount; any other index throws.
        /// </summary>
        private CmSurface GetSurface(int ind)
        {
            if (ind == 0)
            {
                return GetInCone();
            }
            else if (ind == 1)
            {
                return GetOutCone();
            }
            else if (ind == 2)
            {
                return GetStem();
            }
            else if (ind == 3)
            {
                return GetWheel();
            }
            else
            {
                throw new System.ArgumentException();
            }
        }

        private static int SurfaceCount()
        {
            return 4; //two cones, stem and hand wheel
        }
        #endregion Methods
    }
}
