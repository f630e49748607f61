namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
	/// <summary>
	/// Body of an API response that carries its details.
	/// </summary>
	public sealed class ResponseDetailsVM<T>
	{
		public ResponseDetailsVM(T details)
		{
			Details = details;
		}

		public T Details { get; }
	}
}
