namespace Alrinor.Sprout.Dom.Windows.Features {
   using System;
   using System.CodeDom.Compiler;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Model;

   /// <summary>
   /// Scan based result information of a mvs processing.
   /// </summary>

   [Alrinor.Sprout.Model.MetadataType(
      typeof(Alrinor.Sprout.Dom.Features.MvsProcessingScanResultMetadata)
   )]
   [GeneratedCode(
      "Alrinor.Sprout.Tools.CodeGen",
      "1.0-SNAPSHOT"
   )]
   public class MvsProcessingScanResultViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, Alrinor.Sprout.Dom.Features.IMvsProcessingScanResult {
      /// <summary>
      /// Factory method. Invoked either by XAML or by IService.Create() for DataContext instantiation.
      /// </summary>
      public MvsProcessingScanResultViewModel(Alrinor.Sprout.Dom.Features.MvsProcessingScanResult boxedObject) : this() {
         if (boxedObject is null) {
            throw new ArgumentNullException("boxedObject");
         }      
         this.BoxedObject = boxedObject;
      }

      /// <summary>
      /// Constructor.
      /// Creates a ViewModel for the supplied domain object instance.
      /// </summary>
      protected MvsProcessingScanResultViewModel() {
      }

      #region Attributes

      private bool isSparse;

      public bool IsSparse {
         get {
            return this.isSparse;
         }
         set {
            if (! Object.Equals(value, this.isSparse)) {
               this.isSparse = value;
               base.RaisePropertyChangedEvent("IsSparse");
            }
         }
      }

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
      public bool Equals(Alrinor.Sprout.Dom.Features.IMvsProcessingScanResult other) {
         return Alrinor.Sprout.Dom.Features.MvsProcessingScanResultMetadata.AreEqual(this, other);
      }
      #endregion
   }
}
