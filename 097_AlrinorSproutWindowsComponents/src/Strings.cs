/*
 * Constant texts, inlined by the compiler into each caller; each name joins the type that raises
 * the message with its failure case.
 */
namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Exception and log messages of the components.
    /// </summary>
    internal static class Strings
    {
        internal const string AttributeValueControlFactory_Error = "The attribute value control could not be created.";
        internal const string EntityContextMenuFactory_NullDocumentContext = "The context menu factory has no document context.";
        internal const string EntityContextMenuFactory_UnexpectedType = "The object is of a type that has no context menu.";
    }
}
