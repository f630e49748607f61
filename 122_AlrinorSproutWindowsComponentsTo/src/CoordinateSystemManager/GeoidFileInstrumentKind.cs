namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
	/// <summary>
	/// Instrument family a geoid file is prepared for.
	/// </summary>
	public enum GeoidFileInstrumentKind
	{
		System500,
		System1200
	}
}
