using System;
using System.Collections;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;

namespace d
{
  // Simulates the global process shutdown event by handling the domain
  // unload event that's triggered when a process shuts down.
  internal class ModuleUninitializer : Stack
  {
    #region Member Fields

    /// <summary>
    /// One lock guards both registering handlers and running them at unload.
    /// </summary>
    static object @lock = new object();

    internal static ModuleUninitializer _ModuleUninitializer;

    #endregion

    [SecuritySafeCritical]
    internal void AddHandler(EventHandler handler)
    {
      lock(@lock)
      {
        // Preparing the delegate up front lets it run during shutdown without JIT compilation.
        RuntimeHelpers.PrepareDelegate(handler);
        Push(handler);
      }
    }


    // Creates the singleton instance of the ModuleUninitializer class and
    // hooks the AppDomain.DomainUnload and AppDomain.ProcessExit events of
    // the new singleton instance.
    //
    // For description see, https://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
    [SecurityCritical]
    static ModuleUninitializer()
    {
      _ModuleUninitializer = new ModuleUninitializer();
    }

    // Registers the SingletonDomainUnload method to handle domain unload
    // events.
    //
    // For description see, https://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
    [SecuritySafeCritical]
    private ModuleUninitializer()
    {
      EventHandler handler = new EventHandler(SingletonDomainUnload);

      // Both events are hooked, so handlers run both on domain unload and on process exit.
      AppDomain.CurrentDomain.DomainUnload += handler;
      AppDomain.CurrentDomain.ProcessExit += handler;
    }

    // For description see, https://msdn.microsoft.com/en-us/library/b1yfkh5e.aspx
    [PrePrepareMethod]
    [SecurityCritical]
    private void SingletonDomainUnload(object source, EventArgs arguments)
    {
      lock(@lock)
      {
        // The class is a Stack, so handlers run in reverse order of registration.
        foreach(EventHandler handler in this)
          handler(source, arguments);
      }
    }
  }
}
