namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IHelmert2D</para>
    /// <para>Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IControlPointPair</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication</para>
    /// </summary>
    [MetadataTypeAttribute(typeof(TPSTraverseResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface ITPSTraverseResult : IMetadataProvider, IEquatable<ITPSTraverseResult>
    {
        /// <summary>
        /// Gets or sets the length of the error.
        /// </summary>
        /// <value>The length of the error.</value>
        double LengthOfError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the direction of the error.
        /// </summary>
        /// <value>The direction of the error.</value>
        double DirectionOfError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the length error.
        /// </summary>
        /// <value>The length error.</value>
        double LengthError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the cross error.
        /// </summary>
        /// <value>The cross error.</value>
        double CrossError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the east error.
        /// </summary>
        /// <value>The east error.</value>
        double EastError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the north error.
        /// </summary>
        /// <value>The north error.</value>
        double NorthError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height error.
        /// </summary>
        /// <value>The height error.</value>
        double HeightError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the accuracy2 d.
        /// </summary>
        /// <value>The accuracy2 d.</value>
        double Accuracy2D
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the accuracy1 d.
        /// </summary>
        /// <value>The accuracy1 d.</value>
        double Accuracy1D
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the angular misclosure.
        /// </summary>
        /// <value>The angular misclosure.</value>
        double AngularMisclosure
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum height correction.
        /// </summary>
        /// <value>The maximum height correction.</value>
        double MaxHeightCorrection
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the scale factor.
        /// </summary>
        /// <value>The scale factor.</value>
        double ScaleFactor
        {
            get;
            set;
        }

        IHelmert2D Transformation {
            get;
            set;
        }

        List<IControlPointPair> ControlPointPairs {
            get;
            set;
        }

  } // public interface ITPSTraverseResult
} // namespace Alrinor.Sprout.Dom.Tps.Applications
