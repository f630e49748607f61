/*
 * A polyline curve whose vertices live in the base _Geometry field as a CmPolyline3d, exposed as
 * vertex count and per-vertex access. Set replaces the whole geometry. The default constructor
 * leaves the geometry null, so VertexCount and Vertex throw until Set or ReadFromStream runs. The
 * polyline is persisted as a vertex count, the points, and then the appearance as a nested object.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    #region CwPolyline3d
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPolyline3d))]
    public class CwPolyline3d : CwCurve3d, ICwPolyline3d, ICwCurve3d, ICwGeometricObj
    {
        /// <summary>
        /// A typed view of the base field; the cast fails if a different geometry type was stored
        /// there.
        /// </summary>
        private CmPolyline3d Geometry
        {
            get { return (CmPolyline3d)_Geometry; }
        }

        public const string TheName = "CwPolyline3d";

        public CwPolyline3d()
        {
            _Geometry = null;
        }

        public CwPolyline3d(CmPolyline3d cmPolyline3d)
        {
            // Builds a new CmPolyline3d from the argument instead of storing the reference it was
            // given.
            _Geometry = new CmPolyline3d(cmPolyline3d);
        }

        public CwPolyline3d(IList<Point3D> points)
        {
            Set(points);
        }

        public void Set(IList<Point3D> points)
        {
            _Geometry = new CmPolyline3d(points);
        }

        public int VertexCount => Geometry.VertexCount;

        public CwDouble3D Vertex(int index)
        {
            return CwConvert.TOCW(Geometry[index]);
        }

        public override string DbName => TheName;

        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                // The order is count, points, then appearance, matching WriteToStream.
                int count = reader.ReadInt32();
                List<Point3D> list = new List<Point3D>(count);
                for (int i = 0; i < count; ++i)
                {
                    list.Add(CwDbUtility.ReadPoint3D(reader));
                }
                // Replaces any geometry held before the read.
                Set(list);
                // The appearance follows the points as a nested object on the same stream.
                Appearance = (CwAppearance)CwDbObject.FromStream(stream);
            }
        }

        public override void WriteToStream(Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                int pointCount = VertexCount;
                writer.Write(pointCount);
                for (int i = 0; i < pointCount; ++i)
                {
                    CwDbUtility.WritePoint3D(writer, Geometry[i]);
                }
                // Written after the points so that ReadFromStream reads it last.
                ToStream(stream, (CwAppearance)(object)Appearance);
            }
        }
    }
    #endregion
}
