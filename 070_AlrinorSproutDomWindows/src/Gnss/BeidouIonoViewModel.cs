#pragma warning disable 1591

using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
  /// <summary>Defines the BeidouIonoViewModel class.</summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof (BeidouIonoMetadata))]
  public class BeidouIonoViewModel : SproutDomainViewModel, IBeidouIono, IMetadataProvider, IEquatable<IBeidouIono>
  {
    private ushort wN;
    private uint tow;
    private double a0;
    private double a1;
    private double a2;
    private double a3;
    private double b0;
    private double b1;
    private double b2;
    private double b3;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Gnss.BeidouIonoViewModel" /> class.
    /// </summary>
    /// <param name="boxedObject">The boxed object.</param>
    /// <exception cref="T:System.ArgumentNullException"><c>boxedObject</c> is <c>null</c>.</exception>
    public BeidouIonoViewModel(BeidouIono boxedObject)
      : this()
    {
      if (boxedObject == null)
        throw new ArgumentNullException(nameof (boxedObject));
      this.BoxedObject = (IDomainObject) boxedObject;
    }

    /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Gnss.BeidouIonoViewModel" /> class.</summary>
    protected BeidouIonoViewModel()
    {
      this.a0 = double.NaN;
      this.a1 = double.NaN;
      this.a2 = double.NaN;
      this.a3 = double.NaN;
      this.b0 = double.NaN;
      this.b1 = double.NaN;
      this.b2 = double.NaN;
      this.b3 = double.NaN;
    }

    public ushort WN
    {
      get
      {
        return this.wN;
      }
      set
      {
        if (object.Equals((object) value, (object) this.wN))
          return;
        this.wN = value;
        this.RaisePropertyChangedEvent("WN");
      }
    }

    /// <summary>Gets or sets the Tow</summary>
    public uint Tow
    {
      get
      {
        return this.tow;
      }
      set
      {
        if (object.Equals((object) value, (object) this.tow))
          return;
        this.tow = value;
        this.RaisePropertyChangedEvent("Tow");
      }
    }

    /// <summary>Gets or sets the A0</summary>
    public double A0
    {
      get
      {
        return this.a0;
      }
      set
      {
        if (object.Equals((object) value, (object) this.a0))
          return;
        this.a0 = value;
        this.RaisePropertyChangedEvent("A0");
      }
    }

    /// <summary>Gets or sets the A1</summary>
    public double A1
    {
      get
      {
        return this.a1;
      }
      set
      {
        if (object.Equals((object) value, (object) this.a1))
          return;
        this.a1 = value;
        this.RaisePropertyChangedEvent("A1");
      }
    }

    /// <summary>Gets or sets the A2</summary>
    public double A2
    {
      get
      {
        return this.a2;
      }
      set
      {
        if (object.Equals((object) value, (object) this.a2))
          return;
        this.a2 = value;
        this.RaisePropertyChangedEvent("A2");
      }
    }

    /// <summary>Gets or sets the A3</summary>
    public double A3
    {
      get
      {
        return this.a3;
      }
      set
      {
        if (object.Equals((object) value, (object) this.a3))
          return;
        this.a3 = value;
        this.RaisePropertyChangedEvent("A3");
      }
    }

    /// <summary>Gets or sets the B0</summary>
    public double B0
    {
      get
      {
        return this.b0;
      }
      set
      {
        if (object.Equals((object) value, (object) this.b0))
          return;
        this.b0 = value;
        this.RaisePropertyChangedEvent("B0");
      }
    }

    /// <summary>Gets or sets the B1</summary>
    public double B1
    {
      get
      {
        return this.b1;
      }
      set
      {
        if (object.Equals((object) value, (object) this.b1))
          return;
        this.b1 = value;
        this.RaisePropertyChangedEvent("B1");
      }
    }

    /// <summary>Gets or sets the B2</summary>
    public double B2
    {
      get
      {
        return this.b2;
      }
      set
      {
        if (object.Equals((object) value, (object) this.b2))
          return;
        this.b2 = value;
        this.RaisePropertyChangedEvent("B2");
      }
    }

    /// <summary>Gets or sets the B3</summary>
    public double B3
    {
      get
      {
        return this.b3;
      }
      set
      {
        if (object.Equals((object) value, (object) this.b3))
          return;
        this.b3 = value;
        this.RaisePropertyChangedEvent("B3");
      }
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns>
    /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
    /// </returns>
    public bool Equals(IBeidouIono other)
    {
      return BeidouIonoMetadata.AreEqual((IBeidouIono) this, other);
    }
  }
}

#pragma warning restore 1591
