using System;
using System.CodeDom.Compiler;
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
  public class VirtualTPSTargetViewModel: SetupViewModel, ITPSTarget, ISetup, IGroupable, IMetadataProvider, IEquatable<IGroupable>, IEquatable<ISetup>, IEquatable<ITPSTarget>
  {
    ITPSReflector reflector;
    double reflectorHeight;

    public VirtualTPSTargetViewModel(VirtualTPSTarget boxedObject) : this()
    {
      if (boxedObject == null)
      {
        throw new ArgumentNullException(nameof(boxedObject));
      }

      BoxedObject = boxedObject;
    }

    protected VirtualTPSTargetViewModel()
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
