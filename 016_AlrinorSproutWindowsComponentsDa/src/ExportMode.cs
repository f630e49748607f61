/*
 * Defines two export scopes as enum values: Project and Entities.
 */
namespace Alrinor.Sprout.Windows.Components.Data {
  public enum ExportMode {
    Project,
    Entities
  }
}
