namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// Base map style of the user's maps; stored as its number in the user preferences.
	/// </summary>
	public enum BasemapStyle
	{
		Default
	}
}
