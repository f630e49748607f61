/*
 * Provides one process-wide ViewSettingsCache named "Imaging", created on first access of
 * Instance, which hides the base class's Instance.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    internal sealed class ImagingViewSettingsCache : ViewSettingsCache
    {
        private static readonly Lazy<ViewSettingsCache> InstanceField = new Lazy<ViewSettingsCache>(() => 
            new ViewSettingsCache("Imaging", false));

        public new static ViewSettingsCache Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }
    }
}
