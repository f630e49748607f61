namespace Alrinor.Sprout.Dom.Data
{
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    
    
    #region Class
    
    /// <summary>
    /// Describes options related to data import or export in .pcl format.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PclExportOptionsMetadata))]
    [Serializable]
    public sealed class PclExportOptions : UnitOptions, IPclExportOptions, IUnitOptions, IDataOptions, IMetadataProvider, IEquatable<IUnitOptions>, IEquatable<IPclExportOptions>, IEquatable<PclExportOptions>
    {
        /// <summary>
        /// The equals builder of this class.
        /// </summary>
        private static EqualsBuilder<PclExportOptions> EqualsBuilder;
    
        /// <summary>
        /// The hash code builder of this class.
        /// </summary>
        private static HashCodeBuilder<PclExportOptions> HashCodeBuilder;
        
        #region Constructors and Finalizer
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PclExportOptions"/> class.
        /// </summary>
        public PclExportOptions()
        {
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="PclExportOptions"/> class.
        /// </summary>
        /// <param name="other">The object whose data will be copied to the newly created object.</param>
        public PclExportOptions(PclExportOptions other)
        {
            CloneFrom(other);
        }
        #endregion Constructors and Finalizer
        
        #region IPclExportOptions
        
        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="other">An object to compare to this instance.</param>
        /// <returns><c>true</c> if <paramref name="other"/> has the same value as this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(PclExportOptions other)
        {
            if (!base.Equals((UnitOptions)other))
            {
                return false;
            }
    
            return EqualsBuilder.AreEqual(this, other);
        }
    
        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns><c>true</c> if <paramref name="obj"/> has the same value as this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as PclExportOptions);
        }
    
        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="other">An object to compare to this instance.</param>
        /// <returns><c>true</c> if <paramref name="other"/> has the same value as this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(IPclExportOptions other)
        {
            return PclExportOptionsMetadata.AreEqual(this, other);
        }
    
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
    
        /// <summary>
        /// Returns this instance as a read-only view.
        /// </summary>
        /// <returns>This instance itself or a read-only view of this instance, depending on the concrete type.</returns>
        public PclExportOptions AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
    
        /// <summary>
        /// Makes this instance constant and returns it.
        /// </summary>
        /// <returns>This instance itself.</returns>
        public PclExportOptions AsConstant()
        {
            MakeConstant();
            return this;
        }
    
        /// <summary>
        /// Creates a new instance that contains a copy of this object.
        /// </summary>
        /// <returns>The clone.</returns>
        public PclExportOptions CreateWritableClone()
        {
            return new PclExportOptions(this);
        }
        #endregion IPclExportOptions
    
        #region StaticCtor
    
        /// <summary>
        /// Initializes static members of the <see cref="PclExportOptions"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Static constructor is required for lazy initialization.")]
        static PclExportOptions()
        {
            EqualsBuilder = new EqualsBuilder<PclExportOptions>().Compile();
            HashCodeBuilder = new HashCodeBuilder<PclExportOptions>().Compile();
        }
        #endregion StaticCtor
    }
    #endregion Class
}
