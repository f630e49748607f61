/*
 * Answers property and equality queries for IDataOptions. The property map is built empty on first
 * read, and equality goes through a comparer compiled with no included properties.
 */
namespace Alrinor.Sprout.Dom.Data
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Metadata of the import and export options base interface, which holds no properties of its own.
    /// </summary>
    [Serializable]
    public sealed class DataOptionsMetadata : MetadataObject
    {
        /// <summary>
        /// Lazy defers CreateProperties until the first Properties read and runs it once.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// No Include calls come before Compile, so no property values are compared.
        /// </summary>
        private static readonly EqualsBuilder<IDataOptions> EqualsBuilder = new EqualsBuilder<IDataOptions>().Compile();

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type InterfaceType
        {
            get { return typeof(IDataOptions); }
        }

        public static bool AreEqual(IDataOptions a, IDataOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // The as casts turn any object that is not an IDataOptions into null before the
            // comparison.
            return AreEqual(a as IDataOptions, b as IDataOptions);
        }

        private static IDictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>();
        }
    }
}
