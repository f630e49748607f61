using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry.Exchange
{
	/// <summary>
	/// Publicly accessible file type for list of named cpp systems
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true,ApplyToMembers=true)]
	public class CoeNamedCoordinateSystems  
	{
		/// <summary>
		/// Name of the current CPP system.
		/// </summary>
		public string Name;

		/// <summary>
		/// Alias name of the current CPP system.
		/// </summary>
		public string Alias;

		/// <summary>
		/// Bool to indicate whether the CPP system is the current system in the Cyclone model.
		/// </summary>
		public bool IsCurrent;

		/// <summary>
		/// Rotation Quaternion of the CPP system.
		/// </summary>
		public Quaternion Rotation = new Quaternion();

		/// <summary>
		/// Translated origin of the CPP system.
		/// </summary>
		public Vector3D Translation = Vector3D.ZeroVector;
	}
}
