namespace Alrinor.Sprout.Serialization
{
	/// <summary>
	/// The value stream that an <see cref="ITypeSerializer"/> writes an object's values to.
	/// </summary>
	public sealed class ValueStreamWriter
	{
	}
}
