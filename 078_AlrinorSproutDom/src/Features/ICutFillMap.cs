namespace Alrinor.Sprout.Dom.Features {
    
    
    /// <summary>
    /// Represents the difference calculation of two surfaces
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(CutFillMapMetadata))]
    public interface ICutFillMap : IFeature, IGroupable, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<IGroupable>, IStyleable, System.IEquatable<IFeature>, IContainsContours, System.IEquatable<ICutFillMap> {
        
        /// <summary>
        /// Gets or sets the id of the reference surface (guid)
        /// </summary>
        string ReferenceSurface { get; set; }
        
        /// <summary>
        /// Gets or sets the id of the target surface (guid)
        /// </summary>
        string TargetSurface { get; set; }
        
        /// <summary>
        /// Gets or sets values of the cut fill distribution. Default count 500, -500=> maxCut mapped to -500, 500=>maxfill mapped to 500
        /// </summary>
        double[] CutFillValues { get; set; }
        
        /// <summary>
        /// Gets or sets standard deviation of the cut fill values
        /// </summary>
        double StandardDeviationCutFill { get; set; }
        
        /// <summary>
        /// Gets or sets the min cut fill value of the result
        /// </summary>
        double MinCutFillValue { get; set; }
        
        /// <summary>
        /// Gets or sets the max cut fill value of the result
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
        /// Gets or sets the cut area of the cut fill map (single values are possible on projection)
        /// </summary>
        double CutArea { get; set; }
        
        /// <summary>
        /// Gets or sets the fill area of the cut fill map (single values are possible on projection)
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
        /// Gets or sets standard distribution of values between -tol and tol
        /// </summary>
        double StandardDeviationCutFillByTolerance { get; set; }
        
        /// <summary>
        /// Gets the calculated contours of the cut fill map
        /// </summary>
        System.Collections.Generic.List<IContour> Contours { get; }
        
        /// <summary>
        /// Gets or sets the calculations options
        /// </summary>
        CutFillMapCalculationOptions CalculationOptions { get; set; }
        
        /// <summary>
        /// Kind of direction
        /// </summary>
        CutFillMapDirectionKind DirectionKind { get; set; }
        
        /// <summary>
        /// Max distance between cut fill map and target shape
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
        /// Factor of cut
        /// </summary>
        double CutFactor { get; set; }
        
        /// <summary>
        /// Factor of fill
        /// </summary>
        double FillFactor { get; set; }
        
        /// <summary>
        /// Min contour length in meters for generating contours from cut/fill maps.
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
