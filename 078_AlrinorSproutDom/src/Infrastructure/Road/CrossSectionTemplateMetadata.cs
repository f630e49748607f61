#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Geometry;
    using System.Linq.Expressions;
    
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CrossSectionTemplateMetadata: MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<ICrossSectionTemplate> EqualsBuilder;

        static CrossSectionTemplateMetadata()
        {
			EqualsBuilder = new EqualsBuilder<ICrossSectionTemplate>().
                Include(a => a.Name).
                Include(a => a.Description).
                Include(a => a.DateTime).
                Include(a => a.Components).
                Compile();

			properties = 
                new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override System.Type DomType
        {
            get { return typeof(CrossSectionTemplate); }
        }

		public override System.Type InterfaceType
        {
            get { return typeof(ICrossSectionTemplate); }
        }

        public static bool AreEqual(ICrossSectionTemplate a, ICrossSectionTemplate b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;
            return GroupableMetadata.AreEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
			return AreEqual(a as ICrossSectionTemplate, b as ICrossSectionTemplate);
        }

        /* CreateProperties */

        private static Dictionary<string, IPropertyMetadata> CreateProperties() =>
            new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGroupable)))
            {
                { "Name", new PropertyMetadata<ICrossSectionTemplate, String>("Name", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
                { "Description", new PropertyMetadata<ICrossSectionTemplate, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "DateTime", new PropertyMetadata<ICrossSectionTemplate, System.DateTime>("DateTime", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateOnly), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },
                { "Components", new PropertyMetadata<ICrossSectionTemplate, System.Collections.Generic.List<ICrossSectionComponentTemplate>>("Components", null, CheckedConstraints<System.Collections.Generic.List<ICrossSectionComponentTemplate>>.Empty, EnforcedConstraints<System.Collections.Generic.List<ICrossSectionComponentTemplate>>.Empty, false) },
            };
    }
}

#pragma warning restore 1591
