namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
	/// <summary>
	/// Error body of an API response.
	/// </summary>
	public sealed class ErrorVM<T>
	{
		public ErrorVM(T message)
		{
			Message = message;
		}

		public T Message { get; }
	}
}
