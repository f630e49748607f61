using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model.Measures;


namespace Alrinor.Sprout.Dom.Features {
    /// <summary>
    /// ﻿Exposes descriptive information about the <see cref="IBlockReference"/> interface and the <see cref="BlockReference"/> class for reflection purposes.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BlockReferenceMetadata : MetadataObject {
        private static Lazy<IDictionary<string, Model.IPropertyMetadata>> properties;

        private static void MakePropertyReadonly(string propertyName) {
            ReadonlyPropertyMetadata readonlyProperty;
            if (properties.Value.TryGetValue(propertyName, out var property)) {
                readonlyProperty = new ReadonlyPropertyMetadata(property);
                properties.Value[propertyName] = readonlyProperty;
            }
        }

        private static void UpdateMetadata() {
            MakePropertyReadonly("BareType");
        }

        static BlockReferenceMetadata() {
            EqualsBuilder<IBlockReference> builder = new EqualsBuilder<IBlockReference>();
            var left = Expression.Parameter(typeof(IBlockReference), "left");
            builder = builder.Include(Expression.Lambda<Func<IBlockReference, IBlockAttributeTransformations>>(Expression.Property(left, typeof(IBlockReference).GetMethod("get_AttributeTransformations")), left));
            left = Expression.Parameter(typeof(IBlockReference), "left");
            builder = builder.Include(Expression.Lambda<Func<IBlockReference, IBlock>>(Expression.Property(left, (MethodInfo)MethodBase.GetMethodFromHandle(typeof(IBlockReference).GetMethod("get_Block").MethodHandle)), left));
            left = Expression.Parameter(typeof(IBlockReference), "left");
            EqualsBuilder = builder.Include(Expression.Lambda<Func<IBlockReference, Alrinor.Sprout.Math.Matrix4D>>(Expression.Property(left, typeof(IBlockReference).GetMethod("get_BlockTransform")), left)).Compile();
            properties = new Lazy<IDictionary<string, Model.IPropertyMetadata>>(CreateProperties);
            UpdateMetadata();
        }

        /// <summary>
        /// Gets the property descriptors defined for the domain type.
        /// </summary>
        /// <value>The property descriptors.</value>
        public override IDictionary<string, Model.IPropertyMetadata> Properties => properties.Value;

        /// <summary>
        /// Gets the <see cref="DomainObject"/> type described by this interface.
        /// </summary>
        /// <value>The CLR type described by this interface.</value>
        public override Type DomType => typeof(BlockReference);

        /// <summary>
        /// Gets the interface type described by this interface.
        /// </summary>
        /// <value>The interface type described by this interface.</value>
        public override Type InterfaceType => typeof(IBlockReference);

        /// <summary>
        /// Gets the bare interface type described by this interface.
        /// </summary>
        /// <value>The bare interface type described by this interface. Note that this property returns a non-<c>null</c> result even if no bare interface type is defined.</value>
        public override Type BareType => typeof(IBlock);

        private static Dictionary<string, Model.IPropertyMetadata> CreateProperties() {
            Dictionary<string, Model.IPropertyMetadata> d1 = new(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(FeatureMetadata) })) {
                {"AttributeTransformations", new PropertyMetadata<IBlockReference, IBlockAttributeTransformations>("AttributeTransformations", null, CheckedConstraints<IBlockAttributeTransformations>.Empty, EnforcedConstraints<IBlockAttributeTransformations>.Empty, false)},
                {"Attributes", new PropertyMetadata<IBlockReference, List<IBlockAttribute>>("Attributes", null, CheckedConstraints<List<IBlockAttribute>>.Empty, EnforcedConstraints<List<IBlockAttribute>>.Empty, false)},
                {"Block", new PropertyMetadata<IBlockReference, IBlock>("Block", null, CheckedConstraints<IBlock>.Empty, EnforcedConstraints<IBlock>.Empty, false)},
                {"BlockTransform", new PropertyMetadata<IBlockReference, Alrinor.Sprout.Math.Matrix4D>("BlockTransform", null, CheckedConstraints<Alrinor.Sprout.Math.Matrix4D>.Empty, EnforcedConstraints<Alrinor.Sprout.Math.Matrix4D>.Empty, false)}
            };
            return d1;
        }

        private sealed class ReadonlyPropertyMetadata : DelegatingPropertyMetadata {
            public ReadonlyPropertyMetadata(Model.IPropertyMetadata inner) : base(inner) {
            }

            /// <summary>
            /// Gets a value indicating whether values of the described property are deeply immutable.
            /// </summary>
            /// <value><c>true</c> if values of the described property are deeply immutable; otherwise, <c>false</c>.</value>
            public override bool IsImmutable => true;

            /// <summary>
            /// Gets a value indicating whether i.e. settable the property is (write-)accessible.
            /// </summary>
            /// <value><c>true</c> if the property is accessible for modification; otherwise, <c>false</c>.</value>
            public override bool IsWritable => false;
        }

        /// <summary>
        /// Determines whether the specified objects are structurally equal to each other.
        /// </summary>
        /// <param name="a">The object to compare to <see langword="b"/>.</param>
        /// <param name="b">The object to compare to <see langword="a"/>.</param>
        /// <returns><see langword="true"/> if the objects are structurally equal; otherwise, <see langword="false"/>. If <see langword="a"/> or <see langword="b"/> is <see langword="null"/>, the method returns a value indicating whether both objects are <see langword="null"/> or not.</returns>
        public static bool AreEqual(IBlockReference a, IBlockReference b) {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
                return false;
            return FeatureMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Determines whether the specified objects are structurally equal to each other.
        /// </summary>
        /// <param name="a">The object to compare to <paramref name="b"/>, In this case, <paramref name="a"/> has to be of type <c>T</c>.</param>
        /// <param name="b">The object to compare to <paramref name="a"/>, In this case, <paramref name="b"/> has to be of type <c>T</c>.</param>
        /// <returns><see langword="true"/> if the objects are structurally equal; otherwise, <see langword="false"/>. If either <see langword="a"/> or <see langword="b"/> are <see langword="null"/>, the method returns a value indicating whether both objects are <see langword="null"/> or not.</returns>
        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as IBlockReference, b as IBlockReference);

        /// <summary>
        /// The equals builder instance for the <see cref="BlockReference"/> class.
        /// </summary>
        private static EqualsBuilder<IBlockReference> EqualsBuilder;
    }

}
