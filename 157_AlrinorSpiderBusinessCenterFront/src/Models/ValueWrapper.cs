namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// A single value sent to the page as { "Value": ... }.
	/// </summary>
	public sealed class ValueWrapper<T>
	{
		public ValueWrapper(T value)
		{
			Value = value;
		}

		public T Value { get; }
	}
}
