using System;

using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;


namespace SelviZa.CycloneModel.Geometry
{
  /// <summary>
  /// Class representing a cone.
  /// </summary>
  public class CmCone : CmCappableSurface
  {
    #region Constructors

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Cone to copy.</param>
    public CmCone(CmCone other)
      : base(other)
    {
      this._Radius1 = other._Radius1;
      this._Radius2 = other._Radius2;
      this._Height = other._Height;
    }

    /// <summary>
    /// Construct from two end points and two radius.
    /// </summary>
    /// <param name="p1">First end point.</param>
    /// <param name="p2">Second end point.</param>
    /// <param name="radius1">True radius at p1.</param>
    /// <param name="radius2">True radius at p2.</param>
    public CmCone(Point3D p1, Point3D p2, double radius1, double radius2)
    {
      _Radius1 = radius1;
      _Radius2 = radius2;
      _Height = (p2 - p1).Length;

      // A zero height would make UnitVector below undefined and the ratio in RadiusAt divide by
      // zero.
      if (_Height == 0.0)
        throw new System.ArgumentException("Cannot create cone of zero height.");

      Vector3D tmpZVector = (p2 - p1).UnitVector();
      // The local X direction is any vector perpendicular to the axis, so X and Y around a cone
      // are not tied to p1 or p2.
      Vector3D tmpXVector = tmpZVector.PerpendicularVectorAligned();
      Vector3D tmpYVector = tmpZVector.Cross(tmpXVector);

      Vector3D x = tmpXVector;
      Vector3D y = tmpYVector;
      Vector3D z = tmpZVector;

      Origin = p1;
      // Transposing puts the local axes into the columns, giving the local-to-global rotation that
      // maps local Z to the cone axis.
      Rotation = new Quaternion(new Matrix3x3(x, y, z).Transpose());
    }

