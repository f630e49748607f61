namespace Alrinor.Sprout.Persistence.KeyValue
{
	/// <summary>
	/// An Cyvovan-based persistence provider.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
