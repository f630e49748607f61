#pragma warning disable 169
namespace Alrinor.Sprout.Dom.Features
{
    using System;

    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;

    /// <summary>
    /// BlockText meta data.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class BlockTextMetadata : MetadataObject
    {
        private static Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties;

        private static Utility.EqualsBuilder<IBlockText> EqualsBuilder;

        /// <inheritdoc />
        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return BlockTextMetadata.properties.Value;
            }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get
            {
                return typeof(BlockText);
            }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get
            {
                return typeof(IBlockText);
            }
        }

        /// <summary>
        /// Initializes the <see cref="BlockTextMetadata"/> class.
        /// </summary>
        static BlockTextMetadata()
        {
            BlockTextMetadata.properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(BlockTextMetadata.CreateProperties);
            BlockTextMetadata.EqualsBuilder = new Utility.EqualsBuilder<IBlockText>();
            BlockTextMetadata.InitializeDynamidSuff();
        }

        /// <summary>
        /// Are equal.
        /// </summary>
        /// <returns><c>true</c>, if both are equal, <c>false</c> otherwise.</returns>
        /// <param name="a">The first block text.</param>
        /// <param name="b">The second block text.</param>
        public static bool AreEqual(IBlockText a, IBlockText b)
        {
            return BlockTextMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return BlockTextMetadata.AreEqual(a as IBlockText, b as IBlockText);
        }

        /// <summary>
        /// Creates the properties.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new System.Collections.Generic.Dictionary<string, IPropertyMetadata>();
            properties.Add("Tag", new PropertyMetadata<IBlockText, string>("Tag", null, new CheckedConstraints<string>(new NotNullConstraint(), new NotEmptyConstraint()), EnforcedConstraints<string>.Empty, false));
            properties.Add("Feature", new PropertyMetadata<IBlockText, IFeature>("Feature", null, new CheckedConstraints<IFeature>(new IsNotOfTypeConstraint(typeof(IFeature))), EnforcedConstraints<IFeature>.Empty, false));
            properties.Add("Mode", new PropertyMetadata<IBlockText, BlockAttributeMode>("Mode", null, CheckedConstraints<BlockAttributeMode>.Empty, EnforcedConstraints<BlockAttributeMode>.Empty, false));
            return properties;
        }
    }
}
#pragma warning restore 169
