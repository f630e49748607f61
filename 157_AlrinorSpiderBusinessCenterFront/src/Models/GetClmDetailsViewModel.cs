namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public sealed class GetClmDetailsViewModel
	{
		/// <summary>
		/// Asks for the licence state to be fetched again instead of the held one.
		/// </summary>
		public bool Refresh { get; set; }
	}
}
