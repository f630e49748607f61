/*
 * Models an oriented box as a center, a size along three local axes and a rotation, and uses it to
 * clip points and bounding boxes. The local axes are the world unit vectors rotated by _Rotation.
 * Face planes, cut planes and corners are all center plus or minus half the size along those axes.
 * A cached CmClipViewBox answers Contains and Intersects, so each constructor and each setter of
 * center or rotation rebuilds it; Name, Ref and the flags leave it alone.
 */
using System;
using System.Collections.Generic;

using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.PrivateUtilities;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{  
  public class CmLimitBox : ICmSortable, ICmClipping, ICmClipTool
  {
    /// <summary>
    /// The database ref is the sort key, so sorting through Key orders by ref, not by Name.
    /// </summary>
    public IComparable Key { get { return _Ref; } }
    public CmDbRef     Ref { get { return _Ref; } set { _Ref = value; } }
    public string      Name { get { return _Name; } set { _Name = value; } }
    public Quaternion  Rotation { get { return _Rotation; } }
    public Vector3D    Size { get { return _Size; } }
    public double      Width { get { return _Size[0]; } }
    public double      Height { get { return _Size[1]; } }
    public double      Depth { get { return _Size[2]; } }
    public bool        IsVisible { get { return _IsVisible; } set { _IsVisible = value; } }
    public bool        IsLocked { get { return _IsLocked; } set { _IsLocked = value; } }
    public bool        IsDeleted { get { return _IsDeleted; } set { _IsDeleted = value; } }
    
    
    /// <summary>
    /// Moving the center changes the clip geometry, so this setter rebuilds the cached clip box, as
    /// SetCenter does.
    /// </summary>
    public Point3D     Center { get { return _Center; } set { _Center = value; _ClipViewBox = new CmClipViewBox(Center, Size, XAxis, YAxis, ZAxis); } }    
    public Vector3D    XAxis { get { return _Rotation * Vector3D.XAxis; } }
    public Vector3D    YAxis { get { return _Rotation * Vector3D.YAxis; } }
    public Vector3D    ZAxis { get { return _Rotation * Vector3D.ZAxis; } }
    public Vector3D    Axis(int index) { if (index == 0) return XAxis; else if (index == 1) return YAxis; else return ZAxis; }

    /// <summary>
    /// Names beginning with '~' sort ahead of all others, and within each group string.Compare
    /// decides. For example "~scratch" precedes "Alpha", which precedes "Beta".
    /// </summary>
    public static int  Compare(CmLimitBox a, CmLimitBox b)
    {      
      string aname = a.Name;
      string bname = b.Name;

      if (aname[0] == '~' && bname[0] != '~')
        return -1;
      else if (aname[0] != '~' && bname[0] == '~')
        return 1;
      else
        return string.Compare(aname, bname);
    }

    /// <summary>
    /// Equality means the same database ref, not the same geometry. Two nulls are equal through
    /// ReferenceEquals, and a null never equals a box.
    /// </summary>
    public static bool operator == (CmLimitBox a, CmLimitBox b)
    {
      if (object.ReferenceEquals(a, b))
        return true;
      else if ((object)a == null)      
        return false;
      else if ((object)b == null)
        return false;

      return a._Ref == b._Ref;
    }
    public static bool operator != (CmLimitBox a, CmLimitBox b)
    {
      return !(a == b);
    }
    public CmLimitBox (Point3D center, Vector3D size, Quaternion rotation)
    {      
      _Name       = "LimitBox";
      _IsVisible  = true;

      _Size     = size;
      _Rotation = new Quaternion(rotation);
      _Center   = center;       
      // The clip box is built from the geometry here, and rebuilt whenever the center or
      // rotation changes, so Contains and Intersects follow the current geometry.
      _ClipViewBox = new CmClipViewBox(Center, Size, XAxis, YAxis, ZAxis);
    }
    /// <summary>
    /// Builds an orthonormal frame. axisz fixes Z exactly, and axisx only chooses the plane in
    /// which X lies.
    /// </summary>
    public CmLimitBox (Point3D origin, Vector3D axisz, Vector3D axisx, Vector3D size)
    {      
      _Name       = "LimitBox";
      _IsVisible = true;

      Vector3D z = axisz.UnitVector();
      // Y is perpendicular to both inputs. For axisz (0,0,2) and axisx (1,0,1) the cross product
      // is (0,2,0), so y is (0,1,0).
      Vector3D x = axisz.Cross(axisx);
      Vector3D y = x.UnitVector();

      // X is recomputed so it is perpendicular to Y and Z. In the example, (0,1,0)×(0,0,1) gives
      // (1,0,0), which drops the Z part of axisx.
      x = y.Cross(z);

      Vector3D xd = x.UnitVector();

      _Rotation = new Quaternion(new Matrix3x3(xd, y, z).Transpose());
      _Center   = origin;
      _Size     = size;
      _ClipViewBox = new CmClipViewBox(Center, Size, XAxis, YAxis, ZAxis);
    }

    /// <summary>
    /// Ref is copied too, so the copy compares equal to the original under ==. The copy gets its
    /// own Quaternion instance and its own clip box.
    /// </summary>
    public CmLimitBox (CmLimitBox other)
    {      
      _Ref        = other._Ref;
      _Name       = other._Name;
      _Rotation   = new Quaternion(other._Rotation);
      _Center     = other._Center;
      _Size       = other._Size;
      _IsVisible  = other._IsVisible;
      _IsLocked   = other._IsLocked;
      _IsDeleted  = other._IsDeleted;
      _ClipViewBox = new CmClipViewBox(Center, Size, XAxis, YAxis, ZAxis);
    }

    /// <summary>
    /// The planes come in pairs per axis. An even index lies on the negative face with normal
    /// +axis, an odd index on the positive face with normal -axis, so each normal points into the
    /// box. With the center at the origin, no rotation and size (2,4,6), plane 0 sits at (-1,0,0)
    /// with normal +X. Indices outside 0..5 return a default CmPlane.
    /// </summary>
    public CmPlane GetPlane(int planeIdx)
    {            
      switch (planeIdx)
      {
        case 0: return new CmPlane(Center - (Size[0]/2) * XAxis, XAxis);
        case 1: return new CmPlane(Center + (Size[0]/2) * XAxis, -XAxis);
        case 2: return new CmPlane(Center - (Size[1]/2) * YAxis, YAxis);
        case 3: return new CmPlane(Center + (Size[1]/2) * YAxis, -YAxis);
        case 4: return new CmPlane(Center - (Size[2]/2) * ZAxis, ZAxis);
        case 5: return new CmPlane(Center + (Size[2]/2) * ZAxis, -ZAxis);
        default: return new CmPlane();
      }
    }

    /// <summary>
    /// planeIdx / 2 picks the axis whose thickness is checked. With size (2,0,6), indices 2 and 3
    /// return false. A failing call still sets origin and normal, to the origin and +Z.
    /// </summary>
    public bool GetCutPlane(int planeIdx, out Point3D origin, out Vector3D normal)
    {
      if (planeIdx >= 0 && planeIdx < 6 && System.Math.Abs(_Size[planeIdx / 2]) > Tolerances.Epsilon)
      {
        CmPlane p = GetPlane(planeIdx);
        origin = p.PlaneOrigin;
        normal = p.Normal;
        return true;
      }
      else
      {
        origin = Point3D.Origin;
        normal = Vector3D.ZAxis;
        return false;
      }
    }

    public CmBbox3d GetBoundingBox()
    {            
      Point3D [] verts = new Point3D[8];

      GetBoxVertices(verts);
      return new CmBbox3d(8, verts);      
    }

    /// <summary>
    /// The array must hold at least eight elements. Indices 0-3 go around the -depth face as
    /// (-X,-Y), (+X,-Y), (+X,+Y), (-X,+Y), and 4-7 repeat that order on the +depth face, so corners
    /// i and i+4 differ only along Z.
    /// </summary>
    public void GetBoxVertices(Point3D [] verts)
    {
      Point3D center = Center;
      Vector3D size = Size;
      Vector3D widthOff  = (size[0] / 2.0) * XAxis;
      Vector3D heightOff = (size[1] / 2.0) * YAxis;
      Vector3D depthOff  = (size[2] / 2.0) * ZAxis;

      verts[0] = center - widthOff - heightOff - depthOff;
      verts[1] = center + widthOff - heightOff - depthOff;
      verts[2] = center + widthOff + heightOff - depthOff;      
      verts[3] = center - widthOff + heightOff - depthOff;      

      verts[4] = center - widthOff - heightOff + depthOff;
      verts[5] = center + widthOff - heightOff + depthOff;
      verts[6] = center + widthOff + heightOff + depthOff;            
      verts[7] = center - widthOff + heightOff + depthOff;           
    }

    /// <summary>
    /// Moves the center; the clip box used by Contains and Intersects is rebuilt to follow.
    /// </summary>
    public void SetCenter(Point3D center)
    {
      _Center = center;
      _ClipViewBox = new CmClipViewBox(Center, Size, XAxis, YAxis, ZAxis);
    }

    /// <summary>
    /// xdir is kept and ydir only picks the plane: Z is xdir×ydir, then Y is rebuilt as Z×X. For
    /// xdir (1,0,0) and ydir (1,1,0), Z is (0,0,1) and Y is (0,1,0).
    /// </summary>
    public void SetRotation(Vector3D xdir, Vector3D ydir)
    {
      Vector3D zdir = xdir.Cross(ydir);

      // Parallel or zero-length inputs give no usable plane, so a default-constructed Quaternion
      // is used instead of normalizing a zero vector.
      if (!zdir.IsZeroLength && !xdir.IsZeroLength && !ydir.IsZeroLength)
      {
        zdir = zdir.UnitVector();
        ydir = zdir.Cross(xdir).UnitVector();
        xdir = xdir.UnitVector();
        _Rotation = new Quaternion(new Matrix3x3(xdir, ydir, zdir).Transpose());
      }
      else      
        _Rotation = new Quaternion();      
      _ClipViewBox = new CmClipViewBox(Center, Size, XAxis, YAxis, ZAxis);
    }

    public void SetRotation(Vector3D axis, double angle)
    {
      _Rotation = new Quaternion(axis, angle);
      _ClipViewBox = new CmClipViewBox(Center, Size, XAxis, YAxis, ZAxis);
    }   

    public bool   IsPlanar { get { return true; } }
    public System.Collections.Generic.ICollection<CmPlane> GetPlanes()
    {
      CmPlane [] planes = new CmPlane[6];

      for(int i = 0; i < 6; ++i)
      {
        CmPlane p = GetPlane(i);

        Vector3D n = p.Normal;
        Point3D  o = p.PlaneOrigin;
      
        planes[i] = new CmPlane(o, n);
      }

      return planes;
    }

    public bool Contains(Point3D point)
    {      
      return _ClipViewBox.Contains(point);
    }

    public int Intersects(CmBbox3d box)
    {
      return _ClipViewBox.Intersects(box);
    }

    #region Private Members

    private string          _Name;  
    private CmDbRef         _Ref;
    private Quaternion      _Rotation;
    private Point3D         _Center;
    private Vector3D        _Size;
    private bool            _IsVisible;
    private bool            _IsLocked;
    private bool            _IsDeleted;
    private CmClipViewBox _ClipViewBox;
    #endregion  
  }
}
