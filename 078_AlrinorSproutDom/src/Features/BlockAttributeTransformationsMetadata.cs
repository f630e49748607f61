/*
 * Supplies model-layer metadata for block attribute transformations: a table of property
 * descriptions keyed by name, the concrete and interface types it describes, and a
 * member-by-member equality check. The static constructor sets up a Lazy, so CreateProperties
 * builds the table only on the first read of Properties, and every instance then shares it.
 * Equality goes through one static EqualsBuilder, compiled once over the same fourteen members the
 * table lists. AreEqual and the instance override AreInterfaceEqual therefore give the same
 * answer. A member added to only one of the two lists is not picked up by the other.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// The class declares no instance fields, so every instance returns the same table and the same
    /// comparisons.
    /// </summary>
    [global::System.Serializable]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BlockAttributeTransformationsMetadata : global::Alrinor.Sprout.Model.MetadataObject
    {
        /// <summary>
        /// Lazy with a factory defaults to thread-safe execution and publication, so only one
        /// thread runs CreateProperties. If the factory throws, Lazy caches that exception and
        /// rethrows it on every later read.
        /// </summary>
        private static Lazy<IDictionary<string, Model.IPropertyMetadata>> properties;

        /// <summary>
        /// Static field initializers run before the static constructor body, so this builder is
        /// compiled during type initialization, ahead of the Lazy. The fourteen Include selectors
        /// match the fourteen dictionary keys one for one.
        /// </summary>
        private static readonly global::Alrinor.Sprout.Utility.EqualsBuilder<IBlockAttributeTransformations> EqualsBuilder =
            new global::Alrinor.Sprout.Utility.EqualsBuilder<IBlockAttributeTransformations>()
                        .Include(item => item.DistanceUnit)
                        .Include(item => item.AngularUnit)
                        .Include(item => item.ScalingAttributeX)
                        .Include(item => item.ScalingAttributeY)
                        .Include(item => item.ScalingAttributeZ)
                        .Include(item => item.DefaultScaling)
                        .Include(item => item.ScalingMode)
                        .Include(item => item.ScalingReferenceLength)
                        .Include(item => item.ShiftAttributeX)
                        .Include(item => item.ShiftAttributeY)
                        .Include(item => item.ShiftAttributeZ)
                        .Include(item => item.RotationAttributeX)
                        .Include(item => item.RotationAttributeY)
                        .Include(item => item.RotationAttributeZ)

            .Compile()
            ;

        static BlockAttributeTransformationsMetadata()
        {
            // CreateProperties is passed as a method group here and is not called yet; the table
            // is built only when Value is first read.
            properties = new Lazy<IDictionary<string, Model.IPropertyMetadata>>(CreateProperties);
        }

        /// <exclude/>
        public override IDictionary<string, Model.IPropertyMetadata> Properties
        {
            // Each read returns the same dictionary object, and it is mutable through IDictionary,
            // so a change made by one caller is seen by all readers.
            get { return properties.Value; }
        }

        /// <exclude/>
        public override Type DomType { get { return typeof(BlockAttributeTransformations); } }

        /// <exclude/>
        public override Type InterfaceType { get { return typeof(IBlockAttributeTransformations); } }

        /// <exclude/>
        public static Boolean AreEqual(IBlockAttributeTransformations a, IBlockAttributeTransformations b)
        {
            // AreInterfaceEqual below forwards here, so this builder alone decides equality,
            // including how null arguments compare.
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <exclude/>
        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            // The as casts turn any argument that does not implement the interface into null
            // instead of throwing. For example, AreInterfaceEqual("text", x) reaches AreEqual with
            // a set to null.
            return AreEqual(a as IBlockAttributeTransformations, b as IBlockAttributeTransformations);
        }

        /// <summary>
        /// Each call allocates a fresh dictionary; the Lazy calls it once and keeps the result.
        /// Each key is the same string passed as the first argument of its PropertyMetadata.
        /// </summary>
        private static Dictionary<string, Model.IPropertyMetadata> CreateProperties()
        {
            // The collection initializer calls Add for each entry, so a repeated key would throw
            // ArgumentException on the first Properties read. The fourteen entries are nine
            // String, two Vector3D, one BlockScalingMode, one LinearUnit and one AngularUnit. Only
            // ScalingReferenceLength passes a non-null second argument, a Distance measure cast to
            // MeasureBase, even though its value type is Vector3D. Every entry uses Empty checked
            // and enforced constraints and false as its last argument.
            return new Dictionary<string, Model.IPropertyMetadata>
            {
                { "DistanceUnit", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, Alrinor.Sprout.Math.Units.LinearUnit>("DistanceUnit", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Math.Units.LinearUnit>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Math.Units.LinearUnit>.Empty, false) },
                { "AngularUnit", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, Alrinor.Sprout.Math.Units.AngularUnit>("AngularUnit", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Math.Units.AngularUnit>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Math.Units.AngularUnit>.Empty, false) },
                { "ScalingAttributeX", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("ScalingAttributeX", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "ScalingAttributeY", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("ScalingAttributeY", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "ScalingAttributeZ", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("ScalingAttributeZ", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "DefaultScaling", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, Alrinor.Sprout.Math.Vector3D>("DefaultScaling", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Math.Vector3D>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Math.Vector3D>.Empty, false) },
                { "ScalingMode", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, BlockScalingMode>("ScalingMode", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<BlockScalingMode>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<BlockScalingMode>.Empty, false) },
                { "ScalingReferenceLength", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, Alrinor.Sprout.Math.Vector3D>("ScalingReferenceLength", new Alrinor.Sprout.Model.Measures.Distance() as Alrinor.Sprout.Model.Measures.MeasureBase, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<Alrinor.Sprout.Math.Vector3D>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<Alrinor.Sprout.Math.Vector3D>.Empty, false) },
                { "ShiftAttributeX", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("ShiftAttributeX", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "ShiftAttributeY", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("ShiftAttributeY", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "ShiftAttributeZ", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("ShiftAttributeZ", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "RotationAttributeX", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("RotationAttributeX", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "RotationAttributeY", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("RotationAttributeY", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) },
                { "RotationAttributeZ", new global::Alrinor.Sprout.Model.PropertyMetadata<IBlockAttributeTransformations, String>("RotationAttributeZ", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<String>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<String>.Empty, false) }
            };
        }
    }
}
