/*
 * Exposes one shared ViewSettingsCache, constructed with "LevelNavigator" and true on the first
 * read of Instance and reused afterwards.
 */
using System;

using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    internal sealed class LevelViewSettingsCache : ViewSettingsCache
    {
        /// <summary>
        /// Lazy in its default mode runs this factory at most once, even when several threads first
        /// read Instance together.
        /// </summary>
        static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() => new ViewSettingsCache("LevelNavigator", true));
        public static ViewSettingsCache Instance { get { return InstanceField.Value; } }
    }
}
