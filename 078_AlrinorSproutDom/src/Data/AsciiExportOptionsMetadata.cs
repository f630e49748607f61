using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AsciiExportOptionsMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<String, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IAsciiExportOptions> EqualsBuilder;

        static AsciiExportOptionsMetadata()
        {
            var EqualsBuilder = new EqualsBuilder<IAsciiExportOptions>();
            var parameter = (ParameterExpression) Expression.Parameter(typeof(IAsciiExportOptions), "a");
            AsciiExportOptionsMetadata.EqualsBuilder = EqualsBuilder
                .Include(Expression.Lambda<Func<IAsciiExportOptions, IAsciiExportTemplate>>(Expression.Property(parameter, typeof(IAsciiExportOptions).GetMethod("get_Template", new System.Type[] { })), parameter)).Compile();
      properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<String, IPropertyMetadata> Properties { get { return properties.Value; } }
        
        public override Type DomType { get { return typeof(AsciiExportOptions); } }

        public override Type InterfaceType { get { return typeof(IAsciiExportOptions); } }

        public static Boolean AreEqual(IAsciiExportOptions a, IAsciiExportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AsciiExportOptionsMetadata.AreEqual(a as IAsciiExportOptions, b as IAsciiExportOptions);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();

    properties.Add("Template", new PropertyMetadata<IAsciiExportOptions, IAsciiExportTemplate>("Template", null, new CheckedConstraints<IAsciiExportTemplate>(new NotNullConstraint()), EnforcedConstraints<IAsciiExportTemplate>.Empty, false));

    return properties;
        }
    }
}
