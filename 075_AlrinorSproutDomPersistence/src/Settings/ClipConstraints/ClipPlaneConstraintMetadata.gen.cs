/*
 * Describes the clip-plane constraint to the model layer by reporting the DOM class and interface
 * it covers, a property map, and an equality test over the interface. The static constructor
 * compiles a comparer over Plane. The property map is left to a Lazy and is built on the first
 * read of Properties. AreInterfaceEqual casts both arguments and hands them to AreEqual, which
 * checks Plane here and then leaves the inherited members to ClipConstraintMetadata.AreEqual.
 */
namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints {
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Model;
using Extensions;
using Utility;
[global::System.SerializableAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]

public sealed class ClipPlaneConstraintMetadata : global::Alrinor.Sprout.Model.MetadataObject {
    static ClipPlaneConstraintMetadata()
    {
        // Only the factory is stored here. CreateProperties runs on the first Properties read, and
        // in its default mode the Lazy(Func) constructor runs it once even when several threads
        // read Properties for the first time at the same moment.
        properties = new global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>>(CreateProperties);
        
        var builder = new EqualsBuilder<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint>();
        
        {
            var p = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint), "o");
            // The getter is looked up by its compiled name "get_Plane". If the property were
            // renamed, GetMethod would return null, Expression.Property would throw, and the type
            // would fail to initialize.
            builder = builder.Include(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint, global::Alrinor.Sprout.Geometry.Plane3>>(Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint).GetMethod("get_Plane")), p));
        }
        
        // The result of Include is assigned back each time, so the compiled comparer covers
        // exactly the accessors chained above, which here is Plane alone.
        EqualsBuilder = builder.Compile();
    }
    private static global::System.Lazy<global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>> properties;
    private static global::Alrinor.Sprout.Utility.EqualsBuilder<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint> EqualsBuilder;
    public override global::System.Collections.Generic.IDictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> Properties { get { return properties.Value; } }
    public override global::System.Type DomType { get { return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipPlaneConstraint); } }
    public override global::System.Type InterfaceType { get { return typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint); } }
    /// <summary>
    /// Both checks must pass, and &amp;&amp; skips the comparison of the inherited members once
    /// Plane differs.
    /// </summary>
    public static bool AreEqual(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint a, global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint b) { return EqualsBuilder.AreInterfaceEqual(a, b) && global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipConstraintMetadata.AreEqual(a, b); }
    /// <summary>
    /// The as casts turn an object of any other type into null before the comparison.
    /// </summary>
    public override bool AreInterfaceEqual(object a, object b) { return AreEqual(a as global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint, b as global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint); }
    private static global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata> CreateProperties() {
        // The map starts from the merged properties of IClipConstraint and then adds "Plane"; a
        // key already taken by the base would make the collection initializer throw.
        return new global::System.Collections.Generic.Dictionary<string, global::Alrinor.Sprout.Model.IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new global::System.Type[]{typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipConstraint)})) {
            {
                "Plane", new global::Alrinor.Sprout.Model.PropertyMetadata<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipPlaneConstraint, global::Alrinor.Sprout.Geometry.Plane3>("Plane", null, global::Alrinor.Sprout.Model.Constraints.CheckedConstraints<global::Alrinor.Sprout.Geometry.Plane3>.Empty, global::Alrinor.Sprout.Model.Constraints.EnforcedConstraints<global::Alrinor.Sprout.Geometry.Plane3>.Empty, false)
            }
        };
    }
}
}
