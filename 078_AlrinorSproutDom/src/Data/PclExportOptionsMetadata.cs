namespace Alrinor.Sprout.Dom.Data
{
    using Alrinor.Sprout.Model;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Utility;
    
    
    /// <summary>
    /// The metadata of a <see cref="PclExportOptions"/>.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "This file contains metadata for the PclExportOptions type.")]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class PclExportOptionsMetadata : MetadataObject
    {
        #region Ctor
        #endregion Ctor
        
        #region Metadata
        
        /// <summary>
        /// The value of the <c>properties</c> field of the singleton instance.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
    
        /// <summary>
        /// The value of the <c>equalsBuilder</c> field of the singleton instance.
        /// </summary>
        private static EqualsBuilder<IPclExportOptions> EqualsBuilder;

        static PclExportOptionsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IPclExportOptions>().Compile();
        }
        #endregion Metadata
    
        /// <summary>
        /// Gets the individual property metadata of this metadata object.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
    
        /// <summary>
        /// Gets the type of the values (DOM object) to which this type metadata applies.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(PclExportOptions);
            }
        }
    
        /// <summary>
        /// Gets the type of the values (interface) to which this type metadata applies.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IPclExportOptions);
            }
        }
    
        /// <summary>
        /// Returns a value indicating whether both specified values are equal with respect to the given type metadata.
        /// </summary>
        /// <param name="a">The first value.</param>
        /// <param name="b">The other value.</param>
        /// <returns><c>true</c> if the first value and the other value are both <c>null</c> or have the same value; otherwise, <c>false</c>.</returns>
        public static bool AreEqual(IPclExportOptions a, IPclExportOptions b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }
    
            return UnitOptionsMetadata.AreEqual(a, b);
        }
    
        /// <summary>
        /// Returns a value indicating whether both specified values are dynamically equal with respect to the given type metadata.
        /// </summary>
        /// <param name="a">The first value.</param>
        /// <param name="b">The other value.</param>
        /// <returns><c>true</c> if the first value and the other value are both <c>null</c> or have the same value; otherwise, <c>false</c>.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IPclExportOptions, b as IPclExportOptions);
        }
    
        /// <summary>
        /// Creates the individual property metadata of this metadata object.
        /// </summary>
        /// <returns>The created collection.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IUnitOptions) }));
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="PclExportOptionsMetadata"/> class.
        /// </summary>
        public PclExportOptionsMetadata()
        {
        }
    }
}
