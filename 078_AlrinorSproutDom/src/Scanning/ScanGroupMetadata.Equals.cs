/*
 * Builds the equality rule for scan groups from Name, Description, DateTime and Scans, returning
 * the builder uncompiled; every other member is ignored when comparing.
 */
namespace Alrinor.Sprout.Dom.Scanning
{
    using Alrinor.Sprout.Utility;

    public sealed partial class ScanGroupMetadata
    {
        private static EqualsBuilder<IScanGroup> InitializeEquals()
        {
            return new EqualsBuilder<IScanGroup>()
                .Include(obj => obj.Name)
                .Include(obj => obj.Description)
                .Include(obj => obj.DateTime)
                .Include(obj => obj.Scans);
        }
    }
}
