namespace Alrinor.Sprout.Windows.UserControls
{
	/// <summary>
	///     Source of a selected value.
	/// </summary>
	public enum SelectorValueSource
	{
		/// <summary>
		/// Zero is the default value of an unset field of this type.
		/// </summary>
		Undefined = 0,
		ByCode = 1,
		ByLayer = 2,
		Custom = 3,
		CodeSelection = 4,
		ItemOrCodeSelection = 5,
		Recorded = 6,
		User = 7,
	}
}
