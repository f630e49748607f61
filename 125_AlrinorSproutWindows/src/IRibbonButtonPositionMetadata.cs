/*
 * Metadata for imported buttons: RibbonTabViewModel.Initialize keeps buttons whose TabName and
 * GroupName match, ordered by ButtonPosition.
 */
namespace Alrinor.Sprout.Windows
{
    public interface IRibbonButtonPositionMetadata
    {
        int ButtonPosition
        {
            get;
        }

        string GroupName
        {
            get;
        }

        string TabName
        {
            get;
        }
    }
}
