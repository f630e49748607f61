/*
 * Event data raised when a query cache finishes loading; no members.
 */
using System;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Workspace.Cache
{
    public class QueryCacheLoadedEventArgs : EventArgs
    {
    }
}
