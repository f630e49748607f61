namespace Alrinor.Sprout.Data
{
	/// <summary>
	/// Provides documentation for the namespace.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
