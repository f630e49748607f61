namespace Alrinor.Sprout.Dom.Features
{
	/// <summary>
	/// Stored as integers, so existing values must keep their numbers; Undefined (0) is what an
	/// unset field reads as.
	/// </summary>
	public enum MeshingMethod
	{
		/// <summary>
		/// The undefined
		/// </summary>
		Undefined = 0,
		/// <summary>
		/// The regular
		/// </summary>
		Regular = 1,
		/// <summary>
		/// The refined
		/// </summary>
		Refined = 2,
		/// <summary>
		/// The interpolated
		/// </summary>
		Interpolated = 3,
		/// <summary>
		/// The strict
		/// </summary>
		Strict = 4,
		/// <summary>
		/// The immutable
		/// </summary>
		Immutable = 5,
		/// <summary>
		/// The triangulate2 d
		/// </summary>
		Triangulate2D = 6,

		// Names that 081 (Alrinor.Sprout.Reporting) uses.
		Linear = 7,
		Delaunay = 8,
		// Name that 065 (Alrinor.Sprout.Data.Oda) uses.
		FlatShading = 9,
		// Name that 065's DGN reader (Alrinor.Sprout.Data.Oda) uses.
		Default = 10,
		// Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
		Algorithm = 11,
		ConverterInfinity = 12,
		TinMesher = 13,
		UnconstrainedDelaunay = 14,
		WorkflowAlgorithm = 15,
		Breaklines = 16,
		Explicit = 17
	} // MeshingMethod
} // Alrinor.Sprout.Dom.Features
