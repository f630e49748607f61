/*
 * Holds licensing settings as plain auto-properties with no validation: four TimeSpan intervals
 * for heartbeat and grace-period timing, a sequence of ClmFeature entries and a server string. A
 * new instance has zero TimeSpans and null Features and LicenseServer until the caller sets them.
 * The file also declares ClmGateException and the ClmConfigurationException derived from it, both
 * forwarding only a message and an optional inner exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Alrinor.Spider.Licensing
{
    public class ClmConfiguration< TFeatureEnum > 
        : IDisposable where TFeatureEnum : struct, IConvertible
    {
        #region properties

        public TimeSpan HeartBeatInitialDelay { get; set; }
        public TimeSpan HeartBeatPeriod { get; set; }
        public TimeSpan GracePeriodTime { get; set; }
        public TimeSpan GracePeriodResetTime { get; set; }
        /// <summary>
        /// The setter stores the caller's sequence reference as given, so a lazily evaluated
        /// sequence is enumerated only when a reader walks it.
        /// </summary>
        public IEnumerable< ClmFeature< TFeatureEnum > > Features { get; set; }
        public string LicenseServer { get; set; }

        #endregion
        #region c-tor

        public ClmConfiguration()
        {
        }
        #endregion
        #region methods

        private void Cleanup()
        {
        }

        #endregion
        #region Dispose

        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing )
        {
            this.Cleanup();
        }

        public void Dispose()
        {
            this.Dispose( true );
            GC.SuppressFinalize( this );
        }
        #endregion
    }


    public class ClmGateException : Exception
    {
        public ClmGateException( string message, Exception inner ) : base( message, inner ) { }
        public ClmGateException( string message ) : base( message ) { }
    }

    /// <summary>
    /// Because this derives from ClmGateException, a single catch of the base type also handles
    /// configuration errors.
    /// </summary>
    public class ClmConfigurationException : ClmGateException
    {
        public ClmConfigurationException( string message, Exception inner ) : base( message, inner ) { }
        public ClmConfigurationException( string message ) : base( message ) { }
    }
}
