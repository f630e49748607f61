/*
 * Metadata view whose TabPosition MEF fills from RibbonTabPositionAttribute on an export.
 */
namespace Alrinor.Sprout.Windows
{
    public interface IRibbonTabPositionMetadata
    {
        int TabPosition
        {
            get;
        }
    }
}
