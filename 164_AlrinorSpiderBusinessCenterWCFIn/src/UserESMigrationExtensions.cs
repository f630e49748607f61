namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Extensions for UserESMigration
   /// </summary>
   public static class UserESMigrationExtensions
   {
      /// <summary>
      /// Converts a WCF model instance to a corresponding core model instance
      /// </summary>
      /// <param name="wcfModel">The WCF model instance to convert</param>
      /// <returns>The converted core model instance</returns>
      public static Alrinor.Spider.BusinessCenter.Core.Model.UserESMigration ToCoreModel(this UserESMigration wcfModel)
      {
         if (wcfModel == null)
         {
            return null;
         }

         Alrinor.Spider.BusinessCenter.Core.Model.UserESMigration coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserESMigration();

         // Flat fields are copied directly; only Subscriptions needs its own conversion.
         coreModel.UserId = wcfModel.UserId;
         coreModel.SpId = wcfModel.SpId;
         coreModel.UserName = wcfModel.UserName;
         coreModel.Company = wcfModel.Company;
         coreModel.DealerName = wcfModel.DealerName;
         coreModel.SalesOrgName = wcfModel.SalesOrgName;
         // A null Subscriptions list stays null because the list overload returns null, so this
         // line never throws on a missing list.
         coreModel.Subscriptions = wcfModel.Subscriptions.ToCoreModel();

         return coreModel;
      }

      /// <summary>
      /// Converts a list of WCF model instances to a list of corresponding core model instances
      /// </summary>
      /// <param name="wcfModels">List of WCF model instances to convert</param>
      /// <returns>List of converted core model instances</returns>
      public static IList<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigration> ToCoreModel(this IList<UserESMigration> wcfModels)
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
      public static UserESMigration ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserESMigration coreModel)
      {
         if (coreModel == null)
         {
            return null;
         }

         UserESMigration wcfModel = new UserESMigration();

         // This must mirror ToCoreModel field for field, including the nested Subscriptions
         // conversion.
         wcfModel.UserId = coreModel.UserId;
         wcfModel.SpId = coreModel.SpId;
         wcfModel.UserName = coreModel.UserName;
         wcfModel.Company = coreModel.Company;
         wcfModel.DealerName = coreModel.DealerName;
         wcfModel.SalesOrgName = coreModel.SalesOrgName;
         // This is the nested conversion back to the WCF side; it builds a new list, so the core
         // and WCF objects do not share a collection.
         wcfModel.Subscriptions = coreModel.Subscriptions.ToWcfModel();

         return wcfModel;
      }

      /// <summary>
      /// Converts a list of core model instances to a list of corresponding WCF model instances
      /// </summary>
      /// <param name="coreModels">List of core model instances to convert</param>
      /// <returns>List of converted WCF model instances</returns>
      public static IList<UserESMigration> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigration> coreModels)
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
      public static MultipleResult<UserESMigration> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigration> coreModel)
      {
         // Entries must not be null, or Select throws; TotalCount is carried over unchanged, for
         // example 500 with 50 entries on the page.
         return coreModel == null ? null : new MultipleResult<UserESMigration>
         {
            TotalCount = coreModel.TotalCount,
            Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
         };
      }
   }
}
