namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Extensions for UserFromSessionResult
   /// </summary>
   public static class UserFromSessionResultExtensions
   {
      /// <summary>
      /// Converts a WCF model instance to a corresponding core model instance
      /// </summary>
      /// <param name="wcfModel">The WCF model instance to convert</param>
      /// <returns>The converted core model instance</returns>
      public static Alrinor.Spider.BusinessCenter.Core.Model.UserFromSessionResult ToCoreModel(this UserFromSessionResult wcfModel)
      {
         if (wcfModel == null)
         {
            return null;
         }

         Alrinor.Spider.BusinessCenter.Core.Model.UserFromSessionResult coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserFromSessionResult();

         coreModel.UserId = wcfModel.UserId;
         coreModel.CredentialId = wcfModel.CredentialId;
         coreModel.UserName = wcfModel.UserName;
         coreModel.FirstName = wcfModel.FirstName;
         coreModel.LastName = wcfModel.LastName;
         // Privileges and each Has* product value are converted with their own ToCoreModel
         // extensions, while the plain Has*Status flags below are copied directly, so the two
         // groups differ in type.
         coreModel.Privileges = wcfModel.Privileges.ToCoreModel();
         coreModel.HasXposRinexDataProduct = wcfModel.HasXposRinexDataProduct.ToCoreModel();
         coreModel.HasXposRinexDataBasicProduct = wcfModel.HasXposRinexDataBasicProduct.ToCoreModel();
         coreModel.HasXposCCKinematicProduct = wcfModel.HasXposCCKinematicProduct.ToCoreModel();
         coreModel.HasXposCCStaticProduct = wcfModel.HasXposCCStaticProduct.ToCoreModel();
         coreModel.HasXposCTransformProduct = wcfModel.HasXposCTransformProduct.ToCoreModel();
         coreModel.HasXposVRinexProduct = wcfModel.HasXposVRinexProduct.ToCoreModel();
         // These status flags are copied without conversion because their types are the same on
         // both sides.
         coreModel.HasNetworkProcessingStatusProduct = wcfModel.HasNetworkProcessingStatusProduct;
         coreModel.HasRoverStatusProduct = wcfModel.HasRoverStatusProduct;
         coreModel.HasSiteStatusProduct = wcfModel.HasSiteStatusProduct;
         coreModel.XposClientApplicationId = wcfModel.XposClientApplicationId;
         // XposMetaData is copied as it is, with no parsing or checking.
         coreModel.XposMetaData = wcfModel.XposMetaData;
         // LicenseStatus and ActiveTheme go through their own extensions, so their null and value
         // handling is decided there.
         coreModel.LicenseStatus = wcfModel.LicenseStatus.ToCoreModel();
         coreModel.IsSmartNetLicenseAvailable = wcfModel.IsSmartNetLicenseAvailable;
         coreModel.ActiveTheme = wcfModel.ActiveTheme.ToCoreModel();

         return coreModel;
      }

      /// <summary>
      /// Converts a list of WCF model instances to a list of corresponding core model instances
      /// </summary>
      /// <param name="wcfModels">List of WCF model instances to convert</param>
      /// <returns>List of converted core model instances</returns>
      public static IList<Alrinor.Spider.BusinessCenter.Core.Model.UserFromSessionResult> ToCoreModel(this IList<UserFromSessionResult> wcfModels)
      {
         // A null list gives null, and each null element maps to null.
         if (wcfModels == null)
         {
            return null;
         }

         return wcfModels.Select(m => m.ToCoreModel()).ToList();
      }

      /// <summary>
      /// Converts a core model instance to a corresponding WCF model instance
      /// </summary>
      /// <param name="coreModel">The core model instance to convert</param>
      /// <returns>The converted WCF model instance</returns>
      public static UserFromSessionResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserFromSessionResult coreModel)
      {
         if (coreModel == null)
         {
            return null;
         }

         UserFromSessionResult wcfModel = new UserFromSessionResult();

         // This must list the same properties as ToCoreModel; any property missing from one
         // direction is reset to its default after a round trip.
         wcfModel.UserId = coreModel.UserId;
         wcfModel.CredentialId = coreModel.CredentialId;
         wcfModel.UserName = coreModel.UserName;
         wcfModel.FirstName = coreModel.FirstName;
         wcfModel.LastName = coreModel.LastName;
         // These nested conversions are the reverse of the ones in ToCoreModel, and each pair must
         // match for values to survive a round trip.
         wcfModel.Privileges = coreModel.Privileges.ToWcfModel();
         wcfModel.HasXposRinexDataProduct = coreModel.HasXposRinexDataProduct.ToWcfModel();
         wcfModel.HasXposRinexDataBasicProduct = coreModel.HasXposRinexDataBasicProduct.ToWcfModel();
         wcfModel.HasXposCCKinematicProduct = coreModel.HasXposCCKinematicProduct.ToWcfModel();
         wcfModel.HasXposCCStaticProduct = coreModel.HasXposCCStaticProduct.ToWcfModel();
         wcfModel.HasXposCTransformProduct = coreModel.HasXposCTransformProduct.ToWcfModel();
         wcfModel.HasXposVRinexProduct = coreModel.HasXposVRinexProduct.ToWcfModel();
         wcfModel.HasNetworkProcessingStatusProduct = coreModel.HasNetworkProcessingStatusProduct;
         wcfModel.HasRoverStatusProduct = coreModel.HasRoverStatusProduct;
         wcfModel.HasSiteStatusProduct = coreModel.HasSiteStatusProduct;
         wcfModel.XposClientApplicationId = coreModel.XposClientApplicationId;
         wcfModel.XposMetaData = coreModel.XposMetaData;
         wcfModel.LicenseStatus = coreModel.LicenseStatus.ToWcfModel();
         wcfModel.IsSmartNetLicenseAvailable = coreModel.IsSmartNetLicenseAvailable;
         wcfModel.ActiveTheme = coreModel.ActiveTheme.ToWcfModel();

         return wcfModel;
      }

      /// <summary>
      /// Converts a list of core model instances to a list of corresponding WCF model instances
      /// </summary>
      /// <param name="coreModels">List of core model instances to convert</param>
      /// <returns>List of converted WCF model instances</returns>
      public static IList<UserFromSessionResult> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.UserFromSessionResult> coreModels)
      {
         if (coreModels == null)
         {
            return null;
         }

         return coreModels.Select(m => m.ToWcfModel()).ToList();
      }

      /// <summary>
      /// Converts a core model instance of a multiple result to a corresponding WCF model instance
      /// </summary>
      /// <param name="coreModel">The core model instance of a multiple result to convert</param>
      /// <returns>The converted WCF model instance of a multiple result</returns>
      public static MultipleResult<UserFromSessionResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserFromSessionResult> coreModel)
      {
         // TotalCount is passed through, not derived from Entries, and a null Entries collection
         // throws.
         return coreModel == null ? null : new MultipleResult<UserFromSessionResult>
         {
            TotalCount = coreModel.TotalCount,
            Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
         };
      }
   }
}
