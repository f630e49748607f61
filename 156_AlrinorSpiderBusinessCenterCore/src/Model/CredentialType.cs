/*
 * Byte-backed credential kinds; zero, the default, matches no named member.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum CredentialType : byte
    {
        User = 1,

        EnterpriseConsumer = 2
    }
}
