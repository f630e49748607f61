// Stand-in for the licence client's signal event data.
using System;

namespace Bririvo.Licensing.Clm
{
    public class SignalEventArgs : EventArgs
    {
        public SignalEventArgs(string licenseName)
        {
            this.LicenseName = licenseName;
        }

        public string LicenseName { get; private set; }
    }
}
