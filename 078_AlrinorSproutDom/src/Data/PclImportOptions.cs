namespace Alrinor.Sprout.Dom.Data
{
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    
    #region Class
    
    /// <summary>
    /// Describes options related to data import or export in .pcl format.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(PclImportOptionsMetadata))]
    [Serializable]
    public sealed partial class PclImportOptions : UnitOptions, IPclImportOptions, IUnitOptions, IDataOptions, IMetadataProvider, IEquatable<IUnitOptions>, IEquatable<IPclImportOptions>, IEquatable<PclImportOptions>
    {
        /// <summary>
        /// The equals builder of this class.
        /// </summary>
        private static EqualsBuilder<PclImportOptions> EqualsBuilder;
    
        /// <summary>
        /// The hash code builder of this class.
        /// </summary>
        private static HashCodeBuilder<PclImportOptions> HashCodeBuilder;
        
        #region Constructors and Finalizer
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PclImportOptions"/> class.
        /// </summary>
        public PclImportOptions()
        {
        }
        #endregion Constructors and Finalizer
        
        #region IPclImportOptions
        
        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="other">An object to compare to this instance.</param>
        /// <returns><c>true</c> if <paramref name="other"/> has the same value as this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(PclImportOptions other)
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
            return Equals(obj as PclImportOptions);
        }
    
        /// <summary>
        /// Returns a value indicating whether this instance is equal to the specified object.
        /// </summary>
        /// <param name="other">An object to compare to this instance.</param>
        /// <returns><c>true</c> if <paramref name="other"/> has the same value as this instance; otherwise, <c>false</c>.</returns>
        public bool Equals(IPclImportOptions other)
        {
            return PclImportOptionsMetadata.AreEqual(this, other);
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
        public PclImportOptions AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
    
        /// <summary>
        /// Makes this instance constant and returns it.
        /// </summary>
        /// <returns>This instance itself.</returns>
        public PclImportOptions AsConstant()
        {
            MakeConstant();
            return this;
        }
    
        public PclImportOptions(PclImportOptions other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Creates a new instance that contains a copy of this object.
        /// </summary>
        /// <returns>The clone.</returns>
        public PclImportOptions CreateWritableClone()
        {
            return new PclImportOptions(this);
        }
        #endregion IPclImportOptions
    }
    #endregion Class
}
