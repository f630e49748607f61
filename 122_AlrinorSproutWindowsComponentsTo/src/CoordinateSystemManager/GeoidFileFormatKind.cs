/*
 * Lists the geoid file formats a caller can choose.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager
{
	/// <summary>
	/// The default value is UserDefined (0), not None, which sits at 11.
	/// </summary>
	public enum GeoidFileFormatKind
	{
		UserDefined,
		Netherlands,
		Norway,
		Switzerland,
		Italy,
		LaReunion,
		Norway2011,
		GrFormat,
		PolandGeoid2011,
		NaturalResourcesCanada,
		FranceMnt,
		// Names this part's callers use.
		None,
		AsciiFormat
	}
}
