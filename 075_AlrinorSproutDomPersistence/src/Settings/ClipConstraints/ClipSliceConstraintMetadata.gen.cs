/*
 * Holds a slice clip constraint: a Plane and a Width on top of the ClipConstraint base, with
 * setters that refuse changes once the object is read-only. Equality and hashing come from
 * builders compiled once in the static constructor over the same two properties, and are then
 * combined with the base class's Equals and hash. A writable copy is made through the copy
 * constructor, while AsReadOnly and AsConstant freeze this same instance and return it.
 */
namespace Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints {
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Model;
using Extensions;
using Utility;
[global::System.SerializableAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[global::Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraintMetadata))]
public sealed class ClipSliceConstraint : global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipConstraint, global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.IClipSliceConstraint, global::System.IEquatable<ClipSliceConstraint> {
    private static EqualsBuilder<ClipSliceConstraint> EqualsBuilder;
    private static HashCodeBuilder<ClipSliceConstraint> HashCodeBuilder;
    /// <summary>
    /// Both builders list Plane and Width, and the two lists must stay in step. A property added to
    /// the hash but not to equality would let objects that compare equal produce different hashes.
    /// </summary>
    static ClipSliceConstraint()
    {
        
        var builder = new EqualsBuilder<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint>();

        {
            var p = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint), "o");
            builder = builder.Include(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint, global::Alrinor.Sprout.Geometry.Plane3>>(Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint).GetMethod("get_Plane")), p));
        }
        
        {
            var p = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint), "o");
            builder = builder.Include(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint, double>>(Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint).GetMethod("get_Width")), p));
        }
        
        EqualsBuilder = builder.Compile();
    
        var builder0 = new HashCodeBuilder<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint>();
        
        {
            var p = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint), "o");
            builder0 = builder0.Include(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint, global::Alrinor.Sprout.Geometry.Plane3>>(Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint).GetMethod("get_Plane")), p));
        }
        
        {
            var p = Expression.Parameter(typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint), "o");
            builder0 = builder0.Include(Expression.Lambda<Func<global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint, double>>(Expression.Property(p, typeof(global::Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints.ClipSliceConstraint).GetMethod("get_Width")), p));
        }
        
        HashCodeBuilder = builder0.Compile();
    }

    /// <summary>
    /// The stored keys are "f" and "w", not the field names. Renaming a field therefore keeps
    /// serialized data readable, while changing a Name breaks reading of data that was already
    /// stored.
    /// </summary>
    [global::System.Runtime.Serialization.DataMemberAttribute(Name="f")]
    private global::Alrinor.Sprout.Geometry.Plane3 plane;
    [global::System.Runtime.Serialization.DataMemberAttribute(Name="w")]
    private double width;

    public ClipSliceConstraint() {
    }
    public ClipSliceConstraint(ClipSliceConstraint other) {
        // Field copying is left to the inherited CloneFrom, and CreateWritableClone depends on
        // this constructor.
        CloneFrom(other);
    }
    public global::Alrinor.Sprout.Geometry.Plane3 Plane {
        get { return plane; }
        set {
            // The check comes before the write, so a frozen object keeps its old Plane when the
            // setter throws.
            ThrowIfReadOnly();
            plane = value;
        }
    }
    public double Width {
        get { return width; }
        set {
            // As with Plane, the read-only check runs first, so a rejected assignment leaves Width
            // unchanged.
            ThrowIfReadOnly();
            width = value;
        }
    }
    /// <summary>
    /// The inherited comparison runs first, and &amp;&amp; skips the Plane and Width checks when it
    /// already fails.
    /// </summary>
    public bool Equals(ClipSliceConstraint other) { return base.Equals(other) && EqualsBuilder.AreEqual(this, other); }
    public override bool Equals(object obj) { return Equals(obj as ClipSliceConstraint); }
    /// <summary>
    /// Compares through the metadata's interface test, so the other side only needs to implement
    /// IClipSliceConstraint rather than be this class.
    /// </summary>
    public bool Equals(IClipSliceConstraint other) { return ClipSliceConstraintMetadata.AreEqual(this, other); }
    /// <summary>
    /// The base hash is the seed, so inherited state feeds the result alongside Plane and Width.
    /// </summary>
    public override int GetHashCode() { return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode()); }
    /// <summary>
    /// Freezes this instance and returns it without making a copy, so every existing reference sees
    /// the change.
    /// </summary>
    public ClipSliceConstraint AsReadOnly() { MakeReadOnly(); return this; }
    public ClipSliceConstraint AsConstant() { MakeConstant(); return this; }
    public ClipSliceConstraint CreateWritableClone() { return new ClipSliceConstraint(this); }
}
}
