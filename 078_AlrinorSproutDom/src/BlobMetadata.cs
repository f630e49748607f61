using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom
{
    #region Blob

    /// <summary>
    /// Component providing metadata for <see cref="IBlob"/> instances.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BlobMetadata : MetadataObject
    {
        #region Private variables
        private static readonly EqualsBuilder<IBlob> EqualsBuilder;
        #endregion Private variables

        #region Construction
        static BlobMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IBlob>().Compile();
            
        }

        /// <summary>
        /// Initializes a new instance of the BlobMetadata class.
        /// </summary>
        public BlobMetadata()
        {
            
        }

        #endregion Construction

        #region Metadata

        #region Properties

        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties =
            new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        /// <inheritdoc cref="MetadataObject.Properties"/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc cref="MetadataObject.DomType"/>
        public override Type DomType
        {
            get { return typeof (Blob); }
        }

        /// <inheritdoc cref="MetadataObject.InterfaceType"/>
        public override Type InterfaceType
        {
            get { return typeof (IBlob); }
        }

        #endregion Properties

        #region AreEqual

        /// <inheritdoc cref="MetadataObject.AreEqual(object, object)"/>
        public static bool AreEqual(IBlob a, IBlob b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc cref="MetadataObject.AreInterfaceEqual"/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IBlob, b as IBlob);
        }

        #endregion AreEqual

        #region Statics

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
                       {
{nameof(IBlob.Value), new PropertyMetadata<IBlob, byte[]>(nameof(IBlob.Value), null, CheckedConstraints<byte[]>.Empty, EnforcedConstraints<byte[]>.Empty, false)},
{nameof(IBlob.Properties), new PropertyMetadata<IBlob, IDictionary<string, object>>(nameof(IBlob.Properties), null, CheckedConstraints<IDictionary<string, object>>.Empty, EnforcedConstraints<IDictionary<string, object>>.Empty, false)},
                       };
        }
        #endregion Statics

        #endregion Metadata
    }
    #endregion Blob
}
