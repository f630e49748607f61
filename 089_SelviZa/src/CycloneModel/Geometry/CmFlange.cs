using System;
using System.Diagnostics.CodeAnalysis;

using System.Collections;
using System.Collections.Generic;

using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    #region Flange specific surface class

    public class CmFlange : CmCappableSurface
    {
        #region Member data
        double _Radius;               // radius of the hub
        double _Height;               // height of the hub
        double _FlangeRadius;         // flange radius
        double _FlangeHeight;         // flange height
        FlangeType _FlangeType;       // flange type
        #endregion

        #region Constructors
        /// <summary>
        ///  Copy Constructor
        /// </summary>
        /// <param name="other"></param> other cmflange to base new object on
        public CmFlange(CmFlange other) : base(other)
        {
            _Radius = other._Radius;
            _Height = other._Height;
            _FlangeRadius = other._FlangeRadius;
            _FlangeHeight = other._FlangeHeight;
            _FlangeType = other._FlangeType;
        }

        /// <summary>
        ///   Constructor for general flanges.
        /// </summary>
        /// <param name="bottom"></param> point of the bottom of the hub
        /// <param name="top"></param> point of the top of the hub
        /// <param name="radius"></param> radius of the hub
        /// <param name="flangeRadius"></param> flange radius
        /// <param name="flangeThickness"></param> flange height
        public CmFlange(Point3D bottom, Point3D top, double radius, double flangeRadius, double flangeThickness)
        {
            _Radius = radius;
            _FlangeRadius = flangeRadius;
            _FlangeHeight = flangeThickness;
            _Height = (top - bottom).Length;

            // Exact comparison, so only coincident points are rejected. The axis normalisation
            // below needs a non-zero length.
            if (_Height == 0)
            {
                throw new ArgumentException("Cannot create cylinder of zero height.");
            }

            Vector3D zaxis = (top - bottom).UnitVector();
            // The x axis is perpendicular to the hub axis, and y completes a right-handed frame
            // with z along bottom to top.
            Vector3D xaxis = zaxis.PerpendicularVectorAligned();
            Vector3D yaxis = zaxis.Cross(xaxis);

            Origin = bottom;
            // The frame's axes form the matrix rows and are transposed before becoming the
            // rotation.
            Rotation = new Quaternion(new Matrix3x3(xaxis, yaxis, zaxis).Transpose());

            // The flange is a welding neck only when it is wider than the hub and shorter than it.
            // Every other shape is classed as blind.
            if (flangeRadius > _Radius && _FlangeHeight < _Height)
            {
                _FlangeType = FlangeType.WeldingNeck;
            }
            else
            {
                _FlangeType = FlangeType.Blind;
            }

            Cap0 = CapType.Disc;
            Cap1 = CapType.Disc;
        }
        
        /// <summary>
        ///  Constructs a simple flange
        /// </summary>
        /// <param name="bottom"></param> bottom of simple flange
        /// <param name="top"></param> top of simple flange
        /// <param name="radius"></param> radius of simple flange
        public CmFlange(Point3D bottom, Point3D top, double radius)
        {
            _Radius = radius;
            _Height = (top - bottom).Length;
            // A simple flange has flange dimensions equal to the hub, so it is a single cylinder.
            _FlangeRadius = _Radius;
            _FlangeHeight = _Height;

            if (_Height == 0)
            {
                throw new ArgumentException("Cannot create cylinder of zero height.");
            }

            Vector3D zaxis = (top - bottom).UnitVector();
            Vector3D xaxis = zaxis.PerpendicularVectorAligned();
            Vector3D yaxis = zaxis.Cross(xaxis);

            Origin = bottom;
            Rotation = new Quaternion(new Matrix3x3(xaxis, yaxis, zaxis).Transpose());
            _FlangeType = FlangeType.Blind;

            Cap0 = CapType.Disc;
            Cap1 = CapType.Disc;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Radius of the hub
        /// </summary>
        public double Radius { get { return _Radius; } }

        /// <summary>
        /// Height of the hub
        /// </summary>
        public double Height { get { return _Height; } }

        /// <summary>
        /// Flange radius
        /// </summary>
        public double FlangeRadius { get { return _FlangeRadius; } }

        /// <summary>
        /// Flange height
        /// </summary>
        public double FlangeHeight { get { return _FlangeHeight; } }

        /// <summary>
        /// Changing the type changes which rule set is used by IsSimpleFlange, Explode, bounding
        /// boxes and distances. The stored dimensions are not adjusted.
        /// </summary>
        public FlangeType Type { get { return _FlangeType; } set { _FlangeType = value; } }
        #endregion

        #region Overrides
        /// <summary>
        ///  Transforms the flange
        /// </summary>
        /// <param name="transform"></param>
        public override void TransformBy(CmTransform transform)
        {
            // The base moves the frame first; the dimensions are then scaled by the transform's
            // uniform scale.
            base.TransformBy(transform);

            double scale = transform.Scale;
            _Radius *= scale;
            _Height *= scale;
            _FlangeRadius *= scale;
            _FlangeHeight *= scale;
        }

        /// <summary>
        /// Explodes the flange into its simple parts
        /// </summary>
        /// <returns></returns> An enumeration of surfaces that make up the flange
        public override IEnumerable<CmGeometricObj> Explode()
        {
            // Blind flanges, and flanges whose hub and flange match in height or radius, cannot be
            // split, so they yield themselves.
            if (_FlangeType == FlangeType.Blind || _Height == _FlangeHeight || _Radius == _FlangeRadius)
            {
                yield return this;
                yield break;
            }

            // Both cylinders start at Origin, so the hub cylinder overlaps the flange cylinder
            // over the flange height.
            CmCylinder cyl = new CmCylinder(Origin, Origin + _Height * ZAxis, _Radius);
            cyl.Cap0 = CmCappableSurface.CapType.Disc;
            cyl.Cap1 = CmCappableSurface.CapType.Disc;
            yield return cyl;

            cyl = new CmCylinder(Origin, Origin + _FlangeHeight * ZAxis, _FlangeRadius);
            cyl.Cap0 = CmCappableSurface.CapType.Disc;
            cyl.Cap1 = CmCappableSurface.CapType.Disc;
            yield return cyl;

            // The cone runs from halfway between the two radii at the flange top down to the hub
            // radius at the top. For example, radius 2 and flange radius 6 give 4.
            double midRadius = (_FlangeRadius + _Radius) / 2.0; 
            CmCone cone = new CmCone(Origin + _FlangeHeight * ZAxis, Origin + _Height * ZAxis, midRadius, _Radius);
            cone.Cap0 = CmCappableSurface.CapType.None;
            cone.Cap1 = CmCappableSurface.CapType.Disc; 
            yield return cone;
        }

        /// <summary>
        /// Bounding box of the flange
        /// </summary>
        /// <param name="pBbox"></param> bounding box output parameter
        public override bool GetBoundingBox(out CmBbox3d pBbox)
        {
            // if the bounding box is cached then return a copy
            if ( _BoundingBox != null )
            {
                // A copy is returned, so callers cannot alter the cached box through the result.
                pBbox = new CmBbox3d(_BoundingBox);
                return true;
            }

            // This is 1 for simple flanges and 2 (flange plus hub) otherwise, matching the indices
            // GetSurface answers.
            int count = GetSurfaceCount();

            pBbox = new CmBbox3d();

            for ( int index = 0; index < count; ++index )
            {
                CmSurface surface = GetSurface(index);

                if ( surface != null )
                {
                    CmBbox3d temp;
                    bool valid = surface.GetBoundingBox(out temp);
                    
                    if (!valid)
                    {
                        // If any part fails to give a box, the whole box is reported as
                        // unavailable and nothing is cached.
                        pBbox = null;
                        return false;
                    }
                    
                    // Add the individual surface bounding box to the 
                    // flange's bounding box
                    pBbox.Add(temp);
                }
            }
            
            // cache bounding box after constructing it
            _BoundingBox = new CmBbox3d(pBbox);

            return true;
        }

        /// <summary>
        /// Calculates the distance from a given point to the surface of the flange
        /// </summary>
        /// <param name="rPoint"></param> a given global point
        /// <param name="rDistance"></param> the signed distance between the global point and the surface of the flange
        /// <param name="distSqrCutoff"></param> greatest possible distance from the point to the surface, in a future implementation
        ///                                      will play the role of a cutoff value. This parameter is not given the attention the other functions give it.
        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            // The result starts at the larger of the cutoff and 1, and every branch below takes
            // Math.Min against it, so the reported distance never exceeds that start. For example,
            // a cutoff of 0.25 starts at 1.
            rDistance = (distSqrCutoff > 1) ? distSqrCutoff : 1;
            Vector3D axis1 = rPoint - Origin;
            double heightProp = axis1.Dot(ZAxis);

            // if the point must be on the main flange
            if (heightProp <= _FlangeHeight && heightProp >= 0)
            {
                // radial vector
                Vector3D radial = axis1 - ZAxis * heightProp;

                // radial gap is the distance from the radial vector to the radius of the flange
                double radialGap = radial.Length - _FlangeRadius;

                // heightGap is the height to the nearest edge of the flange
                double heightGap = Math.Min(_FlangeHeight - heightProp, heightProp);

                // if the gap to the edge is greater than the heightGap, then choose the heightGap, otherwise choose radialGap
                if (radialGap >= 0) rDistance = Math.Min(rDistance, radialGap);
                else if (-radialGap < heightGap) rDistance = Math.Min(rDistance, radialGap);
                else rDistance = Math.Min(rDistance, -heightGap);
                // Inside the flange band the hub is not checked, so the result comes from the
                // flange cylinder alone.
                return true;
            }

            // otherwise if the point is under the flange
            if (heightProp < 0)
            {
                Vector3D radial = axis1 - ZAxis * heightProp;
                double radialGap = radial.Length - _FlangeRadius;
                double heightGap = -heightProp;
                // Below the flange, a point beyond the rim measures to the bottom rim edge, for
                // example a radial gap of 3 and a height gap of 4 gives 5. Otherwise it measures
                // straight down to the bottom face.
                rDistance = Math.Min(rDistance, radialGap > 0 ? Math.Sqrt((radialGap * radialGap) + (heightGap * heightGap)) : heightGap);
            }
            // otherwise if the point is above the flange
            else
            {
                Vector3D radial = axis1 - ZAxis * heightProp;
                double radialGap = radial.Length - _FlangeRadius;
                double heightGap = heightProp - _FlangeHeight;
                rDistance = Math.Min(rDistance, radialGap > 0 ? Math.Sqrt((radialGap * radialGap) + (heightGap * heightGap)) : heightGap);
            }
            // if this is a simple flange we are done.
            if (IsSimpleFlange()) return true;

            // if the point is on the hub
            if (heightProp > _FlangeHeight && heightProp < Height)
            {
                Vector3D radial = axis1 - ZAxis * heightProp;
                double radiusChange = HubRadius() - Radius;
                double hubHeight = HubLength();

                // heightProp / Height is a proportion that RadiusFromProportion multiplies back by
                // _Height, so this is the profile radius at heightProp.
                double radialGap = radial.Length - RadiusFromProportion(heightProp / Height);
                // Scales the horizontal gap by the cosine of the cone's slope to approximate the
                // perpendicular distance. For example, a hub length of 3 and a radius change of 4
                // gives a factor of 3/5 = 0.6.
                double newRadialGap = radialGap * (hubHeight / Math.Sqrt(hubHeight * hubHeight + radiusChange * radiusChange));

                double heightGap = Math.Min(_Height - heightProp, heightProp - _FlangeHeight);

                if (newRadialGap >= 0) rDistance = Math.Min(rDistance, newRadialGap);
                else if (-newRadialGap < heightGap) rDistance = Math.Min(rDistance, newRadialGap);
                else rDistance = Math.Min(rDistance, -heightGap);
            }
            // if the point is above the hub
            else if (heightProp >= _Height)
            {
                Vector3D radial = axis1 - ZAxis * heightProp;
                double criticalRadialGap = radial.Length - Radius;
                double criticalHeightGap = heightProp - _Height;
                rDistance = Math.Min(rDistance, criticalRadialGap > 0 ? Math.Sqrt((criticalRadialGap * criticalRadialGap)
                    + (criticalHeightGap * criticalHeightGap)) : criticalHeightGap);
            }

            return true;
        }
        #endregion

        #region Helper methods
        bool IsSimpleFlange()
        {
            // Both None and Blind count as a single solid with no hub cone.
            return _FlangeType == CmFlange.FlangeType.None
                || _FlangeType == CmFlange.FlangeType.Blind;
        }

        int GetSurfaceCount()
        {  
            if (IsSimpleFlange())
                return 1;
            else
                return 2;
        } 

        double HubRadius()
        {
            if (IsSimpleFlange())
            {
                return Radius;
            }
            else
            {
                // This logic is added for WeldingNeck flange type. For this 
                // flange type (for which the Hub outer profile is non-linear,
                // being concave) the Hub radius calculated as the mean of the 
                // Hub and Inner flange radii will go outside the the hub profile
                // for some length fraction.  

                double radiusFromHubInnerAndFlangeOuter = (Radius + ((FlangeRadius - Radius) / 3));
                // The cone base radius is the smaller of two estimates. For example, with radius
                // 2, flange radius 8, height 10 and flange height 2, the first gives 2 + 6/3 = 4,
                // the second gives 2 + 8*0.4 = 5.2, and the result is 4.
                double radiusFromInnerAndOuters = Radius + (this.Height - this.FlangeHeight) * 0.4;
                return Math.Min(radiusFromHubInnerAndFlangeOuter, radiusFromInnerAndOuters);
            }
        }

        double HubLength()
        {
            // For a composite flange the hub spans only the part above the flange.
            return IsSimpleFlange() ? Height : (_Height - _FlangeHeight);
        }

        Point3D GetAxisPoint(double proportion)
        {
            // A proportion of 0 returns Origin itself without arithmetic.
            return ((proportion == 0.0) ? Origin : (Origin + (proportion * _Height * ZAxis)));
        }

        // Only applicable if this flange is a composite of 2 shapes
        CmSurface GetSurface(int ind)
        {
            Point3D origin = Origin;
            Vector3D zAxis = ZAxis;

            if (IsSimpleFlange() == true)
            {
                if (ind == 0)
                {
                    return new CmCylinder(_FlangeRadius, 
                                          _FlangeHeight, 
                                          origin, 
                                          zAxis, 
                                          CapType.SemiElliptic);
                }
            }
            else
            { 
                if (ind == 0)
                {
                    // Base (flange)
                    return new CmCylinder(_FlangeRadius, 
                                          _FlangeHeight, 
                                          origin, 
                                          zAxis, 
                                          CapType.SemiElliptic);
                }
                else if (ind == 1)
                {
                    // Hub 
                    return new CmCone(HubRadius(), 
                                      Radius, 
                                      HubLength(), 
                                      GetAxisPoint(_FlangeHeight / _Height),
                                      ZAxis, 
                                      CapType.None);
                }
            }

            // Indices outside the range of GetSurfaceCount give null, which GetBoundingBox skips.
            return null; 
        }

        // linear interpolation along the axis of the radius of the flange
        double RadiusFromProportion(double proportion)
        {
            if (IsSimpleFlange()) return _Radius;

            double heightFromBottom = proportion * _Height;
            // Below the flange top the profile radius is the flange radius.
            if (heightFromBottom < _FlangeHeight) return _FlangeRadius;
            if (heightFromBottom < _Height)
            {
                double radiusAtBottom = HubRadius();
                double radiusAtTop = Radius;

                // Linear from HubRadius at the flange top to Radius at the top. For example, going
                // from 4 to 2 over a hub of length 8, the radius is 3 halfway up.
                return radiusAtBottom + (radiusAtTop - radiusAtBottom) 
                    * ((heightFromBottom - _FlangeHeight) / HubLength());
            }
            // At or above the top, the hub radius is used.
            return _Radius;
        }
        #endregion

        #region Public Enums

        /// <summary>
        ///  Types of flanges supported
        /// </summary>
        public enum FlangeType
        {
            None = 0,
            Blind,
            WeldingNeck,
            SlipOn,
            Threaded,
            LapJoint,
            SocketWeld
        }
        #endregion
    }
    #endregion
}
