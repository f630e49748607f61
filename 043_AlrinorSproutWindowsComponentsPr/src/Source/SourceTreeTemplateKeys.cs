/*
 * Holds string constants, each equal to its own name, for the source tree's root and node
 * templates.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Source
{
  internal static class SourceTreeTemplateKeys
  {
    public const string SourceRootNodeDataTemplate = "SourceRootNodeDataTemplate";
    public const string SourceNodeDataTemplate = "SourceNodeDataTemplate";
  }
}
