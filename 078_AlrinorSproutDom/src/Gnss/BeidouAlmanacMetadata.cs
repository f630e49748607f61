/*
 * Describes BeidouAlmanac for the model layer: it names the DOM and interface types, exposes
 * property metadata and compares two IBeidouAlmanac values. The property metadata is built lazily
 * on the first read of Properties, from the merged properties of IGNSSAlmanac alone.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.SerializableAttribute()]
    public sealed class BeidouAlmanacMetadata : MetadataObject
    {
        #region Constructor(s)
        static BeidouAlmanacMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IBeidouAlmanac>()
                .Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IGNSSAlmanac) }));
        }
        #endregion

        #region Properties
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(BeidouAlmanac);

        public override Type InterfaceType => typeof(IBeidouAlmanac);
        #endregion

        #region Public Methods
        /// <summary>
        /// Both checks must pass; the &amp;&amp; skips the GNSSAlmanacMetadata comparison when this
        /// type's builder already reports a difference.
        /// </summary>
        public static bool AreEqual(IBeidouAlmanac a, IBeidouAlmanac b) => EqualsBuilder.AreInterfaceEqual(a, b) && GNSSAlmanacMetadata.AreEqual(a, b);

        /// <summary>
        /// An argument that does not implement IBeidouAlmanac becomes null through the as cast
        /// before it reaches AreEqual.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IBeidouAlmanac, b as IBeidouAlmanac);
        #endregion

        #region Fields
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IBeidouAlmanac> EqualsBuilder;
        #endregion
    }
}
