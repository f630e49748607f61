using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
#line default
#line hidden
    public sealed class BlockAttributeMetadata : MetadataObject
    {
        #region Properties

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties =
            new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Returns the properties and their metadata map.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Returns the runtime type of the domain object.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(BlockAttribute);
            }
        }

        /// <summary>
        /// Returns the runtime type of the domain object interface.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IBlockAttribute);
            }
        }

        #endregion

        #region EqualsBuilder, AreEqual, CreateProperties

        private static EqualsBuilder<IBlockAttribute> EqualsBuilder =
            new EqualsBuilder<IBlockAttribute>()
#pragma warning disable CS0612,CS0618
            .Include(_ => _.ContentKind)
            .Include(_ => _.MappedCodeAttribute)
#pragma warning restore CS0612,CS0618
            .Compile();

        /// <summary>
        /// Returns whether the given two domain objects are equal.
        /// </summary>
        /// <returns>
        /// Returns true if the given two domain objects are equal,
        /// otherwise false.
        /// </returns>
        public static bool AreEqual(IBlockAttribute a, IBlockAttribute b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) &&
#pragma warning disable CS0612,CS0618
                BlockTextMetadata.AreEqual(a, b);
#pragma warning restore CS0612,CS0618
        }



        /// <summary>
        /// Returns whether the given two domain objects are equal.
        /// </summary>
        /// <returns>
        /// Returns true if the given two domain objects are equal,
        /// otherwise false.
        /// </returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IBlockAttribute, b as IBlockAttribute);
        }
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(
#pragma warning disable CS0612,CS0618
#line 112
                    new Type[] { typeof(IBlockText) }))
                {
                    { nameof(IBlockAttribute.ContentKind), new PropertyMetadata<IBlockAttribute,String>(nameof(IBlockAttribute.ContentKind), null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
                    { nameof(IBlockAttribute.MappedCodeAttribute), new PropertyMetadata<IBlockAttribute,String>(nameof(IBlockAttribute.MappedCodeAttribute), null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
                };
#pragma warning restore CS0612,CS0618
#line default
#line hidden
        }

        #endregion
    }
}
