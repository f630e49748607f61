/*
 * Metadata giving a ribbon group's position within a named tab.
 */
namespace Alrinor.Sprout.ComponentModel;

public interface IRibbonGroupPositionMetadata
{
    int GroupPosition { get; }
    string TabName { get; }
}
