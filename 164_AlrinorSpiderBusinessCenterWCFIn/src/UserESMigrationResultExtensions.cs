namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Extensions for UserESMigrationResult
   /// </summary>
   public static class UserESMigrationResultExtensions
   {
      /// <summary>
      /// Converts a WCF model instance to a corresponding core model instance
      /// </summary>
      /// <param name="wcfModel">The WCF model instance to convert</param>
      /// <returns>The converted core model instance</returns>
      public static Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationResult ToCoreModel(this UserESMigrationResult wcfModel)
      {
         if (wcfModel == null)
         {
            return null;
         }

         Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationResult coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationResult();

         // Users is converted element by element, and a null Users list stays null.
         coreModel.Users = wcfModel.Users.ToCoreModel();
         // TotalCount is copied independently of Users, so it can exceed the number of users
         // carried, as when Users holds one page.
         coreModel.TotalCount = wcfModel.TotalCount;

         return coreModel;
      }

      /// <summary>
      /// Converts a list of WCF model instances to a list of corresponding core model instances
      /// </summary>
      /// <param name="wcfModels">List of WCF model instances to convert</param>
      /// <returns>List of converted core model instances</returns>
      public static IList<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationResult> ToCoreModel(this IList<UserESMigrationResult> wcfModels)
      {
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
      public static UserESMigrationResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationResult coreModel)
      {
         if (coreModel == null)
         {
            return null;
         }

         UserESMigrationResult wcfModel = new UserESMigrationResult();

         // This builds a new converted list, and null stays null.
         wcfModel.Users = coreModel.Users.ToWcfModel();
         wcfModel.TotalCount = coreModel.TotalCount;

         return wcfModel;
      }

      /// <summary>
      /// Converts a list of core model instances to a list of corresponding WCF model instances
      /// </summary>
      /// <param name="coreModels">List of core model instances to convert</param>
      /// <returns>List of converted WCF model instances</returns>
      public static IList<UserESMigrationResult> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationResult> coreModels)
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
      public static MultipleResult<UserESMigrationResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserESMigrationResult> coreModel)
      {
         // This wrapper has its own TotalCount, which is separate from the TotalCount inside each
         // converted result.
         return coreModel == null ? null : new MultipleResult<UserESMigrationResult>
         {
            TotalCount = coreModel.TotalCount,
            Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
         };
      }
   }
}
