/*
 * Input for adding an enterprise consumer: credential, owner and service package ids plus two
 * activation flags.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    public sealed class EnterpriseConsumerAddDto
    {
        public int CredentialId { get; set; }
        public int OwnerId { get; set; }
        public int ServicePackageId { get; set; }
        public bool ActiveForRealTime { get; set; }
        public bool ActiveForUserInterface { get; set; }
    }
}
