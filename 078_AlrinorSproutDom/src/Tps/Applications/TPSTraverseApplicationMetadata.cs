/*
 * Supplies shared metadata for ITPSTraverseApplication: a dictionary of property descriptors and
 * an equality check. The static constructor creates both shared pieces once. The compiled
 * EqualsBuilder is ready as soon as the type is first used, but the dictionary is built only when
 * Properties is first read. AreInterfaceEqual and AreEqual compare ten traverse members first and
 * then hand over to ApplicationMetadata.AreEqual for the IApplication side.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;


[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[global::System.SerializableAttribute()]
public sealed class TPSTraverseApplicationMetadata : MetadataObject
{
    #region Fields
	
    /// <summary>
    /// Lazy defers CreateProperties until the first Properties read. In the default Lazy mode only
    /// one thread runs the factory, and if the factory throws, the same exception is cached and
    /// rethrown on every later read.
    /// </summary>
    private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
    /// <summary>
    /// Built once in the static constructor and shared by every AreEqual call.
    /// </summary>
    private static EqualsBuilder<ITPSTraverseApplication> EqualsBuilder;

    static TPSTraverseApplicationMetadata()
    {
        properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        // Only these ten members take part in the comparison, so members such as TotalDistance or
        // StartAzimuth are not compared here. To add a member, add an Include here and, if it
        // should also be described, an entry in CreateProperties.
        EqualsBuilder = new EqualsBuilder<ITPSTraverseApplication>().Include(a => a.IncludeCalculatedOffsetsForOrientation).Include(a => a.IncludeGeometryInformation).Include(a => a.MinimumHorizontalAngleDifference).Include(a => a.IncludeCalculatedOffsetsForSetups).Include(a => a.MinimumVerticalAngleDifference).Include(a => a.MinimumDirectDistance).Include(a => a.TraverseParameter).Include(a => a.TraverseResult).Include(a => a.Setups).Include(a => a.AdjustedTraverseResult).Compile();
    }
    #endregion

    #region Properties
    public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

    public override Type DomType { get { return typeof(TPSTraverseApplication); } }

    public override Type InterfaceType { get { return typeof(ITPSTraverseApplication); } }
    #endregion

    #region Methods

    public static bool AreEqual(ITPSTraverseApplication a, ITPSTraverseApplication b)
    {
				// Short-circuits: any mismatch among the ten traverse members returns false
				// without running the IApplication comparison.
				if (!EqualsBuilder.AreInterfaceEqual(a, b)) return false;
					return ApplicationMetadata.AreEqual(a, b);
    }

    public override bool AreInterfaceEqual(Object a, Object b)
    {
        // The as casts turn any object that does not implement ITPSTraverseApplication into null,
        // so mismatched types reach AreEqual as null arguments.
        return AreEqual(a as ITPSTraverseApplication, b as ITPSTraverseApplication);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
     // Starts from a copy of the merged IApplication descriptors, so the result holds the
     // inherited entries plus the ten added below. Add throws ArgumentException if the merged set
     // already has one of these names, and through Lazy that failure repeats on every Properties
     // read.
     var retval = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(Alrinor.Sprout.Dom.IApplication)));
				retval.Add(nameof(ITPSTraverseApplication.IncludeCalculatedOffsetsForOrientation), new PropertyMetadata<ITPSTraverseApplication, Boolean>(nameof(ITPSTraverseApplication.IncludeCalculatedOffsetsForOrientation), null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
				retval.Add(nameof(ITPSTraverseApplication.IncludeGeometryInformation), new PropertyMetadata<ITPSTraverseApplication, Boolean>(nameof(ITPSTraverseApplication.IncludeGeometryInformation), null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
				// Pairs a Distance instance with a PositiveConstraint in the checked list and has
				// no enforced constraints.
				retval.Add(nameof(ITPSTraverseApplication.MinimumHorizontalAngleDifference), new PropertyMetadata<ITPSTraverseApplication, Double>(nameof(ITPSTraverseApplication.MinimumHorizontalAngleDifference), new Distance(), new CheckedConstraints<Double>(new ICheckableConstraint<Double>[]{new PositiveConstraint<Double>()}), EnforcedConstraints<Double>.Empty, false));
				retval.Add(nameof(ITPSTraverseApplication.IncludeCalculatedOffsetsForSetups), new PropertyMetadata<ITPSTraverseApplication, Boolean>(nameof(ITPSTraverseApplication.IncludeCalculatedOffsetsForSetups), null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false));
				// This entry and MinimumDirectDistance both carry an Azimuth instance, no checked
				// constraints, and an enforced DoubleWrapConstraint with bounds 0.0 and
				// 6.283185307179586.
				retval.Add(nameof(ITPSTraverseApplication.MinimumVerticalAngleDifference), new PropertyMetadata<ITPSTraverseApplication, Double>(nameof(ITPSTraverseApplication.MinimumVerticalAngleDifference), new Azimuth(), CheckedConstraints<Double>.Empty, new EnforcedConstraints<Double>(new IEnforcableConstraint<Double>[]{new DoubleWrapConstraint(0.0, 6.283185307179586)}), false));
				retval.Add(nameof(ITPSTraverseApplication.MinimumDirectDistance), new PropertyMetadata<ITPSTraverseApplication, Double>(nameof(ITPSTraverseApplication.MinimumDirectDistance), new Azimuth(), CheckedConstraints<Double>.Empty, new EnforcedConstraints<Double>(new IEnforcableConstraint<Double>[]{new DoubleWrapConstraint(0.0, 6.283185307179586)}), false));
				// Like the Boolean entries, the reference-typed entries have a null second
				// argument and empty checked and enforced constraint sets.
				retval.Add(nameof(ITPSTraverseApplication.TraverseParameter), new PropertyMetadata<ITPSTraverseApplication, ITPSTraverseParameter>(nameof(ITPSTraverseApplication.TraverseParameter), null, CheckedConstraints<ITPSTraverseParameter>.Empty, EnforcedConstraints<ITPSTraverseParameter>.Empty, false));
				retval.Add(nameof(ITPSTraverseApplication.TraverseResult), new PropertyMetadata<ITPSTraverseApplication, ITPSTraverseResult>(nameof(ITPSTraverseApplication.TraverseResult), null, CheckedConstraints<ITPSTraverseResult>.Empty, EnforcedConstraints<ITPSTraverseResult>.Empty, false));
				retval.Add(nameof(ITPSTraverseApplication.Setups), new PropertyMetadata<ITPSTraverseApplication, List<ITPSTraverseSetup>>(nameof(ITPSTraverseApplication.Setups), null, CheckedConstraints<List<ITPSTraverseSetup>>.Empty, EnforcedConstraints<List<ITPSTraverseSetup>>.Empty, false));
				retval.Add(nameof(ITPSTraverseApplication.AdjustedTraverseResult), new PropertyMetadata<ITPSTraverseApplication, Alrinor.Sprout.Dom.Adjustment.IAdjustedTPSTraverseResult>(nameof(ITPSTraverseApplication.AdjustedTraverseResult), null, CheckedConstraints<Alrinor.Sprout.Dom.Adjustment.IAdjustedTPSTraverseResult>.Empty, EnforcedConstraints<Alrinor.Sprout.Dom.Adjustment.IAdjustedTPSTraverseResult>.Empty, false));
		return retval;
    }
    #endregion
}
}
