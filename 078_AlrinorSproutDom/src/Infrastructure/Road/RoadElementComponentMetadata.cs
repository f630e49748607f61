#pragma warning disable 1587

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadElementComponentMetadata : MetadataObject
    {
        /// <summary>
        /// Property metadata for each property defined on the domain object type
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Property metadata for each property defined on the domain object type
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        /// <summary>
        /// On-demand construction of the property metadata for this metadata instance than is shareable by all instances of the domain type.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "RoadElementComponentFlags", new PropertyMetadata<IRoadElementComponent, RoadElementComponentFlags>("RoadElementComponentFlags", (MeasureBase)null, CheckedConstraints<RoadElementComponentFlags>.Empty, EnforcedConstraints<RoadElementComponentFlags>.Empty, false) },
                { "Feature", new PropertyMetadata<IRoadElementComponent, IFeature>("Feature", (MeasureBase)null, CheckedConstraints<IFeature>.Empty, EnforcedConstraints<IFeature>.Empty, false) },
            };
        }

        /// <summary>
        /// EqualsBuilder instance to compare the property values of two instances of the domain type
        /// </summary>
        private static EqualsBuilder<IRoadElementComponent> EqualsBuilder;

        /// <summary>
        /// Metadata for the concrete domain type
        /// </summary>
        public override Type DomType { get { return typeof(RoadElementComponent); } }

        /// <summary>
        /// Metadata for the domain type interface
        /// </summary>
        public override Type InterfaceType { get { return typeof(IRoadElementComponent); } }

        /// <summary>
        /// Metadata constructor
        /// </summary>
        public RoadElementComponentMetadata()
        {
        } // ctor RoadElementComponentMetadata

        /// <summary>
        /// Static constructor for the class, to initialize the EqualsBuilder instances used to compare properties, 
        /// via reflection on the domain object type.
        /// </summary>
        static RoadElementComponentMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            var equalsBuilder = new EqualsBuilder<IRoadElementComponent>();
            var x = Expression.Parameter(typeof(IRoadElementComponent), "x");
            equalsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IRoadElementComponent, RoadElementComponentFlags>>(Expression.Property(x, typeof(IRoadElementComponent).GetMethod("get_RoadElementComponentFlags", new Type[] { })), x));
            x = Expression.Parameter(typeof(IRoadElementComponent), "x");
            EqualsBuilder = equalsBuilder.Include(Expression.Lambda<Func<IRoadElementComponent, Alrinor.Sprout.Dom.Features.IFeature>>(Expression.Property(x, typeof(IRoadElementComponent).GetMethod("get_Feature", new Type[] { })), x)).Compile();
        } // static ctor RoadElementComponentMetadata

        /// <summary>
        /// Compare two property instances of the domain type for equality
        /// </summary>
        public static bool AreEqual(IRoadElementComponent a, IRoadElementComponent b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Compare two property instances of the domain type for equality
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRoadElementComponent, b as IRoadElementComponent);
        }
    } // class RoadElementComponentMetadata
} // namespace Alrinor.Sprout.Dom.Infrastructure.Road
