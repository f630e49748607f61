/*
 * Surface object whose geometry is an oriented rectangular box given by an origin, a rotation and
 * a size. Its stream form is a rigid pose, a size vector and a nested appearance object.
 * ReadFromStream rebuilds the geometry from the first two through Set, and WriteToStream emits all
 * three in the same order.
 */
using System.Runtime.InteropServices;

using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Interface;
using Point3D = SelviZa.LinearAlgebra.Point3D;
using Vector3D = SelviZa.LinearAlgebra.Vector3D;
using Quaternion = SelviZa.LinearAlgebra.Quaternion;

namespace SelviZa.CloudWorx.CoClass
{
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(ICwRectangularBox))]
  public class CwRectangularBox : CwSurface, ICwRectangularBox
  {
    public new const string TheName = "CwRectangularBox";

    CmRectangularBox Geometry
    {
      get
      {
        return (CmRectangularBox)_Geometry;
      }
    }

    #region Constructor


    /// <summary>
    /// Geometry stays null until ReadFromStream fills it.
    /// </summary>
    public CwRectangularBox()
    {
      _Geometry = null; // to be loaded from database

    }

    public CwRectangularBox(CmRectangularBox cmBox)
    {
      _Geometry = new CmRectangularBox(cmBox);
    }

    public CwRectangularBox(Point3D origin, Quaternion rotation,
      Vector3D size)
    {
      Set(origin, rotation, size);
    }

    #endregion

    #region Set/Get Attributes

    void Set(Point3D origin, Quaternion rotation,
      Vector3D size)
    {
      _Geometry = new CmRectangularBox(origin, rotation, size);
    }

    #endregion

    #region ICwRectangularBox

    public CwDouble3D Size
    {
      get
      {
        return CwConvert.TOCW(Geometry.Size);
      }
    }

    #endregion

    #region ICwDbObject

    public override string DbName
    {
      get
      {
        return TheName;
      }
    }

    /// <summary>
    /// The pose translation becomes the box origin and its rotation the orientation. The field
    /// order must match WriteToStream.
    /// </summary>
    public override void ReadFromStream(System.IO.Stream stream)
    {
      using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream, new System.Text.UTF8Encoding(), true))
      {
        // pose in WCS
        CwRigidTxf pose = CwDbUtility.ReadRigidTxf(reader);

        Point3D o = CwConvert.ToPoint3D(pose.Translation);
        Quaternion rotation = CwConvert.ToQuaternion(pose.Rotation);

        Vector3D size = CwDbUtility.ReadVector3D(reader);

        Set(o, rotation, size);

        // appearance
        Appearance = (CwAppearance)CwDbObject.FromStream(stream);
      }
    }

    public override void WriteToStream(System.IO.Stream stream)
    {
      // leaveOpen keeps the stream open for the nested appearance write that follows on the same
      // stream.
      using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
      {
        // pose
        CwDbUtility.WriteRigidTxf(writer, Pose);

        // size
        CwDbUtility.WriteVector3D(writer, Geometry.Size);

        // appearance
        CwDbObject.ToStream(stream, (CwAppearance)Appearance);
      }
    }

    #endregion
  }
}
