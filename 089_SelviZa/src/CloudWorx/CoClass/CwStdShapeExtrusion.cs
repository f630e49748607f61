/*
 * Wraps a CmStdShapeExtrusion as a surface object. The Cm geometry lives in the inherited
 * _Geometry field; the constructors and ReadFromStream replace it through Set, and the public
 * properties read values back from it. The stream layout is pose, section type, five dimensions,
 * then the appearance record, and ReadFromStream must consume exactly what WriteToStream produces.
 */
using System.IO;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwStdShapeExtrusion))]
    public class CwStdShapeExtrusion : CwSurface, ICwStdShapeExtrusion
    {
        public const string TheName = "CwStdShapeExtrusion";

        private CmStdShapeExtrusion Geometry
        {
            get { return (CmStdShapeExtrusion)_Geometry; }
        }

        #region Constructor
        /// <summary>
        /// Leaves _Geometry null so ReadFromStream can fill it; the properties cast and dereference
        /// it, so reading them before a load throws NullReferenceException.
        /// </summary>
        public CwStdShapeExtrusion() { _Geometry = null; }

        public CwStdShapeExtrusion(CmStdShapeExtrusion cmStdShapeExtrusion)
        {
            _Geometry = new CmStdShapeExtrusion(cmStdShapeExtrusion);
        }

        /// <summary>STD shape</summary>
        /// <param name="origin">origin</param>
        /// <param name="rotation">rotation</param>
        /// <param name="sectionType">section type</param>
        /// <param name="height">height</param>
        /// <param name="depth">depth</param>
        /// <param name="width">width</param>
        /// <param name="flangeThickness">flange thickness</param>
        /// <param name="webThickness">web thickness</param>
        public CwStdShapeExtrusion(Point3D origin,
            Quaternion rotation, string sectionType, double height, double depth,
            double width, double flangeThickness, double webThickness)
        {
            Set(origin, rotation, sectionType, height, depth, width, flangeThickness, webThickness);
        }
        #endregion

        #region Private methods
        /// <summary>Set STD shape extrusion</summary>
        /// <param name="origin">origin</param>
        /// <param name="rotation">rotation</param>
        /// <param name="sectionType">section type</param>
        /// <param name="height">height</param>
        /// <param name="depth">depth</param>
        /// <param name="width">width</param>
        /// <param name="flangeThickness">flange thickness</param>
        /// <param name="webThickness">web thickness</param>
        private void Set(Point3D origin,
            Quaternion rotation, string sectionType, double height, double depth,
            double width, double flangeThickness, double webThickness)
        {
            // Each call builds a new geometry object and replaces the one previously held in
            // _Geometry.
            _Geometry = new CmStdShapeExtrusion(
                origin,
                rotation,
                sectionType,
                height,
                depth,
                width,
                flangeThickness,
                webThickness);
        }

        #endregion

        #region ICwStdShapeExtrusion Members

        /// <summary>
        /// Returns the geometry's section type name, which WriteToStream stores and ReadFromStream
        /// passes back as the section type when it rebuilds the geometry.
        /// </summary>
        public string SectionType { get { return Geometry.SectionTypeName; } }
        public double Height { get { return Geometry.Height; } }
        public double Depth { get { return Geometry.Depth; } }
        public double Width { get { return Geometry.Width; } }
        public double FlangeThickness { get { return Geometry.FlangeThickness; } }
        public double WebThickness { get { return Geometry.WebThickness; } }

        #endregion

        #region CmDbObject Pattern Members
        public override string DbName { get { return TheName; } }

        public override void ReadFromStream(Stream stream)
        {
            using (BinaryReader BR = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                // Get Pose
                CwRigidTxf pose = CwDbUtility.ReadRigidTxf(BR);
                // The pose is stored as a rigid transform and is split here into the origin and
                // rotation that Set takes.
                Point3D origin = CwConvert.ToPoint3D(pose.Translation);
                Quaternion rotation = CwConvert.ToQuaternion(pose.Rotation);

                // Get STD Shape
                string sectionType = BR.ReadString();
                // The five doubles are read in the order WriteToStream writes them: height, depth,
                // width, flange thickness, web thickness. Swapping any pair would load wrong
                // dimensions without any error.
                double height = BR.ReadDouble();
                double depth = BR.ReadDouble();
                double width = BR.ReadDouble();
                double flangeThickness = BR.ReadDouble();
                double webThickness = BR.ReadDouble();

                // The geometry is rebuilt before the appearance is read, so the appearance record
                // must follow the last dimension in the stream.
                this.Set(
                    origin,
                    rotation,
                    sectionType,
                    height,
                    depth,
                    width,
                    flangeThickness,
                    webThickness);

                //CwAppearance
                CwAppearance appr = (CwAppearance)CwDbObject.FromStream(stream);
                Appearance = appr;
            }
        }

        public override void WriteToStream(Stream stream)
        {
            // The writer encodes strings as UTF-8 without a byte-order mark and throws on invalid
            // characters, so a malformed section type name fails here instead of being written;
            // the stream is left open for the appearance record.
            using (BinaryWriter BW = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                //Pose
                CwDbUtility.WriteRigidTxf(BW, Pose);

                //STD Shape
                BW.Write(SectionType);
                // BinaryWriter prefixes the section type string with its length, which is how
                // BinaryReader.ReadString finds where these doubles start.
                BW.Write(Height);
                BW.Write(Depth);
                BW.Write(Width);
                BW.Write(FlangeThickness);
                BW.Write(WebThickness);

                //CwAppearance
                CwDbObject.ToStream(stream, (CwAppearance)this.Appearance);
            }
        }
        #endregion CmDbObject Pattern Members		
    }
}
