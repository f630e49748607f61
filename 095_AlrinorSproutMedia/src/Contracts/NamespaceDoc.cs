namespace Alrinor.Sprout.Media.Contracts
{
	/// <summary>
	/// Namespace documentation
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
