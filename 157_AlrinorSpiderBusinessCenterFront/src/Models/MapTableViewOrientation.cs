namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// Layout of map and table on the live view; stored as its number in the layer preferences.
	/// </summary>
	public enum MapTableViewOrientation
	{
		Split
	}
}
