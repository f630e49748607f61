/*
 * Adds no members, so an edit carries exactly the base subscription fields.
 */
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    [DataContract]
    public class SubscriptionEditDto : SubscriptionDtoBase
    {
    }
}
