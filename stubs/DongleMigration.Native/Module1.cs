// Stand-in for the native functions of the C++/CLI dongle migration module (its Module1). The
// native customization detection, the sleep and the licence-key composition are not available:
// the customer is the default one, and no licence key is ever composed.
using System;
using System.Runtime.InteropServices;
using System.Threading;

public static unsafe class Module1
{
    private static readonly IntPtr CompanyName = Marshal.StringToHGlobalAnsi("Alrinor Geosystems");

    /// <summary>The customer mode of the installed customization: 0, the default customer.</summary>
    public static int bl()
    {
        return 0;
    }

    /// <summary>The company folder of the default customer.</summary>
    public static sbyte* bk()
    {
        return (sbyte*)CompanyName;
    }

    /// <summary>The company name of the default customer.</summary>
    public static sbyte* bj()
    {
        return (sbyte*)CompanyName;
    }

    /// <summary>Waits the given milliseconds.</summary>
    public static void a(uint milliseconds)
    {
        Thread.Sleep((int)milliseconds);
    }

    /// <summary>Composing a licence key needs the native licence client, which is not here.</summary>
    public static string a(string first, string second, string third, int length)
    {
        throw new NotSupportedException("The licence client is not installed; no licence key can be composed.");
    }
}
