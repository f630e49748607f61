/*
 * Chooses whether a text search must match a value exactly or only contain it.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Services
{
    public enum SearchOption
    {
        ExactMatch,
        Contains
    }
}
