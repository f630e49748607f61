#pragma warning disable
namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Utility;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Media;

    [Serializable] 
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ComparisonMapMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        /// <inheritdoc />
        public override Type DomType { get { return typeof(global::Alrinor.Sprout.Dom.Features.ComparisonMap); } }

        /// <inheritdoc />
        public override Type InterfaceType { get { return typeof(global::Alrinor.Sprout.Dom.Features.IComparisonMap); } }
        
        #region Compare Expressions

        private static EqualsBuilder<IComparisonMap> EqualsBuilder = new EqualsBuilder<IComparisonMap>()
            .Include(x => x.References)
            .Include(x => x.Targets)
            .Include(x => x.CutFillValues)
            .Include(x => x.StandardDeviationCutFill)
            .Include(x => x.MinCutFillValue)
            .Include(x => x.MaxCutFillValue)
            .Include(x => x.CutVolume)
            .Include(x => x.FillVolume)
            .Include(x => x.CutVolumeByTolerance)
            .Include(x => x.FillVolumeByTolerance)
            .Include(x => x.CutArea)
            .Include(x => x.FillArea)
            .Include(x => x.CutAreaByTolerance)
            .Include(x => x.FillAreaByTolerance)
            .Include(x => x.InToleranceRatio)
            .Include(x => x.InTolerance)
            .Include(x => x.StandardDeviationCutFillByTolerance)
            .Include(x => x.CalculationOptions)
            .Include(x => x.Direction)
            .Include(x => x.MinContourLength)
            .Include(x => x.ContourDecimationTolerance)
            .Include(x => x.ColorMode)
            .Include(x => x.ColorDistributionKind)
            .Compile();

        /// <summary>
        /// Determines whether two instances of ComparisonMap are equal.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>true if the a is equal to b; otherwise false.</returns>
        public static bool AreEqual(IComparisonMap a, IComparisonMap b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return FeatureMetadata.AreEqual(a, b);
            }

            return false;
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IComparisonMap, b as IComparisonMap);
        }

        #endregion

        /// <summary>
        /// Creates the properties of the ComparisonMap.
        /// </summary>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(global::Alrinor.Sprout.Dom.Features.IFeature))) {
                { "References", new PropertyMetadata<IComparisonMap, global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IComparisonMapReference>>("References", (MeasureBase)null, CheckedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IComparisonMapReference>>.Empty, EnforcedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IComparisonMapReference>>.Empty, false) },
                { "Targets", new PropertyMetadata<IComparisonMap, global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IComparisonMapReference>>("Targets", (MeasureBase)null, CheckedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IComparisonMapReference>>.Empty, EnforcedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IComparisonMapReference>>.Empty, false) },
                { "CutFillValues", new PropertyMetadata<IComparisonMap, double[]>("CutFillValues", (MeasureBase)null, CheckedConstraints<double[]>.Empty, EnforcedConstraints<double[]>.Empty, false) },
                { "StandardDeviationCutFill", new PropertyMetadata<IComparisonMap, double>("StandardDeviationCutFill", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "MinCutFillValue", new PropertyMetadata<IComparisonMap, double>("MinCutFillValue", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "MaxCutFillValue", new PropertyMetadata<IComparisonMap, double>("MaxCutFillValue", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "CutVolume", new PropertyMetadata<IComparisonMap, double>("CutVolume", (MeasureBase)new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "FillVolume", new PropertyMetadata<IComparisonMap, double>("FillVolume", (MeasureBase)new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "CutVolumeByTolerance", new PropertyMetadata<IComparisonMap, double>("CutVolumeByTolerance", (MeasureBase)new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "FillVolumeByTolerance", new PropertyMetadata<IComparisonMap, double>("FillVolumeByTolerance", (MeasureBase)new Volume(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "CutArea", new PropertyMetadata<IComparisonMap, double>("CutArea", (MeasureBase)new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "FillArea", new PropertyMetadata<IComparisonMap, double>("FillArea", (MeasureBase)new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "CutAreaByTolerance", new PropertyMetadata<IComparisonMap, double>("CutAreaByTolerance", (MeasureBase)new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "FillAreaByTolerance", new PropertyMetadata<IComparisonMap, double>("FillAreaByTolerance", (MeasureBase)new Model.Measures.Area(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "InToleranceRatio", new PropertyMetadata<IComparisonMap, double>("InToleranceRatio", (MeasureBase)new Percentage(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "InTolerance", new PropertyMetadata<IComparisonMap, Nullable<int>>("InTolerance", (MeasureBase)null, CheckedConstraints<Nullable<int>>.Empty, EnforcedConstraints<Nullable<int>>.Empty, false) },
                { "StandardDeviationCutFillByTolerance", new PropertyMetadata<IComparisonMap, double>("StandardDeviationCutFillByTolerance", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "Contours", new PropertyMetadata<IComparisonMap, global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IContour>>("Contours", (MeasureBase)null, CheckedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IContour>>.Empty, EnforcedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Dom.Features.IContour>>.Empty, false) },
                { "CalculationOptions", new PropertyMetadata<IComparisonMap, global::Alrinor.Sprout.Dom.Features.ComparisonMapCalculationOptions>("CalculationOptions", (MeasureBase)null, CheckedConstraints<global::Alrinor.Sprout.Dom.Features.ComparisonMapCalculationOptions>.Empty, EnforcedConstraints<global::Alrinor.Sprout.Dom.Features.ComparisonMapCalculationOptions>.Empty, false) },
                { "Direction", new PropertyMetadata<IComparisonMap, global::Alrinor.Sprout.Math.Vector3D>("Direction", (MeasureBase)null, CheckedConstraints<global::Alrinor.Sprout.Math.Vector3D>.Empty, EnforcedConstraints<global::Alrinor.Sprout.Math.Vector3D>.Empty, false) },
                { "MinContourLength", new PropertyMetadata<IComparisonMap, double>("MinContourLength", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "ContourDecimationTolerance", new PropertyMetadata<IComparisonMap, double>("ContourDecimationTolerance", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "MaxContourPointDistance", new PropertyMetadata<IComparisonMap, double>("MaxContourPointDistance", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "MaxContourLength", new PropertyMetadata<IComparisonMap, double>("MaxContourLength", (MeasureBase)new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DiagonalLength", new PropertyMetadata<IComparisonMap, double>("DiagonalLength", (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "ColorMode", new PropertyMetadata<IComparisonMap, Alrinor.Sprout.Media.ColorMode>("ColorMode", (MeasureBase)null, CheckedConstraints<Alrinor.Sprout.Media.ColorMode>.Empty, EnforcedConstraints<Alrinor.Sprout.Media.ColorMode>.Empty, false) },
                { "ColorDistributionKind", new PropertyMetadata<IComparisonMap, Alrinor.Sprout.Media.ColorDistributionKind>("ColorDistributionKind", (MeasureBase)null, CheckedConstraints<Alrinor.Sprout.Media.ColorDistributionKind>.Empty, EnforcedConstraints<Alrinor.Sprout.Media.ColorDistributionKind>.Empty, false) },
                { "ColorRamps", new PropertyMetadata<IComparisonMap, global::System.Collections.Generic.IDictionary<global::Alrinor.Sprout.Media.ColorMode, global::Alrinor.Sprout.Media.ColorRamp>>("ColorRamps", (MeasureBase)null, CheckedConstraints<global::System.Collections.Generic.IDictionary<global::Alrinor.Sprout.Media.ColorMode, global::Alrinor.Sprout.Media.ColorRamp>>.Empty, EnforcedConstraints<global::System.Collections.Generic.IDictionary<global::Alrinor.Sprout.Media.ColorMode, global::Alrinor.Sprout.Media.ColorRamp>>.Empty, false) },
                { "Histogram", new PropertyMetadata<IComparisonMap, global::System.Collections.Generic.List<global::Alrinor.Sprout.Math.Bucket>>("Histogram", (MeasureBase)null, CheckedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Math.Bucket>>.Empty, EnforcedConstraints<global::System.Collections.Generic.List<global::Alrinor.Sprout.Math.Bucket>>.Empty, false) },
            };
        }


        static ComparisonMapMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
    }
}
