/*
 * Implements template export options as a domain object that holds one value, the template file,
 * behind a setter that refuses changes once the object is read-only and also refuses null.
 * Equality and hashing come from builders compiled over TemplateFile alone, so equal instances
 * hash alike. AsReadOnly and AsConstant mark the same instance and return it, while the copy
 * constructor and CreateWritableClone build a new instance through CloneFrom.
 */
using System;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Data
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.SerializableAttribute()]
    [MetadataTypeAttribute(typeof(TemplateExportOptionsMetadata))]

	
    public sealed partial class TemplateExportOptions : DomainObject, ITemplateExportOptions, IEquatable<TemplateExportOptions>
    {

		private static EqualsBuilder<TemplateExportOptions> EqualsBuilder;

	    private static HashCodeBuilder<TemplateExportOptions> HashCodeBuilder;

        /// <summary>
        /// The field is serialized under the member name t, so changing that name stops existing
        /// serialized data from mapping back to the field.
        /// </summary>
        [DataMember(Name="t")]
		private string templateFile;

		public TemplateExportOptions()
		{
		}

        public string TemplateFile
        {
            get
            {
                return this.templateFile;
            }
            set
            {
                // The read-only check comes first, so assigning null to a read-only instance fails
                // on the read-only check, not the null check.
                this.ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                this.templateFile = value;
            }
        }

	
		public bool Equals(TemplateExportOptions other)
		{
			if (null != other) {
                if (other.GetType() == this.GetType()) {
                    return EqualsBuilder.AreEqual(this, other);
                }
            }
            return false;
		}

		public override bool Equals(object obj)
		{
		    // A null object, or one of another type, becomes null here and the result is false.
		    return Equals(obj as TemplateExportOptions);
		}

		public bool Equals(ITemplateExportOptions other)
		{
		    // Compares through the metadata comparer, so any ITemplateExportOptions with the same
		    // TemplateFile counts as equal, not only this class.
		    return TemplateExportOptionsMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
		    // The hash is seeded with the type's hash code, so the result depends on both
		    // TemplateFile and the runtime type.
		    return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>
        /// Returns this instance after marking it and all its nested components as readonly
        /// </summary>
        public TemplateExportOptions AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

		/// <summary>
        /// Returns this instance after marking it and all its nested components as constant
        /// </summary>
        public TemplateExportOptions AsConstant()
        {
            this.MakeConstant();
            return this;
        }

		public TemplateExportOptions(TemplateExportOptions other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		public TemplateExportOptions CreateWritableClone()
        {
            return new TemplateExportOptions(this);
        }

		static TemplateExportOptions()
        {
       		EqualsBuilder = new EqualsBuilder<TemplateExportOptions>().Include<string>(item => item.TemplateFile).Compile();
            // Both builders include only TemplateFile, so instances that are equal also have equal
            // hash codes; a property added to one builder must also be added to the other.
            HashCodeBuilder = new HashCodeBuilder<TemplateExportOptions>().Include<string>(item => item.TemplateFile).Compile();
        }

	}
}
