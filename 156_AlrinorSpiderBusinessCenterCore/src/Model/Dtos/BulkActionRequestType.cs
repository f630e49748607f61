/*
 * Marks a bulk request as a preview or an execution; Preview is 0, so it is the default value.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public enum BulkActionRequestType
    {
        Preview,
        Execute
    }
}
