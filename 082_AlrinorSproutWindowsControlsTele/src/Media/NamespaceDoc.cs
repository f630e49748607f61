using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Media
{
	/// <summary>
	/// This NamespaceDoc class provides the namespaces XML comments.
	/// </summary>
	/// <remarks>
	/// ExcludeFromCodeCoverage Attribute is set to prevent this class from appearing in code-coverage.
	/// </remarks>
	[ExcludeFromCodeCoverage]
	class NamespaceDoc
	{
	}
}
