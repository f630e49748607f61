namespace Alrinor.Sprout.Dom.Coding
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Utility;
    

    
    /// <summary>
    /// Generated class for metadata of <see cref="ICodeGroup"/> and <see cref="CodeGroup"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class CodeGroupMetadata : MetadataObject
    {
        /// <summary>
        /// Field for properties metatadata.
        /// </summary>
		#pragma warning disable SA1401
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		#pragma warning restore SA1401

        /// <summary>
        /// The equals builder to use.
        /// </summary>
        private static EqualsBuilder<ICodeGroup> EqualsBuilder;

        /// <summary>
        /// Initializes static members of the <see cref="CodeGroupMetadata"/> class.
        /// </summary>
        static CodeGroupMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<ICodeGroup>().Include(x => x.Name).Include(x => x.Description).Include(x => x.ActivatedOnInstrument).Compile();
        }

        /// <summary>
        /// Gets the list of properties metadata.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets type of DOM class.
        /// </summary>
        public override Type DomType
        {
            get
            {
                return typeof(CodeGroup);
            }
        }

        /// <summary>
        /// Gets type of DOM interface.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(ICodeGroup);
            }
        }

        /// <summary>
        /// Compares one DOM object to another.
        /// </summary>
        /// <param name="a"> One DOM object to compare. </param>
        /// <param name="b"> The other DOM object to compare. </param>
        /// <returns>A value that indicates whether the DOM objects are equal.</returns>
        public static bool AreEqual(ICodeGroup a, ICodeGroup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Compares one DOM object to another.
        /// </summary>
        /// <param name="a"> One DOM object to compare. </param>
        /// <param name="b"> The other DOM object to compare. </param>
        /// <returns>A value that indicates whether the DOM objects are equal.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICodeGroup, b as ICodeGroup);
        }

        /// <summary>
        /// Creates the properties.
        /// </summary>
        /// <returns>The created properties.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add(I18nIdentifiers.Code_Group_Plural_Name, new PropertyMetadata<ICodeGroup, string>(I18nIdentifiers.Code_Group_Plural_Name, null, new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotNullConstraint() }), EnforcedConstraints<string>.Empty, false));
            properties.Add(I18nIdentifiers.Code_Flags, new PropertyMetadata<ICodeGroup, CodeGroupFlags>(I18nIdentifiers.Code_Flags, null, CheckedConstraints<CodeGroupFlags>.Empty, EnforcedConstraints<CodeGroupFlags>.Empty, false));
            properties.Add(I18nIdentifiers.Property_Description_Name, new PropertyMetadata<ICodeGroup, string>(I18nIdentifiers.Property_Description_Name, null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false));
            properties.Add(I18nIdentifiers.Code_Group_Activated_On_Instrument, new PropertyMetadata<ICodeGroup, bool>(I18nIdentifiers.Code_Group_Activated_On_Instrument, null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false));
            properties.Add(I18nIdentifiers.Code_Group_Style_Source, new PropertyMetadata<ICodeGroup, FeatureStyleSource>(I18nIdentifiers.Code_Group_Style_Source, null, CheckedConstraints<FeatureStyleSource>.Empty, EnforcedConstraints<FeatureStyleSource>.Empty, false));
            properties.Add(I18nIdentifiers.Code_Group_Style, new PropertyMetadata<ICodeGroup, IFeatureStyle>(I18nIdentifiers.Code_Group_Style, null, CheckedConstraints<IFeatureStyle>.Empty, EnforcedConstraints<IFeatureStyle>.Empty, false));
            properties.Add(I18nIdentifiers.Layer, new PropertyMetadata<ICodeGroup, ILayer>(I18nIdentifiers.Layer, null, new CheckedConstraints<ILayer>(new ICheckableConstraint<ILayer>[] { new IsNotOfTypeConstraint(typeof(LayerType)) }), EnforcedConstraints<ILayer>.Empty, false));
            properties.Add(I18nIdentifiers.Codes_Plural_Name, new PropertyMetadata<ICodeGroup, List<ICode>>(I18nIdentifiers.Codes_Plural_Name, null, CheckedConstraints<List<ICode>>.Empty, EnforcedConstraints<List<ICode>>.Empty, false));
            return properties;
        }
    }
}
