namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
   using System.Collections;
   using System.Collections.Generic;
   using System.Linq;

   /// <summary>
   /// Extensions for UpdateXposFeaturesResult
   /// </summary>
   public static class UpdateXposFeaturesResultExtensions
   {
      /// <summary>
      /// Converts a WCF model instance to a corresponding core model instance
      /// </summary>
      /// <param name="wcfModel">The WCF model instance to convert</param>
      /// <returns>The converted core model instance</returns>
      public static Alrinor.Spider.BusinessCenter.Core.Model.UpdateXposFeaturesResult ToCoreModel(this UpdateXposFeaturesResult wcfModel)
      {
         if (wcfModel == null)
         {
            return null;
         }

         Alrinor.Spider.BusinessCenter.Core.Model.UpdateXposFeaturesResult coreModel = new Alrinor.Spider.BusinessCenter.Core.Model.UpdateXposFeaturesResult();

         // The five flags are copied one by one, so a flag added to either model is dropped
         // silently until a matching line is added here and in ToWcfModel.
         coreModel.ComputationChecked = wcfModel.ComputationChecked;
         coreModel.RinexChecked = wcfModel.RinexChecked;
         coreModel.TransformationChecked = wcfModel.TransformationChecked;
         coreModel.VirtualRinexChecked = wcfModel.VirtualRinexChecked;
         coreModel.EnableQCIntegrationChecked = wcfModel.EnableQCIntegrationChecked;

         return coreModel;
      }

      /// <summary>
      /// Converts a list of WCF model instances to a list of corresponding core model instances
      /// </summary>
      /// <param name="wcfModels">List of WCF model instances to convert</param>
      /// <returns>List of converted core model instances</returns>
      public static IList<Alrinor.Spider.BusinessCenter.Core.Model.UpdateXposFeaturesResult> ToCoreModel(this IList<UpdateXposFeaturesResult> wcfModels)
      {
         // A null list gives null rather than an empty list, so callers can still tell "no list"
         // from "no entries".
         if (wcfModels == null)
         {
            return null;
         }

         // Null elements stay null in the result, because the single-item overload returns null
         // for null input, and so the count and order of the input are kept.
         return wcfModels.Select(m => m.ToCoreModel()).ToList();
      }

      /// <summary>
      /// Converts a core model instance to a corresponding WCF model instance
      /// </summary>
      /// <param name="coreModel">The core model instance to convert</param>
      /// <returns>The converted WCF model instance</returns>
      public static UpdateXposFeaturesResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UpdateXposFeaturesResult coreModel)
      {
         if (coreModel == null)
         {
            return null;
         }

         UpdateXposFeaturesResult wcfModel = new UpdateXposFeaturesResult();

         // These flags mirror ToCoreModel line for line, and the two methods must list the same
         // properties for a round trip to keep every value.
         wcfModel.ComputationChecked = coreModel.ComputationChecked;
         wcfModel.RinexChecked = coreModel.RinexChecked;
         wcfModel.TransformationChecked = coreModel.TransformationChecked;
         wcfModel.VirtualRinexChecked = coreModel.VirtualRinexChecked;
         wcfModel.EnableQCIntegrationChecked = coreModel.EnableQCIntegrationChecked;

         return wcfModel;
      }

      /// <summary>
      /// Converts a list of core model instances to a list of corresponding WCF model instances
      /// </summary>
      /// <param name="coreModels">List of core model instances to convert</param>
      /// <returns>List of converted WCF model instances</returns>
      public static IList<UpdateXposFeaturesResult> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.UpdateXposFeaturesResult> coreModels)
      {
         if (coreModels == null)
         {
            return null;
         }

         // The result is a new list, so adding or removing entries here does not change the source
         // list.
         return coreModels.Select(m => m.ToWcfModel()).ToList();
      }

      /// <summary>
      /// Converts a core model instance of a multiple result to a corresponding WCF model instance
      /// </summary>
      /// <param name="coreModel">The core model instance of a multiple result to convert</param>
      /// <returns>The converted WCF model instance of a multiple result</returns>
      public static MultipleResult<UpdateXposFeaturesResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UpdateXposFeaturesResult> coreModel)
      {
         // Only a null wrapper is handled here; a null Entries collection throws in Select.
         // TotalCount is copied as given and is not recomputed from Entries, so a page of 20
         // entries can report 350.
         return coreModel == null ? null : new MultipleResult<UpdateXposFeaturesResult>
         {
            TotalCount = coreModel.TotalCount,
            Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
         };
      }
   }
}
