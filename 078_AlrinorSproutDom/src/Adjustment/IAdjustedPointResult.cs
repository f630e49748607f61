using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// The result of the adjustment of a point.
    /// </summary>
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(AdjustedPointResultMetadata))]
    public interface IAdjustedPointResult : IMetadataProvider, IEquatable<IAdjustedPointResult>
    {
        /// <summary>
        /// Gets or sets the absolute error ellipse major radius.
        /// </summary>
        double AbsoluteErrorEllipseMajorRadius { get; set; }

        /// <summary>
        /// Gets or sets the absolute error ellipse minor radius.
        /// </summary>
        double AbsoluteErrorEllipseMinorRadius { get; set; }

        /// <summary>
        /// Gets or sets the absolute error ellipse standard deviation height.
        /// </summary>
        double AbsoluteErrorEllipseStandardDeviationHeight { get; set; }

        /// <summary>
        /// Gets or sets the absolute error ellipse phi.
        /// </summary>
        double AbsoluteErrorEllipsePhi { get; set; }

        /// <summary>
        /// Gets or sets the pretty-formatted result string displayed to the user.
        /// </summary>
        string Result { get; set; }

        /// <summary>
        /// Gets or sets the residuals.
        /// </summary>
        Dictionary<ObservationKind, IResidual> Residuals { get; set; }

        /// <summary>
        /// Gets or sets the external reliability.
        /// </summary>
        IExternalReliability ExternalReliability { get; set; }

        /// <summary>
        /// Gets or sets the t-test.
        /// </summary>
        ITTest TTest { get; set; }

        /// <summary>
        /// Gets or sets the w-tests.
        /// </summary>
        Dictionary<ObservationKind, IWTest> WTests { get; set; }
    }
}
