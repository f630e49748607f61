/*
 * Holds one mapping from an alias to a named setting of a given settings type; each value passes a
 * Guard check before it is stored, and none can change afterwards.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using Alrinor.Sprout.Core;

    internal sealed class ConsoleAlias
    {
        private readonly string alias;
        private readonly string settingName;
        private readonly Type settingType;

        public ConsoleAlias(Type settingType, string settingName, string alias)
        {
            Guard.ArgumentNotNull(settingType, "settingType");

            this.settingType = settingType;
            // The Guard call's return value is what gets stored, so the check and the assignment
            // happen in one step.
            this.settingName = Guard.ArgumentNotNullOrEmptyString(settingName, "settingName");
            this.alias = Guard.ArgumentNotNullOrEmptyString(alias, "alias");
        }

        public string Alias
        {
            get { return this.alias; }
        }

        public string SettingName
        {
            get { return this.settingName; }
        }

        public Type SettingType
        {
            get { return this.settingType; }
        }
    }
}
