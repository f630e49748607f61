/*
 * Metadata giving a ribbon tab's position as an integer.
 */
namespace Alrinor.Sprout.ComponentModel;

public interface IRibbonTabPositionMetadata
{
    int TabPosition { get; }
}
