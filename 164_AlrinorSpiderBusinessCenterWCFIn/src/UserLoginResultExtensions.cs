/*
 * Converts a core login result into its WCF form and picks the WCF subtype from the runtime type
 * of the input. A successful login becomes UserLoginResultOK, carrying user, session token,
 * product-flag, dealer, distribution channel and licensing data. A rejected login becomes
 * UserLoginResultWrong, carrying remaining login count, unlock date and reject reason. Nested
 * values such as the Xpos product flags, ActiveTheme, LicenseStatus and RejectReason go through
 * their own ToWcfModel overloads, while the rest are assigned directly. Any other subtype raises
 * an exception.
 */
namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class UserLoginResultExtensions
    {
        public static Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginResultBase ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserLoginResultBase coreModel)
        {
            if (coreModel == null) return null;
            // The OK test comes first, so a type derived from UserLoginResultOK is converted as a
            // plain OK result and any extra members it has are dropped.
            if(coreModel is Alrinor.Spider.BusinessCenter.Core.Model.UserLoginResultOK okCoreModel)
            {
                // The core LicenseStatus member lands in ClmLicenseStatus here. Privileges is
                // assigned without a converter, unlike in the index mapper, so its types must be
                // assignable as they stand.
                return new Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginResultOK()
                {
                    Language = okCoreModel.Language,
                    Privileges = okCoreModel.Privileges,
                    UserId = okCoreModel.UserId,
                    DisplayName = okCoreModel.DisplayName,
                    UserName = okCoreModel.UserName,
                    SessionToken = okCoreModel.SessionToken,
                    HasArticlesInShop = okCoreModel.HasArticlesInShop,
                    HasSiteStatusProduct = okCoreModel.HasSiteStatusProduct,
                    HasRoverStatusProduct = okCoreModel.HasRoverStatusProduct,
                    HasNetworkProcessingStatusProduct = okCoreModel.HasNetworkProcessingStatusProduct,
                    HasXposRinexDataProduct = okCoreModel.HasXposRinexDataProduct.ToWcfModel(),
                    HasXposRinexDataBasicProduct = okCoreModel.HasXposRinexDataBasicProduct.ToWcfModel(),
                    HasXposCCKinematicProduct = okCoreModel.HasXposCCKinematicProduct.ToWcfModel(),
                    HasXposCCStaticProduct = okCoreModel.HasXposCCStaticProduct.ToWcfModel(),
                    HasXposCTransformProduct = okCoreModel.HasXposCTransformProduct.ToWcfModel(),
                    HasXposVRinexProduct = okCoreModel.HasXposVRinexProduct.ToWcfModel(),
                    DistributionChannelId = okCoreModel.DistributionChannelId,
                    DistributionChannelName = okCoreModel.DistributionChannelName,
                    CredentialId = okCoreModel.CredentialId,
                    DealerId = okCoreModel.DealerId,
                    DealerName = okCoreModel.DealerName,
                    ActiveTheme = okCoreModel.ActiveTheme.ToWcfModel(),
                    ClmLicenseStatus = okCoreModel.LicenseStatus.ToWcfModel(),
                    IsSmartNetLicenseAvailable = okCoreModel.IsSmartNetLicenseAvailable,
                    XposConnectionId = okCoreModel.XposConnectionId,
                    BasemapStyle = okCoreModel.BasemapStyle
                };
            }
            if (coreModel is Alrinor.Spider.BusinessCenter.Core.Model.UserLoginResultWrong failedCoreModel)
            {
                return new Alrinor.Spider.BusinessCenter.WCFInterfaces.UserLoginResultWrong(){
                    RemainingLoginCount = failedCoreModel.RemainingLoginCount,
                    UnlockDate = failedCoreModel.UnlockDate,
                    RejectReason = failedCoreModel.RejectReason.ToWcfModel()
                };
            }
            // Reached only for a non-null input that is neither OK nor Wrong; the message names
            // the runtime type so it shows which subtype has no mapping.
            throw new System.InvalidCastException("unknown coreModel type: " + coreModel.GetType());
        }
    }
}
