namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Utility;
    using Contracts = System.Diagnostics.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    
    
    /// <summary>
    /// Provides domain metadata for <see cref="T:UtmMetadata"/>.
    /// </summary>
    [SerializableAttribute()]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class UtmMetadata : MetadataObject {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        
        private static EqualsBuilder<IUtm> EqualsBuilder;
        
        static UtmMetadata() {
            EqualsBuilder<IUtm> builderEqualsBuilder = new EqualsBuilder<IUtm>();
            ParameterExpression builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm), "builder")));
            builderEqualsBuilder = builderEqualsBuilder.Include<int>(Expression.Lambda<Func<IUtm, int>>(Expression.Property(builderParameterExpression, typeof(IUtm).GetMethod("get_ZoneNumber", new Type[0])), builderParameterExpression));
            builderParameterExpression = ((ParameterExpression)(Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm), "builder")));
            EqualsBuilder = builderEqualsBuilder.Include<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere>(Expression.Lambda<Func<IUtm, global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere>>(Expression.Property(builderParameterExpression, typeof(IUtm).GetMethod("get_Hemisphere", new Type[0])), builderParameterExpression)).Compile();
        }

        /// <summary>
        /// Gets a dictionary of <see cref="IPropertyMetadata"/> for each property name in the domain class.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }

        /// <summary>
        /// Gets the type of the domain class.
        /// </summary>
        public override System.Type DomType {
            get {
                return typeof(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Utm);
            }
        }

        /// <summary>
        /// Gets the domain class interface type.
        /// </summary>
        public override Type InterfaceType {
            get {
                return typeof(IUtm);
            }
        }

        /// <summary>
        /// Return true if the value of the public property members are interface-equal.
        /// </summary>
        /// <param name="a">The first value to compare.</param>
        /// <param name="b">The second value to compare.</param>
        /// <returns>True if the first value is equal to the second; otherwise false.</returns>
        public static bool AreEqual(global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm a, global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Return true if the value of the public property members are interface-equal.
        /// </summary>
        /// <param name="a">The first value to compare.</param>
        /// <param name="b">The second value to compare.</param>
        /// <returns>True if the first value is equal to the second; otherwise false.</returns>
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm, b as global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new Dictionary<string, IPropertyMetadata>() {
                    {
                            "ZoneNumber", new PropertyMetadata<IUtm, int>("ZoneNumber", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
                    }, 
                    {
                            "Hemisphere", new PropertyMetadata<IUtm, global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere>("Hemisphere", null, CheckedConstraints<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere>.Empty, EnforcedConstraints<global::Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere>.Empty, false)
                    }};
        }
    }
}
