namespace SelviZa.CloudWorx.CoClass
{
    using Geometry = SelviZa.CycloneModel.Geometry;
	using SelviZa.LinearAlgebra;
	using Math = System.Math;
    using System;
    using System.Runtime.InteropServices;

	using SelviZa.CloudWorx.Interface;
	using SelviZa.CloudWorx.Cyclone.Com;
    using System.IO;
    using CycloneModel.Geometry;
    

	/// <summary>
	/// Represents a circular arc in 3-D. A ICwArc3d has properties associated with a 3-D arc.
	/// A arc can be open, closed, or an entire circle.
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwArc3d))]
    public class CwArc3d : CwCurve3d, ICwArc3d {
       
        public const string TheName = "CwArc3d";
  
        private Geometry.CmArc3d Geometry{
            get{
                // The cast assumes _Geometry holds a CmArc3d; it is null after the default
                // constructor, so reads then throw.
                return (Geometry.CmArc3d)_Geometry; 
            }
        }
        public bool IsClosed
        {
            get
            {
                return Geometry.IsClosed;
            }
        }

        public SelviZa.LinearAlgebra.Point3D Center
        {
            get
            {
                return Geometry.Center; 
            }
        }

        public SelviZa.LinearAlgebra.Vector3D XAxis
        {
            get
            {
                return Geometry.XAxis; 
            }
        }

        public SelviZa.LinearAlgebra.Vector3D YAxis
        {
            get
            {
                return Geometry.YAxis; 
            }
        }

        public SelviZa.LinearAlgebra.Vector3D ZAxis
        {
            get
            {
                return Geometry.Normal;
            }
        }

        public Point3D StartPoint
        {
            get
            {
                // The arc starts at angle 0 along XAxis. For example, center (0,0,0), radius 2 and
                // XAxis (1,0,0) give (2,0,0).
                return Geometry.Center + Geometry.Radius * Geometry.XAxis;
            }
        }    

        public Point3D EndPoint
        {
            get
            {
                // The point at SweepAngle in the XAxis/YAxis plane. For example, radius 2 and a
                // sweep of pi/2 give center + 2*YAxis.
                return 
                    Geometry.Center + 
                    Geometry.Radius*Math.Cos(Geometry.SweepAngle)*Geometry.XAxis +
                    Geometry.Radius*Math.Sin(Geometry.SweepAngle)*Geometry.YAxis;
            }
        }              

        /// <summary>
        /// Default constructor of ICwArc3d.
        /// </summary>
        public CwArc3d() {
			_Geometry = null;
        }

        /// <summary>
        /// Constructor of ICwArc3d.
        /// </summary>
        /// <param name="geometry"></param>
        public CwArc3d(CmArc3d geometry) {
            // The geometry is copied, so later changes to the argument do not affect this arc.
            _Geometry = new CmArc3d(geometry);
        }

        /// <summary>
        /// Constructor of cloudworx arc.
        /// </summary>
        /// <param name="center">Specifies the center of the arc.</param>
        /// <param name="rotation">The orientation of the arc.</param>
        /// <param name="radius">The radius of the circular arc.</param>
        /// <param name="sweep">Specifies the sweep of the arc.</param>
        public CwArc3d(Point3D center, Quaternion rotation, double radius, double sweep) {
            Set(center, rotation, radius, sweep);
        }

        /// <summary>
        /// Constructor to create a arc object from three defining points.
        /// </summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <param name="p3">The third point.</param>
        public CwArc3d(Point3D p1, Point3D p2, Point3D p3) {
            Set(p1, p2, p3);
        }

        /// <summary>
        /// Constructor of ICwArc3d.
        /// </summary>
        public CwArc3d(Point3D p1, Point3D p2, Point3D p3, bool isCircle) {
            _Geometry = new CmArc3d(p1, p2, p3, isCircle);
        }

        /// <summary>
        /// Sets the component data of the arc.
        /// </summary>
        /// <param name="center">Specifies the center of the arc.</param>
        /// <param name="rotation">The orientation of the arc.</param>
        /// <param name="radius">The radius of the circular arc.</param>
        /// <param name="sweep">Specifies the sweep of the arc.</param>
        public void Set(Point3D center, Quaternion rotation, double radius, double sweep) {
            _Geometry = new CmArc3d(center, rotation, radius, sweep);
        }

        /// <summary>
        /// Sets the arc to match the three defining points.
        /// </summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <param name="p3">The third point.</param>
        public void Set(Point3D p1, Point3D p2, Point3D p3){
            _Geometry = new CmArc3d(p1, p2, p3);
        }
                
        /// <summary>
        /// Gets the 3-D transform representing the pose (position and rotation) of the arc.
        /// </summary>
        public CwRigidTxf Pose
        {
            get
            {
                // The pose is built from the center and rotation only; radius and sweep are stored
                // next to it when serialized.
                return new CwRigidTxf(CwConvert.TOCW(Geometry.Center), CwConvert.TOCW(Geometry.Rotation)); 
            }
            // no 'set' 
        }
            
        /// <summary>
        /// Gets the radius value of the arc.
        /// </summary>
        public double Radius
        {
            get
            {
                return Geometry.Radius;
            }
        }

        /// <summary>
        /// Gets the end offset angle value of the spherical arc.
        /// </summary>
        public double EndAngle
        {
            get
            {
                return Geometry.SweepAngle;
            }
        }

		/// <summary>
		/// Gets the name of the type of object.
		/// </summary>
		public override string DbName {
			get {
				return TheName;
			}
		}
		/// <summary>
		/// Fills the object from a stream.
		/// </summary>
		/// <param name="stream">The stream holding the object representation.</param>
        public override void ReadFromStream(Stream stream) {
            // Field order must match WriteToStream: pose, radius, sweep angle, then appearance.
            using (BinaryReader bw = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
                CwRigidTxf pose = CwDbUtility.ReadRigidTxf(bw);
                double radius = bw.ReadDouble();
                double endAngle = bw.ReadDouble();

                Point3D center = CwConvert.ToPoint3D(pose.Translation);
                Quaternion rotation = CwConvert.ToQuaternion(pose.Rotation);

                this.Set(center, rotation, radius, endAngle);
                // Appearance is read from the raw stream after the reader, so the reader must not
                // buffer ahead.
                Appearance = (CwAppearance)CwDbObject.FromStream(stream);
			}                
        }

        /// <summary>
        /// Writes the object to a stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        public override void WriteToStream(Stream stream) {
            using (BinaryWriter bw = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
                CwDbUtility.WriteRigidTxf(bw, this.Pose);
				bw.Write(Radius);
				bw.Write(EndAngle);
                // Appearance goes to the raw stream after the writer's fields; the writer does not
                // buffer, so the order holds.
                CwDbObject.ToStream(stream, (CwAppearance)Appearance);
            }
        }
    }
}
