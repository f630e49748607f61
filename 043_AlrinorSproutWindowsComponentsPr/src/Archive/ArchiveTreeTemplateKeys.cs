/*
 * Holds string constants, each equal to its own name, for the archive tree's root and node
 * templates.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Archive
{
  internal static class ArchiveTreeTemplateKeys
  {
    public const string ArchiveRootNodeDataTemplate = "ArchiveRootNodeDataTemplate";
    public const string ArchiveNodeDataTemplate = "ArchiveNodeDataTemplate";
  }
}
