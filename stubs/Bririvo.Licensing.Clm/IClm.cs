// Stand-in for the licence client's session interface.
using System;

namespace Bririvo.Licensing.Clm
{
    public interface IClm : IDisposable
    {
        /// <summary>Asks for <paramref name="count"/> licences of a feature for a version date.</summary>
        IClmHandle CheckOut(string licenseName, int count, string versionDate);
    }
}
