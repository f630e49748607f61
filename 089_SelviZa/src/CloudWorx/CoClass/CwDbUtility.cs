/*
 * Serializes the geometry value types of the database objects to and from binary streams as raw
 * fields, with no header, tag or length. Each Read consumes exactly the bytes its matching Write
 * produced, so both members of a pair must change together. Callers must also read values in the
 * order they wrote them. The helpers use readers and writers that the caller has already opened on
 * its stream.
 */
using System.IO;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Reads and writes the geometry values of the database objects to their binary streams:
	/// coordinates as doubles (floats for the float types) in X, Y, Z order, quaternions as U, V, W
	/// and scalar, transforms as translation then rotation.
	/// </summary>
	public static class CwDbUtility
	{
		public static Point3D ReadPoint3D(BinaryReader reader)
		{
			// Reads three doubles, 24 bytes in total. C# evaluates arguments left to right, so the
			// constructor receives them in X, Y, Z order.
			return new Point3D(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
		}

		public static void WritePoint3D(BinaryWriter writer, Point3D point)
		{
			writer.Write(point.X);
			writer.Write(point.Y);
			writer.Write(point.Z);
		}

		public static Vector3D ReadVector3D(BinaryReader reader)
		{
			return new Vector3D(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
		}

		public static void WriteVector3D(BinaryWriter writer, Vector3D vector)
		{
			writer.Write(vector.X);
			writer.Write(vector.Y);
			writer.Write(vector.Z);
		}

		public static Point2D ReadPoint2D(BinaryReader reader)
		{
			return new Point2D(reader.ReadDouble(), reader.ReadDouble());
		}

		public static void WritePoint2D(BinaryWriter writer, Point2D point)
		{
			writer.Write(point.X);
			writer.Write(point.Y);
		}

		public static Point3DFloat ReadPoint3DFloat(BinaryReader reader)
		{
			// The float variants use 4 bytes per value, 12 per point or vector, so they cannot
			// read data written by the double versions.
			return new Point3DFloat(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		}

		public static void WritePoint3DFloat(BinaryWriter writer, Point3DFloat point)
		{
			writer.Write(point.X);
			writer.Write(point.Y);
			writer.Write(point.Z);
		}

		public static Vector3DFloat ReadVector3DFloat(BinaryReader reader)
		{
			return new Vector3DFloat(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		}

		public static void WriteVector3DFloat(BinaryWriter writer, Vector3DFloat vector)
		{
			writer.Write(vector.X);
			writer.Write(vector.Y);
			writer.Write(vector.Z);
		}

		public static Quaternion ReadQuaternion(BinaryReader reader)
		{
			return new Quaternion(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
		}

		/// <summary>
		/// Writes the vector part first and the scalar last, 32 bytes in total. ReadQuaternion
		/// passes the four values to the constructor in that same order.
		/// </summary>
		public static void WriteQuaternion(BinaryWriter writer, Quaternion quaternion)
		{
			writer.Write(quaternion.Uvw.X);
			writer.Write(quaternion.Uvw.Y);
			writer.Write(quaternion.Uvw.Z);
			writer.Write(quaternion.Scalar);
		}

		public static CwRigidTxf ReadRigidTxf(BinaryReader reader)
		{
			// Reads seven doubles, 56 bytes: translation X, Y, Z, then rotation U, V, W, S. This
			// is the order WriteRigidTxf uses.
			var translation = new CwDouble3D(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
			var rotation = new CwQuat4D(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
			return new CwRigidTxf(translation, rotation);
		}

		public static void WriteRigidTxf(BinaryWriter writer, CwRigidTxf txf)
		{
			writer.Write(txf.Translation.X);
			writer.Write(txf.Translation.Y);
			writer.Write(txf.Translation.Z);
			writer.Write(txf.Rotation.U);
			writer.Write(txf.Rotation.V);
			writer.Write(txf.Rotation.W);
			writer.Write(txf.Rotation.S);
		}

		/// <summary>
		/// The database reference as integers: low and high id, class, point class and database.
		/// </summary>
		public static int[] GetDbRef(CmDbRef dbRef)
		{
			// The cast to the interop structure exposes the five id fields. Element 0 of the
			// result is mLow and element 4 is mDbId.
			var r = (EvraVan.S_CyDbRef)dbRef;
			return new[] { r.mLow, r.mHigh, r.mClsId, r.mPtClsId, r.mDbId };
		}
	}
}
