/*
 * Adds the constructor that records the export's version number as given.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public partial class SproutExportAttribute
    {
        public SproutExportAttribute(int version)
        {
            Version = version;
        }
    }
}
