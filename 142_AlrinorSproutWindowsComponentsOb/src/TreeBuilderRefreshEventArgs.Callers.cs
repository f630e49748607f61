using System;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector
{
    /// <summary>
    /// What the imaging tab calls: a refresh of one changed type, and the key TreeBuilderBase.UpdateTrees keeps the refresh under
    /// in the context's expando.
    /// </summary>
    public sealed partial class TreeBuilderRefreshEventArgs
    {
        public const string ExpandoKey = "RefreshItems";

        public TreeBuilderRefreshEventArgs(Type changedType)
            : this(new[] { changedType })
        {
        }
    }
}
