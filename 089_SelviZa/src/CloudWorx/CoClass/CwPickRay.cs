/*
 * Describes a pick ray as a clipping region: an origin, a direction, an aperture, a perspective
 * flag, and near and far clip distances. GetPlanes turns these into planes. It builds a temporary
 * camera looking along the ray and a fence around the point one direction step ahead, then returns
 * that fence's planes. The fields are persisted after the base clipping data, and ReadFromStream
 * and WriteToStream share one fixed order.
 */
namespace SelviZa.CloudWorx.CoClass {
	using System.IO;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	using SelviZa.LinearAlgebra;
	using SelviZa.CloudWorx.Interface;
	
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwPickRay))]
	public class CwPickRay : CwClipping, ICwPickRay {
		private Point3D _PickOrigin;
		private Vector3D _PickDirection;
		private double _Aperture;
		private bool _IsPerspective;
		private double _NearClip;
		private double _FarClip;

		public const string TheName = "CwPickRay";

		public override string DbName {
			get {
				return TheName;
			}
		}

		public override void ReadFromStream(Stream stream) {
			base.ReadFromStream (stream);
			using (BinaryReader writer = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
				_PickOrigin = CwDbUtility.ReadPoint3D(writer);
				_PickDirection = CwDbUtility.ReadVector3D(writer);
				_Aperture = writer.ReadDouble();
				_IsPerspective = writer.ReadBoolean();
				_NearClip = writer.ReadDouble();
				_FarClip = writer.ReadDouble();
			}
		}

		public override void WriteToStream(Stream stream) {
			base.WriteToStream (stream);
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
				CwDbUtility.WritePoint3D(writer, _PickOrigin);
				CwDbUtility.WriteVector3D(writer, _PickDirection);
				writer.Write(_Aperture);
				writer.Write(_IsPerspective);
				writer.Write(_NearClip);
				writer.Write(_FarClip);
			}
		}

		public CwPickRay() {
			_PickOrigin = Point3D.Origin;
			_PickDirection = Vector3D.ZAxis;
			_Aperture = 0.005;
			_IsPerspective = true;
			_NearClip = 0.0;
			_FarClip = 1000.0;
		}

		public CwPickRay(Point3D pickOrigin, Vector3D pickDirection, double aperture, bool perspective, double nearClip, double farClip) {
			_PickOrigin = pickOrigin;
			_PickDirection = pickDirection;
			_Aperture = aperture;
			_IsPerspective = perspective;
			_NearClip = nearClip;
			_FarClip = farClip;
		}

		public override bool IsPlanar {
			get {
				return true;
			}
		}

		/// <summary>
		/// The frame points z against the unit pick direction, takes y as a vector perpendicular to
		/// z and sets x to z × y. The rotation comes from the transposed matrix of these axes in y,
		/// x, z order.
		/// </summary>
		public override ICollection<ICwPlane> GetPlanes() {
			Vector3D zaxis = -_PickDirection.UnitVector();
			Vector3D yaxis = zaxis.PerpendicularVector();
			Vector3D xaxis = zaxis.Cross(yaxis);
			Quaternion camrot = new Quaternion(new Matrix3x3(yaxis, xaxis, zaxis).Transpose());

			// In perspective mode the camera gets twice the aperture and 1.0, and the fence gets
			// tan(aperture), which treats the aperture as an angle; for example, 0.005 gives about
			// 0.005000042. Otherwise the camera gets 0.0 and twice the aperture, and the fence
			// gets the aperture itself.
			if (_IsPerspective) {
				CwCamera dummyCamera = new CwCamera(_PickOrigin, camrot, _Aperture * 2.0, 1.0, _NearClip, _FarClip);
				// The fence point uses the direction as given, not normalized, so its distance
				// from the origin equals the direction's length.
				CwFence dummyFence = new CwFence(dummyCamera, _PickOrigin + _PickDirection, System.Math.Tan(_Aperture));
				return dummyFence.GetPlanes();
			} else {
				CwCamera dummyCamera = new CwCamera(_PickOrigin, camrot, 0.0, _Aperture * 2.0, _NearClip, _FarClip);
				CwFence dummyFence = new CwFence(dummyCamera, _PickOrigin + _PickDirection, _Aperture);
				return dummyFence.GetPlanes();
			}
		}

		public CwDouble3D PickOrigin {
			get {
				return CwConvert.TOCW(_PickOrigin);
			}
		}

		public CwDouble3D PickDirection {
			get {
				return CwConvert.TOCW(_PickDirection);
			}
		}

		public double Aperture {
			get {
				return _Aperture;
			}
		}

		public bool IsPerspective {
			get {
				return _IsPerspective;
			}
		}

		public double NearClip {
			get {
				return _NearClip;
			}
		}

		public double FarClip {
			get {
				return _FarClip;
			}
		}
	}
}
