using System;
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace Alrinor.Sprout.Remoting.Mmf {
  public abstract partial class MmfService {
    /// <summary>
    /// Opens, or creates, the shared memory, mutex and the two signals named after the service
    /// identifier, so a client and a server built with the same identifier meet.
    /// </summary>
    /// <param name="sid">The service identifier.</param>
    protected MmfService(Guid sid) {
      if (sid == Guid.Empty)
        throw new ArgumentException("The service ID cannot be empty.", nameof(sid));

      this.sid = sid;
      var name = sid.ToString("N");
      mmf = MemoryMappedFile.CreateOrOpen("mmf_" + name, MaxBufferSize);
      mtx = new Mutex(false, "mtx_" + name);
      requestAvailable = new EventWaitHandle(false, EventResetMode.AutoReset, "req_" + name);
      requestHandled = new EventWaitHandle(false, EventResetMode.AutoReset, "rsp_" + name);
    }
  }
}
