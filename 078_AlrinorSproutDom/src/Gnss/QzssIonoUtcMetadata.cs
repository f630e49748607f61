// This file is auto-generated. Any changes made to it will be overwritten.

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom.Gnss
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class QzssIonoUtcMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

    static QzssIonoUtcMetadata()
    {
      properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    }

      /// <summary>
    /// A dictionary of <see cref="IPropertyMetadata"/> supplying information
    /// about the object's properties.
    /// </summary>
      public override IDictionary<string, IPropertyMetadata> Properties
      {
        get { return properties.Value; }
      }

      /// <summary>The <see cref="Type"/> of <see cref="QzssIonoUtc"/> the metadata describes.</summary>
      public override Type DomType
      {
          get { return typeof(QzssIonoUtc); }
      }

      /// <summary>The interface <see cref="Type"/> implemented by the described <see cref="QzssIonoUtc"/>.</summary>
      public override Type InterfaceType
      {
          get { return typeof(IQzssIonoUtc); }
      }


    private static EqualsBuilder<IQzssIonoUtc> EqualsBuilder = new EqualsBuilder<IQzssIonoUtc>()
      .Include(p => p.WN)
      .Include(p => p.Tow)
      .Include(p => p.UtcWN)
      .Include(p => p.Tot)
      .Include(p => p.Af0)
      .Include(p => p.Af1)
      .Include(p => p.Dtls)
      .Include(p => p.Wnlsf)
      .Include(p => p.Dn)
      .Include(p => p.Dtlsf)
      .Include(p => p.A0)
      .Include(p => p.A1)
      .Include(p => p.A2)
      .Include(p => p.A3)
      .Include(p => p.B0)
      .Include(p => p.B1)
      .Include(p => p.B2)
      .Include(p => p.B3)
      .Compile();
    public static bool AreEqual(IQzssIonoUtc a, IQzssIonoUtc b)
    { return EqualsBuilder.AreInterfaceEqual(a, b); }
    public override bool AreInterfaceEqual(object a, object b)
    { return AreEqual(a as IQzssIonoUtc, b as IQzssIonoUtc); }
    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>()
      {{ "WN", new PropertyMetadata<IQzssIonoUtc, ushort>("WN", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },{ "Tow", new PropertyMetadata<IQzssIonoUtc, uint>("Tow", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },{ "UtcWN", new PropertyMetadata<IQzssIonoUtc, ushort>("UtcWN", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },{ "Tot", new PropertyMetadata<IQzssIonoUtc, uint>("Tot", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },{ "Af0", new PropertyMetadata<IQzssIonoUtc, double>("Af0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "Af1", new PropertyMetadata<IQzssIonoUtc, double>("Af1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "Dtls", new PropertyMetadata<IQzssIonoUtc, short>("Dtls", null, CheckedConstraints<short>.Empty, EnforcedConstraints<short>.Empty, false) },{ "Wnlsf", new PropertyMetadata<IQzssIonoUtc, ushort>("Wnlsf", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },{ "Dn", new PropertyMetadata<IQzssIonoUtc, ushort>("Dn", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },{ "Dtlsf", new PropertyMetadata<IQzssIonoUtc, short>("Dtlsf", null, CheckedConstraints<short>.Empty, EnforcedConstraints<short>.Empty, false) },{ "A0", new PropertyMetadata<IQzssIonoUtc, double>("A0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "A1", new PropertyMetadata<IQzssIonoUtc, double>("A1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "A2", new PropertyMetadata<IQzssIonoUtc, double>("A2", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "A3", new PropertyMetadata<IQzssIonoUtc, double>("A3", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "B0", new PropertyMetadata<IQzssIonoUtc, double>("B0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "B1", new PropertyMetadata<IQzssIonoUtc, double>("B1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "B2", new PropertyMetadata<IQzssIonoUtc, double>("B2", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },{ "B3", new PropertyMetadata<IQzssIonoUtc, double>("B3", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }};
    }
  }
}
