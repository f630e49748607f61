namespace SelviZa.LinearAlgebra
{
	/// <summary>
	/// A similarity transform: rotation, then translation, then scale.
	/// </summary>
	public interface ITransform
	{
		Quaternion Quaternion { get; }
		Vector3D Translation { get; }
		double Scale { get; }
		Matrix3x3 Rotation { get; }
		bool IsIdentity { get; }
		Point3D ApplyTo(Point3D point);
		Vector3D ApplyTo(Vector3D vector);
	}
}
