/*
 * Describes the LandXML export options to a metadata layer: the concrete type and interface it
 * maps to, a name-keyed table of thirteen properties, and equality over those same properties. The
 * static constructor builds a lazy property table and a compiled equality comparer once per type.
 * Instance members only return these shared statics, so every instance behaves the same. Equality
 * calls flow from AreInterfaceEqual to AreEqual to the compiled builder.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Xml.Serialization;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Dom.Data
{
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LandXmlExportOptionsMetadata : MetadataObject
    {
        /// <summary>
        /// Shared by all instances; the dictionary is built on the first read of Properties, not
        /// when the type loads.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Compiled once in the static constructor and reused by every AreEqual call.
        /// </summary>
        private static EqualsBuilder<ILandXmlExportOptions> EqualsBuilder;

        static LandXmlExportOptionsMetadata()
        {
            // Only the factory delegate is stored here. With Lazy's default thread-safe mode,
            // CreateProperties runs at most once even under concurrent first access.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            // The Include list names the same thirteen properties as CreateProperties. When the
            // interface gains a property, add it both here and there, or the property table and
            // equality will disagree. Compile comes last, so the comparer is complete before
            // AreEqual can run.
            EqualsBuilder = new EqualsBuilder<ILandXmlExportOptions>()
                .Include(x => x.ClosedGeometryExportKind)
                .Include(x => x.IncludeAlignments)
                .Include(x => x.IncludeInfrastructures)
                .Include(x => x.IncludeMaterialSurfaces)
                .Include(x => x.SimplifyGeometry)
                .Include(x => x.SurveyHeaderName)
                .Include(x => x.SplineExportKind)
                .Include(x => x.UseOnlyHighestPointRole)
                .Include(x => x.UseSinglmiviLorHeaderName)
                .Include(x => x.ExportCodeKind)
                .Include(x => x.CodeExportExpression)
                .Include(x => x.DescriptionExportExpression)
                .Include(x => x.FieldSeparator)
                .Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            // Every call after the first returns the same dictionary instance, so callers share it
            // rather than getting a copy.
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(LandXmlExportOptions); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ILandXmlExportOptions); }
        }

        public static bool AreEqual(ILandXmlExportOptions a, ILandXmlExportOptions b)
        {
            // Static entry point for typed callers. The instance override below funnels into it as
            // well.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // The as casts turn any argument that does not implement ILandXmlExportOptions into
            // null. Such objects reach the comparer as null instead of throwing a cast exception.
            return AreEqual(a as ILandXmlExportOptions, b as ILandXmlExportOptions);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            // Each key repeats the name passed to its PropertyMetadata, so a lookup by key and the
            // metadata's own name agree. Every entry has empty checked and enforced constraints
            // and the same null and false arguments; only the value type differs. For example,
            // ShapeKind is used for ClosedGeometryExportKind and string for FieldSeparator.
            return new Dictionary<string, IPropertyMetadata>
            {
                { "ClosedGeometryExportKind", new PropertyMetadata<ILandXmlExportOptions, ShapeKind>("ClosedGeometryExportKind", null, CheckedConstraints<ShapeKind>.Empty, EnforcedConstraints<ShapeKind>.Empty, false) }, 
                { "IncludeAlignments", new PropertyMetadata<ILandXmlExportOptions, bool>("IncludeAlignments", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, 
                { "IncludeInfrastructures", new PropertyMetadata<ILandXmlExportOptions, bool>("IncludeInfrastructures", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, 
                { "IncludeMaterialSurfaces", new PropertyMetadata<ILandXmlExportOptions, bool>("IncludeMaterialSurfaces", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, 
                { "SimplifyGeometry", new PropertyMetadata<ILandXmlExportOptions, bool>("SimplifyGeometry", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, 
                { "SurveyHeaderName", new PropertyMetadata<ILandXmlExportOptions, string>("SurveyHeaderName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }, 
                { "SplineExportKind", new PropertyMetadata<ILandXmlExportOptions, ShapeKind>("SplineExportKind", null, CheckedConstraints<ShapeKind>.Empty, EnforcedConstraints<ShapeKind>.Empty, false) }, 
                { "UseOnlyHighestPointRole", new PropertyMetadata<ILandXmlExportOptions, bool>("UseOnlyHighestPointRole", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, 
                { "UseSinglmiviLorHeaderName", new PropertyMetadata<ILandXmlExportOptions, bool>("UseSinglmiviLorHeaderName", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }, 
                { "ExportCodeKind", new PropertyMetadata<ILandXmlExportOptions, ExportCodeKind>("ExportCodeKind", null, CheckedConstraints<ExportCodeKind>.Empty, EnforcedConstraints<ExportCodeKind>.Empty, false) }, 
                { "CodeExportExpression", new PropertyMetadata<ILandXmlExportOptions, string>("CodeExportExpression", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }, 
                { "DescriptionExportExpression", new PropertyMetadata<ILandXmlExportOptions, string>("DescriptionExportExpression", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }, 
                { "FieldSeparator", new PropertyMetadata<ILandXmlExportOptions, string>("FieldSeparator", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }, 
            };
        }
    }
}
