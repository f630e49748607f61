using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
namespace Alrinor.Sprout.Licensing
{
	/// <summary>
	/// Class that documents the namespace contents.
	/// </summary>
	[SuppressMessage(
		"Microsoft.Usage", "CA1052:StaticHolderTypesShouldBeSealed",
		Justification = "We do not want any \"owned\" namespace space.")]
	[SuppressMessage(
		"Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
		Justification = "This is a doc namespace which should not be instantiated.")]
	class NamespaceDoc
	{
	}
}
