#pragma warning disable 1591

using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
  /// <summary>Defines the GalileoAlmanacViewModel class.</summary>
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [MetadataType(typeof (GalileoAlmanacMetadata))]
  public class GalileoAlmanacViewModel : GNSSAlmanacViewModel, IGalileoAlmanac, IGNSSAlmanac, IMetadataProvider, IEquatable<IGNSSAlmanac>, IEquatable<IGalileoAlmanac>
  {
    private byte dataRecFlag;
    private byte fNavStatus;
    private byte iNavStatus;

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Gnss.GalileoAlmanacViewModel" /> class.
    /// </summary>
    /// <param name="boxedObject">The boxed object.</param>
    /// <exception cref="T:System.ArgumentNullException"><c>boxedObject</c> is <c>null</c>.</exception>
    public GalileoAlmanacViewModel(GalileoAlmanac boxedObject)
      : this()
    {
      if (boxedObject == null)
        throw new ArgumentNullException(nameof (boxedObject));
      this.BoxedObject = (IDomainObject) boxedObject;
    }

    /// <summary>Initializes a new instance of the <see cref="T:Alrinor.Sprout.Dom.Windows.Gnss.GalileoAlmanacViewModel" /> class.</summary>
    protected GalileoAlmanacViewModel()
    {
    }

    /// <summary>Gets or sets the DataRecFlag</summary>
    public byte DataRecFlag
    {
      get
      {
        return this.dataRecFlag;
      }
      set
      {
        if (object.Equals((object) value, (object) this.dataRecFlag))
          return;
        this.dataRecFlag = value;
        this.RaisePropertyChangedEvent("DataRecFlag");
      }
    }

    /// <summary>Gets or sets the FNavStatus</summary>
    public byte FNavStatus
    {
      get
      {
        return this.fNavStatus;
      }
      set
      {
        if (object.Equals((object) value, (object) this.fNavStatus))
          return;
        this.fNavStatus = value;
        this.RaisePropertyChangedEvent("FNavStatus");
      }
    }

    /// <summary>Gets or sets the INavStatus</summary>
    public byte INavStatus
    {
      get
      {
        return this.iNavStatus;
      }
      set
      {
        if (object.Equals((object) value, (object) this.iNavStatus))
          return;
        this.iNavStatus = value;
        this.RaisePropertyChangedEvent("INavStatus");
      }
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns>
    /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
    /// </returns>
    public bool Equals(IGalileoAlmanac other)
    {
      return GalileoAlmanacMetadata.AreEqual((IGalileoAlmanac) this, other);
    }
  }
}

#pragma warning restore 1591