    /// <summary>
    /// Construct from radius at each end, height, and 
    /// position object with origin stated.
    /// </summary>
    /// <param name="radius1">Radius 1 of cone solid.</param>
    /// <param name="radius2">Radius 2 of cone solid.</param>
    /// <param name="height">Height of cone solid.</param>
    /// <param name="rOrigin">Position of cone solid (origin).</param>
    /// <param name="rAxis">Direction of the cone axis.</param>
    /// <param name="capFlag">Cap flag for solid.</param>
    public CmCone(double radius1, double radius2, double height,
                   Point3D rOrigin, Vector3D rAxis, CapType capFlag) 
    {
       if (height == 0.0)
        throw new System.ArgumentException("Cannot create cone of zero height.");

      _Radius1 = radius1;
      _Radius2 = radius2;
      _Height = height;
      // Both ends get the same cap type.
      Cap0 = Cap1 = capFlag;
      
      Vector3D tmpZVector = rAxis.UnitVector();
      Vector3D tmpXVector = tmpZVector.PerpendicularVectorAligned();
      Vector3D tmpYVector = tmpZVector.Cross(tmpXVector);

      Vector3D x = tmpXVector;
      Vector3D y = tmpYVector;
      Vector3D z = tmpZVector;

      Origin = rOrigin;
      Rotation = new Quaternion(new Matrix3x3(x, y, z).Transpose());
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Radius at origin.
    /// </summary>
    public double Radius1
    {
      get { return _Radius1; }
    }

    /// <summary>
    /// Radius at end.
    /// </summary>
    public double Radius2
    {
      get { return _Radius2; }
    }

    /// <summary>
    /// Height of cone (local z-axis).
    /// </summary>
    public double Height
    {
      get { return _Height; }
    }

    /// <summary>
    /// Bottom of cone.
    /// </summary>
    public Point3D Bottom
    {
      get { return Origin; }
    }

    /// <summary>
    /// Top of cone.
    /// </summary>
    public Point3D Top
    {
      get { return Origin + (Height * ZAxis); }
    }

    /// <summary>
    /// Minimum radius.
    /// </summary>
    public double MinRadius
    {
      get { return (Radius1 <= Radius2) ? Radius1 : Radius2; }
    }

    /// <summary>
    /// Maximum radius.
    /// </summary>
    public double MaxRadius
    {
      get { return (Radius1 >= Radius2) ? Radius1 : Radius2; }
    }

    /// <summary>
    /// Transform the cone, scaling its height and radii.
    /// </summary>
    /// <param name="transform">Transform to apply.</param>
    public override void TransformBy(CmTransform transform)
    {
      // Origin and rotation are updated by the base class; the dimensions are scaled here. The
      // cached bounding box is cleared.
      base.TransformBy(transform);
      this._BoundingBox = null;
      double scale = transform.Scale;
      _Height *= scale;
      _Radius1 *= scale;
      _Radius2 *= scale;
    }

    /// <summary>
    /// Check whether the surface supports clipping.
    /// </summary>
    /// <returns>true if it supports clipping.</returns>
    public override bool SupportClipping()
    {
      return true;
    }

    /// <summary>
    /// Get the clipping shape of the cone.
    /// </summary>
    /// <returns>Pick cone used for clipping.</returns>
    public override ICmClipping GetClipping()
    {
      // The first ratio is always 1 or less, so with non-negative radii this branch is always
      // taken and the cone is picked as a cylinder of Radius1.
      if ((System.Math.Abs(Radius1 - Radius2) / (Radius1 + Radius2) < 100.0) ||
          (System.Math.Abs(Radius1 - Radius2) / (Height) < 100.0))
      {
        // approximate cone with a cylinder
        CmPickCone pickCone = new CmPickCone(Origin, ZAxis, Radius1, false);
        pickCone.SetNearEnd(Origin);
        pickCone.SetFarEnd(Origin + Height * ZAxis);
        return pickCone;
      }
      else if(Radius1 > Radius2)
      {
        // cone has its apex at the other end
        double pos = (Radius1 * Height) / (Radius1 - Radius2);
        Point3D posApex = Origin + pos * ZAxis;
        Vector3D negZAxis = -ZAxis;
        double angle = 2.0 * System.Math.Asin(Radius1 / pos);
        CmPickCone acone = new CmPickCone(posApex, negZAxis, angle, true);
        acone.SetNearEnd(Origin + Height * ZAxis);
        acone.SetFarEnd(Origin);
        return acone;
      }
      else
      {
        // cone has its apex behind the origin
        double pos = (Radius1 * Height) / (Radius2 - Radius1);
        Point3D posApex = Origin - pos * ZAxis;
        Vector3D posZAxis = ZAxis;
        double  angle = 2.0 * System.Math.Asin(Radius1 / pos);
        CmPickCone acone = new CmPickCone(posApex, posZAxis, angle, true);
        acone.SetNearEnd(Origin);
        acone.SetFarEnd(Origin + Height * ZAxis);
        return acone;
      }
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Overriden by sub-classes in order to provide the radius at the specified end. 
    /// </summary>
    /// <param name="capInd">Index of cap to check: 
    /// 0=-z end, 1=+z end.</param>
    /// <returns>Radius at the end, negative for an invalid index.</returns>
    protected override double GetCapRadius(int capInd)
    {
      if (capInd == 0) return Radius1;
      if (capInd == 1) return Radius2;
      return -1.0; 
    }

    /// <summary>
    /// Overriden by sub-classes in order to provide the plane at the specified end. 
    /// </summary>
    /// <param name="capInd">Index of cap to check: 
    /// 0=-z end, 1=+z end.</param>
    /// <returns>True for a valid index.</returns>
    protected override bool GetCapPlane(int capInd, out CmPlaneWBasis rPlane)
    {
      Point3D planeOrig = Origin;
      Vector3D planeNorm = ZAxis;
      Vector3D planeXAxis = XAxis;

      // The cap at index 0 faces outward along -Z, so positive plane distances lie outside the
      // cone.
      if (capInd == 0) planeNorm = -planeNorm;
      else if (capInd == 1) planeOrig = planeOrig + Height * planeNorm;
      else
      {
        rPlane = null;
        return false;
      }

      rPlane = new CmPlaneWBasis();
      rPlane.Set(planeOrig, planeNorm);
      rPlane.SetFirstOrt(planeXAxis);

      return true;
    }

    /// <summary>
    /// Get smallest box surrounding our surface coordinate system.
    /// </summary>
    /// <param name="range">The box.</param>
    /// <returns>True if successful.</returns>
    public override bool GetRangeBox(out CmRectangularBox range)
    {
      // The range box uses the larger radius for the whole height, so it also encloses the narrow
      // end.
      double hgt = System.Math.Max(Radius1, Radius2);
      Vector3D size = new Vector3D(2 * hgt, 2 * hgt, Height);  
      range = new CmRectangularBox(Origin + 0.5 * Height * ZAxis, Rotation, size);
      
      return true;
    }

    /// <summary>
    /// Get axis aligned bounding box of surface.
    /// </summary>
    /// <param name="pBbox">The box.</param>
    /// <returns>True if successful.</returns>
    public override bool GetBoundingBox(out CmBbox3d pBbox)
    {
      if (this._BoundingBox != null)
      {
        pBbox = new CmBbox3d(this._BoundingBox);
        return true;
      }
      
      Point3D origin = Origin;
      Vector3D xAx = XAxis;
      Vector3D yAx = YAxis;
      Vector3D zAx = ZAxis;

      Point3D[] m_Points = new Point3D[4];

      double bottomRadius = Radius1;
      for (int i = 0; i < 3; ++i)
      {
        // Each end circle's half-extent per global axis is the radius times the length of that
        // component over the cross-section axes, as for the arc.
        double hgt = bottomRadius * System.Math.Sqrt(xAx[i] * xAx[i] + yAx[i] * yAx[i]);
        m_Points[0][i] = origin[i] - hgt;
        m_Points[1][i] = origin[i] + hgt;
      }

      Vector3D hgtVec = Height * zAx;
      origin = origin + hgtVec;

      double topRadius = Radius2;
      for (int i = 0; i < 3; ++i)
      {
        double rad = topRadius * System.Math.Sqrt(xAx[i] * xAx[i] + yAx[i] * yAx[i]);
        m_Points[2][i] = origin[i] - rad;
        m_Points[3][i] = origin[i] + rad;
      }

      // Only the extremes of the two end circles are needed, because the cone's lateral surface
      // lies between them.
      pBbox = new CmBbox3d(4, m_Points);
      
      CmBbox3d capsBbox;
      if (GetBoundingBoxOfCaps(out capsBbox)) pBbox.Add(capsBbox);
      
      this._BoundingBox = new CmBbox3d(pBbox);
      return true;
    }

    /// <summary>
    /// Get signed distance of our surface to point.
    /// </summary>
    /// <param name="rPoint">Point to measure distance to.</param>
    /// <param name="rDistance">Returned distance.</param>
    /// <param name="distSqrCutoff">The smallest distance
    /// squared that we are interested in.</param>
    /// <returns>True on success.</returns>
    public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
    {
      // The same fallback as in the cap distance: the squared cutoff, but never less than 1.
      rDistance = distSqrCutoff > 1 ? distSqrCutoff : 1;

      Vector3D vec = rPoint - Origin;
      // y and x - comps along the cones indep. axis' and the normal to the base.
      double normal = vec.Dot(ZAxis);

      /* Calculate the radius rd of the cone section at the projection of the point.
        Calculate the vector from the point to the  cones axis, v, and get its length d.
        Subtract rd from d to approximate the distance to the cone. */
    
        
      if (normal <= Height && normal >= 0.0)
      {
        Vector3D vectorAxisToPt = vec - ZAxis * normal;
        double heightDiff = Radius1 - Radius2;

        // The radial gap is measured perpendicular to the axis and multiplied below by the cosine
        // of the slant angle, which gives the distance perpendicular to the side.
        double dist = vectorAxisToPt.Length - RadiusAt(normal / Height);

        // approximate distance
        rDistance = (dist) *
          ((Height) / Math.Sqrt(Height * Height + heightDiff * heightDiff));

        if (rDistance >= 0) return true;

        // A point inside the cone takes the side distance only when the side is nearer than both
        // end planes; otherwise the end caps decide.
        if (-rDistance < Math.Min(Height - normal, normal)) return true;
      }

      rDistance = distSqrCutoff > 1 ? distSqrCutoff : 1;
      
      // The nearer end, judged by the axial position, decides which cap is tested.
      int capInd = (normal <= Height * 0.5) ? 0 : 1;
      
      double distBit;
      
      if (GetSignedDistanceToCap(capInd, ref rPoint, out distBit, distSqrCutoff) &&
        System.Math.Abs(distBit) < System.Math.Abs(rDistance))
      {
        rDistance = distBit; return true;  
      }
      
      rDistance = distBit;
      return false;
    }

    #endregion


    #region Helpers

    double RadiusAt(double ratio)
    {
      // Linear interpolation along the axis: a ratio of 0 gives Radius1 and a ratio of 1 gives
      // Radius2.
      return (1 - ratio) * Radius1 + ratio * Radius2;
    }

    #endregion

    #region Data

    private double _Radius1;
    private double _Radius2;
    private double _Height;

    #endregion  

  }
}
