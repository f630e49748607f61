namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Xml = System.Xml.Linq;
    
    using Alrinor.Sprout.Extensions;
    
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    
    using Alrinor.Sprout.Utility;
    
    /// <summary>
    /// Provides an ASCII import template.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AsciiImportTemplateMetadata))]
    public sealed class AsciiImportTemplate : AsciiTemplate, IAsciiImportTemplate, IEquatable<AsciiImportTemplate>
    {
        #region Fields

        // ASCII items (eg. column headings, or units).
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ai")]
        private Dictionary<int, string> asciiItems;

        // Culture name use when converting to/from ASCII.
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ic")]
        private string importCultureName;

        // Point role (eg. target, feature, guide).
        [System.Runtime.Serialization.DataMemberAttribute(Name = "pr")]
        private PointRole pointRole;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "iec")]
        private bool ignoreEmptyColumns;

        // First row to read data from.
        [System.Runtime.Serialization.DataMemberAttribute(Name = "sr")]
        private int startRow;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "fw")]
        private List<int> fieldWidths;

        #endregion

        #region Static fields and constructor

        // Used to check for equality between objects of this type.
        private static EqualsBuilder<AsciiImportTemplate> EqualsBuilder;

        // Used to compute hash codes for objects of this type.
        private static HashCodeBuilder<AsciiImportTemplate> HashCodeBuilder;

        static AsciiImportTemplate()
        {
            {
                var param_0 = Expression.Parameter(typeof(AsciiImportTemplate), "o");
                EqualsBuilder = new EqualsBuilder<AsciiImportTemplate>()
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, string>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_ImportCultureName")), param_0))
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, PointRole>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_PointRole")), param_0))
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, bool>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_IgnoreEmptyColumns")), param_0))
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, int>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_StartRow")), param_0))
                    .Compile();

            }
            {
                var param_0 = Expression.Parameter(typeof(AsciiImportTemplate), "o");
                HashCodeBuilder = new HashCodeBuilder<AsciiImportTemplate>()
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, string>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_ImportCultureName")), param_0))
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, PointRole>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_PointRole")), param_0))
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, bool>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_IgnoreEmptyColumns")), param_0))
                    .Include(Expression.Lambda<Func<AsciiImportTemplate, int>>(Expression.Property(param_0, typeof(AsciiImportTemplate).GetMethod("get_StartRow")), param_0))
                    .Compile();

            }
        }

        #endregion

        #region Constructors

        /// <summary> 
        /// Constructs a new AsciiImportTemplate.
        /// </summary>
        public AsciiImportTemplate()
        {
            this.asciiItems = new Dictionary<int, string>();
            this.fieldWidths = new List<int>();
        }

        /// <summary> 
        /// Constructs a new AsciiImportTemplate by cloning the provided one.
        /// </summary>
        public AsciiImportTemplate(AsciiImportTemplate other)
        {
            this.asciiItems = new Dictionary<int, string>();
            this.fieldWidths = new List<int>();
            this.CloneFrom(other);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Strings (eg. column headings or unit symbols) for each column in the
        /// ASCII file.
        /// </summary>
        public Dictionary<int, string> AsciiItems
        {
            get { return this.asciiItems; }
            set 
            {
                this.ThrowIfReadOnly();
                this.asciiItems = value; 
            }
        }

        /// <summary>
        /// Gets or sets CultureName for import.
        /// </summary>
        public string ImportCultureName
        {
            get { return this.importCultureName; }
            set 
            {
                this.ThrowIfReadOnly();
                this.importCultureName = value; 
            }
        }

        /// <summary>
        /// Gets or sets PointRole for import.
        /// </summary>
        public PointRole PointRole
        {
            get { return this.pointRole; }
            set 
            {
                this.ThrowIfReadOnly();
                this.pointRole = value; 
            }
        }

        /// <summary>
        /// Gets or sets whether empty columns should be ignored or not.
        /// </summary>
        public bool IgnoreEmptyColumns
        {
            get { return this.ignoreEmptyColumns; }
            set 
            {
                this.ThrowIfReadOnly();
                this.ignoreEmptyColumns = value; 
            }
        }

        /// <summary>
        /// Gets or sets StartRow.
        /// </summary>
        public int StartRow
        {
            get { return this.startRow; }
            set 
            {
                this.ThrowIfReadOnly();
                this.startRow = value; 
            }
        }

        /// <summary>
        /// Gets or sets Field widths.
        /// </summary>
        public List<int> FieldWidths
        {
            get { return this.fieldWidths; }
            set 
            {
                this.ThrowIfReadOnly();
                this.fieldWidths = value; 
            }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Compares the current object with another object of the same type. 
        /// </summary>
        public bool Equals(AsciiImportTemplate other)
        {
            if (!base.Equals(other))
                return false;
            
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as AsciiImportTemplate);
        }
        
        /// <summary>
        /// Compares the current object with another object of the same interface type. 
        /// </summary>
        public bool Equals(IAsciiImportTemplate other)
        {
            return AsciiImportTemplateMetadata.AreEqual(this, other);        
        }        
        
        /// <summary>
        /// Serves as a hash function for the AsciiImportTemplate that is suitable for use in 
        /// hashing algorithms and data structures, such as a hash table.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <summary>
        /// Switches the type to read-only. Subsequent changes are not permitted. Returns the
        /// same object typed so as to allow cascaded calls.
        /// </summary>
        public AsciiImportTemplate AsReadOnly()
        {
            this.MakeReadOnly();
                
            return this;                
        }        

        /// <summary>
        /// Switches the type to constant. Subsequent changes are not permitted and it is
        /// safe to read values from multiple threads. Returns the same object typed so as to
        /// allow cascaded calls.
        /// </summary>
        public AsciiImportTemplate AsConstant()
        {
            this.MakeConstant();
                
            return this;               
        }
        
        /// <summary>
        /// Creates a modifiable clone of the AsciiImportTemplate. This is a strong copy
        /// in that the clone is entirely independent of the original. Data will
        /// only be copied if it is not constant; otherwise a reference will be used. 
        /// </summary>
        public AsciiImportTemplate CreateWritableClone()
        {
            return new AsciiImportTemplate(this);
        }
                

        #endregion
    }
}
