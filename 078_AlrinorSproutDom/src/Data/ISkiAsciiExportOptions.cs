namespace Alrinor.Sprout.Dom.Data {
    
    
    /// <summary>
    /// Defines how an SKI ascii file shall be generated.
    /// </summary>
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(SkiAsciiExportOptionsMetadata))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface ISkiAsciiExportOptions : IDataOptions, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<ISkiAsciiExportOptions> {
        
        /// <summary>
        /// Gets or sets the kind of SKI data to export (either Points for plane objects and measurements, or Baselines for baseline vectors).
        /// </summary>
        SkiAsciiFileKind Kind { get; set; }
        
        /// <summary>
        /// Gets or sets the sort kind.
        /// </summary>
        DataSortKind SortKind { get; set; }
        
        /// <summary>
        /// Gets or sets the geodetic datum.
        /// </summary>
        GeodeticDatumKind GeodeticDatum { get; set; }
        
        /// <summary>
        /// Gets or sets the coordinate system.
        /// </summary>
        CoordinateSystemKind CoordinateSystem { get; set; }
        
        /// <summary>
        /// Gets or sets height kind
        /// </summary>
        HeightKind HeightKind { get; set; }
        
        /// <summary>
        /// Determines whether keywords are included.
        /// </summary>
        bool IncludeKeywords { get; set; }
        
        /// <summary>
        /// Determines whether the header lines are included.
        /// </summary>
        bool IncludeHeader { get; set; }
        
        /// <summary>
        /// Determines whether the coordinate class keyword is included.
        /// </summary>
        bool IncludeCoordinateClass { get; set; }
        
        /// <summary>
        /// Determines whether the coordinate quality keyword is included.
        /// </summary>
        bool IncludeCoordinateQuality { get; set; }
        
        /// <summary>
        /// Determines whether the covariance keyword is included.
        /// </summary>
        bool IncludeCovariance { get; set; }
        
        /// <summary>
        /// Determines whether the error ellipse keyword is included.
        /// </summary>
        bool IncludeErrorEllipses { get; set; }
        
        /// <summary>
        /// Determines whether the scale factors and convergence angle keyword is included.
        /// </summary>
        bool IncludeScaleFactorsAndConvergenceAngle { get; set; }
        
        /// <summary>
        /// Determines whether the reliability keyword is included.
        /// </summary>
        bool IncludeReliability { get; set; }
        
        /// <summary>
        /// Determines whether the code keyword is included.
        /// </summary>
        bool IncludeCode { get; set; }
        
        /// <summary>
        /// Determines whether the code attributes keyword is included.
        /// </summary>
        bool IncludeCodeAttributes { get; set; }
        
        /// <summary>
        /// Determines whether the annotations keywords and the dependant verbatims records are included.
        /// </summary>
        bool IncludePointAnnotations { get; set; }
        
        /// <summary>
        /// Determines whether the free code keyword and the dependant verbatims records are included.
        /// </summary>
        bool IncludeFreeCode { get; set; }

        /// <summary>
        /// Determines whether the generation of moving epochs records should be defined.
        /// </summary>
        bool IncludeMovingEpochs { get; set; }

        /// <summary>
        /// Determines whether the covariance of baseline vector records should be defined.
        /// </summary>
        bool IncludeBaselineCovariance { get; set; }

        /// <summary>
        /// Determines whether the antenna height keyword is included.
        /// </summary>
        bool IncludeAntennaHeightAndOffset { get; set; }
        
        /// <summary>
        /// Determines whether the epoch info keyword is included.
        /// </summary>
        bool IncludeEpochInfo { get; set; }
        
        /// <summary>
        /// Determines whether the relative error ellipse keyword is included in baseline data.
        /// </summary>
        bool IncludeRelativeErrorEllipses { get; set; }

        /// <summary>
        /// Defines whether an ski2 compatible coordinate system identification name should be included or not.
        /// </summary>
        bool Ski2Compatible { get; set; }

        /// <summary>
        /// Gets a list of point role category to be exported for the file <see cref="P:Alrinor.Sprout.Dom.Data.ISkiAsciiExportOptions.Kind"/> = <see cref="F:Alrinor.Sprout.Dom.Data.SkiAsciiFileKind.Points"/>.
        /// </summary>
        System.Collections.Generic.List<PointRoleCategory> PointRoleCategories { get; }
    }
}
