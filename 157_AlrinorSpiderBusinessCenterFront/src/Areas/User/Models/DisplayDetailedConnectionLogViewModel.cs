using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models
{
	/// <summary>
	/// Represents the specific connection to be displayed.
	/// </summary>
	public sealed class DisplayDetailedConnectionLogViewModel
	{
		/// <summary>
		/// Gets or sets the connection ID.
		/// </summary>
		/// <value>The connection ID.</value>
		public string ConnectionId
		{
			// Identifier of the single connection whose log entries are shown.
			get;
			set;
		}
	}
}
