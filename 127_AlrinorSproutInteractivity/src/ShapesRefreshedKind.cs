namespace Alrinor.Sprout.Interactivity
{
	/// <summary>
	/// Visibility means only shape visibility changed, and Update means shape content changed.
	/// </summary>
	public enum ShapesRefreshedKind
	{
		Undefined,
		Update,
		Visibility
	}
}
