/*
 * Wraps a CmSphere as a surface object defined by a center and a radius. The Cm geometry is held
 * in the inherited _Geometry field and read back through a typed property. The parameterized
 * constructors and ReadFromStream replace that field. The stream layout is center, radius, then
 * the appearance record.
 */
using System.IO;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwSphere))]
    public class CwSphere : CwSurface, ICwSphere
    {
        public const string TheName = "CwSphere";

        private CmSphere Geometry
        {
            // The cast assumes _Geometry holds a CmSphere; every non-null assignment in this class
            // stores one.
            get { return (CmSphere)_Geometry; }
        }

        #region Constructor
        public CwSphere() { _Geometry = null; }

        public CwSphere(CmSphere cmSphere)
        {
            _Geometry = new CmSphere(cmSphere);
        }

        public CwSphere(Point3D origin, double radius)
        {
            Set(origin, radius);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Set
        /// </summary>
        /// <param name="origin">sphere center</param>
        /// <param name="radius">sphere radius</param>
        private void Set(Point3D origin, double radius)
        {
            _Geometry = new CmSphere(origin, radius);
        }
        #endregion

        public double Radius
        {
            get { return Geometry.Radius; }
        }

        #region CmDbObject Pattern Members
        public override string DbName { get { return TheName; } }

        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader BR = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                //Pose
                Point3D o = CwDbUtility.ReadPoint3D(BR);
                //Radius
                double r = BR.ReadDouble();
                // Set builds a fresh CmSphere, so loading replaces any geometry the object held
                // before.
                this.Set(o, r);

                //CwAppearance
                CwAppearance appr = (CwAppearance)CwDbObject.FromStream(stream);
                Appearance = appr;
            }
        }

        public override void WriteToStream(Stream stream)
        {
            // Fields are written in the order ReadFromStream reads them; the writer leaves the
            // stream open so the appearance record can follow on the same stream.
            using (BinaryWriter BW = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                //Pose
                CwDbUtility.WritePoint3D(BW, Geometry.Origin);

                //Radius
                BW.Write(Radius);

                //CwAppearance
                CwDbObject.ToStream(stream, (CwAppearance)this.Appearance);
            }
        }
        #endregion CmDbObject Pattern Members		
    }
}
