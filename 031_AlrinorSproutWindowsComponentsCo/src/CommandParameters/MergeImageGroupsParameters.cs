using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
   /// <summary>
   /// Represents the parameters that are required to merge one or more image group 
   /// into a target image group.
   /// </summary>
   public sealed class MergeImageGroupsParameters : GenericCommandParameters
   {
      /// <summary>
      /// Builds the parameters from a three-element bound value array: document context, target
      /// image group, then the groups to merge. Any other length, or any element of the wrong type,
      /// yields null rather than throwing.
      /// </summary>
      private static object Convert(object values)
      {
         IDocumentContext documentContext = null;
         IImageGroup targetImageGroup = null;
         IEnumerable<IImageGroup> imageGroups = null;

         // The cast to Array throws if the bound value is not an array, and the later casts to
         // object[] assume an object array.
         if (((Array)values).Length != 3)
            return null;

         documentContext = ((object[])values)[0] as IDocumentContext;

         if (documentContext == null)
            return null;

         targetImageGroup = ((object[])values)[1] as IImageGroup;

         if (targetImageGroup == null)
            return null;

         imageGroups = ((object[])values)[2] as IEnumerable<IImageGroup>;

         if (imageGroups == null)
            return null;

         // Each group is wrapped through TryCreate; the Select is deferred, so the wrappers are
         // created each time ImageGroups is enumerated.
         return new MergeImageGroupsParameters(
              documentContext,
              ObjectProvider<IImageGroup>.TryCreate(targetImageGroup),
              imageGroups.Select(ObjectProvider<IImageGroup>.TryCreate));
      }

      private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

      /// <summary>
      /// Forces the lazy value during static initialization, so the converter exists as soon as the
      /// type is first used.
      /// </summary>
      private static readonly object converter = ConverterField.Value;

      /// <summary>
      /// Initializes a new instance of <see cref="MergeImageGroupsParameters"/> class.
      /// </summary>
      /// <param name="documentContext">The document context where to perform the command.</param>
      /// <param name="targetImageGroup">Designates the object provider to the target image group.</param>
      /// <param name="imageGroups">The collection of image groups to be merged.</param>
      public MergeImageGroupsParameters(IDocumentContext documentContext, ObjectProvider<IImageGroup> targetImageGroup, IEnumerable<ObjectProvider<IImageGroup>> imageGroups)
         : base(documentContext)
      {
         // Only the constructor rejects null; the public setters below accept null afterwards.
         TargetImageGroup = targetImageGroup ?? throw new ArgumentNullException(nameof(targetImageGroup));
         ImageGroups = imageGroups ?? throw new ArgumentNullException(nameof(imageGroups));
      }

      /// <summary>
      /// Gets the converter instance.
      /// </summary>
      public static object Converter
      {
         get
         {
            return converter;
         }
      }

      /// <summary>
      /// Gets the set of image group to be merged in the destination image group.
      /// </summary>
      public IEnumerable<ObjectProvider<IImageGroup>> ImageGroups
      {
         get
         {
            return imageGroups;
         }
         set
         {
            imageGroups = value;
         }
      }

      /// <summary>
      /// Gets the target image group that is initially set as focus the document.
      /// </summary>
      public ObjectProvider<IImageGroup> TargetImageGroup
      {
         get
         {
            return targetImageGroup;
         }
         set
         {
            targetImageGroup = value;
         }
      }

      private IEnumerable<ObjectProvider<IImageGroup>> imageGroups;

      private ObjectProvider<IImageGroup> targetImageGroup;
   }
}
