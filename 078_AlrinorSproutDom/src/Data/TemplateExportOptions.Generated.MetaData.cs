/*
 * Supplies metadata for template export options: a single property descriptor for TemplateFile,
 * and an equality test over ITemplateExportOptions that compares TemplateFile alone. The
 * descriptor table is built on the first read of Properties, and both AreEqual and the
 * object-typed override go to the comparer compiled in the static constructor.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Data
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.SerializableAttribute()]
	public sealed class TemplateExportOptionsMetadata : MetadataObject
    {

	    /// <summary>
	    /// Deferred until Properties is first read; in the default thread-safe Lazy mode
	    /// CreateProperties runs at most once.
	    /// </summary>
	    static private Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
	    
        private static EqualsBuilder<ITemplateExportOptions> EqualsBuilder;

	    static TemplateExportOptionsMetadata()
	    {
	    	EqualsBuilder = new EqualsBuilder<ITemplateExportOptions>().Include(a => a.TemplateFile).Compile();
	    }

	    public override IDictionary<string, IPropertyMetadata> Properties
	    {
        	get { return TemplateExportOptionsMetadata.properties.Value; }
	    }

	    public override Type DomType
        {
            get { return typeof(TemplateExportOptions); }
        }

        public override Type InterfaceType
        {
		    get { return typeof(ITemplateExportOptions); }
        }

		public static bool AreEqual(ITemplateExportOptions a, ITemplateExportOptions b)
		{
		    return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
		    // The as cast turns an argument that is not an ITemplateExportOptions into null before
		    // comparison.
		    return TemplateExportOptionsMetadata.AreEqual(a as ITemplateExportOptions, b as ITemplateExportOptions);
		}

		static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
        	var resultDictionary = new System.Collections.Generic.Dictionary<string, IPropertyMetadata>();
			// TemplateFile is the only entry, and its checked constraints hold a
			// NotNullConstraint, matching the null check in the TemplateFile setter;
			// Dictionary.Add would throw ArgumentException if a key were added twice.
			resultDictionary.Add("TemplateFile", new PropertyMetadata<ITemplateExportOptions, string>
               	    (
               		    "TemplateFile",
               		    null,
               	    	new Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>(new Alrinor.Sprout.Model.Constraints.NotNullConstraint()),
						Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty,
						false
			        ));
			return resultDictionary;
        }

	}
}
