/*
 * Adapts an ApplicationSettingsBase instance to ISetting and IReadOnlySetting by forwarding Reload
 * and Save to it.
 */
namespace Alrinor.Sprout.Configuration
{
    using System.Configuration;
    using Alrinor.Sprout.Core;

    internal sealed partial class DotNetSettingWrapper : ISetting, IReadOnlySetting
    {
        private readonly ApplicationSettingsBase setting;

        /// <summary>
        /// Internal, so only this assembly can wrap a settings object; the instance is fixed for
        /// the wrapper's lifetime.
        /// </summary>
        internal DotNetSettingWrapper(ApplicationSettingsBase setting)
        {
            Guard.ArgumentNotNull(setting, "setting");

            this.setting = setting;
        }

        public void Reload ()
        {
            setting.Reload ();
        }

        public void Save()
        {
            setting.Save ();
        }

        public void Save(bool forceSave)
        {
            setting.Save ();
        }
    }
}
