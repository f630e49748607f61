namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	#region Enums

	#region StaticAsKinematicReferenceSolutionKind / Public

	/// <summary>
	/// Specifies the kind of reference solution to interpret a static
	/// observation as a kinematic observation (e.g. RTK).
	/// </summary>
	public enum StaticAsKinematicReferenceSolutionKind
	{
		/// <summary>
		/// Initial value.
		/// </summary>
		Undefined = 0,

		/// <summary>
		/// Setting static to static.
		/// </summary>
		Static = 1,

		/// <summary>
		/// Setting static as first kinematic.
		/// </summary>
		First = 2,

		/// <summary>
		/// Setting static as previous kinematic.
		/// </summary>
		Previous = 3
	}

	#endregion

	#endregion
}
