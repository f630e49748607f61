using Alrinor.Sprout.Model;
using System;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Alrinor.Sprout.Dom.Data
{
    /// <summary>
    /// Data options for a general import
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GeneralImportOptionsMetadata))]
    public sealed class GeneralImportOptions : DomainObject, IGeneralImportOptions
    {
        [DataMember(Name = "sdsr")]
        private bool showDataSourceReport;
        /// <summary>
        /// Creates a new instance
        /// </summary>
        public GeneralImportOptions()
        { }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public GeneralImportOptions(GeneralImportOptions other)
        { CloneFrom(other); }
        public bool ShowDataSourceReport {
            get{return showDataSourceReport;}
            set {
                ThrowIfReadOnly();
                showDataSourceReport = value; 
            }
        }
        private static readonly EqualsBuilder<GeneralImportOptions> EqualsBuilder = new EqualsBuilder<GeneralImportOptions>()
            .Include(obj => obj.ShowDataSourceReport)
            ;
        private static readonly HashCodeBuilder<GeneralImportOptions> HashCodeBuilder = new HashCodeBuilder<GeneralImportOptions>()
            .Include(obj => obj.ShowDataSourceReport)
            ;
        public bool Equals(GeneralImportOptions other)
        {
            if (other == null || other.GetType() != this.GetType())
                return false;
            
            return EqualsBuilder.AreEqual(this, other);

        }
        public override bool Equals(object obj)
         => Equals(obj as GeneralImportOptions);
        public bool Equals(IGeneralImportOptions other)
            => GeneralImportOptionsMetadata.AreEqual(this, other);
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
        }
        /// <summary>
        /// Makes instance read-only
        /// </summary>
        public GeneralImportOptions AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        /// <summary>
        /// Makes instance constant
        /// </summary>
        public GeneralImportOptions AsConstant()
        {
            MakeConstant();
            return this;
        }
        /// <summary>
        /// Instantiate a writable clone
        /// </summary>
        public GeneralImportOptions CreateWritableClone() => new GeneralImportOptions(this);
    }
}
