/*
 * Holds the per-type metadata for stake-out point results: a property table and an equality check,
 * both kept in static fields that the static constructor sets once per process. Properties builds
 * its dictionary on first read by copying the merged point-survey property table and adding the
 * stake-out entries on top. Equality runs in two stages: AreInterfaceEqual casts both objects and
 * calls AreEqual. AreEqual compares the stake-out values through the compiled builder, then hands
 * the inherited survey values to PointSurveyResultMetadata.AreEqual.
 */
#pragma warning disable

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <summary>
    /// The class is serializable, but its two static fields hold all the shared state, and static
    /// fields are never part of a serialized instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class PointStakeoutResultMetadata : MetadataObject
    {
        /// <summary>
        /// This table is shared by every instance. It is created lazily so that the merged survey
        /// properties are fetched only when Properties is first read.
        /// </summary>
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        /// <summary>
        /// This comparer is compiled once from the expression list built in the static constructor.
        /// </summary>
        private static EqualsBuilder<IPointStakeoutResult> EqualsBuilder;

        /// <summary>
        /// Runs once before first use of the type. If any getter name below fails to resolve,
        /// Expression.Property throws here, and the type fails to initialize.
        /// </summary>
        static PointStakeoutResultMetadata()
        {
            // The default Lazy mode lets only one thread run CreateProperties, and every later
            // caller gets that same dictionary.
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());
            // All the lambdas below share this one parameter. Each one reads a single getter
            // looked up by its reflected name, and the lambda's result type must match the
            // property's declared type.
            var p0 = Expression.Parameter(typeof(IPointStakeoutResult));
            // This list defines which stake-out values count toward equality. A property added to
            // the interface is ignored by AreEqual until it is included in this list.
            EqualsBuilder = new EqualsBuilder<IPointStakeoutResult>()
                .Include(Expression.Lambda<Func<IPointStakeoutResult, string>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_DesignPointId")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, IPosition>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_DesignPosition")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_DeltaNorthing")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_DeltaEasting")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_DeltaHeight")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_SlopeDistance")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_VerticalDistance")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_HorizontalDistance")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_Azimuth")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_DifferenceLength")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_DifferenceCross")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, double>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_HeightOffset")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, bool>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_UseDTMHeight")), new ParameterExpression[] { p0 }))
                .Include(Expression.Lambda<Func<IPointStakeoutResult, CutFillKind>>(Expression.Property(p0, typeof(IPointStakeoutResult).GetMethod("get_CutFill")), new ParameterExpression[] { p0 }))
                .Compile();
        }

        #region Additional Accessors
        /// <summary>
        /// Reading this property triggers the one-time CreateProperties call.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }
        /// <summary>
        /// Names the concrete class described by this metadata, as opposed to the interface below.
        /// </summary>
        public override Type DomType { get { return typeof(PointStakeoutResult); } }
        public override Type InterfaceType { get { return typeof(IPointStakeoutResult); } }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the survey comparison runs only when every listed
        /// stake-out value already matches.
        /// </summary>
        public static bool AreEqual(IPointStakeoutResult a, IPointStakeoutResult b)
        {
            // The cast passes the same objects on to the survey metadata, which compares the
            // inherited survey values that the stake-out builder does not list.
            return PointStakeoutResultMetadata.EqualsBuilder.AreInterfaceEqual(a, b)
                && PointSurveyResultMetadata.AreEqual((IPointSurveyResult)a, (IPointSurveyResult)b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            // An `as` cast gives null for any object that does not implement IPointStakeoutResult,
            // and that null is passed straight on to AreEqual.
            return AreEqual(a as IPointStakeoutResult, b as IPointStakeoutResult);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns a new dictionary on each call, although the Lazy field calls this only once.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            // The copy constructor starts from the survey properties. The initializer then uses
            // Add, so a stake-out name that already exists among the survey keys would throw
            // ArgumentException. The second argument gives each value's measure: Distance for
            // linear offsets and distances, Angle for Azimuth, Ordinate for DesignPosition, and
            // null for the string, bool and enum values. Every entry has empty checked and
            // enforced constraints and the same final flag, false.
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IPointSurveyResult) }))
            {
                { "DesignPointId", new PropertyMetadata<IPointStakeoutResult, string>("DesignPointId", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "DesignPosition", new PropertyMetadata<IPointStakeoutResult, IPosition>("DesignPosition", new Ordinate(), CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false) },
                { "DeltaNorthing", new PropertyMetadata<IPointStakeoutResult, double>("DeltaNorthing", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DeltaEasting", new PropertyMetadata<IPointStakeoutResult, double>("DeltaEasting", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DeltaHeight", new PropertyMetadata<IPointStakeoutResult, double>("DeltaHeight", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "SlopeDistance", new PropertyMetadata<IPointStakeoutResult, double>("SlopeDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "VerticalDistance", new PropertyMetadata<IPointStakeoutResult, double>("VerticalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "HorizontalDistance", new PropertyMetadata<IPointStakeoutResult, double>("HorizontalDistance", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Azimuth", new PropertyMetadata<IPointStakeoutResult, double>("Azimuth", new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DifferenceLength", new PropertyMetadata<IPointStakeoutResult, double>("DifferenceLength", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DifferenceCross", new PropertyMetadata<IPointStakeoutResult, double>("DifferenceCross", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "HeightOffset", new PropertyMetadata<IPointStakeoutResult, double>("HeightOffset", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "UseDTMHeight", new PropertyMetadata<IPointStakeoutResult, bool>("UseDTMHeight", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "CutFill", new PropertyMetadata<IPointStakeoutResult, CutFillKind>("CutFill", null, CheckedConstraints<CutFillKind>.Empty, EnforcedConstraints<CutFillKind>.Empty, false) }
            };
        }
        #endregion
    }
}
