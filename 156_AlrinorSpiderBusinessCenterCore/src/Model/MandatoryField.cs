/*
 * Yes or no marker for whether a field is mandatory, stored as 0 or 1.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum MandatoryField
    {
        No = 0,
        Yes = 1
    }
}
