using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using NLog;
using IShape = Alrinor.Sprout.Geometry.Contracts.IShape;

namespace Alrinor.Sprout.Dom.Bim
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class IfcObjectMetadata : MetadataObject
    {
        #region Public Mutating Properties and Methods

        #endregion  // Public Mutating Properties and Methods

        #region Private Mutating Properties and Methods

        static IfcObjectMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            EqualsBuilder = new EqualsBuilder<IIfcObject>()
                .Include(o => o.InstanceId)
                .Include(o => o.TypeId)
                .Compile();
        }
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(IfcObject); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IIfcObject); }
        }
        
        public static bool AreEqual(IIfcObject a, IIfcObject b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && IfcRootMetadata.AreEqual(a, b);
        }
        
                
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IIfcObject, b as IIfcObject);
        }


        #endregion  // Private Mutating Properties and Methods

        #region Public Nested Types

        #endregion  // Public Nested Types

        #region Fields

        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        /// <summary>Provides the implementation of the object equality contract for the objects of this type.</summary>
        private static EqualsBuilder<IIfcObject> EqualsBuilder;

        #endregion  // Fields

        #region Nested Types

        #endregion  // Nested Types

        #region Properties

        #endregion  // Properties

        #region Non-Public, Non-Mutating Properties and Methods

        #endregion  // Non-Public, Non-Mutating Properties and Methods

        #region Non-Public, Mutating Properties and Methods

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IIfcRoot)));
            properties.Add(nameof(IIfcObject.InstanceId), new PropertyMetadata<IIfcObject, long>(nameof(IIfcObject.InstanceId), null, CheckedConstraints<long>.Empty, EnforcedConstraints<long>.Empty, false));
            properties.Add(nameof(IIfcObject.TypeId), new PropertyMetadata<IIfcObject, int>(nameof(IIfcObject.TypeId), null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false));
            properties.Add(nameof(IIfcObject.Arguments), new PropertyMetadata<IIfcObject, System.Collections.Generic.Dictionary<int, string>>(nameof(IIfcObject.Arguments), null, CheckedConstraints<System.Collections.Generic.Dictionary<int, string>>.Empty, EnforcedConstraints<System.Collections.Generic.Dictionary<int, string>>.Empty, false));
            properties.Add(nameof(IIfcObject.Children), new PropertyMetadata<IIfcObject, System.Collections.Generic.List<IIfcObject>>(nameof(IIfcObject.Children), null, CheckedConstraints<System.Collections.Generic.List<IIfcObject>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IIfcObject>>.Empty, false));
            properties.Add(nameof(IIfcObject.PropertySets), new PropertyMetadata<IIfcObject, System.Collections.Generic.List<IIfcPropertySet>>(nameof(IIfcObject.PropertySets), null, CheckedConstraints<System.Collections.Generic.List<IIfcPropertySet>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IIfcPropertySet>>.Empty, false));
            properties.Add(nameof(IIfcObject.QuantitySets), new PropertyMetadata<IIfcObject, System.Collections.Generic.List<IIfcQuantitySet>>(nameof(IIfcObject.QuantitySets), null, CheckedConstraints<System.Collections.Generic.List<IIfcQuantitySet>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IIfcQuantitySet>>.Empty, false));
            properties.Add(nameof(IIfcObject.IsDecomposedBy), new PropertyMetadata<IIfcObject, System.Collections.Generic.List<IIfcObject>>(nameof(IIfcObject.IsDecomposedBy), null, CheckedConstraints<System.Collections.Generic.List<IIfcObject>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IIfcObject>>.Empty, false));
            properties.Add(nameof(IIfcObject.Contains), new PropertyMetadata<IIfcObject, System.Collections.Generic.List<IIfcObject>>(nameof(IIfcObject.Contains), null, CheckedConstraints<System.Collections.Generic.List<IIfcObject>>.Empty, EnforcedConstraints<System.Collections.Generic.List<IIfcObject>>.Empty, false));
            properties.Add(nameof(IIfcObject.Shape), new PropertyMetadata<IIfcObject, Alrinor.Sprout.Geometry.Contracts.IShape>(nameof(IIfcObject.Shape), null, CheckedConstraints<Alrinor.Sprout.Geometry.Contracts.IShape>.Empty, EnforcedConstraints<Alrinor.Sprout.Geometry.Contracts.IShape>.Empty, false));
            properties.Add(nameof(IIfcObject.Style), new PropertyMetadata<IIfcObject, Alrinor.Sprout.Dom.Features.IFeatureStyle>(nameof(IIfcObject.Style), null, CheckedConstraints<Alrinor.Sprout.Dom.Features.IFeatureStyle>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Features.IFeatureStyle>.Empty, false));
            properties.Add(nameof(IIfcObject.Layer), new PropertyMetadata<IIfcObject, Alrinor.Sprout.Dom.Features.ILayer>(nameof(IIfcObject.Layer), null, new CheckedConstraints<Alrinor.Sprout.Dom.Features.ILayer>(new ICheckableConstraint<Alrinor.Sprout.Dom.Features.ILayer>[]{new IsNotOfTypeConstraint(typeof(Alrinor.Sprout.Dom.Features.NullLayer))}), EnforcedConstraints<Alrinor.Sprout.Dom.Features.ILayer>.Empty, false));
            return properties;
        }

        #region Lifecycle Functions
        #endregion  // Lifecycle Functions

        #endregion  // Non-Public, Mutating Properties and Methods
    }
}
