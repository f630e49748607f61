using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom.Adjustment
{
    /// <summary>
    /// The result of the adjustment of a measurement.
    /// </summary>
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(AdjustedMeasurementResultMetadata))]
    public interface IAdjustedMeasurementResult : IMetadataProvider, IEquatable<IAdjustedMeasurementResult>
    {
        /// <summary>
        /// Gets or sets the pretty-formatted result string displayed to the user.
        /// </summary>
        string Result { get; set; }

        /// <summary>
        /// Gets or sets the residuals.
        /// </summary>
        Dictionary<ObservationKind, IResidual> Residuals { get; set; }

        /// <summary>
        /// Gets or sets the t-test.
        /// </summary>
        ITTest TTest { get; set; }

        /// <summary>
        /// Gets or sets the w-tests.
        /// </summary>
        Dictionary<ObservationKind, IWTest> WTests { get; set; }

        #region measurements

        /// <summary>
        /// Gets or sets the adjusted mean error in Hz. [m]
        /// </summary>
        double StandardDeviationAdjustedHz { get; set; }

        /// <summary>
        /// Gets or sets the adjusted horizontal distance. [m]
        /// </summary>
        double StandardDeviationAdjustedHorizontalDistance { get; set; }

        /// <summary>
        /// Gets or sets the adjusted slope distance. [m]
        /// </summary>
        double StandardDeviationAdjustedSlopeDistance { get; set; }

        /// <summary>
        /// Gets or sets the adjusted vertical angle. [rad]
        /// </summary>
        double StandardDeviationAdjustedVerticalAngle { get; set; }

        /// <summary>
        /// Gets or sets the adjusted dX. [m]
        /// </summary>
        double StandardDeviationAdjustedDX { get; set; }

        /// <summary>
        /// Gets or sets the adjusted dY. [m]
        /// </summary>
        double StandardDeviationAdjustedDY { get; set; }

        /// <summary>
        /// Gets or sets the adjusted dZ. [m]
        /// </summary>
        double StandardDeviationAdjustedDZ { get; set; }

        /// <summary>
        /// Gets or sets the adjusted levelled height difference. [m]
        /// </summary>
        double StandardDeviationAdjustedLevelledHeightDifference { get; set; }

        /// <summary>
        /// Gets or sets the adjusted trigonometric height difference. [m]
        /// </summary>
        double StandardDeviationAdjustedTrigonometricHeightDifference { get; set; }

        #endregion

        #region relative point errors

        /// <summary>
        /// Gets or sets the relative error ellipse major radius. [m]
        /// </summary>
        double RelativeErrorEllipseMajorRadius { get; set; }
        
        /// <summary>
        /// Gets or sets the relative error ellipse minor radius. [m]
        /// </summary>
        double RelativeErrorEllipseMinorRadius { get; set; }

        /// <summary>
        /// Gets or sets the relative error ellipse standard deviation height.
        /// </summary>
        double RelativeErrorEllipseStandardDeviationHeight { get; set; }

        /// <summary>
        /// Gets or sets the relative error ellipse phi. [rad]
        /// </summary>
        double RelativeErrorEllipsePhi { get; set; }

        /// <summary>
        /// Gets or sets the relative error ellipse psi. (Direction to the major semi axis) [rad]
        /// </summary>
        double RelativeErrorEllipsePsi { get; set; }

        #endregion
    }
}
