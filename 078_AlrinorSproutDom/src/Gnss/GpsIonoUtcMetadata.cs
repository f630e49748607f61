/*
 * Describes the GpsIonoUtc type to the model layer by reporting its concrete and interface types,
 * supplying a name-keyed table of property descriptors, and comparing two instances field by
 * field. The comparer and the table are static, so every instance of this class shares them. The
 * comparer is compiled once when the type is initialized, but the table is built only when
 * Properties is first read. The same twenty names appear in two separate lists, so a property
 * added to one list is not picked up by the other.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// A description of the GpsIonoUtc type.
    /// </summary>
    [Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GpsIonoUtcMetadata : MetadataObject
    {
        /// <summary>
        /// The runtime runs this once, before any static member is first used, so EqualsBuilder is
        /// set before AreEqual can read it.
        /// </summary>
        static GpsIonoUtcMetadata()
        {
            // Only the properties chained here take part in equality, so a property left out of
            // this chain is ignored by AreEqual. Compile runs once, and the stored builder is then
            // reused for every comparison.
            EqualsBuilder = new EqualsBuilder<IGpsIonoUtc>()
                .Include(i => i.WN)
                .Include(i => i.Toi)
                .Include(i => i.UtcWN)
                .Include(i => i.Tot)
                .Include(i => i.DataId)
                .Include(i => i.PageId)
                .Include(i => i.Af0)
                .Include(i => i.Af1)
                .Include(i => i.Dtls)
                .Include(i => i.Wnlsf)
                .Include(i => i.Dn)
                .Include(i => i.Dtlsf)
                .Include(i => i.A0)
                .Include(i => i.A1)
                .Include(i => i.A2)
                .Include(i => i.A3)
                .Include(i => i.B0)
                .Include(i => i.B1)
                .Include(i => i.B2)
                .Include(i => i.B3)
                .Compile();
        }

        /// <summary>
        /// Lazy delays CreateProperties until Properties is first read and then hands the same
        /// dictionary to every caller. In its default mode, only one thread runs the factory.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        /// <summary>
        /// Every instance returns the one shared dictionary, so a change made through it is seen by
        /// all callers.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        public override Type DomType => typeof(GpsIonoUtc);
        public override Type InterfaceType => typeof(IGpsIonoUtc);

        private static EqualsBuilder<IGpsIonoUtc> EqualsBuilder;
        public static bool AreEqual(IGpsIonoUtc a, IGpsIonoUtc b) => EqualsBuilder.AreInterfaceEqual(a, b);
        /// <summary>
        /// The as casts turn an argument that does not implement IGpsIonoUtc into null instead of
        /// throwing, so the builder decides how such a pair compares.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IGpsIonoUtc, b as IGpsIonoUtc);

        /// <summary>
        /// Each entry is keyed by the same string passed as its descriptor's name and has empty
        /// checked and enforced constraints. A repeated key makes the initializer's Add throw
        /// ArgumentException, and Lazy in its default mode then rethrows that cached exception on
        /// every later read of Properties.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            // The default string comparer makes lookups case-sensitive, so "WN" is found but "Wn"
            // is not.
            return new Dictionary<string, IPropertyMetadata>
            {
                { "WN", new PropertyMetadata<IGpsIonoUtc, ushort>("WN", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "Toi", new PropertyMetadata<IGpsIonoUtc, uint>("Toi", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
                { "UtcWN", new PropertyMetadata<IGpsIonoUtc, ushort>("UtcWN", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "Tot", new PropertyMetadata<IGpsIonoUtc, uint>("Tot", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
                { "DataId", new PropertyMetadata<IGpsIonoUtc, byte>("DataId", null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
                { "PageId", new PropertyMetadata<IGpsIonoUtc, byte>("PageId", null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
                { "Af0", new PropertyMetadata<IGpsIonoUtc, double>("Af0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Af1", new PropertyMetadata<IGpsIonoUtc, double>("Af1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Dtls", new PropertyMetadata<IGpsIonoUtc, short>("Dtls", null, CheckedConstraints<short>.Empty, EnforcedConstraints<short>.Empty, false) },
                { "Wnlsf", new PropertyMetadata<IGpsIonoUtc, ushort>("Wnlsf", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "Dn", new PropertyMetadata<IGpsIonoUtc, ushort>("Dn", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "Dtlsf", new PropertyMetadata<IGpsIonoUtc, short>("Dtlsf", null, CheckedConstraints<short>.Empty, EnforcedConstraints<short>.Empty, false) },
                { "A0", new PropertyMetadata<IGpsIonoUtc, double>("A0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A1", new PropertyMetadata<IGpsIonoUtc, double>("A1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A2", new PropertyMetadata<IGpsIonoUtc, double>("A2", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A3", new PropertyMetadata<IGpsIonoUtc, double>("A3", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "B0", new PropertyMetadata<IGpsIonoUtc, double>("B0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "B1", new PropertyMetadata<IGpsIonoUtc, double>("B1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "B2", new PropertyMetadata<IGpsIonoUtc, double>("B2", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "B3", new PropertyMetadata<IGpsIonoUtc, double>("B3", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
            };
        }
    }
}
