namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Extensions for UserContactFormEntry
   /// </summary>
   public static class UserContactFormEntryExtensions
   {
      /// <summary>
      /// Converts a WCF model instance to a corresponding core model instance
      /// </summary>
      /// <param name="wcfModel">The WCF model instance to convert</param>
      /// <returns>The converted core model instance</returns>
      public static Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntry ToCoreModel(this UserContactFormEntry wcfModel)
      {
         if (wcfModel == null)
         {
            return null;
         }

         Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntry coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntry();

         // Scalar fields are copied as they are; strings are shared references, which is harmless
         // because .NET strings are immutable.
         coreModel.IsPublished = wcfModel.IsPublished;
         coreModel.OriginalLabel = wcfModel.OriginalLabel;
         coreModel.Label = wcfModel.Label;
         coreModel.Length = wcfModel.Length;
         coreModel.IsMultiline = wcfModel.IsMultiline;
         coreModel.IsMandatory = wcfModel.IsMandatory;
         coreModel.AssistanceText = wcfModel.AssistanceText;
         // Type is converted through its own extension, which casts the enum by numeric value, so
         // a value with no matching member still passes through unchanged.
         coreModel.Type = wcfModel.Type.ToCoreModel();
         coreModel.IsSelected = wcfModel.IsSelected;
         // Id is copied like any other field, so a new entry and an existing one are mapped the
         // same way here.
         coreModel.Id = wcfModel.Id;

         return coreModel;
      }

      /// <summary>
      /// Converts a list of WCF model instances to a list of corresponding core model instances
      /// </summary>
      /// <param name="wcfModels">List of WCF model instances to convert</param>
      /// <returns>List of converted core model instances</returns>
      public static IList<Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntry> ToCoreModel(this IList<UserContactFormEntry> wcfModels)
      {
         if (wcfModels == null)
         {
            return null;
         }

         // Null elements stay null, and the output list keeps the input's count and order.
         return wcfModels.Select(m => m.ToCoreModel()).ToList();
      }

      /// <summary>
      /// Converts a core model instance to a corresponding WCF model instance
      /// </summary>
      /// <param name="coreModel">The core model instance to convert</param>
      /// <returns>The converted WCF model instance</returns>
      public static UserContactFormEntry ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntry coreModel)
      {
         if (coreModel == null)
         {
            return null;
         }

         UserContactFormEntry wcfModel = new UserContactFormEntry();

         // Keep this field list in step with ToCoreModel, because any property missing from one
         // side is lost on a round trip.
         wcfModel.IsPublished = coreModel.IsPublished;
         wcfModel.OriginalLabel = coreModel.OriginalLabel;
         wcfModel.Label = coreModel.Label;
         wcfModel.Length = coreModel.Length;
         wcfModel.IsMultiline = coreModel.IsMultiline;
         wcfModel.IsMandatory = coreModel.IsMandatory;
         wcfModel.AssistanceText = coreModel.AssistanceText;
         // This uses the same numeric cast as on the way in, so each enum member must have the
         // same underlying value in both enums.
         wcfModel.Type = coreModel.Type.ToWcfModel();
         wcfModel.IsSelected = coreModel.IsSelected;
         wcfModel.Id = coreModel.Id;

         return wcfModel;
      }

      /// <summary>
      /// Converts a list of core model instances to a list of corresponding WCF model instances
      /// </summary>
      /// <param name="coreModels">List of core model instances to convert</param>
      /// <returns>List of converted WCF model instances</returns>
      public static IList<UserContactFormEntry> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntry> coreModels)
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
      public static MultipleResult<UserContactFormEntry> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserContactFormEntry> coreModel)
      {
         // A null Entries collection throws here even when the wrapper is not null; TotalCount is
         // passed through rather than counted.
         return coreModel == null ? null : new MultipleResult<UserContactFormEntry>
         {
            TotalCount = coreModel.TotalCount,
            Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
         };
      }
   }
}
