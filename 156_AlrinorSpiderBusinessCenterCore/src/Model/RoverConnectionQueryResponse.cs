using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Response containing rover connections matching the specified
	/// query conditions.
	/// </summary>
	public class RoverConnectionQueryResponse
	{
		/// <summary>
		/// Gets or sets the rover connections that matched the specified query conditions.
		/// </summary>
		public IList<RoverConnection> Data { get; set; }

		/// <summary>
		/// Gets or sets the total number of connections that matched the query conditions, the given
		/// result window does not matter. Only getting this value
		/// requires a location information query on a potentially large connection database.
		/// </summary>
		public long TotalCount { get; set; }
	}
}
