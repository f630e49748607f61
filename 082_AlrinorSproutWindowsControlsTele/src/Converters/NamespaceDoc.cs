/*
 * Declares an empty internal class in the converters namespace; it has no members.
 */
namespace Alrinor.Sprout.Windows.Controls.Telerik.Converters {
	internal class NamespaceDoc { }
}
