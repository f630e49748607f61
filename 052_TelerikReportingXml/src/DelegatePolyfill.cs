/*
 * Generic delegates that return a result and take zero, one or two arguments.
 */
using System;

namespace Telerik.Reporting.Xml
{
    internal delegate TResult Func<TResult>();

    internal delegate TResult Func<T, TResult>(T arg);

    internal delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);
}
