using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using CmUcs = SelviZa.CloudWorx.Cyclone.CmCoordinateSystem;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Ucs interface wraps a ucs in CloudWorx database
	/// </summary>
    /// 
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", 
                    Justification = "interoperability concerns, CW old API shouldn't modified")]
	[ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwUcs))]
	public class CwUcs : CwDbObject, ICwUcs
	{
		private string _Name;
		private CwRigidTxf _Pose;
		private LinearAlgebra.Transform _Transformation;
		public const string TheName = "CwUcs";

		public CwUcs()
		{
			// A new ucs is named "Unnamed" with an identity pose, so the axes start as the world
			// X, Y and Z.
			_Name = "Unnamed";
			_Pose = CwRigidTxf.Identity;
			_Transformation = CwConvert.ToTransform(_Pose);
		}

		#region CwDbObject Members
		public override string DbName
		{
			get { return TheName; }
		}

		/// <summary>
		/// Read a ucs from a stream
		/// </summary>
		/// <param name="stream"></param>
		public override void ReadFromStream(Stream stream)
		{
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				_Name = br.ReadString();
				_Pose = CwDbUtility.ReadRigidTxf(br);
				_Transformation = CwConvert.ToTransform(_Pose);
			}
		}

		/// <summary>
		/// Write a ucs to a stream
		/// </summary>
		/// <param name="stream"></param>
		public override void WriteToStream(Stream stream)
		{
			// Field order must match ReadFromStream: the name string, then the rigid transform.
			using (BinaryWriter bw = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				bw.Write(_Name);
				CwDbUtility.WriteRigidTxf(bw, _Pose);
			}
		}

		#endregion

		#region Interface implementation

		/// <summary>
		/// Access to the name of this ucs
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		/// <summary>
		/// Access to the pose of this ucs
		/// </summary>
		public CwRigidTxf Pose
		{
			// Hands out a copy, so changing the returned pose does not alter this ucs.
			get { return new CwRigidTxf(_Pose); }
			set {
				_Pose = new CwRigidTxf(value);
				// Rebuilds the cached transform so that XAxis, YAxis and ZAxis follow the new
				// pose.
				_Transformation = CwConvert.ToTransform(_Pose);
			}
		}
		/// <summary>
		/// Access to the origin of this ucs
		/// </summary>
		public CwDouble3D Origin
		{
			get
			{
				// The origin is the pose translation itself; the rotation plays no part.
				return _Pose.Translation;
			}
		}
		/// <summary>
		/// Access to the X axis of this ucs
		/// </summary>
		public CwDouble3D XAxis
		{
			get
			{
			    // Each axis is the unit world axis rotated by the pose, so an identity pose gives
			    // (1,0,0).
			    return CwConvert.TOCW(_Transformation.Rotate(LinearAlgebra.Vector3D.XAxis));
			}
		}
		/// <summary>
		/// Access to the Y axis of this ucs
		/// </summary>
		public CwDouble3D YAxis
		{
			get
			{
				return CwConvert.TOCW(_Transformation.Rotate(LinearAlgebra.Vector3D.YAxis));
			}
		}
		/// <summary>
		/// Access to the Z axis of this ucs
		/// </summary>
		public CwDouble3D ZAxis
		{
			get
			{
				return CwConvert.TOCW(_Transformation.Rotate(LinearAlgebra.Vector3D.ZAxis));
			}
		}

		#endregion
	}
}
