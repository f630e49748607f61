/*
 * Kinds of document content, numbered from 1, so zero matches none.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum DocumentContentType
    {
        TermsOfUse = 1,
        PrivacyNotice = 2,
        CorporateBanner = 3,
        CorporateLogo = 4
    }
}
