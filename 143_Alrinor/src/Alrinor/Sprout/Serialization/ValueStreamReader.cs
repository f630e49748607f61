namespace Alrinor.Sprout.Serialization
{
	/// <summary>
	/// The value stream that an <see cref="ITypeSerializer"/> reads an object from.
	/// </summary>
	public sealed class ValueStreamReader
	{
	}
}
