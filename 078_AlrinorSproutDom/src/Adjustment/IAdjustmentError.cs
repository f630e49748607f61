namespace Alrinor.Sprout.Dom.Adjustment

{
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

/// <summary>
/// MetadataType implementation for <see cref="IAdjustmentError"/>.
/// </summary>
[GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
[MetadataTypeAttribute(typeof(AdjustmentErrorMetadata))]
public interface IAdjustmentError : IMetadataProvider, IEquatable<IAdjustmentError>
{
        /// <summary>
        /// The type of an adjustment error provides more details about the error
        /// </summary>
        AdjustmentErrorKind AdjustmentErrorKind { get; set; }

        /// <summary>
        /// The reason for the adjustment error provides more details about the error
        /// </summary>
        AdjustmentErrorReason AdjustmentErrorReason { get; set; }
        int? NumberOfCoordinateObservations { get; set; }
        int? NumberOfNotComputedParameters { get; set; }
        List<ITechnicalPoint> Stations { get; set; }
}
}
