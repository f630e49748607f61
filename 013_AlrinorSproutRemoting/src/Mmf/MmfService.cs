using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace Alrinor.Sprout.Remoting.Mmf {
  /// <summary>
  /// Defines a base class for services based in <see cref="MemoryMappedFile"/> objects.
  /// </summary>
  public abstract partial class MmfService : IDisposable {
    static MmfService() {
      // 256 << 10 is 262144 bytes, which is the 256k default stated in the remarks.
      MaxBufferSize = 256 << 10;
    }

    /// <summary>
    /// The limit is static, so changing MaxBufferSize affects every service in the process.
    /// </summary>
    private static int maxBufferSize;
    private readonly Guid sid;
    private readonly MemoryMappedFile mmf;
    private readonly Mutex mtx;
    private readonly EventWaitHandle requestAvailable;
    private readonly EventWaitHandle requestHandled;

    /// <summary>
    /// Gets or sets the maximum size of the message buffer.
    /// </summary>
    /// <remarks>
    /// The default maximum size is 256k.
    /// Bear in mind the maximum message size to be transmitted when modifying this value.
    /// </remarks>
    public static int MaxBufferSize {
      get { return maxBufferSize; }
      set { maxBufferSize = value; }
    }

    /// <summary>
    /// Gets the instance's service identifier.
    /// </summary>
    public Guid SID {
      get { return sid; }
    }
    /// <summary>
    /// Gets the underlying <see cref="MemoryMappedFile"/> used as communication channel.
    /// </summary>
    protected MemoryMappedFile Mmf {
      get { return mmf; }
    }
    /// <summary>
    /// Gets the synchronization Mutex object used to access the memory mapped file.
    /// </summary>
    protected Mutex Mtx {
      get { return mtx; }
    }
    /// <summary>
    /// Gets the event used for signaling a client or a server that a request is available.
    /// </summary>
    protected EventWaitHandle RequestAvailable {
      get { return requestAvailable; }
    }
    /// <summary>
    /// Gets the event used for signaling a client or a server that a request is handled.
    /// </summary>
    protected EventWaitHandle RequestHandled {
      get { return requestHandled; }
    }

    /// <inheritdoc />
    public virtual void Dispose() {
      // Null-conditional calls let Dispose run even if a derived class left some handles unset,
      // and make repeated calls harmless for already-null members.
      Mtx?.Dispose();
      RequestAvailable?.Dispose();
      RequestHandled?.Dispose();
      // The mapped file is released last, after the handles that coordinate access to it.
      Mmf?.Dispose();
    }

    /// <summary>
    /// Creates a new memory mapped file view stream.
    /// </summary>
    /// <param name="length">The desired size of the stream.</param>
    /// <returns>The requested memory mapped file view stream.</returns>
    protected Stream CreateViewStream(int length) {
      // The view always starts at offset zero, so every message is read and written from the start
      // of the shared region; length must fit within the mapped capacity.
      return Mmf.CreateViewStream(0, length);
    }
  }
}
