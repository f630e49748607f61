using System.Threading;

namespace SyncHandles
{
    /// <summary>
    /// Stands in for the obfuscator-renamed holder of the host's readiness signal, set once the
    /// services run. The name under which other processes open it is among the hidden strings,
    /// so here it is an unnamed event that only this process sees.
    /// </summary>
    internal static class vSFNAlFkM5bsJhMnEn
    {
        internal static readonly object RHMLw1WAd = new EventWaitHandle(false, EventResetMode.ManualReset);
    }
}
