/*
 * Metadata for groups: Initialize keeps groups whose TabName matches the tab, ordered by
 * GroupPosition.
 */
namespace Alrinor.Sprout.Windows
{
    public interface IRibbonGroupPositionMetadata
    {
        int GroupPosition
        {
            get;
        }

        string TabName
        {
            get;
        }
    }
}
