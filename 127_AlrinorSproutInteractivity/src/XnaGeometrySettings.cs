using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace Alrinor.Sprout.Interactivity
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class XnaGeometrySettings : ApplicationSettingsBase
    {
        private static XnaGeometrySettings defaultInstance = (XnaGeometrySettings)Synchronized(new XnaGeometrySettings());

        public static XnaGeometrySettings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool ShowOctreeGridLine
        {
            get { return (bool)this["ShowOctreeGridLine"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("8192")]
        public int OctreeMaxItems
        {
            get { return (int)this["OctreeMaxItems"]; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("32")]
        public int OctreeMaxDeep
        {
            get { return (int)this["OctreeMaxDeep"]; }
        }
    }
}
