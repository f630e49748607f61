using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;

namespace Alrinor.Sprout.Dom.Project
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class InventoryDefinitionMetadata : MetadataObject
    {
        /// <summary>
        /// 属性
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <summary>
        /// Returns true if given objects are same
        /// </summary>
        private static EqualsBuilder<IInventoryDefinition> EqualsBuilder;

        /// <summary>
        /// Instance of InventoryDefinitionMetadata
        /// </summary>
        internal static InventoryDefinitionMetadata Instance;

        /// <summary>
        /// Initializes the <see cref="InventoryDefinitionMetadata"/> class.
        /// </summary>
        static InventoryDefinitionMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

            var equalsBuilder = new EqualsBuilder<IInventoryDefinition>();
            var a = Expression.Parameter(typeof(IInventoryDefinition), "a");

            EqualsBuilder = equalsBuilder
                .Include(Expression.Lambda<Func<IInventoryDefinition, string>>(Expression.Property(a, typeof(IInventoryDefinition).GetMethod("get_Name")), a))
                .Include(Expression.Lambda<Func<IInventoryDefinition, string>>(Expression.Property(a, typeof(IInventoryDefinition).GetMethod("get_Namespace")), a))
				.Include(Expression.Lambda<Func<IInventoryDefinition, Alrinor.Sprout.Dom.Project.IStorageReference>>(Expression.Property(a, typeof(IInventoryDefinition).GetMethod("get_Storage")), a))
                .Compile();
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <value>
        /// The property definitions.
        /// </value>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the type of the dom.
        /// </summary>
        /// <value>
        /// The type of the dom.
        /// </value>
        public override Type DomType
        {
            get { return typeof(InventoryDefinition); }
        }

        /// <summary>
        /// Gets the interface Type.
        /// </summary>
        /// <value>
        /// The type of the interface.
        /// </value>
        public override Type InterfaceType
        {
            get { return typeof(IInventoryDefinition); }
        }

        /// <summary>
        /// Returns true if given objects are equal
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        public static bool AreEqual(
            IInventoryDefinition a, 
            IInventoryDefinition b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Returns true if given objects are equal
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        public override bool AreInterfaceEqual(
            object a, 
            object b)
        {
            return AreEqual(a as IInventoryDefinition, b as IInventoryDefinition);
        }

        /// <summary>
        /// Creates the property definitions.
        /// </summary>
        /// <returns>CreateProperties</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
				{ "Name", new PropertyMetadata<IInventoryDefinition, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "IsContainer", new PropertyMetadata<IInventoryDefinition, bool>("IsContainer", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
				{ "Namespace", new PropertyMetadata<IInventoryDefinition, string>("Namespace", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
				{ "Storage", new PropertyMetadata<IInventoryDefinition, Alrinor.Sprout.Dom.Project.IStorageReference>("Storage", null, CheckedConstraints<Alrinor.Sprout.Dom.Project.IStorageReference>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Project.IStorageReference>.Empty, false) }
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryDefinitionMetadata" /> class.
        /// </summary>
        public InventoryDefinitionMetadata()
        {
        }
    }
}
