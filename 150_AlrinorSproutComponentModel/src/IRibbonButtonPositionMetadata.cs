/*
 * Metadata giving a ribbon button's position within a named group and tab.
 */
namespace Alrinor.Sprout.ComponentModel;

public interface IRibbonButtonPositionMetadata
{
    int ButtonPosition { get; }
    string GroupName { get; }
    string TabName { get; }
}
