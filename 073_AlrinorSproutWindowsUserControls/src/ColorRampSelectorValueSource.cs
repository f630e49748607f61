namespace Alrinor.Sprout.Windows.UserControls
{
	/// <summary>
	///     Source of the colors of a color ramp.
	/// </summary>
	public enum ColorRampSelectorValueSource
	{
		/// <summary>
		/// Zero is the default value of an unset field of this type.
		/// </summary>
		Undefined = 0,
		MultiHue = 1,
		GreyScale = 2,
		RedScale = 3,
		GreenScale = 4,
		BlueScale = 5,
	}
}
