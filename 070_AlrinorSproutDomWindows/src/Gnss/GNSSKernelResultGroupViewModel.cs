namespace Alrinor.Sprout.Dom.Windows.Gnss
{
     using System;
     using System.CodeDom.Compiler;
     using System.Collections.Generic;
     using Alrinor.Sprout.Dom.Gnss;
     using Alrinor.Sprout.Model;
     using Alrinor.Sprout.Model.Windows;

     /// <summary>
     /// View model for DOM type <see cref="GNSSKernelResultGroup"/>
     /// </summary>
     [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
     [MetadataType(typeof(GNSSKernelResultGroupMetadata))]
     public class GNSSKernelResultGroupViewModel : SproutDomainViewModel, IGNSSKernelResultGroup, IMetadataProvider, IEquatable<IGNSSKernelResultGroup>
     {
         private List<IGNSSKernelResult> kernelResults;

         public GNSSKernelResultGroupViewModel(GNSSKernelResultGroup boxedObject)
                 : this()
         {
             if (boxedObject == null)
             {
                 throw new ArgumentNullException("boxedObject");
             }

             this.BoxedObject = boxedObject;
         }

         protected GNSSKernelResultGroupViewModel()
                 : base()
         {
             this.kernelResults = new List<IGNSSKernelResult>();
         }

         /// <summary>
         /// Gets or sets the kernel results
         /// </summary>
         public List<IGNSSKernelResult> KernelResults
         {
             get { return this.kernelResults; }
             private set
             {
                 if (!Object.Equals(value, this.kernelResults))
                 {
                     this.kernelResults = value;
                     this.RaisePropertyChangedEvent("KernelResults");
                 }
             }
         }




         /// <summary>
         /// Checks whether another <see cref="IGNSSKernelResultGroup"/> contains equal values
         /// </summary>
         /// <param name="other">The object which will be checked</param>
         /// <returns>True if values are equal</returns>
         public bool Equals(IGNSSKernelResultGroup other)
         {
             return GNSSKernelResultGroupMetadata.AreEqual(this, other);
         }
     }
}
