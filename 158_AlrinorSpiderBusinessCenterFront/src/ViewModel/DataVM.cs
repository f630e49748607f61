namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
	/// <summary>
	/// Body of an API response that carries one value.
	/// </summary>
	public sealed class DataVM<T>
	{
		public DataVM(T data)
		{
			Data = data;
		}

		public T Data { get; }
	}
}
