using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Dom.Tps.Applications
{
/// <summary>
///     For documentation purpose only and has to be loaded into resource data model.
/// </summary>
[SuppressMessage("MSDN.Xml.XmlDocumentationNotWellFormed", "SA9011:XML comment should be well formed", Justification = "Pseudo class to document namespaces.")]
internal class NamespaceDoc
{
}
}
