#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Linq.Expressions;
    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;

	[Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed unsafe class Lambert2Metadata : global::Alrinor.Sprout.Model.MetadataObject
    {
        private static Lazy<global::System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        private static global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2> EqualsBuilder;

        static Lambert2Metadata()
        {
            properties = new Lazy<global::System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2>().IncludeWithPrecision(x=>x.FalseE, 12).IncludeWithPrecision(x=>x.FalseN, 12).Include(x=>x.Phi0).Include(x=>x.Phi1).Include(x=>x.Phi2).Include(x=>x.Lambda0).Compile();
        }

        public override global::System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties => properties.Value;
        public override global::System.Type DomType => typeof(Lambert2);
        public override global::System.Type InterfaceType => typeof(ILambert2);

        public static bool AreEqual(ILambert2 a, ILambert2 b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Lambert2Metadata.AreEqual(a as global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2, b as global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2);
        }

        private static global::System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties()
        {
            return new global::System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>
						{
							{ "FalseE", new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2, double>("FalseE", new global::Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
							{ "FalseN", new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2, double>("FalseN", new global::Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
							{ "Phi0", new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2, double>("Phi0", new global::Alrinor.Sprout.Model.Measures.Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
							{ "Phi1", new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2, double>("Phi1", new global::Alrinor.Sprout.Model.Measures.Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
							{ "Phi2", new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2, double>("Phi2", new global::Alrinor.Sprout.Model.Measures.Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
							{ "Lambda0", new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.ILambert2, double>("Lambda0", new global::Alrinor.Sprout.Model.Measures.Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
						};
        }

        internal static Lambert2Metadata singleton;
    }
}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member
