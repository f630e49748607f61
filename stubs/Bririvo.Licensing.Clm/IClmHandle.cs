// Stand-in for the licence client's answer to a check-out.
using System;

namespace Bririvo.Licensing.Clm
{
    public interface IClmHandle
    {
        bool HasLicense { get; }

        /// <summary>Releases the licence when disposed.</summary>
        IDisposable Handle { get; }

        string Error { get; }

        string ErrorDetails { get; }
    }
}
