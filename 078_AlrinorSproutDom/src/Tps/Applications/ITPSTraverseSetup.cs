namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    /// <summary>
    /// <para><b>References:</b></para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.ITPSInstrumentSetup</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasurement</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.ITPSMeasurement</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetupResult</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.ITechnicalPoint</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.IPosition</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.OrientationAzimuthSource</para>
    /// <para>Alrinor.Sprout.Dom.Tps.Applications.TPSSetupApplication</para>
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(TPSTraverseSetupMetadata))]
    public interface ITPSTraverseSetup : IMetadataProvider, IEquatable<ITPSTraverseSetup>
    {
        /// <summary>
        /// Gets or sets the instrument setup.
        /// </summary>
        /// <value>The instrument setup.</value>
        ITPSInstrumentSetup InstrumentSetup
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the foresight.
        /// </summary>
        /// <value>The foresight.</value>
        ITPSMeasurement Foresight
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the backsight.
        /// </summary>
        /// <value>The backsight.</value>
        ITPSMeasurement Backsight
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the setup result.
        /// </summary>
        /// <value>The setup result.</value>
        ITPSTraverseSetupResult Result
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the station source.
        /// </summary>
        /// <value>The station source.</value>
        ITechnicalPoint StationSource
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the station position.
        /// </summary>
        /// <value>The station position.</value>
        IPosition StationPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the station orientation azimuth source.
        /// </summary>
        /// <value>The station orientation azimuth source.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     Value is invalid <c>value</c>.
        /// </exception>
        OrientationAzimuthSource StationOrientationAzimuthSource
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the station orientation azimuth, which is used for the measuring of <see cref="Foresight" />.
        /// </summary>
        /// <value>The station orientation azimuth.</value>
        double StationOrientationAzimuth
        {
            get;
            set;
        }

  } // public interface ITPSTraverseSetup
} // namespace Alrinor.Sprout.Dom.Tps.Applications
