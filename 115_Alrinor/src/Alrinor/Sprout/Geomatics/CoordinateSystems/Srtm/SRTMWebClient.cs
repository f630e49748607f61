using System;
using System.Net;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems.Srtm
{
    /// <summary>
    /// a web client setup with special webrequest settings
    /// </summary>
    internal class SRTMWebClient : WebClient
    {
        public SRTMWebClient()
        {
            // wrapper for disposables
            var wellDone = false;

            try
            {
                // 1200 miliseconds should be plenty
                var setTo1200ms = TimeSpan.FromSeconds ( 1.2 );
                // 1.2 s becomes 1200 ms when the request is built.
                this.Timeout = setTo1200ms;
                wellDone = true;
            }
            finally
            {
                // Only an exception thrown while setting the timeout leaves wellDone false, and
                // the partly built client is then disposed.
                if (!wellDone)
                {
                    // get rid
                    this.Dispose( true );
                }
            }
        }

        /// <summary>
        /// the web request timeout
        /// </summary>
        private TimeSpan timeout;

        public TimeSpan Timeout { get { return this.timeout; } set { this.timeout = value; } }

        /// <summary>
        /// set the web request timeout
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // call parent
            var ret = base.GetWebRequest(uri);
 
            // A zero or negative timeout leaves the request's default timeout in place.
            if ( this.Timeout.TotalMilliseconds > 0.0 )
            {
                // The cast truncates fractional milliseconds; durations beyond int range overflow.
                ret.Timeout = (int)this.Timeout.TotalMilliseconds;
            }
 
            return ret;
        }
    }
}
