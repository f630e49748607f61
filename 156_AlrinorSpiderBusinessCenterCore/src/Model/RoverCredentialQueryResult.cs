using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	/// <summary>
	/// Model for the form to create or edit rover credentials.
	/// </summary>
	public sealed class RoverCredentialQueryResult
	{
		/// <summary>
		/// Gets or sets the requested rover credentials.
		/// </summary>
		public IList<RoverCredential> Credentials { get; set; }

		/// <summary>
		/// Gets or sets the total number of credentials matching the query conditions.
		/// </summary>
		public int TotalCount { get; set; }
	}
}
