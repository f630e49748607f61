/*
 * Adds nothing to its base, so it carries only user ids.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public class DistributionChannelUpdateDto : EntityModifiedDto
    {
    }
}
