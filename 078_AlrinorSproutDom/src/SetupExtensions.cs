using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using System;
using System.Collections.Generic;
using System.Linq;
using DomResources = Alrinor.Sprout.Dom.Properties.Resources;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Extension class for the <see cref="ISetup"/> interface.
    /// </summary>
    public static class SetupExtensions
    {
        #region Method Implementations

        /// <summary>
        /// Gets the Abstract Point of a Method or Setup. This corresponds to the <see cref="IAbstractPoint"/> in the <see cref="IInstrumentSetup"/> Technical Point.
        /// </summary>
        /// <param name="setup">the Method or Setup to query.</param>
        /// <returns>The <see cref="IAbstractPoint"/> of the Technical Point, or null.</returns>
        public static IAbstractPoint AbstractPoint(this ISetup setup)
        {
            return setup?.TechnicalPoint?.AbstractPoint;
        }

        /// <summary>
        /// Return the DateAndTime of a Method or Setup. This corresponds to the DateAndTime in the <see cref="IInstrumentSetup"/> Technical Point.
        /// </summary>
        /// <param name="setup">the Method or Setup from which you want to return the <see namespace="DateTime"/>.</param>
        /// <returns>The <see cref="System.DateTime"/> of the setup, or that of its Technical Point if the setup's is not set.</returns>
        /// <exception cref="System.ArgumentNullException">If the setup is null.</exception>
        public static DateTime DateTime(this ISetup setup)
        {
            // Overwritten on every non-null path; the throw below means a null setup never returns
            // this default.
            DateTime tempDtTime = new DateTime();

            if (setup != null)
            {
                tempDtTime = setup.DateTime;

                // A default DateTime has zero ticks, so an unset setup time falls back to the
                // Technical Point's time; if that point is null, the zero-tick value is returned
                // as is.
                if (tempDtTime.Ticks <= 0)
                {
                    if (setup.TechnicalPoint != null)
                    {
                        tempDtTime = setup.TechnicalPoint.DateTime;
                    }
                }
            }
            else
            {
                throw new ArgumentNullException(DomResources.Setup);
            }

            return tempDtTime;
        }

        /// <summary>
        /// This method returns a boolean value indicating whether the setup is disabled. The setup is disabled if the setup flags contain the <see cref="SetupFlags.Disabled"/>.
        /// </summary>
        /// <param name="setup">The setup object to be checked for disability.</param>
        /// <returns>Boolean value indicating whether the setup is disabled.</returns>
        public static bool IsDisabled(this ISetup setup)
        {
            bool disabled = false;
            if (setup != null)
            {
                // Tests only the Disabled bit; other flags set alongside it do not change the
                // result, and a null setup reads as enabled.
                disabled = (setup.SetupFlags & SetupFlags.Disabled) > 0;
            }
            return disabled;
        }

        /// <summary>
        /// Indicates whether the setup is a <see cref="IGNSSInstrumentSetup"/> RTK setup.
        /// </summary>
        /// <param name="setup">The <see cref="ISetup"/> to be checked.</param>
        /// <returns>True if the setup is a GNSS setup without track observations, otherwise false.</returns>
        public static bool IsGNSSRtkSetup(this ISetup setup)
        {
            var gnssSetup = setup as IGNSSInstrumentSetup;
            if (gnssSetup != null)
            {
                // A GNSS setup counts as RTK when any link in Interval, Track or Observations is
                // missing, so a setup with no interval at all is also reported as RTK.
                return gnssSetup.Interval?.Track?.Observations == null;
            }
            return false;
        }

        /// <summary>
        /// Gets the <see cref="ITPSMeasureForesightObservation"/>'s of TPSMeasureForesightApplications.
        /// </summary>
        /// <param name="setup">Gets the a <see cref="ISetup"/></param>
        /// <returns>List of <see cref="ITPSMeasureForesightObservation"/>'s</returns>
        public static List<ITPSMeasureForesightObservation> MeasureForesightApplicationObservations(this ISetup setup)
        {
            ITPSInstrumentSetup tpsMeasurementsSetup = setup as ITPSInstrumentSetup;
            // Null and non-TPS setups both return null, not an empty list, so callers must check
            // for null.
            if (! (setup is ITPSInstrumentSetup))
            {
                return null;
            }
            List<ITPSMeasureForesightApplication> measureForesightApplications = tpsMeasurementsSetup.MeasureForesightApplications;
            // A TPS setup with no foresight application list also gives null, while an empty list
            // gives an empty result.
            if( measureForesightApplications == null)
            {
                return null;
            }
            // Flattens the observations of every application into one new list in application
            // order; each call builds a fresh list.
            return measureForesightApplications.SelectMany(a=> a.MeasureForesightObservations()).ToList();
        }

        /// <summary>
        /// Gets  <see cref="ITPSMeasureForesightApplication"/>'s of a setup with <see cref="ITPSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">the <see cref="ISetup"/> with <see cref="ITPSInstrumentSetup"/> on it</param>
        public static List<ITPSMeasureForesightApplication> MeasureForesightApplications(this ISetup setup)
        {
            // Returns the setup's own list, not a copy, so changes made through it affect the
            // setup.
            return (setup as ITPSInstrumentSetup)?.MeasureForesightApplications;
        }

        /// <summary>
        /// Gets the <see cref="ITPSMeasureForesightTarget"/>'s of TPSMeasureForesightApplications.
        /// </summary>
        /// <param name="setup">The setup </param>
        public static List<ITPSMeasureForesightTarget> MeasureForesightApplicationTargets(this ISetup setup)
        {
            ITPSInstrumentSetup tpsMeasurementsSetup = setup as ITPSInstrumentSetup;
            // Same null rules as MeasureForesightApplicationObservations: a null setup, a non-TPS
            // setup or a missing application list all give null.
            if( !(setup is ITPSInstrumentSetup))
            {
                return null;
            }
            List<ITPSMeasureForesightApplication> measureForesightApplications = tpsMeasurementsSetup.MeasureForesightApplications;
            if( measureForesightApplications == null)
            {
                return null;
            }
            // Targets of all applications are joined in application order into a new list.
            return measureForesightApplications.SelectMany(a => a.MeasureForesightTargets()).ToList();

        }
        /// <summary>
        /// Gets the Point Id of a Method or Setup.
        /// </summary>
        /// <param name="setup">the Method or Setup to query.</param>
        /// <returns>String PointId</returns>
        public static string PointId(this ISetup setup)
        {
            // PointId is read from the Technical Point, so a setup without one gives null rather
            // than an empty string.
            return setup?.TechnicalPoint?.PointId();
        }

        /// <summary>
        /// Gets the Position of a Method or Setup. This corresponds to the <see cref="IPosition"/> in the <see cref="IInstrumentSetup"/> Technical Point.
        /// </summary>
        /// <param name="setup">the Method or Setup to query.</param>
        /// <returns>The <see cref="IPosition"/> of the Technical Point, or null.</returns>
        public static IPosition Position(this ISetup setup)
        {
            return setup?.TechnicalPoint?.Position;
        }

        /// <summary>
        /// The <see cref="ITPSReflector"/> for a particular <see cref="ISetup"/>. If it is an <see cref="ITPSTarget"/>
        /// (from InitialisationApplication) then it will return the target-specific <see cref="ITPSReflector"/>, otherwise it will
        /// return null.
        /// </summary>
        /// <param name="setup">The setup to query. This must support the <see cref="ITPSTarget"/> interface.</param>
        /// <returns>The defining <see cref="ITPSReflector"/>, or null</returns>
        public static ITPSReflector Reflector(this ISetup setup)
        {
            if (setup is ITPSTarget target)
            {
                return target.Reflector;
            }

            return null;
        }

        /// <summary>
        /// Gets the reflector constant from the setup if it is an <see cref="ITPSTarget"/>. Otherwise returns <see cref="double.NaN"/>.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        /// <returns>The constant of the target's reflector, or <see cref="double.NaN"/>.</returns>
        public static double ReflectorConstant(this ISetup setup)
        {
            // Null marks "no value" until the end, so a setup that is not a target and a target
            // without a reflector both turn into NaN.
            double? retVal = null;

            if (setup is ITPSTarget target)
            {
                if (target.Reflector is { } reflector)
                {
                    retVal = reflector.Constant;
                }
            }

            // NaN, not zero, because zero can be a real reflector constant; test with
            // double.IsNaN, since NaN never compares equal to itself.
            return retVal ?? double.NaN;
        }

        /// <summary>
        /// Gets the reflector constant from the setup if it is an <see cref="ITPSTarget"/>. Otherwise returns <see cref="double.NaN"/>.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        /// <returns>The target's reflector's constant, the <see cref="TPSReflector.Default"/>'s constant if the target has no reflector, or <see cref="double.NaN"/>.</returns>
        public static double ReflectorConstantOrDefault(this ISetup setup)
        {
            if (setup is ITPSTarget target)
            {
                if (target.Reflector is { } reflector)
                {
                    return reflector.Constant;
                }

                // A target without a reflector uses the default reflector's constant; only
                // non-target setups give NaN.
                return TPSReflector.Default.Constant;
            }

            return double.NaN;
        }

        /// <summary>
        /// Gets the reflector height from the setup if it is an <see cref="ITPSTarget"/>. Otherwise returns <see cref="double.NaN"/>.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        /// <returns>The <see cref="ITPSTarget.ReflectorHeight"/>, or <see cref="double.NaN"/>.</returns>
        public static double ReflectorHeight(this ISetup setup)
        {
            if (setup is ITPSTarget target)
            {
                // Read from the target itself, not from its reflector, so a target without a
                // reflector still returns its height.
                return target.ReflectorHeight;
            }

            return double.NaN;
        }

        /// <summary>
        /// A hybrid of <see cref="Reflector"/> and <see cref="ReflectorConstant"/>. Returns <see cref="ITPSReflector"/> instance,
        /// the <see cref="ITPSReflector"/> defined in <paramref name="setup"/> if an <see cref="ITPSTarget"/> (from InitialisationApplication),
        /// <see cref="TPSReflector.Default"/> if that target has no reflector, or null otherwise.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        /// <returns>The defining <see cref="ITPSReflector"/>, <see cref="TPSReflector.Default"/>, or null.</returns>
        public static ITPSReflector ReflectorOrDefault(this ISetup setup)
        {
            if (setup is ITPSTarget target)
            {
                if (target.Reflector is { } reflector)
                {
                    return reflector;
                }

                // Unlike Reflector, a target never yields null here; null means the setup is not a
                // target.
                return TPSReflector.Default;
            }

            return null;
        }

        /// <summary>
        /// If the setup is a <see cref="ISetup"/> using references, call it's <see cref="ITPSInstrumentSetup.RevertToSetup"/> or 
        /// <see cref="IGNSSInstrumentSetup.RevertToSetup"/> methods to revert the instrument's physical setup to that of the Setup's Technical Point,
        /// using the Setup's Position and Technical Point as references. In doing so, the instrument's physical coordinate system will become consistent
        /// within the previously established context.
        /// </summary>
        /// <param name="setup">The setup with which to revert the physical instrument to the setup.</param>
        /// <returns>True if the instrument was reverted to the setup otherwise false.</returns>
        /// <exception cref="ArgumentException">If the setup does not support reverting to setup.</exception>
        public static bool RevertToSetup(this ISetup setup)
        {
            // The TPS check comes first, so a setup that implements both interfaces is reverted as
            // TPS.
            if (setup is ITPSInstrumentSetup tpsSetup)
            {
                return tpsSetup.RevertToSetup();
            }
            else if (setup is IGNSSInstrumentSetup gnssSetup)
            {
                return gnssSetup.RevertToSetup();
            }
            else
            {
                // Any other setup type, null included, throws rather than returning false; false
                // is left to the instrument's own RevertToSetup.
                throw new ArgumentException(DomResources.SetupCannotRevertToSetup, nameof(setup));
            }
        }

        /// <summary>
        /// If the setup is a <see cref="ISetup"/> using references, call it's <see cref="ITPSInstrumentSetup.RevertToSource"/> or
        /// <see cref="IGNSSInstrumentSetup.RevertToSource"/> methods to revert the instrument's physical setup to that of the
        /// Setup's Source, using the Setup's SourcePosition and SourceTechnicalPoint as references. In doing so, the instrument's
        /// physical coordinate system will become consistent within the previously established context. No other part of the setup
        /// is changed, including the instrument's position and technical point.
        /// </summary>
        /// <param name="setup">The setup with which to revert the physical instrument to the setup's source configuration.</param>
        /// <returns>True if the instrument was reverted to the setup's source, otherwise false.</returns>
        /// <exception cref="ArgumentException">If the setup does not support reverting to source.</exception>
        public static bool RevertToSource(this ISetup setup)
        {
            // TPS is checked before GNSS, as in RevertToSetup.
            if (setup is ITPSInstrumentSetup tpsSetup)
            {
                return tpsSetup.RevertToSource();
            }
            else if (setup is IGNSSInstrumentSetup gnssSetup)
            {
                return gnssSetup.RevertToSource();
            }
            else
            {
                // A null or unsupported setup throws; a false result comes only from the
                // instrument's RevertToSource.
                throw new ArgumentException(DomResources.SetupCannotRevertToSource, nameof(setup));
            }
        }

        /// <summary>
        /// Enumerates the <paramref name="setup"/> observations that have a measurement and returns a <see cref="IEnumerable{ITechnicalPoint}" /> of the observations'
        /// <see cref="TPSSetupObservationExtensions.ScaleSourceTechnicalPoint"/>, skipping those that are null.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static IEnumerable<ITechnicalPoint> ScaleSourceTechnicalPoints(this ISetup setup)
        {
            // Runs on first enumeration, not when called, because the body is an iterator; a null
            // setup or a setup that is not an ITPSInstrumentSetup yields an empty sequence rather
            // than throwing.
            var observations = setup.SetupApplicationObservations();
            if (observations == null)
            {
                yield break;
            }

            // Null observations and observations without a measurement are dropped before the
            // technical point is asked for, so ScaleSourceTechnicalPoint is only called on
            // measured observations.
            foreach (var o in observations.Where(s => s?.Measurement != null))
            {
                var technicalPoint = o.ScaleSourceTechnicalPoint();
                if (technicalPoint != null)
                {
                    yield return technicalPoint;
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ITPSSetsOfAnglesApplication"/> from the <see cref="ISetup"/> if it is a <see cref="ITPSInstrumentSetup"/>.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static ITPSSetsOfAnglesApplication SetsOfAnglesApplication(this ISetup setup)
        {
            ITPSInstrumentSetup tPSInstrumentSetup = setup as ITPSInstrumentSetup;
            if (!(setup is ITPSInstrumentSetup))
            {
                return null;
            }

            return tPSInstrumentSetup.SetsOfAnglesApplication;
        }

        /// <summary>
        /// Gets the <see cref="SetsOfAnglesObservations"/>for the <see cref="ISetup"/>, if the setup is a <see cref="ITPSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        /// <returns>A list of <see cref="ITPSSetsOfAnglesObservation"/>s </returns>
        public static List<ITPSSetsOfAnglesObservation> SetsOfAnglesApplicationObservations(this ISetup setup)
        {
            ITPSInstrumentSetup tPSInstrumentSetup = setup as ITPSInstrumentSetup;
            if (!(setup is ITPSInstrumentSetup))
            {
                return null;
            }
            // A TPS setup whose SetsOfAnglesApplication is null still calls the extension, so what
            // comes back in that case depends on SetsOfAnglesObservations.
            return tPSInstrumentSetup.SetsOfAnglesApplication.SetsOfAnglesObservations();
        }

        /// <summary>
        /// Gets the <see cref="ITPSSetsOfAnglesTarget"/> specifics for a <see cref="ISetup"/>, given that the setup is a <see cref="ITPSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        /// <returns>A list of <see cref="ITPSSetsOfAnglesTarget"/>s</returns>
        public static List<ITPSSetsOfAnglesTarget> SetsOfAnglesApplicationTargets(this ISetup setup)
        {
            ITPSInstrumentSetup tPSInstrumentSetup = setup as ITPSInstrumentSetup;
            if (!(setup is ITPSInstrumentSetup))
            {
                return null;
            }
            // As above, a null SetsOfAnglesApplication is passed on to SetsOfAnglesTargets and not
            // checked here.
            return tPSInstrumentSetup.SetsOfAnglesApplication.SetsOfAnglesTargets();
        }

        /// <summary>
        /// Gets the <see cref="ITPSSetupApplication"/> from the <see cref="ITPSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static ITPSSetupApplication SetupApplication(this ISetup setup)
        {
            ITPSInstrumentSetup tPSInstrumentSetup = setup as ITPSInstrumentSetup;
            if (!(setup is ITPSInstrumentSetup))
            {
                return null;
            }
            return tPSInstrumentSetup.SetupApplication;
        }

        /// <summary>
        /// Gets the <see cref="SetupCalculationOptions"/> from the <see cref="ITPSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static SetupCalculationOptions SetupApplicationCalculationOptions(this ISetup setup)
        {
            ITPSSetupApplication tPSSetupApplication = setup.SetupApplication();
            if (tPSSetupApplication == null)
            {
                // None stands for "no setup application", which covers null and non-TPS setups.
                return SetupCalculationOptions.None;
            }

            return tPSSetupApplication.SetupCalculationOptions;
        }

        /// <summary>
        /// Gets the <see cref="TPSSetupMethod"/> from the <see cref="ITPSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static TPSSetupMethod SetupApplicationMethod(this ISetup setup)
        {
            ITPSSetupApplication tPSSetupApplication = setup.SetupApplication();
            if (tPSSetupApplication == null)
            {
                // Unknown is returned for null, non-TPS setups and TPS setups with no setup
                // application alike.
                return TPSSetupMethod.Unknown;
            }

            return tPSSetupApplication.SetupMethod;
        }

        /// <summary>
        /// Gets the <see cref="ITPSSetupObservation"/>'s from the <see cref="ITPSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static List<ITPSSetupObservation> SetupApplicationObservations(this ISetup setup)
        {
            // Null when the setup is null, not TPS, or has no setup application; otherwise it is
            // the application's own list.
            return (setup as ITPSInstrumentSetup)?.SetupApplication?.SetupObservations;
        }

        /// <summary>
        /// Gets the <see cref="ISetup"/> SetupPosition.
        /// Depending on the <see cref="ISetup"/> type this may be <see cref="IRawPosition"/> or <see cref="IComputedPosition"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static IPosition SetupPosition(this ISetup setup)
        {
            // Camera poses are not handled here and give null, unlike SourcePosition, which also
            // reads them.
            if (setup is ITPSInstrumentSetup tpsInstrumentSetup)
            {
                return tpsInstrumentSetup.SetupPosition;
            }
            else if (setup is IGNSSInstrumentSetup gnssInstrumentSetup)
            {
                return gnssInstrumentSetup.SetupPosition;
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="ISetup"/> setupTechnicalPoint.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static ITechnicalPoint SetupTechnicalPoint(this ISetup setup)
        {
            // Camera poses give null here, unlike SourceTechnicalPoint.
            if (setup is ITPSInstrumentSetup tpsInstrumentSetup)
            {
                return tpsInstrumentSetup.SetupTechnicalPoint;
            }
            else if (setup is IGNSSInstrumentSetup gnssInstrumentSetup)
            {
                return gnssInstrumentSetup.SetupTechnicalPoint;
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="IPosition"/> of the source position of a <see cref="ITPSInstrumentSetup"/>,
        /// or <see cref="IGNSSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static IPosition SourcePosition(this ISetup setup)
        {
            // Three kinds of setup carry a source position; TPS is tested first, then GNSS, then
            // camera pose, and anything else, null included, gives null.
            if (setup is ITPSInstrumentSetup tpsInstrumentSetup)
            {
                return tpsInstrumentSetup.SourcePosition;
            }
            else if (setup is IGNSSInstrumentSetup gnssSetupSetup)
            {
                return gnssSetupSetup.SourcePosition;
            }
            else if (setup is ICameraPose setupCameraPose)
            {
                return setupCameraPose.SourcePosition;
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="ITechnicalPoint"/> of the source Technical Point of a <see cref="ITPSInstrumentSetup"/>,
        /// or <see cref="IGNSSInstrumentSetup"/>
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static ITechnicalPoint SourceTechnicalPoint(this ISetup setup)
        {
            // Same order and null rule as SourcePosition.
            if (setup is ITPSInstrumentSetup tpsInstrumentSetup)
            {
                return tpsInstrumentSetup.SourceTechnicalPoint;
            }
            else if (setup is IGNSSInstrumentSetup gnssInstrumentSetup)
            {
                return gnssInstrumentSetup.SourceTechnicalPoint;
            }
            else if (setup is ICameraPose setupCameraPose)
            {
                return setupCameraPose.SourceTechnicalPoint;
            }
            return null;
        }

        /// <summary>
        /// Enumerates the <paramref name="setup"/> observations that have a measurement and returns a <see cref="IEnumerable{ITechnicalPoint}" /> of the observations'
        /// <see cref="TPSSetupObservationExtensions.TargetSourceTechnicalPoint"/>, skipping those that are null.
        /// </summary>
        /// <param name="setup">The setup to query.</param>
        public static IEnumerable<ITechnicalPoint> TargetSourceTechnicalPoints(this ISetup setup)
        {
            // Deferred like ScaleSourceTechnicalPoints: nothing is read until the caller
            // enumerates, and a null or non-TPS setup gives an empty sequence.
            var observations = setup.SetupApplicationObservations();
            if (observations == null)
            {
                yield break;
            }

            // The filter drops null entries and unmeasured observations, so
            // TargetSourceTechnicalPoint is only called on observations that carry a measurement.
            foreach (var o in observations.Where(s => s?.Measurement != null))
            {
                var technicalPoint = o.TargetSourceTechnicalPoint();
                if (technicalPoint != null)
                {
                    yield return technicalPoint;
                }
            }
        }
        #endregion
    }
}
