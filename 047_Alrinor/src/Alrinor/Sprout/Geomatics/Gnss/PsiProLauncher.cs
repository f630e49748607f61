using System;
using System.Runtime.ExceptionServices;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    /// <summary>
    /// Allows Psipro to start (this class is also called by native code).
    /// </summary>
    [Serializable]
    internal sealed class PsiProLauncher : MarshalByRefObject
    {
    }
}
