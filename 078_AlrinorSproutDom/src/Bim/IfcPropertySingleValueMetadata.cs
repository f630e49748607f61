using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Bim {
    [Serializable()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class IfcPropertySingleValueMetadata : MetadataObject {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        private static readonly EqualsBuilder<IIfcPropertySingleValue> EqualsBuilder;
        #region Overrides of SchemaMetadata<IfcPropertySingleValue,IIfcPropertySingleValue>

        /// <summary>
        /// Gets the properties defined for this <see cref="ITypeMetadata" />.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
	
        /// <summary>
        /// Gets the type of the dom object.
        /// </summary>
        /// <value>The type of the dom object.</value> 
        public override Type DomType => typeof(IfcPropertySingleValue);
	
        /// <summary>
        /// Gets the type of the interface.
        /// </summary>
        /// <value>The type of the interface.</value> 
        public override Type InterfaceType => typeof(IIfcPropertySingleValue);

        /// <summary>
        /// Determines whether the two specified instances are equal.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        public static bool AreEqual(IIfcPropertySingleValue a, IIfcPropertySingleValue b) {
            return 
                EqualsBuilder.AreInterfaceEqual(a, b) &&
                IfcQuantityMetadata.AreEqual(a, b)
                ;
        }

        /// <summary>
        /// Are the specified values equal.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
            => AreEqual(a as IIfcPropertySingleValue, b as IIfcPropertySingleValue);
		#endregion

        #region Schema Metadata

        private static Dictionary<string, IPropertyMetadata> CreateProperties() {
            var dict = new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(new []{typeof(IIfcQuantity)})
            );
            dict["S5105"] = new PropertyMetadata<IIfcPropertySingleValue, IfcPhysicalQuantity>("S5105", (MeasureBase)null, CheckedConstraints<IfcPhysicalQuantity>.Empty, EnforcedConstraints<IfcPhysicalQuantity>.Empty, false);
            
                          return dict;
        }

        static IfcPropertySingleValueMetadata() {
            EqualsBuilder = new EqualsBuilder<IIfcPropertySingleValue>()
                .Include(x => x.PhysicalQuantity)
                .Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
        #endregion

    }
}
