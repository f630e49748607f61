using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   [MetadataType(typeof (ResidualMetadata))]
   public class ResidualViewModel : SproutDomainViewModel, IResidual, IMetadataProvider, IEquatable<IResidual>
   {
      public ResidualViewModel(Residual boxedObject)
        : this()
      {
        if (boxedObject == (Residual) null)
          throw new ArgumentNullException("boxedObject");
        this.BoxedObject = (IDomainObject) boxedObject;
      }

      protected ResidualViewModel()
      {
         value = double.NaN;

      }

      private double value;

      public double Value
      {
        get
        {
          return this.value;
        }
        set
        {
          if (object.Equals((object) value, (object) this.value))
            return;
          this.value = value;
          this.RaisePropertyChangedEvent("Value");
        }
      }

      public bool Equals(IResidual other)
      {
        return ResidualMetadata.AreEqual((IResidual) this, other);
      }

   }
}
