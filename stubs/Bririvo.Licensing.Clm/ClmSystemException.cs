// Stand-in for the licence client's system error (e.g. the native component is missing).
using System;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    public class ClmSystemException : Exception
    {
        public ClmSystemException(ClmError error, string message)
            : base(message)
        {
            this.Error = error;
        }

        public ClmError Error { get; private set; }
    }
}
