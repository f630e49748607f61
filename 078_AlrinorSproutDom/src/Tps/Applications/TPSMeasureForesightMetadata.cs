namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;

    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
 
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen","1.0-SNAPSHOT")]
    public sealed class TPSMeasureForesightMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static readonly EqualsBuilder<ITPSMeasureForesight> EqualsBuilder = new EqualsBuilder<ITPSMeasureForesight>().Compile();

        /// <summary> 
        /// Gets the type serializable properties.
        /// </summary> 
        public override IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties {
                get { return properties.Value; }
        }


        /// <summary>
        /// Gets the type of the dom.
        /// </summary>
        public override Type DomType {
                get { return typeof(global::Alrinor.Sprout.Dom.Tps.Applications.TPSMeasureForesight); }
        }

        /// <summary>
        /// Gets the type of the interface.
        /// </summary>
        public override Type InterfaceType {
                get { return typeof(global::Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasureForesight); }
        }

        /// <summary>
        /// Determines whether the specified objects, are equal.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>
        ///   <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(ITPSMeasureForesight a, ITPSMeasureForesight b) {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        /// <summary>        
        /// Determines whether the specified objects, are equal.        
        /// </summary>        
        /// <param name="a">The first object to compare.</param>        
        /// <param name="b">The second object to compare.</param>        
        /// <returns>          
        ///   <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.        
        /// </returns> 
        public override bool AreInterfaceEqual(object a, object b) {
            return AreEqual(a as ITPSMeasureForesight, b as ITPSMeasureForesight);
        }
        /// <summary>
        /// Creates the properties.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {

            return new Dictionary<string, IPropertyMetadata>
            {
                {"Observations", new PropertyMetadata<ITPSMeasureForesight, List<ITPSMeasureForesightObservation>>("Observations", (MeasureBase)null, CheckedConstraints<List<ITPSMeasureForesightObservation>>.Empty, EnforcedConstraints<List<ITPSMeasureForesightObservation>>.Empty, false) }
            };

        }
    }
}
