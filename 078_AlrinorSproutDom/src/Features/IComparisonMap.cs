namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Represents the difference calculation of two surfaces
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(ComparisonMapMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface IComparisonMap : IFeature, IGroupable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IGroupable>, IStyleable, System.IEquatable<IFeature>, IContainsContours, System.IEquatable<IComparisonMap> {
        
        /// <summary>
        /// Gets the references of the comparison map. The first reference is located in IShapeFeature.Shape
        /// </summary>
        System.Collections.Generic.List<IComparisonMapReference> References { get; }
        
        /// <summary>
        /// Get the targets of the comparison map.
        /// </summary>
        System.Collections.Generic.List<IComparisonMapReference> Targets { get; }
        
        /// <summary>
        /// Gets or sets the values of the cut fill distribution. Default count 500, 0 means -MaxCutTolerance 1..N means 0 to MaxFillTolerance 
        /// Nulls depends on cut tolerance
        /// </summary>
        double[] CutFillValues { get; set; }
        
        /// <summary>
        /// Gets or sets the standard deviation of the cut fill values
        /// </summary>
        double StandardDeviationCutFill { get; set; }
        
        /// <summary>
        /// Gets or sets the minimum cut fill value of the result
        /// </summary>
        double MinCutFillValue { get; set; }
        
        /// <summary>
        /// Gets or sets the maximum cut fill value of the result
        /// </summary>
        double MaxCutFillValue { get; set; }
        
        /// <summary>
        /// Gets or sets the cut volume of the result
        /// </summary>
        double CutVolume { get; set; }
        
        /// <summary>
        /// Gets or sets the fill volume of the result
        /// </summary>
        double FillVolume { get; set; }
        
        /// <summary>
        /// Gets or sets the cut volume by cut tolerance
        /// </summary>
        double CutVolumeByTolerance { get; set; }
        
        /// <summary>
        /// Gets or sets the fill volume by fill tolerance
        /// </summary>
        double FillVolumeByTolerance { get; set; }
        
        /// <summary>
        /// Gets or sets the cut area of the comparison map (single values are possible on projection)
        /// </summary>
        double CutArea { get; set; }
        
        /// <summary>
        /// Gets or sets the fill area of the comparison map (single values are possible on projection)
        /// </summary>
        double FillArea { get; set; }
        
        /// <summary>
        /// Gets or sets the cut area by cut tolerance
        /// </summary>
        double CutAreaByTolerance { get; set; }
        
        /// <summary>
        /// Gets or sets the fill area by fill tolerance
        /// </summary>
        double FillAreaByTolerance { get; set; }
        
        /// <summary>
        /// Gets or sets the ratio (0..1) of values between -tol and tol
        /// </summary>
        double InToleranceRatio { get; set; }
        
        /// <summary>
        /// Gets or sets the count of values between -tol and tol
        /// </summary>
        System.Nullable<int> InTolerance { get; set; }
        
        /// <summary>
        /// Gets or sets the standard distribution of values between -tol and tol
        /// </summary>
        double StandardDeviationCutFillByTolerance { get; set; }
        
        /// <summary>
        /// Gets the calculated contours of the comparison map
        /// </summary>
        System.Collections.Generic.List<IContour> Contours { get; }
        
        /// <summary>
        /// Gets or sets the calculation options
        /// </summary>
        ComparisonMapCalculationOptions CalculationOptions { get; set; }
        
        /// <summary>
        /// (Pre/user-)Defined direction. Normalized.
        /// </summary>
        Alrinor.Sprout.Math.Vector3D Direction { get; set; }
        
        /// <summary>
        /// Max distance between comparison maps plane and target shape
        /// </summary>
        double MaxDistance { get; set; }
        
        /// <summary>
        /// Max values od cut tolerance
        /// </summary>
        double MaxCutTolerance { get; set; }
        
        /// <summary>
        /// Max values od fill tolerance
        /// </summary>
        double MaxFillTolerance { get; set; }
        
        /// <summary>
        /// Min contour length in meters for generating contours from comparison.
        /// </summary>
        double MinContourLength { get; set; }
        
        /// <summary>
        /// Tolerance used to decimate the contours
        /// </summary>
        double ContourDecimationTolerance { get; set; }
        
        /// <summary>
        /// Color mode for styling (whether by centimeter (default) or meter)
        /// </summary>
        Alrinor.Sprout.Media.ColorMode ColorMode { get; set; }
        
        /// <summary>
        /// Kind of colorization
        /// </summary>
        Alrinor.Sprout.Media.ColorDistributionKind ColorDistributionKind { get; set; }
        
        /// <summary>
        /// Contains all color modes/color ramps to switch from
        /// </summary>
        System.Collections.Generic.IDictionary<Alrinor.Sprout.Media.ColorMode, Alrinor.Sprout.Media.ColorRamp> ColorRamps { get; set; }
        
        /// <summary>
        /// Histogram for colourized diagram
        /// </summary>
        System.Collections.Generic.List<Alrinor.Sprout.Math.Bucket> Histogram { get; set; }
    }
}
