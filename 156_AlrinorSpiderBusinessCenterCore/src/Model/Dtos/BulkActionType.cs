/*
 * Kinds of bulk action; Renew is the only member and also the default value.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public enum BulkActionType
    {
        Renew
    }
}
