namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.ITechnicalPoint</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.IPosition</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSSetupApplication</para>
    /// </summary>
    [MetadataTypeAttribute(typeof(TPSTraverseSetupResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public interface ITPSTraverseSetupResult : IMetadataProvider, IEquatable<ITPSTraverseSetupResult>
    {
        /// <summary>
        /// The station, which has been calculated from the measurements.
        /// </summary>
        /// <value>The calculated station.</value>
        ITechnicalPoint AdjustedPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the preliminary position.
        /// </summary>
        /// <value>The preliminary position.</value>
        IPosition PreliminaryPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the angle correction of the preliminary position.
        /// </summary>
        /// <value>The angle correction of the preliminary position.</value>
        double PreliminaryAngleCorrection
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the departure (DX) of the preliminary position.
        /// </summary>
        /// <value>The departure (DX) of the preliminary position.</value>
        double PreliminaryDeparture
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the latitude (DY) of the preliminary position.
        /// </summary>
        /// <value>The latitude (DY) of the preliminary position.</value>
        double PreliminaryLatitude
        {
            get;
            set;
        }

  } // public interface ITPSTraverseSetupResult
} // namespace Alrinor.Sprout.Dom.Tps.Applications
