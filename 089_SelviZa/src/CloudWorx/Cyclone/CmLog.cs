/*
 * Writes diagnostic messages to a log file in the TEMP folder and to the Trace listeners, with a
 * debug level from the current user's registry gating the verbose variants. The static constructor
 * sets DebugLevel once. The LogWriter property opens the file lazily on the first write, and Close
 * disposes it so a later write opens a new one. Each message is flushed as soon as it is written.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  public static class CmLog
  {
    #region Log & Debug support

    private static StreamWriter _LogWriter;
    private static bool         _LogInit;
    public  static int          DebugLevel;

    /// <summary>
    /// Runs once, before first use. A missing key is created, and a missing CLWX_DEBUG value is
    /// stored as DWORD 2 so later runs read it back. A stored value that is not a DWORD makes the
    /// cast throw. That failure, or any registry failure, leaves DebugLevel at 0, which silences
    /// Write2 and WriteLine2.
    /// </summary>
    static CmLog()
    {
      _LogWriter = null;
      _LogInit = false;

      DebugLevel = 2;
      const string regKey = @"Software\SelviZa\CloudWorx\Common";
      try
      {
        var key = Registry.CurrentUser.OpenSubKey(regKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
        if (key == null)
          key = Registry.CurrentUser.CreateSubKey(regKey);
        if (key != null)
        {
          using (key)
          {
            var v = key.GetValue(@"CLWX_DEBUG");
            if (v == null)
              key.SetValue(@"CLWX_DEBUG", DebugLevel, RegistryValueKind.DWord);
            else
              DebugLevel = (int) v;
          }
        }
      }
      catch (Exception)
      {
        DebugLevel = 0;
      }
    }

    static StreamWriter LogWriter
    {
      get
      {
        // _LogInit is set before trying, so if all six file names fail the writer stays null and
        // no further attempt is made until the setter clears the flag.
        if (!_LogInit)
        {
          _LogInit = true;
          // Tries CwCyclone.log and then CwCyclone(1).log through CwCyclone(5).log, keeping the
          // first that opens and writes its header without throwing.
          for (var i = 0; i < 6; ++i)
          {
            try
            {
              if (i == 0)
                _LogWriter = new StreamWriter(Environment.GetEnvironmentVariable(@"TEMP") + @"\CwCyclone.log");
              else
                _LogWriter = new StreamWriter(Environment.GetEnvironmentVariable(@"TEMP") + @"\CwCyclone(" + i + @").log");
              
              _LogWriter.WriteLine("Log started on {0} from {1}", DateTime.Now, typeof(CmLog).FullName);
              _LogWriter.Flush();
              break;
            }
            catch (Exception)
            {
              // ignore
            }
          }

          return _LogWriter;
        }

        return _LogWriter;
      }
      set
      {
        // Disposing the old writer closes its file. Setting null also clears _LogInit, so the next
        // read of LogWriter opens a file again.
        if (_LogWriter != null)
          _LogWriter.Dispose();

        _LogWriter = value;
        _LogInit = (_LogWriter != null);
      }
    }
    
    // Write message to log file (and debug trace).
    public static void Write(string formatString, params object[] args)
    {
      // The format string must match args, since string.Format throws on a bad placeholder before
      // anything reaches the file or Trace.
      var msg = string.Format(formatString, args);

      if (LogWriter != null)
      {
        LogWriter.Write(msg); // print only if we are the ones generating the log file.
        LogWriter.Flush();
      }

      Trace.Write(msg);
    }

    public static void Write2(string formatString, params object[] args)
    {
      // Level 2 or higher enables these verbose messages. Levels 0 and 1 drop them before any
      // formatting.
      if (DebugLevel < 2)
        return;

      Write(formatString, args);
    }

    public static void WriteLine(string formatString, params object[] args)
    {
      var msg = string.Format(formatString, args);
      
      if (LogWriter != null)
      {
        LogWriter.WriteLine(msg); // print only if we are the ones generating the log file.
        LogWriter.Flush();
      }

      Trace.WriteLine(msg);
    }

    public static void WriteLine2(string formatString, params object[] args)
    {
      if (DebugLevel < 2)
        return;

      WriteLine(formatString, args);
    }

    public static void WriteException(string message, Exception e)
    {
      // A zero HRESULT logs only the message and exception. Otherwise the code is first passed to
      // CmCycloneCom.IsCycloneServiceAlive and then printed in hex with the message.
      var serviceHr = System.Runtime.InteropServices.Marshal.GetHRForException(e);
      if (serviceHr == 0)
      {
        WriteLine("{0}\r\n{1}", message, e);
      }
      else
      {
        CmCycloneCom.IsCycloneServiceAlive(serviceHr);
        WriteLine("{0} error 0x{1:X}\r\n{2}", message, serviceHr, e);
      }
    }

    public static void Close()
    {
      // Goes through the setter, which disposes the writer and clears _LogInit.
      LogWriter = null;
    }
    #endregion Log & Debug support
  }
}
