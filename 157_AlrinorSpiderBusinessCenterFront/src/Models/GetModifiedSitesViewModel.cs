using System;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The site map's request for the sites changed since its last load.
	/// </summary>
	public sealed class GetModifiedSitesViewModel
	{
		public DateTime IfModifiedSince { get; set; }

		public int[] ExistingSites { get; set; }
	}
}
