namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
	/// <summary>
	/// Instrument family a geoid file is prepared for.
	/// </summary>
	public enum GeoidFileInstrumentKind
	{
		System500,
		System1200,
		// Names this part's callers use.
		GlobalLand41
	}
}
