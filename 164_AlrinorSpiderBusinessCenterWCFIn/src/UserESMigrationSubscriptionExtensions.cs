namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Extensions for UserESMigrationSubscription
   /// </summary>
   public static class UserESMigrationSubscriptionExtensions
   {
      /// <summary>
      /// Converts a WCF model instance to a corresponding core model instance
      /// </summary>
      /// <param name="wcfModel">The WCF model instance to convert</param>
      /// <returns>The converted core model instance</returns>
      public static Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationSubscription ToCoreModel(this UserESMigrationSubscription wcfModel)
      {
         if (wcfModel == null)
         {
            return null;
         }

         Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationSubscription coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationSubscription();

         // Only these two fields exist on the shown mapping; a property added to either model must
         // be added here and in ToWcfModel.
         coreModel.SubscriptionId = wcfModel.SubscriptionId;
         coreModel.ArticleName = wcfModel.ArticleName;

         return coreModel;
      }

      /// <summary>
      /// Converts a list of WCF model instances to a list of corresponding core model instances
      /// </summary>
      /// <param name="wcfModels">List of WCF model instances to convert</param>
      /// <returns>List of converted core model instances</returns>
      public static IList<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationSubscription> ToCoreModel(this IList<UserESMigrationSubscription> wcfModels)
      {
         if (wcfModels == null)
         {
            return null;
         }

         // Null elements are kept as null, so the positions of items are preserved.
         return wcfModels.Select(m => m.ToCoreModel()).ToList();
      }

      /// <summary>
      /// Converts a core model instance to a corresponding WCF model instance
      /// </summary>
      /// <param name="coreModel">The core model instance to convert</param>
      /// <returns>The converted WCF model instance</returns>
      public static UserESMigrationSubscription ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationSubscription coreModel)
      {
         if (coreModel == null)
         {
            return null;
         }

         UserESMigrationSubscription wcfModel = new UserESMigrationSubscription();

         // This mirrors ToCoreModel exactly so that a round trip keeps both values.
         wcfModel.SubscriptionId = coreModel.SubscriptionId;
         wcfModel.ArticleName = coreModel.ArticleName;

         return wcfModel;
      }

      /// <summary>
      /// Converts a list of core model instances to a list of corresponding WCF model instances
      /// </summary>
      /// <param name="coreModels">List of core model instances to convert</param>
      /// <returns>List of converted WCF model instances</returns>
      public static IList<UserESMigrationSubscription> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationSubscription> coreModels)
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
      public static MultipleResult<UserESMigrationSubscription> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationSubscription> coreModel)
      {
         // A null Entries collection throws; only a null wrapper is turned into null.
         return coreModel == null ? null : new MultipleResult<UserESMigrationSubscription>
         {
            TotalCount = coreModel.TotalCount,
            Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
         };
      }
   }
}
