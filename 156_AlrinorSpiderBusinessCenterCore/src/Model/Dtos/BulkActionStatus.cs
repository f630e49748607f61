/*
 * Outcome of a bulk action; Success is 0, so an unset status reads as Success.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public enum BulkActionStatus
    {
        Success,
        NoAction,
        Failed
    }
}
