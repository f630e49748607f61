namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;


    /// <summary>
    /// Defines specific data structure of <see cref="IRoadSurveyResult"/>.
    /// </summary>
    /// <remarks>
    /// Only intended for internal use.
    /// </remarks>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadSurveyResultMetadata : MetadataObject
    {
        public override IDictionary<String, IPropertyMetadata> Properties { get { return properties.Value; } }

        public override Type DomType { get { return typeof(RoadSurveyResult); } }

        public override Type InterfaceType { get { return typeof(IRoadSurveyResult); } }

        /// <summary>
        /// The provider for properties is based on a delegate instead of a provider class because 
        /// the class is a data structure and lazy initialization is done here nevertheless.
        /// </summary>
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);

        /// <summary>
        /// Returns the property descriptors for this class.
        /// </summary>
        /// <returns>Property descriptors.</returns>
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IPointSurveyResult)))
            {
                {nameof(IRoadSurveyResult.CenterlineGrade), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.CenterlineGrade),new Alrinor.Sprout.Model.Measures.Percentage(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.CenterlineHeight), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.CenterlineHeight),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.CenterlineOffset), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.CenterlineOffset),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.CenterlineRadius), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.CenterlineRadius),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.CenterlineTangent), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.CenterlineTangent),new Alrinor.Sprout.Model.Measures.Angle(true),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.CenterlineType), new PropertyMetadata<IRoadSurveyResult, SegmentKind>(nameof(IRoadSurveyResult.CenterlineType),null,CheckedConstraints<SegmentKind>.Empty,EnforcedConstraints<SegmentKind>.Empty,false)},
                {nameof(IRoadSurveyResult.ChainageIncrement), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.ChainageIncrement),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.CurrentChainage), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.CurrentChainage),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.CurrentDesignPosition), new PropertyMetadata<IRoadSurveyResult, IPosition>(nameof(IRoadSurveyResult.CurrentDesignPosition),new Alrinor.Sprout.Model.Measures.Ordinate(),CheckedConstraints<IPosition>.Empty,EnforcedConstraints<IPosition>.Empty,false)},
                {nameof(IRoadSurveyResult.DefinedChainage), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.DefinedChainage),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.DeltaOffset), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.DeltaOffset),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.HeightDifference), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.HeightDifference),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.VerticalAlignmentOffset), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.VerticalAlignmentOffset),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.LengthOnVerticalAlignment), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.LengthOnVerticalAlignment),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.HeightAtEndOfVerticalAlignment), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.HeightAtEndOfVerticalAlignment),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.DeltaHeightAtEndOfVerticalAlignment), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.DeltaHeightAtEndOfVerticalAlignment),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.DeltaHeightCenterline), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.DeltaHeightCenterline),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.DeltaChainageToHorizontalTangentPoint), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.DeltaChainageToHorizontalTangentPoint),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.DeltaChainageToVerticalTangentPoint), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.DeltaChainageToVerticalTangentPoint),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.PerpendicularSlopeDistance), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.PerpendicularSlopeDistance),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.HorizontalOffsetReferenceFeature), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.HorizontalOffsetReferenceFeature),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.VerticalOffsetReferenceFeature), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.VerticalOffsetReferenceFeature),new Alrinor.Sprout.Model.Measures.Distance(),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.ActualOffsetAngletoAlignment), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.ActualOffsetAngletoAlignment),new Alrinor.Sprout.Model.Measures.Angle(true),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.DefinedOffsetAngletoAlignment), new PropertyMetadata<IRoadSurveyResult, Double>(nameof(IRoadSurveyResult.DefinedOffsetAngletoAlignment),new Alrinor.Sprout.Model.Measures.Angle(true),CheckedConstraints<Double>.Empty,EnforcedConstraints<Double>.Empty,false)},
                {nameof(IRoadSurveyResult.OffsetDirection), new PropertyMetadata<IRoadSurveyResult, OffsetDirectionKind>(nameof(IRoadSurveyResult.OffsetDirection),null,CheckedConstraints<OffsetDirectionKind>.Empty,EnforcedConstraints<OffsetDirectionKind>.Empty,false)},
                {nameof(IRoadSurveyResult.ExtraLine), new PropertyMetadata<IRoadSurveyResult, IRoadReferenceLinmiviLorResult>(nameof(IRoadSurveyResult.ExtraLine),null,CheckedConstraints<IRoadReferenceLinmiviLorResult>.Empty,EnforcedConstraints<IRoadReferenceLinmiviLorResult>.Empty,false)},
                {nameof(IRoadSurveyResult.ExtraDTM), new PropertyMetadata<IRoadSurveyResult, IRoadReferenceDTMSurveyResult>(nameof(IRoadSurveyResult.ExtraDTM),null,CheckedConstraints<IRoadReferenceDTMSurveyResult>.Empty,EnforcedConstraints<IRoadReferenceDTMSurveyResult>.Empty,false)}
            };
        }

        private static EqualsBuilder<IRoadSurveyResult> EqualsBuilder;

        static RoadSurveyResultMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IRoadSurveyResult>().
                Include(a=>a.CenterlineGrade).
                Include(a=>a.CenterlineHeight).
                Include(a=>a.CenterlineOffset).
                Include(a=>a.CenterlineRadius).
                Include(a=>a.CenterlineTangent).
                Include(a=>a.CenterlineType).
                Include(a=>a.ChainageIncrement).
                Include(a=>a.CurrentChainage).
                Include(a=>a.CurrentDesignPosition).
                Include(a=>a.DefinedChainage).
                Include(a=>a.DeltaOffset).
                Include(a=>a.HeightDifference).
                Include(a=>a.VerticalAlignmentOffset).
                Include(a=>a.LengthOnVerticalAlignment).
                Include(a=>a.HeightAtEndOfVerticalAlignment).
                Include(a=>a.DeltaHeightAtEndOfVerticalAlignment).
                Include(a=>a.DeltaHeightCenterline).
                Include(a=>a.DeltaChainageToHorizontalTangentPoint).
                Include(a=>a.DeltaChainageToVerticalTangentPoint).
                Include(a=>a.PerpendicularSlopeDistance).
                Include(a=>a.HorizontalOffsetReferenceFeature).
                Include(a=>a.VerticalOffsetReferenceFeature).
                Include(a=>a.ActualOffsetAngletoAlignment).
                Include(a=>a.DefinedOffsetAngletoAlignment).
                Include(a=>a.OffsetDirection).
                Include(a=>a.ExtraLine).
                Include(a=>a.ExtraDTM).
                Compile();
        }

        /// <summary>
        /// Determines whether two objects of type <see cref="IRoadSurveyResult"/> are equal.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns><value>true</value> if both objects are equal; otherwise, <value>false</value>.</returns>
        public static Boolean AreEqual(IRoadSurveyResult a, IRoadSurveyResult b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b) &&
                PointSurveyResultMetadata.AreEqual((IPointSurveyResult)a, (IPointSurveyResult)b))
            {
                return true;
            }
            return false;
        }

        public override Boolean AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IRoadSurveyResult, b as IRoadSurveyResult);
        }
    }
}
