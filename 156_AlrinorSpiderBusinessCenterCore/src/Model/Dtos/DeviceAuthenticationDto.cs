/*
 * Links a device id and a credential id to a product subscription.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class DeviceAuthenticationDto
    {
        public int DeviceId { get; set; }
        public int CredentialId { get; set; }
        public ProductSubscription ProductSubscription { get; set; }
    }
}
