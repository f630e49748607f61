namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.Xml;
    using System.Linq.Expressions;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Xml = System.Xml.Linq;
    
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
	
    /// <summary>
    /// Provides an ASCII import template.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AsciiImportTemplateMetadata : MetadataObject
    {
        #region Static Fields

        // Holds property metadata objects.
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        // Used to check for equality between objects of this type.
        private static EqualsBuilder<IAsciiImportTemplate> EqualsBuilder;

        #endregion
        
        #region Static Constructor

        static AsciiImportTemplateMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            {
                var param_0 = Expression.Parameter(typeof(IAsciiImportTemplate), "o");
                EqualsBuilder = new EqualsBuilder<IAsciiImportTemplate>()
                    .Include(Expression.Lambda<Func<IAsciiImportTemplate, string>>(Expression.Property(param_0, typeof(IAsciiImportTemplate).GetMethod("get_ImportCultureName")), param_0))
                    .Include(Expression.Lambda<Func<IAsciiImportTemplate, PointRole>>(Expression.Property(param_0, typeof(IAsciiImportTemplate).GetMethod("get_PointRole")), param_0))
                    .Include(Expression.Lambda<Func<IAsciiImportTemplate, bool>>(Expression.Property(param_0, typeof(IAsciiImportTemplate).GetMethod("get_IgnoreEmptyColumns")), param_0))
                    .Include(Expression.Lambda<Func<IAsciiImportTemplate, int>>(Expression.Property(param_0, typeof(IAsciiImportTemplate).GetMethod("get_StartRow")), param_0))
                    .Compile();

            }
        }

        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Constructs a new AsciiImportTemplateMetadata.
        /// </summary>
        public AsciiImportTemplateMetadata()
        {
            this.GetProperty<Dictionary<int, string>>("AsciiItems");
            this.GetProperty<string>("ImportCultureName");
            this.GetProperty<PointRole>("PointRole");
            this.GetProperty<bool>("IgnoreEmptyColumns");
            this.GetProperty<int>("StartRow");
            this.GetProperty<List<int>>("FieldWidths");
        }
        
        #endregion

        #region Properties

        /// <summary>
        /// Gets a mapping containing this type's property metadata.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the DomType.
        /// </summary>
        public override Type DomType
        { 
            get { return typeof(AsciiImportTemplate); }
        }
        
        /// <summary>
        /// Gets the InterfaceType.
        /// </summary>
        public override Type InterfaceType
        { 
            get { return typeof(IAsciiImportTemplate); }
        }
        
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Determines if two objects with IAsciiImportTemplate interfaces are equal.
        /// </summary>
        public static bool AreEqual(IAsciiImportTemplate a, IAsciiImportTemplate b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))    
                return false;

            return AsciiTemplateMetadata.AreEqual(a, b);
        }
        
        /// <summary>
        /// Determines if two objects with the same interface type are equal, as the interface type
        /// is not known at compile time. Will return false if they are not the same type.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAsciiImportTemplate, b as IAsciiImportTemplate);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(IAsciiTemplate) }))
            {
                { "AsciiItems", new PropertyMetadata<IAsciiImportTemplate, Dictionary<int, string>>("AsciiItems", null, CheckedConstraints<Dictionary<int, string>>.Empty, EnforcedConstraints<Dictionary<int, string>>.Empty, false) },
                { "ImportCultureName", new PropertyMetadata<IAsciiImportTemplate, string>("ImportCultureName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "PointRole", new PropertyMetadata<IAsciiImportTemplate, PointRole>("PointRole", null, CheckedConstraints<PointRole>.Empty, EnforcedConstraints<PointRole>.Empty, false) },
                { "IgnoreEmptyColumns", new PropertyMetadata<IAsciiImportTemplate, bool>("IgnoreEmptyColumns", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "StartRow", new PropertyMetadata<IAsciiImportTemplate, int>("StartRow", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
                { "FieldWidths", new PropertyMetadata<IAsciiImportTemplate, List<int>>("FieldWidths", null, CheckedConstraints<List<int>>.Empty, EnforcedConstraints<List<int>>.Empty, false) }
			};
        }
        #endregion 
    }
    
}
