// Stand-in for the licence client's event data; the stand-in raises check-out failures only.
using System;

namespace Bririvo.Licensing.Clm
{
    public class ClmEventArgs : EventArgs
    {
        public ClmEventArgs(string licenseName, string cause, string operation)
        {
            this.LicenseName = licenseName;
            this.Cause = cause;
            this.Operation = operation;
        }

        public string LicenseName { get; private set; }

        public string Cause { get; private set; }

        public string Operation { get; private set; }
    }
}
