/*
 * Reports seconds since the class was first used, from a stopwatch started during static
 * initialization, at millisecond resolution (1500 ms reads as 1.5).
 */
using System.Diagnostics;

namespace SelviZa.CloudWorx.UIFramework
{
#pragma warning disable RECS0141
public static class CWTimer
{
	static readonly Stopwatch _Stopwatch = Stopwatch.StartNew();
	public static double SysTime 
        {
	   get { return _Stopwatch.ElapsedMilliseconds / 1000.0; }
    }
}
}
