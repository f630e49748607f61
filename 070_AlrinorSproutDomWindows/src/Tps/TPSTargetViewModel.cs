using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Pcl;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof(TPSTargetMetadata))]
  public class TPSTargetViewModel: SetupViewModel, IValidationRuleProvider, ITPSTarget, ISetup, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>, IEquatable<ITPSTarget>
  {
    ITPSReflector reflector;
    double reflectorHeight;

    IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
    {
      yield return ValidationRuleContainer.NotNaN(this, () => ReflectorHeight);
    }

    public TPSTargetViewModel(TPSTarget boxedObject) : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException(nameof(boxedObject));
      }

      BoxedObject = boxedObject;
    }

    protected TPSTargetViewModel()
    {
      reflectorHeight = double.NaN;
    }

    public ITPSReflector Reflector
    {
      get { return reflector; }
      set
      {
        if (value == reflector) return;
        reflector = value;
        RaisePropertyChangedEvent("Reflector");
      }
    }

    public double ReflectorHeight
    {
      get { return reflectorHeight; }
      set
      {
        if (object.Equals(value, reflectorHeight)) return;
        reflectorHeight = value;
        RaisePropertyChangedEvent("ReflectorHeight");
      }
    }

    public bool Equals(ITPSTarget other)
    {
      return TPSTargetMetadata.AreEqual(this, other);
    }
  }
}
