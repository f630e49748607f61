namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// Whether a connection report covers all users or one.
	/// </summary>
	public enum ConnectionReportMode
	{
		AllUsers,
		SingleUser
	}
}
