using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    /// <summary>Provides metadata information for the domain object CogoParameter.</summary>
    /// <remarks>
    /// <para><strong>It is not intended to be instantiated directly.</strong> The runtime objects (DomObject,
    /// ValueObject and TypeMetadata, etc) responsible for the actual functionality will be built automatically by
    /// the TransientObjectManager based on the registration of the metadata object.</para>
    /// <para>The design is that classes decorated with [MetadataTypeAttribute] are akin to normal/regular classes
    /// except the code generator generates DomObject and ValueObject infrastructure based on the definition of the
    /// type.</para>
    /// </remarks>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoParameterMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>> properties;
        private static Alrinor.Sprout.Utility.EqualsBuilder<ICogoParameter> EqualsBuilder;

        static CogoParameterMetadata()
        {
            properties = new Lazy<IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<ICogoParameter>().Compile();
        }

        public override IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(CogoParameter); }
        }

        public override Type InterfaceType
        {
            get { return typeof(ICogoParameter); }
        }

        public static bool AreEqual(ICogoParameter a, ICogoParameter b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoParameter, b as ICogoParameter);
        }
        
        private static Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>
            CreateProperties() => new Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>
        { { @"DistanceKind", new Alrinor.Sprout.Model.PropertyMetadata<ICogoParameter, CogoDistanceKind>(@"DistanceKind", (MeasureBase)null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<CogoDistanceKind>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<CogoDistanceKind>.Empty, false) }, { @"UseArbitraryCoordinateSystem", new Alrinor.Sprout.Model.PropertyMetadata<ICogoParameter, bool>(@"UseArbitraryCoordinateSystem", (MeasureBase)null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<bool>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<bool>.Empty, false) }}
            ;
    }
}
