namespace Alrinor.Sprout.Dom.Windows.Features {
   using System;
   using System.CodeDom.Compiler;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Model;

   /// <summary>
   /// Surface based result information of a mvs processing.
   /// </summary>

   [Alrinor.Sprout.Model.MetadataType(
      typeof(Alrinor.Sprout.Dom.Features.MvsProcessingSurfaceResultMetadata)
   )]
   [GeneratedCode(
      "Alrinor.Sprout.Tools.CodeGen",
      "1.0-SNAPSHOT"
   )]
   public class MvsProcessingSurfaceResultViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Features.IMvsProcessingSurfaceResult {
      /// <summary>
      /// Factory method. Invoked either by XAML or by IService.Create() for DataContext instantiation.
      /// </summary>
      public MvsProcessingSurfaceResultViewModel(Alrinor.Sprout.Dom.Features.MvsProcessingSurfaceResult boxedObject) : this() {
         if (boxedObject is null) {
            throw new ArgumentNullException("boxedObject");
         }      
         this.BoxedObject = boxedObject;
      }

      /// <summary>
      /// Constructor.
      /// Creates a ViewModel for the supplied domain object instance.
      /// </summary>
      protected MvsProcessingSurfaceResultViewModel() {
      }

      #region Attributes

      private string result;

      public string Result {
         get {
            return this.result;
         }
         set {
            if (! Object.Equals(value, this.result)) {
               this.result = value;
               base.RaisePropertyChangedEvent("Result");
            }
         }
      }      
      #endregion


      #region Auto-Implementated Interface Methods
      
      /// <summary>
      /// Equality class required by IEquatable.
      /// </summary>
      public bool Equals(Alrinor.Sprout.Dom.Features.IMvsProcessingSurfaceResult other) {
         return Alrinor.Sprout.Dom.Features.MvsProcessingSurfaceResultMetadata.AreEqual(this, other);
      }
      #endregion
   }
}
