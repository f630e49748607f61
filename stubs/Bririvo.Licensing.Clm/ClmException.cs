// Stand-in for the licence client's licensing error.
using System;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    public class ClmException : Exception
    {
        public ClmException(ClmError error, string message)
            : base(message)
        {
            this.Error = error;
        }

        public ClmError Error { get; private set; }

        public short Code
        {
            get { return (short)this.Error; }
        }
    }
}
