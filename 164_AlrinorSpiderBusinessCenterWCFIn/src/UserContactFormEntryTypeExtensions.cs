namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Extensions for UserContactFormEntryType
   /// </summary>
   public static class UserContactFormEntryTypeExtensions
   {
      /// <summary>
      /// Converts a WCF model instance to a corresponding core model instance
      /// </summary>
      /// <param name="wcfModel">The WCF model instance to convert</param>
      /// <returns>The converted core model instance</returns>
      public static Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntryType ToCoreModel(this UserContactFormEntryType wcfModel)
      {
         // This cast goes by underlying value, not by member name. Reordering or renumbering
         // members in only one of the two enums silently changes the meaning, and an undefined
         // value such as 99 passes through without an error.
         return (Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntryType)wcfModel;
      }

      /// <summary>
      /// Converts a list of WCF model instances to a list of corresponding core model instances
      /// </summary>
      /// <param name="wcfModels">List of WCF model instances to convert</param>
      /// <returns>List of converted core model instances</returns>
      public static IList<Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntryType> ToCoreModel(this IList<UserContactFormEntryType> wcfModels)
      {
         // An enum value cannot be null, so only the list itself needs a null check.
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
      public static UserContactFormEntryType ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntryType coreModel)
      {
         // This is the reverse numeric cast, and it has the same rule: both enums must keep
         // identical underlying values.
         return (UserContactFormEntryType)coreModel;
      }

      /// <summary>
      /// Converts a list of core model instances to a list of corresponding WCF model instances
      /// </summary>
      /// <param name="coreModels">List of core model instances to convert</param>
      /// <returns>List of converted WCF model instances</returns>
      public static IList<UserContactFormEntryType> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntryType> coreModels)
      {
         if (coreModels == null)
         {
            return null;
         }

         return coreModels.Select(m => m.ToWcfModel()).ToList();
      }
   }
}
