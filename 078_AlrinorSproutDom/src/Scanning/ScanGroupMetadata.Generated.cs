namespace Alrinor.Sprout.Dom.Scanning {
    using Alrinor.Sprout.Dom.Analysis;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using DateTimeFormat = Alrinor.Sprout.Model.Measures.DateTimeFormat;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class ScanGroupMetadata : MetadataObject {
        
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(CreateProperties));
        
        private static EqualsBuilder<IScanGroup> EqualsBuilder = InitializeEquals();
        
        internal static ScanGroupMetadata Instance = new ScanGroupMetadata();
        
        /// <summary>
        ///  All infromation about this metadata type as string/PropertyMetadata pairs.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties {
            get {
                return properties.Value;
            }
        }
        
        /// <summary>
        ///  The implementation type of this classes instances.
        /// </summary>
        public override System.Type DomType {
            get {
                return typeof(ScanGroup);
            }
        }
        
        /// <summary>
        /// The interface that all implementations of this type are known by.
        /// </summary>
        public override System.Type InterfaceType {
            get {
                return typeof(IScanGroup);
            }
        }

        /// <summary>
        /// Static method for comparing two objects of this type.
        /// </summary>
        /// <param name="a"> First object to comapre.</param>
        /// <param name="b"> Second object to comapre.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public static bool AreEqual(IScanGroup a, IScanGroup b){
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        /// <summary>
        /// Non-static method for comparing two objects of this type.
        /// </summary>
        /// <param name="a"> First object to comapre.</param>
        /// <param name="b"> Second object to comapre.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public override bool AreInterfaceEqual(object a, object b){
            return AreEqual(a as IScanGroup, b as IScanGroup);
        }
        
        /// <summary>
        ///  Method for accessing the property map.
        /// </summary>
        /// <returns>
        ///  A map of all declared properties.
        /// </returns>
        private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties() {
            return new System.Collections.Generic.Dictionary<string, Alrinor.Sprout.Model.IPropertyMetadata>() {
                    {nameof(IScanGroup.Key5138), new PropertyMetadata<IScanGroup, string>(nameof(IScanGroup.Key5138), ((MeasureBase)(null)), CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
                    {nameof(IScanGroup.Key7418), new PropertyMetadata<IScanGroup, string>(nameof(IScanGroup.Key7418), ((MeasureBase)(null)), CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)}, 
                    {nameof(IScanGroup.Key7334), new PropertyMetadata<IScanGroup, System.DateTime>(nameof(IScanGroup.Key7334), ((MeasureBase)(new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime))), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false)}, 
                    {nameof(IScanGroup.Key22050), new PropertyMetadata<IScanGroup, System.Collections.Generic.List<IScan>>(nameof(IScanGroup.Key22050), ((MeasureBase)(null)), CheckedConstraints<System.Collections.Generic.List<IScan>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IScan>>.Empty, false)}};
        }
    }
}
