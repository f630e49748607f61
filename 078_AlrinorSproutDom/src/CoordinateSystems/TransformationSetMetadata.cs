/*
 * Describes the TransformationSet model type to the metadata layer: which concrete and interface
 * types it maps to, which properties it exposes with their constraints, and how two instances are
 * compared. The property table is built once, on the first read of Properties, by copying the
 * GroupableMetadata properties and then adding one entry per ITransformationSet property. Equality
 * is checked in two stages: first a compiled comparison over the set's own listed properties, then
 * the GroupableMetadata comparison for the inherited part.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;

#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    [Serializable, System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TransformationSetMetadata: MetadataObject
    {
    /// <summary>
    /// The first read runs CreateProperties, and every later read returns that same dictionary
    /// instance.
    /// </summary>
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    public override Type DomType => typeof(TransformationSet);
    
    public override Type InterfaceType => typeof(ITransformationSet);
    
    /// <summary>
    /// Lazy in its default mode runs CreateProperties at most once, even when several threads read
    /// Properties at the same time.
    /// </summary>
    static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    
    /// <summary>
    /// The static constructor assigns this before any member of the class can run, so AreEqual
    /// always sees a compiled builder.
    /// </summary>
    private static EqualsBuilder<ITransformationSet> EqualsBuilder;

    static TransformationSetMetadata()
    {
        // Each Include adds one property to the comparison. A property added to ITransformationSet
        // but not listed here is ignored by AreEqual.
        EqualsBuilder = new EqualsBuilder<ITransformationSet>().Include(a => a.Name).Include(a => a.TransformationSetKind).Include(a => a.TransformationSetFlags).Include(a => a.Ellipsoid).Include(a => a.Projection).Include(a => a.DatumTransformation).Include(a => a.ProjectedTransformation).Include(a => a.LocalTransformation).Include(a => a.CscsModel).Include(a => a.GeoidModel).Include(a => a.TargetDatum).Include(a => a.ResidualDistributionKind).Include(a => a.Owners).Compile();
    }
    
    public static bool AreEqual(ITransformationSet a, ITransformationSet b)
    {
        // A difference in any listed property returns false before the inherited comparison runs.
        if (!EqualsBuilder.AreInterfaceEqual(a, b))
          return false;
        // The casts require both arguments to also implement IGroupable; for a non-null object
        // that does not, the cast throws InvalidCastException.
        return GroupableMetadata.AreEqual((IGroupable)a, (IGroupable)b);
    }
    
    public override bool AreInterfaceEqual(object a, object b)
    {
        // The `as` operator turns an argument that is not an ITransformationSet into null instead
        // of throwing, so mixed types reach AreEqual as null.
        return AreEqual(a as ITransformationSet, b as ITransformationSet);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
        // The constructor copies the merged inherited entries into a new dictionary, so the Add
        // calls below do not touch the dictionary that GetMergedProperties returned.
        Dictionary<string, IPropertyMetadata> result = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(
            typeof(GroupableMetadata)));



            // Name is the only property given checked constraints here: its value must be neither
            // null nor empty, so an empty string fails NotEmptyConstraint. Dictionary.Add throws
            // ArgumentException if a key already came from GroupableMetadata, so names added here
            // must not repeat inherited ones.
            result.Add(nameof(ITransformationSet.Name), new PropertyMetadata<ITransformationSet, string>(nameof(ITransformationSet.Name), null, new CheckedConstraints<String>(new NotNullConstraint(), new NotEmptyConstraint()), EnforcedConstraints<String>.Empty));
            // From here on, each property gets empty checked and enforced constraint sets, so no
            // constraints are attached to it here.
            result.Add(nameof(ITransformationSet.TransformationSetKind), new PropertyMetadata<ITransformationSet, TransformationSetKind>(nameof(ITransformationSet.TransformationSetKind), null, CheckedConstraints<TransformationSetKind>.Empty, EnforcedConstraints<TransformationSetKind>.Empty));
            result.Add(nameof(ITransformationSet.TransformationSetFlags), new PropertyMetadata<ITransformationSet, TransformationSetFlags>(nameof(ITransformationSet.TransformationSetFlags), null, CheckedConstraints<TransformationSetFlags>.Empty, EnforcedConstraints<TransformationSetFlags>.Empty));
            result.Add(nameof(ITransformationSet.Ellipsoid), new PropertyMetadata<ITransformationSet, IEllipsoid>(nameof(ITransformationSet.Ellipsoid), null, CheckedConstraints<IEllipsoid>.Empty, EnforcedConstraints<IEllipsoid>.Empty));
            result.Add(nameof(ITransformationSet.Projection), new PropertyMetadata<ITransformationSet, IProjection>(nameof(ITransformationSet.Projection), null, CheckedConstraints<IProjection>.Empty, EnforcedConstraints<IProjection>.Empty));
            result.Add(nameof(ITransformationSet.DatumTransformation), new PropertyMetadata<ITransformationSet, ITransformation>(nameof(ITransformationSet.DatumTransformation), null, CheckedConstraints<ITransformation>.Empty, EnforcedConstraints<ITransformation>.Empty));
            result.Add(nameof(ITransformationSet.ProjectedTransformation), new PropertyMetadata<ITransformationSet, ITransformation>(nameof(ITransformationSet.ProjectedTransformation), null, CheckedConstraints<ITransformation>.Empty, EnforcedConstraints<ITransformation>.Empty));
            result.Add(nameof(ITransformationSet.LocalTransformation), new PropertyMetadata<ITransformationSet, ITransformation>(nameof(ITransformationSet.LocalTransformation), null, CheckedConstraints<ITransformation>.Empty, EnforcedConstraints<ITransformation>.Empty));
            result.Add(nameof(ITransformationSet.CscsModel), new PropertyMetadata<ITransformationSet, ICscsModel>(nameof(ITransformationSet.CscsModel), null, CheckedConstraints<ICscsModel>.Empty, EnforcedConstraints<ICscsModel>.Empty));
            result.Add(nameof(ITransformationSet.GeoidModel), new PropertyMetadata<ITransformationSet, IGeoidModel>(nameof(ITransformationSet.GeoidModel), null, CheckedConstraints<IGeoidModel>.Empty, EnforcedConstraints<IGeoidModel>.Empty));
            result.Add(nameof(ITransformationSet.TargetDatum), new PropertyMetadata<ITransformationSet, GeodeticDatumKind>(nameof(ITransformationSet.TargetDatum), null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty));
            result.Add(nameof(ITransformationSet.ResidualDistributionKind), new PropertyMetadata<ITransformationSet, ResidualDistributionKind>(nameof(ITransformationSet.ResidualDistributionKind), null, CheckedConstraints<ResidualDistributionKind>.Empty, EnforcedConstraints<ResidualDistributionKind>.Empty));
            result.Add(nameof(ITransformationSet.Owners), new PropertyMetadata<ITransformationSet, List<IEntity>>(nameof(ITransformationSet.Owners), null, CheckedConstraints<List<IEntity>>.Empty, EnforcedConstraints<List<IEntity>>.Empty));

        // Lazy keeps this dictionary and serves it for every later read of Properties.
        return result;
    }

    /// <summary>
    /// The constructor holds no state, because all of the metadata lives in static fields shared by
    /// every instance.
    /// </summary>
    public TransformationSetMetadata()
    {
    }





}
}
#pragma warning restore 1591
