/*
 * Holds string constants, each equal to its own name, for the library tree's root and node
 * templates.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Library
{
  internal static class LibraryTreeTemplateKeys
  {
    public const string LibraryRootNodeDataTemplate = "LibraryRootNodeDataTemplate";
    public const string LibraryNodeDataTemplate = "LibraryNodeDataTemplate";
  }
}
