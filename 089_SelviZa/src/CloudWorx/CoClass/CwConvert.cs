/*
 * Converts values between the linear-algebra types (vectors, points, quaternions, transforms) and
 * the Cw COM value types, and also converts colors and rigid-transform structs. Every method
 * copies the components field by field into a new value. None of them checks or normalizes
 * anything. The larger conversions for transforms and boxes are built from the simpler ones.
 * ToPoint3D and the Point3D overload of TOCW are extension methods, so they can also be called on
 * a CwDouble3D or a Point3D value.
 */
using System.Reflection;

using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Implements common methods of conversion between SelviZa.LinearAlgebra
	/// and COM types.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	public static class CwConvert
	{
		#region ToCW

		[System.Reflection.Obfuscation(Exclude = true)]
		public static Vector2D ToVector2D(CwDouble2D value)
		{
			return new Vector2D(value.X, value.Y);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static Point2D ToPoint2D(CwDouble2D value)
		{
			return new Point2D(value.X, value.Y);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static Vector3D ToVector3D(CwDouble3D value)
		{
			return new Vector3D(value.X, value.Y, value.Z);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static Point3D ToPoint3D(this CwDouble3D value)
		{
			return new Point3D(value.X, value.Y, value.Z);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static Quaternion ToQuaternion(CwQuat4D value)
		{
			// U, V and W are passed first and S last. TOCW(Quaternion) reads Uvw.X, Y and Z back
			// into U, V and W, and Scalar back into S, so the two conversions stay in step.
			return new Quaternion(value.U, value.V, value.W, value.S);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static Transform ToTransform(CwRigidTxf txf)
		{
			// A CwRigidTxf holds only a rotation and a translation, so the scale argument is fixed
			// at 1.0. TOCW(ITransform) does not carry any scale in the other direction either.
			return new Transform(ToQuaternion(txf.Rotation), ToVector3D(txf.Translation), 1.0);
		}

		#endregion ToCW

		#region CmRigidTxf

		public static SelviZa.CloudWorx.Cyclone.Com.CmRigidTxf FromCwRigidTxf(CwRigidTxf src)
		{
			// The translation goes into mDx, mDy and mDz, and the quaternion into mU, mV, mW and
			// mS. ToCwRidigTxf reads these same fields back, so the pair is symmetric.
			SelviZa.CloudWorx.Cyclone.Com.CmRigidTxf dest = new SelviZa.CloudWorx.Cyclone.Com.CmRigidTxf(
				new EvraVan.S_CyRgdBdyTxf() { mDx = src.Translation.X, mDy = src.Translation.Y, mDz = src.Translation.Z, mU = src.Rotation.U, mV = src.Rotation.V, mW = src.Rotation.W, mS = src.Rotation.S }); ;
			return dest;
		}

		public static CwRigidTxf ToCwRidigTxf(SelviZa.CloudWorx.Cyclone.Com.CmRigidTxf txf)
		{
			// This relies on an explicit conversion from CmRigidTxf to the EvraVan struct. The
			// fields are then mapped in the reverse of FromCwRigidTxf.
			EvraVan.S_CyRgdBdyTxf src = (EvraVan.S_CyRgdBdyTxf) txf;
			CwRigidTxf dest = new CwRigidTxf(new CwDouble3D(src.mDx, src.mDy, src.mDz), new CwQuat4D(src.mU, src.mV, src.mW, src.mS));
			return dest;
		}
		#endregion CmRigidTxf

		#region RGBA

		public static CwRGBA ToCwRGBA(RGBA color)
		{
			// The channels are passed through unchanged, in r, g, b, a order. FromCwRGBA is the
			// exact reverse.
			return new CwRGBA(color.r, color.g, color.b, color.a);
		}

		public static RGBA FromCwRGBA(CwRGBA color)
		{
			return new RGBA(color.R, color.G, color.B, color.A);
		}
		#endregion RGBA

		#region TOCW

		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwDouble2D TOCW(Point2D point)
		{
			return new CwDouble2D(point.X, point.Y);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwDouble2D TOCW(Vector2D point)
		{
			return new CwDouble2D(point.X, point.Y);
		}
		
		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwDouble3D TOCW(this Point3D point)
		{
			return new CwDouble3D(point.X, point.Y, point.Z);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwDouble3D TOCW(Vector3D point)
		{
			return new CwDouble3D(point.X, point.Y, point.Z);
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwQuat4D TOCW(Quaternion q)
		{
			return new CwQuat4D(q.Uvw.X, q.Uvw.Y, q.Uvw.Z, q.Scalar);
		}
		
		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwRigidTxf TOCW(ITransform transform)
		{
			// Only the translation and the rotation are carried over. Each goes through the
			// matching TOCW overload above.
			return new CwRigidTxf(CwConvert.TOCW(transform.Translation), CwConvert.TOCW(transform.Quaternion));
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwBox2D TOCW(Point2D min, Point2D max)
		{
			// The box is stored as its min and max corners. Nothing checks that min is at most max
			// on each axis, so the corners pass through exactly as given.
			return new CwBox2D(CwConvert.TOCW(min), CwConvert.TOCW(max));
		}

		[System.Reflection.Obfuscation(Exclude = true)]
		public static CwBox3D TOCW(Point3D min, Point3D max)
		{
			return new CwBox3D(CwConvert.TOCW(min), CwConvert.TOCW(max));
		}
		#endregion TOCW
	}
}
