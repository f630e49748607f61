namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
	/// <summary>
	/// Error body of an API response.
	/// </summary>
	public sealed class SbcErrorMessage
	{
		public SbcErrorMessage(string message)
		{
			Message = message;
		}

		public string Message { get; }
	}
}
