// Stand-in for the licence client's vendor-file error; the stand-in never throws it.
using System;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    public class ClmVendorException : Exception
    {
        public ClmVendorException(string message)
            : base(message)
        {
        }
    }
}
