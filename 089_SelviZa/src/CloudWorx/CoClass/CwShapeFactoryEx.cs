using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Licensing;
using System.ComponentModel;
using System.Reflection;
using SelviZa.PrivateUtilities;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// The attribute list keeps the licence provider and the COM default interface attached to the
    /// public factory, so COM clients see only ICwShapeFactoryEx members.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    [LicenseProvider(typeof(AuthorizationComponent))]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ICwShapeFactoryEx))]
    public partial class CwShapeFactoryEx : CwFactory, ICwShapeFactoryEx, IModuleLicensing
    {
        /// <summary>
        /// Construction fails with a LicenseException when validation fails, so no factory object
        /// exists without a valid CWSDK licence.
        /// </summary>
        public CwShapeFactoryEx()
        {
            //Check Licensing
            LicenseManager.CurrentContext = LicenseUtilities.License;
            // The returned License is disposed straight away because only the validation check is
            // needed, not the licence object itself.
            using (LicenseManager.Validate(GetType(), this))
            {
            }
        }

        /// <summary>
        /// The module name that IModuleLicensing reports for the licence check; the storage browser
        /// factory uses the same value.
        /// </summary>
        public string LicenseModuleName
        {
            get { return "CWSDK"; }
        }

        protected override string GetName()
        {
            // Returns the constant so the factory name matches ClassName.
            return ClassName;
        }

        public const string ClassName = "ShapeEx";

        #region Save & Load
        /// <summary>
        /// A MemoryStream whose Close only flushes. Each nested object reader or writer wraps the
        /// same stream in its own BinaryReader or BinaryWriter and disposes it. A normal
        /// MemoryStream would then be closed after the first geometry, and later reads or ToArray
        /// would fail.
        /// </summary>
        private class NonClosingMemStream : MemoryStream
        {
            public NonClosingMemStream()
            {
            }

            public NonClosingMemStream(byte[] buffer)
                : base(buffer)
            {
            }

            public override void Close() { Flush(); }
        }

        /// <summary>Load geometries from byte array</summary>
        /// <param name="buffer">binary buffer</param>
        /// <returns>geometry object array</returns>
        public ICwGeometricObj[] LoadFromBinary(byte[] buffer)
        {
            // An empty buffer throws from ReadInt32; a count of zero gives an empty array.
            List<ICwGeometricObj> rGeometry = new List<ICwGeometricObj>();
            using (NonClosingMemStream ms = new NonClosingMemStream(buffer))
            using (BinaryReader BR = new BinaryReader(ms))
            {
                // The old layout is a count followed by that many serialized objects, with no ids.
                int nGeometries = BR.ReadInt32();
                for (int i = 0; i < nGeometries; i++)
                {
                    // The cast throws if the stream holds a database object that is not a
                    // geometry.
                    CwGeometricObj geom = (CwGeometricObj)CwDbObject.FromStream(ms);
                    rGeometry.Add(geom);
                }
            }
            return rGeometry.ToArray();
        }

        /// <summary>Save geometries to byte array</summary>
        /// <param name="geometries">geometry object array</param>
        /// <returns> binary buffer</returns>
        public byte[] SaveAsBinary(ICwGeometricObj[] geometries)
        {
            // This writes the old layout, with no marker and no ids. LoadFromBinary2 reads it as
            // the old format and returns 0 for every id.
            using (NonClosingMemStream ms = new NonClosingMemStream())
            {
                using (BinaryWriter BW = new BinaryWriter(ms))
                {
                    // A null array throws here; the method has no null guard, unlike
                    // SaveAsBinary2.
                    BW.Write(geometries.Length);
                    for (int i = 0; i < geometries.Length; i++)
                        CwDbObject.ToStream(ms, (CwGeometricObj)geometries[i]);
                }
                // ToArray still works here because the stream was only flushed when the writer was
                // disposed.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Load geometries from byte array.
        /// Geometries don't have names but Geometry Ids(indexes 1...n) in the array
        /// </summary>
        /// <param name="buffer">Binary buffer</param>
        /// <param name="rGeometry">CwGeometricObj array </param>
        /// <param name="rGeomIds">geometry ids</param>
        /// <returns>success code</returns>
        public bool LoadFromBinary2(byte[] buffer,
            out ICwGeometricObj[] rGeometry, out int[] rGeomIds)
        {
            List<ICwGeometricObj> Geometry = new List<ICwGeometricObj>();
            List<int> Ids = new List<int>();
            using (NonClosingMemStream ms = new NonClosingMemStream(buffer))
            using (BinaryReader BR = new BinaryReader(ms))
            {
                // Version 1 stands for the old layout, which has no marker.
                int Ver = 1;
                // The first int is either the marker -1 (new layout) or the geometry count (old
                // layout). A real count is never negative, so -1 cannot be mistaken for a count.
                int zagl = BR.ReadInt32();
                int nG;
                if (zagl == -1)
                {
                    // New format
                    Ver = BR.ReadInt32();
                    // New layout: -1, version, count, then each object followed by its int id. For
                    // example, two geometries are stored as -1, 2, 2, geom, id, geom, id.
                    nG = BR.ReadInt32();
                }
                else
                {
                    // Old format
                    nG = zagl;
                }

                for (int i = 0; i < nG; i++)
                {
                    CwGeometricObj geom = (CwGeometricObj)CwDbObject.FromStream(ms);
                    Geometry.Add(geom);
                    // Ids are read only for version 2. The old layout, and any other version
                    // number, yields id 0 for each geometry.
                    if (Ver == 2)
                    {
                        int id = BR.ReadInt32();
                        Ids.Add(id);
                    }
                    else
                    {
                        Ids.Add(0);
                    }
                }
            }
            rGeometry = Geometry.ToArray();
            rGeomIds = Ids.ToArray();
            // Always true; malformed data surfaces as an exception, not as false.
            return true;
        }

        /// <summary>
        /// Save CwGeometricObj array to byte array
        /// Geometries don't have names but Geometry Ids(indexes 1...n) in the array
        /// </summary>
        /// <param name="geometries">CwGeometricObj array</param>
        /// <param name="geomIds">geometry id</param>
        /// <param name="rData">binary buffer </param>
        /// <returns>success code</returns>
        public bool SaveAsBinary2(ICwGeometricObj[] geometries, int[] geomIds,
            out byte[] rData)
        {
            rData = null;
            // Unlike the other methods, bad input returns false with rData left null instead of
            // throwing.
            if (geometries == null || geomIds == null) return false;
            if (geometries.Length != geomIds.Length) return false;

            using (NonClosingMemStream ms = new NonClosingMemStream())
            {
                using (BinaryWriter BW = new BinaryWriter(ms))
                {
                    // The -1 marker and version 2 must stay in step with the branch in
                    // LoadFromBinary2.
                    int zagl = -1;
                    int Ver = 2;
                    BW.Write(zagl);
                    BW.Write(Ver);
                    BW.Write(geometries.Length);
                    for (int i = 0; i < geometries.Length; i++)
                    {
                        CwDbObject.ToStream(ms, (CwGeometricObj)geometries[i]);
                        // The id follows its own geometry, so the reader reads them in pairs.
                        BW.Write(geomIds[i]);
                    }
                }
                rData = ms.ToArray();
                return true;
            }
        }
        #endregion

        #region Cappable
        /// <summary>Modify ICwCappable</summary>
        /// <param name="cappable">cappable object</param>
        /// <param name="cap0">new RoundCapType</param>
        /// <param name="cap1">new RoundCapType</param>
        public void ModifyCappable(ICwCappable cappable, RoundCapType cap0, RoundCapType cap1)
        {
            // Objects that are not CwCappable are silently ignored.
            CwCappable cwCappable = cappable as CwCappable;
            if (cwCappable == null) return;
            cwCappable.Cap0 = cap0;
            cwCappable.Cap1 = cap1;
        }
        #endregion

        #region Geometry functions
        /// <summary>
        /// Splits a geometry into its component geometries. The cast throws for objects that are
        /// not CwGeometricObj.
        /// </summary>
        public ICwGeometricObj[] Explode(ICwGeometricObj geometry)
        {
            List<ICwGeometricObj> list = new List<ICwGeometricObj>();
            CmGeometricObj cmGeometry = ((CwGeometricObj)geometry).CmGeometry;
            foreach (CmGeometricObj cmGeom in cmGeometry.Explode())
                list.Add(CwGeometricObj.Create(cmGeom));
            // When nothing can be exploded, the input object itself is returned, not a copy, so
            // callers may share it.
            if (list.Count == 0)
                list.Add(geometry);

            return list.ToArray();
        }

        /// <summary>Apply transformation to geometric object</summary>
        /// <param name="geometry">geometric object</param>
        /// <param name="transform">transformation (ICwGeometricObj.Pose)</param>
        /// <param name="scale">scale before transformation</param>
        public void TransformBy(ICwGeometricObj geometry, CwRigidTxf transform, double scale)
        {
            CmGeometricObj cmGeometry = ((CwGeometricObj)geometry).CmGeometry;
            // The scale comes first, then translation and rotation make up the pose. The order of
            // the product decides whether the scale also acts on the translation, so it must not
            // be reordered.
            CmTransform scaleAndTransf = new CmTransform(scale)
                * new CmTransform(CwConvert.ToVector3D(transform.Translation))
                * new CmTransform(CwConvert.ToQuaternion(transform.Rotation));
            // Modifies the geometry in place; nothing new is returned.
            cmGeometry.TransformBy(scaleAndTransf);
        }

        /// <summary>Set geometric object level</summary>
        /// <param name="geometry">geometric object</param>
        /// <param name="level">new geometric level</param>
        public void SetLevel(ICwGeometricObj geometry, int level)
        {
            CmGeometricObj cmGeometry = ((CwGeometricObj)geometry).CmGeometry;
            cmGeometry.Level = level;
        }

        /// <summary>Get geometric object level</summary>
        /// <param name="geometry">geometric object</param>
        /// <returns>geometric object level</returns>
        public int GetLevel(ICwGeometricObj geometry)
        {
            CmGeometricObj cmGeometry = ((CwGeometricObj)geometry).CmGeometry;
            return cmGeometry.Level;
        }

        /// <summary>Clone current geometry object</summary>
        /// <param name="geometry">geometry to be cloned</param>
        /// <returns>cloned geometry</returns>
        public ICwGeometricObj Clone(ICwGeometricObj geometry)
        {
            // Returns a new wrapper around a cloned core geometry, so later changes to the clone
            // do not touch the source.
            CmGeometricObj cmGeometry = ((CwGeometricObj)geometry).CmGeometry;
            CmGeometricObj cmGeometryClone = cmGeometry.Clone();
            return CwGeometricObj.Create(cmGeometryClone);
        }
        #endregion

        #region Create Methods
        /// <summary>Create planar patch</summary>
        /// <param name="pose">Specifies the coordinate system of the patch </param>
        /// <param name="vertexCount">Vertex array size</param>
        /// <param name="vertices"> Array of vertices. Vertices are measured in the xy-plane of the coordinate system of the patch</param>
        /// <returns>ICwPlanarPatch</returns>
        /// <remarks>
        /// the vertices are defined in the local system
        /// but their normals are in global system
        /// </remarks>
        public ICwPlanarPatch CreatePatch(CwRigidTxf pose, int vertexCount, CwDouble2D[] vertices)
        {
            Quaternion quaterion = CwConvert.ToQuaternion(pose.Rotation);
            Point3D origin = CwConvert.ToPoint3D(pose.Translation);
            // vertexCount, not vertices.Length, sets the size; vertices must hold at least
            // vertexCount entries or indexing throws.
            Point2D[] verticesArr = new Point2D[vertexCount];
            for (int i = 0; i < vertexCount; i++)
            {
                verticesArr[i] = CwConvert.ToPoint2D(vertices[i]);
            }
            return new CwPlanarPatch(verticesArr, origin, quaterion);
        }

        /// <summary>Create planar polyline</summary>
        /// <param name="pose">Specifies the coordinate system of the planar polyline</param>
        /// <param name="vertexCount">Vertex array size</param>
        /// <param name="vertices"> Array of vertices. Vertices are measured in the xy-plane of the coordinate system of the planar polyline </param>
        /// <returns>ICwPlanarPolyline</returns>
        /// <remarks>
        /// the vertices are defined in the local system
        /// but their normals are in global system
        /// </remarks>
        public ICwPlanarPolyline CreatePlanarPolyline(CwRigidTxf pose, int vertexCount, CwDouble2D[] vertices)
        {
            Quaternion quaterion = CwConvert.ToQuaternion(pose.Rotation);
            Point3D origin = CwConvert.ToPoint3D(pose.Translation);
            // Same rule as CreatePatch: vertexCount controls how many vertices are read.
            Point2D[] verticesArr = new Point2D[vertexCount];
            for (int i = 0; i < vertexCount; i++)
            {
                verticesArr[i] = CwConvert.ToPoint2D(vertices[i]);
            }
            return new CwPlanarPolyline(verticesArr, origin, quaterion);
        }

        /// <summary>Create planar polyline from STD section</summary>
        /// <param name="pose">coordinate system</param>
        /// <param name="sectionType"> std shape section </param>
        /// <param name="depth"> depth, if less or equeal 0 use standard</param>
        /// <param name="width"> width, if less or equal 0 use standard</param>
        /// <param name="flangeThickness"> flangeThickness, if less or equal 0 use standard</param>
        /// <param name="webThickness"> webThickness, if less or equal 0 use standard</param>
        /// <returns>ICwPlanarPolyline</returns>
        public ICwPlanarPolyline CreateStdShape(CwRigidTxf pose, string sectionType,
            double depth, double width, double flangeThickness, double webThickness)
        {
            Quaternion quaterion = CwConvert.ToQuaternion(pose.Rotation);
            Point3D origin = CwConvert.ToPoint3D(pose.Translation);
            // Values of zero or less are passed through; the comments state the standard section
            // size is then used.
            return new CwPlanarPolyline(origin, quaterion, sectionType, depth, width, flangeThickness, webThickness);
        }

        /// <summary>Create reducing elbow</summary>
        /// <param name="pose">Specifies the coordinate system of the reducing elbow</param>
        /// <param name="minorRadius">Small tube radius</param>
        /// <param name="minorRadius2"> large tube radius</param>
        /// <param name="majorRadius">Centerline radius</param>
        /// <param name="endAngle">Elbow sweep angle</param>
        /// <param name="miterCount">Stepped mitered elbows have 3 to 6 miters. Zero denotes a 
        /// smooth radius elbow</param>
        /// <returns>ICwReducingElbow</returns>
        public ICwReducingElbow CreateReducingElbow(CwRigidTxf pose, double minorRadius, double minorRadius2,
            double majorRadius, double endAngle, int miterCount)
        {
            Quaternion quaterion = CwConvert.ToQuaternion(pose.Rotation);
            Point3D origin = CwConvert.ToPoint3D(pose.Translation);
            return new CwReducingElbow(origin, quaterion,
                minorRadius, minorRadius2, majorRadius, endAngle, miterCount);
        }

        /// <summary>Create valve</summary>
        /// <param name="start">valve axis is an equilateral triangle with centroid start</param>
        /// <param name="end">valve axis is an equilateral triangle with centroid end</param>
        /// <param name="stem">the centroid of the stem triangle</param>
        /// <param name="radius">valve radius</param>
        /// <param name="stemLength">stem length</param>
        /// <param name="handWheelRadius"> hand wheel radius</param>
        /// <param name="handWheelOffset">hand wheel offset from valve tip</param>
        /// <param name="stemThickness">stem thickness, applied only if greater than 0</param>
        /// <param name="handWheelThickness">hand wheel thickness, applied only if greater than 0</param>
        /// <returns>ICwValve</returns>
        public ICwValve CreateValve(CwDouble3D start, CwDouble3D end, CwDouble3D stem,
            double radius, double stemLength, double handWheelRadius, double handWheelOffset,
            double stemThickness, double handWheelThickness)
        {
            CwValve rObj = new CwValve(CwConvert.ToPoint3D(start), CwConvert.ToPoint3D(end), CwConvert.ToPoint3D(stem),
                radius, stemLength, handWheelRadius, handWheelOffset);
            // Thicknesses that are zero or negative leave the valve's own values unchanged.
            if (stemThickness > 0) rObj.StemThickness = stemThickness;
            if (handWheelThickness > 0) rObj.HandWheelThickness = handWheelThickness;
            return rObj;
        }

        /// <summary>Create TEE</summary>
        /// <param name="pose">Specifies the placement of the TEE's local coordinates system relative to
        /// the global coordinate system.</param>
        /// <param name="radius">TEE radius. </param>
        /// <param name="branchRadius">TEE's branch radius. </param>
        /// <param name="height">TEE's centerline height.</param>
        /// <param name="branchHeight">TEE's branch height.</param>
        /// <returns>ICwTee</returns>
        public ICwTee CreateTee(CwRigidTxf pose,
            double radius, double branchRadius, double height, double branchHeight)
        {
            Quaternion quaterion = CwConvert.ToQuaternion(pose.Rotation);
            Point3D origin = CwConvert.ToPoint3D(pose.Translation);
            return new CwTee(origin, quaterion, radius, branchRadius, height, branchHeight);
        }
        /// <summary>create triangular mesh</summary>
        /// <param name="vertices">vertices of mesh</param>
        /// <param name="colors">colors of vertices</param>
        /// <param name="normals">normals of vertices</param>
        /// <param name="triStripIndx">triangle strip indexes</param>
        /// <param name="triStripLens">triangle strip lengths</param>
        /// <returns>Triangle Mesh</returns>
        public ICwTriangularMesh CreateTriangularMesh(CwDouble3D[] vertices, CwRGBA[] colors,
            CwDouble3D[] normals, int[] triStripIndx, int[] triStripLens)
        {
            int vrtCnt = vertices.Length;
            Point3DFloat[] verticesArr = new Point3DFloat[vrtCnt];
            // Vertices are stored as floats relative to the first vertex, which keeps precision
            // for large coordinates. For example, first vertex (1000000, 0, 0) and another at
            // (1000000.25, 0, 0) store 0 and 0.25; the double offset keeps the 1000000. An empty
            // array throws here.
            Vector3D offset = CwConvert.ToVector3D(vertices[0]);
            for (int i = 0; i < vrtCnt; i++)
            {
                verticesArr[i] = (Point3DFloat)(CwConvert.ToPoint3D(vertices[i]) - offset);
            }

            // Colours and normals are optional; null passes through as null.
            RGBA[] colorsArr = null;
            if (colors != null)
            {
                colorsArr = new RGBA[colors.Length];
                for (int i = 0; i < colors.Length; i++)
                {
                    colorsArr[i] = CwConvert.FromCwRGBA(colors[i]);
                }
            }

            Vector3DFloat[] normalsArr = null;
            if (normals != null)
            {
                normalsArr = new Vector3DFloat[normals.Length];
                for (int i = 0; i < normals.Length; i++)
                {
                    normalsArr[i] = new Vector3DFloat(
                        (float)normals[i].X, (float)normals[i].Y, (float)normals[i].Z);
                }
            }

            // The offset goes with the relative vertices so the mesh lands at its true position.
            return new CwTriangularMesh((Point3D)offset, verticesArr, colorsArr, normalsArr, triStripIndx, triStripLens);
        }

        /// <summary>create point record</summary>
        /// <param name="hasPick">flag whether the record is picked</param>
        /// <param name="point">point position</param>
        /// <param name="normal">normal at the point position</param>
        /// <param name="color">RGBA color</param>
        /// <param name="intensity">point intensity</param>
        /// <returns>Point Record</returns>
        public ICwPointRecord CreatePointRecord(bool hasPick,
            CwDouble3D point, double intensity, CwRGBA color, CwDouble3D normal)
        {
            // The parameter order (point, intensity, color, normal) differs from the XML doc
            // order; callers must follow the signature.
            CmPickRecord record = new CmPickRecord();
            record.HasPick = hasPick;
            record.PickPoint = CwConvert.ToPoint3D(point);
            record.Intensity = intensity;
            record.Color = new RGBA(color.R, color.G, color.B, color.A);
            record.Normal = new Vector3D(normal.X, normal.Y, normal.Z);
            return new CwPointRecord(record);
        }
        #endregion
    }
}
