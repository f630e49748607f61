namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Reflection;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    
    /// <summary>
    /// ClipSliceConstraint
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ClipSliceConstraintMetadata : MetadataObject
    {
        /// <summary>
        /// List of all properties.
        /// </summary>
        private static Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Instance of EqualsBuilder.
        /// </summary>
        private static Alrinor.Sprout.Utility.EqualsBuilder<IClipSliceConstraint> EqualsBuilder;

        /// <summary>
        /// Initializes static members of the <see cref="ClipSliceConstraintMetadata" /> class.
        /// </summary>
        static ClipSliceConstraintMetadata()
        {
            // Initialize equality comparison delegate
            var equalsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IClipSliceConstraint>();
            
            {
                var p = Expression.Parameter(typeof(IClipSliceConstraint), "instance");
                EqualsBuilder = equalsBuilder
                    .Include(Expression.Lambda<System.Func<IClipSliceConstraint, Alrinor.Sprout.Geometry.Plane3>>(Expression.Property(p, typeof(IClipSliceConstraint).GetMethod("get_Plane", new Type[] {  })), new ParameterExpression[] { p }))
                .Include(Expression.Lambda<System.Func<IClipSliceConstraint, double>>(Expression.Property(p, typeof(IClipSliceConstraint).GetMethod("get_Width", new Type[] {  })), new ParameterExpression[] { p }))
                .Compile();
            }

            // Initialize properties lazy
            properties = new Lazy<System.Collections.Generic.IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <summary>
        /// Gets the property metadatas.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        public override System.Collections.Generic.IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the type of the DOM.
        /// </summary>
        /// <value>
        /// The type of the DOM.
        /// </value>
        public override Type DomType
        {
            get { return typeof(ClipSliceConstraint); }
        }

        /// <summary>
        /// Gets the interface type.
        /// </summary>
        /// <value>
        /// The interface type.
        /// </value>
        public override Type InterfaceType
        {
            get { return typeof(IClipSliceConstraint); }
        }

        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        public static bool AreEqual(IClipSliceConstraint a, IClipSliceConstraint b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b) == false)
                return false;

            return ClipConstraintMetadata.AreEqual(a, b);
        }
        
        /// <summary>
        /// Determines whether the specified instances are equal.
        /// </summary>
        /// <param name="a">A.</param>
        /// <param name="b">The b.</param>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IClipSliceConstraint, b as IClipSliceConstraint);
        }

        /// <summary>
        /// Creates the properties.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new System.Collections.Generic.Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[]
                {  typeof(Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipConstraintMetadata) }))
            {
                { "Plane", new PropertyMetadata<IClipSliceConstraint, Alrinor.Sprout.Geometry.Plane3>("Plane", null, CheckedConstraints<Alrinor.Sprout.Geometry.Plane3>.Empty, EnforcedConstraints<Alrinor.Sprout.Geometry.Plane3>.Empty, false) },
                { "Width", new PropertyMetadata<IClipSliceConstraint, double>("Width", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) }
            };
        }
    }
}
