#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Class BlockAttributeDefinitionMetadata
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BlockAttributeDefinitionMetadata : MetadataObject
    {
        #region Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IBlockAttributeDefinition> EqualsBuilder;

        #endregion

        static BlockAttributeDefinitionMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IBlockAttributeDefinition>()
                .Include(x => x.Prompt)
                .Include(x => x.Default)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        #region Properties

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get { return typeof(BlockAttributeDefinition); }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get { return typeof(IBlockAttributeDefinition); }
        }

        #endregion

        public static bool AreEqual(IBlockAttributeDefinition a, IBlockAttributeDefinition b)
        {
            return (EqualsBuilder.AreInterfaceEqual(a, b) && BlockTextMetadata.AreEqual(a, b));
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IBlockAttributeDefinition, b as IBlockAttributeDefinition);
        }

        #region Methods

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(
               TypeMetadataProvider.Instance.GetMergedProperties(typeof(IBlockText))
            )
            {
                { "Prompt", new PropertyMetadata<IBlockAttributeDefinition, string>("Prompt", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "Default", new PropertyMetadata<IBlockAttributeDefinition, string>("Default", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
            };
        }

        #endregion
        
        #region ContentKind
        
        /// <summary>
        /// Nested class defining all possible string values of BlockAttributeDefinition's Default property.
        /// </summary>
        public static class ContentKind
        {
            /// <summary>
            /// Constant for CodeId
            /// </summary>
            public const string CodeId = "CodeId";
                        
            /// <summary>
            /// Constant for Easting
            /// </summary>
            public const string Easting = "Easting";
                        
            /// <summary>
            /// Constant for Northing
            /// </summary>
            public const string Northing = "Northing";
                        
            /// <summary>
            /// Constant for Height
            /// </summary>
            public const string Height = "Height";
                        
            /// <summary>
            /// Constant for PointId
            /// </summary>
            public const string PointId = "PointId";
                        
            /// <summary>
            /// Constant for CodeAttribute
            /// </summary>
            public const string CodeAttribute = "CodeAttribute";
        }
        #endregion
    }
}
