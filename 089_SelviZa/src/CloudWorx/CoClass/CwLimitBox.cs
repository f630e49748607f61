/*
 * Models an oriented box used as a planar clipping region. The box is a rotation, a center point
 * and full edge lengths along the three rotated axes. The constructors either take these values
 * directly or derive them from one corner and its three edge neighbours. GetPlanes and GetCorner
 * recompute the rotated axes from the rotation on every call. ReadFromStream and WriteToStream
 * handle the base clipping data first and then rotation, center and size, so both must keep that
 * field order.
 */
namespace SelviZa.CloudWorx.CoClass {
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using SelviZa.LinearAlgebra;
	using SelviZa.CloudWorx.Interface;

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwLimitBox))]
	public class CwLimitBox : CwClipping, ICwLimitBox {
		private Quaternion _Rotation;
		private Point3D _Center;
		/// <summary>
		/// Holds full edge lengths, not half extents, so every use below halves it.
		/// </summary>
		private Vector3D _Size;

		public const string TheName = "CwLimitBox";

		public override bool IsPlanar {
			get {
				return true;
			}
		}

		/// <summary>
		/// Returns two planes per axis, one at each face. The low face gets the rotated axis and
		/// the high face its negation, so each vector points toward the center. Example: center at
		/// the origin, size (2, 4, 6) and a rotation that leaves the axes unchanged give the x
		/// faces at x = -1 with +X and at x = +1 with -X.
		/// </summary>
		public override ICollection<ICwPlane> GetPlanes() {
			Vector3D xaxis = _Rotation * Vector3D.XAxis;
			Vector3D yaxis = _Rotation * Vector3D.YAxis;
			Vector3D zaxis = _Rotation * Vector3D.ZAxis;

			List<ICwPlane> planelist = new List<ICwPlane>(6);
			planelist.Add(new CwPlane(xaxis, _Center - 0.5 * _Size.X * xaxis));
			planelist.Add(new CwPlane(-xaxis, _Center + 0.5 * _Size.X * xaxis));
			planelist.Add(new CwPlane(yaxis, _Center - 0.5 * _Size.Y * yaxis));
			planelist.Add(new CwPlane(-yaxis, _Center + 0.5 * _Size.Y * yaxis));
			planelist.Add(new CwPlane(zaxis, _Center - 0.5 * _Size.Z * zaxis));
			planelist.Add(new CwPlane(-zaxis, _Center + 0.5 * _Size.Z * zaxis));

			return planelist;
		}

		public CwLimitBox() {
			this.Name = DefNameLimitBox;
			_Rotation = new Quaternion();
			_Center = Point3D.Origin;
			_Size = new Vector3D(1.0, 1.0, 1.0);
		}

		public CwLimitBox(Quaternion quaternion, Point3D center, Vector3D size) {
			this.Name = DefNameLimitBox;
			_Center = center;
			_Size = size;
			_Rotation = new Quaternion(quaternion);
		}

		/// <summary>
		/// corner0 is the shared corner and corner1 to corner3 are its neighbours along the three
		/// edges; any neighbour equal to corner0 throws ArgumentException. corner3 sets the center
		/// and the Z size, but its direction is replaced below by v1 × v2, so the axes stay
		/// right-handed whichever side corner3 lies on.
		/// </summary>
		public CwLimitBox(Point3D corner0, Point3D corner1, Point3D corner2, Point3D corner3) {
			Vector3D v1 = corner1 - corner0;
			Vector3D v2 = corner2 - corner0;
			Vector3D v3 = corner3 - corner0;

			if (v1.IsZeroLength || v2.IsZeroLength || v3.IsZeroLength) {
				throw new System.ArgumentException();
			}

			this.Name = DefNameLimitBox;
			// The center is corner0 plus half of all three edges. Example: corner0 (0,0,0) with
			// edges (2,0,0), (0,4,0) and (0,0,6) gives (1,2,3).
			_Center = corner0 + 0.5 * (v1 + v2 + v3);
			_Size = new Vector3D(v1.Length, v2.Length, v3.Length);

			v1 = v1.UnitVector();
			v3 = v1.Cross(v2).UnitVector();
			v2 = v3.Cross(v1);

			// The zero-length test is repeated on the rebuilt axes, because a v2 parallel to v1
			// leaves a zero cross product.
			if (v1.IsZeroLength || v2.IsZeroLength || v3.IsZeroLength) {
				throw new System.ArgumentException();
			}

			Matrix3x3 m = new Matrix3x3(v1.UnitVector(), v2.UnitVector(), v3.UnitVector());
			_Rotation = new Quaternion(m.Transpose());
		}

		public override string DbName {
			get {
				return TheName;
			}
		}

		public override void ReadFromStream(Stream stream) {
			base.ReadFromStream(stream);
			// leaveOpen is true, so disposing the reader keeps the stream usable for the caller
			// and for any objects that follow.
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
				_Rotation = CwDbUtility.ReadQuaternion(br);
				_Center = CwDbUtility.ReadPoint3D(br);
				_Size = CwDbUtility.ReadVector3D(br);
			}
		}

		public override void WriteToStream(Stream stream) {
			base.WriteToStream(stream);
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
				CwDbUtility.WriteQuaternion(writer, _Rotation);
				CwDbUtility.WritePoint3D(writer, _Center);
				CwDbUtility.WriteVector3D(writer, _Size);
			}
		}

		public CwQuat4D Rotation {
			get {
				return CwConvert.TOCW(_Rotation);
			}
		}

		public CwDouble3D Center {
			get {
				return CwConvert.TOCW(_Center);
			}
		}

		public CwDouble3D Size {
			get {
				return CwConvert.TOCW(_Size);
			}
		}

		public CwDouble3D XAxis {
			get {
				return CwConvert.TOCW(_Rotation * Vector3D.XAxis);
			}
		}

		public CwDouble3D YAxis {
			get {
				return CwConvert.TOCW(_Rotation * Vector3D.YAxis);
			}
		}

		public CwDouble3D ZAxis {
			get {
				return CwConvert.TOCW(_Rotation * Vector3D.ZAxis);
			}
		}

		/// <summary>
		/// Each flag that is set picks +0.5 for its axis and a missing flag picks -0.5; that value
		/// is scaled by the full size along the rotated axis. Example: XHigh alone gives center +
		/// 0.5·Size.X·x − 0.5·Size.Y·y − 0.5·Size.Z·z.
		/// </summary>
		public CwDouble3D GetCorner(BoxCornerMask index) {
			double dx = (index & BoxCornerMask.XHigh) == 0 ? -0.5 : 0.5;
			double dy = (index & BoxCornerMask.YHigh) == 0 ? -0.5 : 0.5;
			double dz = (index & BoxCornerMask.ZHigh) == 0 ? -0.5 : 0.5;

			Point3D p = _Center;
			p += _Size.X * dx * (_Rotation * Vector3D.XAxis);
			p += _Size.Y * dy * (_Rotation * Vector3D.YAxis);
			p += _Size.Z * dz * (_Rotation * Vector3D.ZAxis);
			return CwConvert.TOCW(p);
		}

	}
}
