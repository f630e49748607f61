using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class XsltStylesheetExportOptionsMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<String, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IXsltStylesheetExportOptions> EqualsBuilder;

        static XsltStylesheetExportOptionsMetadata()
        {
            var EqualsBuilder = new EqualsBuilder<IXsltStylesheetExportOptions>();
            var parameter = (ParameterExpression) Expression.Parameter(typeof(IXsltStylesheetExportOptions), "a");
            XsltStylesheetExportOptionsMetadata.EqualsBuilder = EqualsBuilder
                .Include(Expression.Lambda<Func<IXsltStylesheetExportOptions, string>>(Expression.Property(parameter, typeof(IXsltStylesheetExportOptions).GetMethod("get_StylesheetFilename", new System.Type[] { })), parameter))
                .Include(Expression.Lambda<Func<IXsltStylesheetExportOptions, string>>(Expression.Property(parameter, typeof(IXsltStylesheetExportOptions).GetMethod("get_HeXmlVersion", new System.Type[] { })), parameter)).Compile();

      properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<String, IPropertyMetadata> Properties { get { return properties.Value; } }
        
        public override Type DomType { get { return typeof(XsltStylesheetExportOptions); } }

        public override Type InterfaceType { get { return typeof(IXsltStylesheetExportOptions); } }

        public static Boolean AreEqual(IXsltStylesheetExportOptions a, IXsltStylesheetExportOptions b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return XsltStylesheetExportOptionsMetadata.AreEqual(a as IXsltStylesheetExportOptions, b as IXsltStylesheetExportOptions);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();

    properties.Add("StylesheetFilename", new PropertyMetadata<IXsltStylesheetExportOptions, string>("StylesheetFilename", null, new CheckedConstraints<String>(new NotNullConstraint()), EnforcedConstraints<String>.Empty, false));

    properties.Add("HeXmlVersion", new PropertyMetadata<IXsltStylesheetExportOptions, string>("HeXmlVersion", null, new CheckedConstraints<String>(new NotNullConstraint()), EnforcedConstraints<String>.Empty, false));

    return properties;
        }
    }
}
