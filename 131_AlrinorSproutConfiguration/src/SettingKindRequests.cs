/*
 * Maps each listed SettingKind to the write capabilities a provider needs for it, using a fixed
 * lookup table read through one method. The capabilities are WriteCapability flags combined with
 * bitwise OR into a ProviderCapabilities value.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Collections.Generic;

    public static class SettingKindRequests
    {
        /// <summary>
        /// Built once when the class is first used, and the shown code never changes it. Every
        /// entry combines UsedShared, one storage flag (File, Registry or SQLite) and one scope
        /// flag (FileServerWide, UserWide or MachineWide), except the plain WCF_File and
        /// WCF_File_LocalProcessAddress entries, which carry File alone.
        /// </summary>
        private static Dictionary<SettingKind,ProviderCapabilities> _kindCapabilityDictionary = new Dictionary<SettingKind,ProviderCapabilities>()
        {
            {SettingKind.WCF_File, new ProviderCapabilities(capabilities: WriteCapability.File)},
            {SettingKind.WCF_File_SharedServerAddress, new ProviderCapabilities(WriteCapability.UsedShared | WriteCapability.File | WriteCapability.FileServerWide)},
            {SettingKind.WCF_File_LocalProcessAddress, new ProviderCapabilities(WriteCapability.File)},
            {SettingKind.WCF_File_LocalProcessAddress_SharedServerAddress, new ProviderCapabilities(WriteCapability.UsedShared | WriteCapability.File | WriteCapability.FileServerWide)},
            {SettingKind.Windows_User_Registry, new ProviderCapabilities(WriteCapability.UsedShared | WriteCapability.Registry | WriteCapability.UserWide)},
            {SettingKind.Windows_Machine_Registry, new ProviderCapabilities(WriteCapability.UsedShared | WriteCapability.Registry | WriteCapability.MachineWide)},
            {SettingKind.Windows_File_Folder_User, new ProviderCapabilities(WriteCapability.UsedShared | WriteCapability.File | WriteCapability.UserWide)},
            {SettingKind.Windows_File_Folder_Machine, new ProviderCapabilities(WriteCapability.UsedShared | WriteCapability.File | WriteCapability.MachineWide)},
            {SettingKind.SQLite_Machine, new ProviderCapabilities(WriteCapability.UsedShared | WriteCapability.SQLite | WriteCapability.MachineWide)},
        };

        public static ProviderCapabilities GetCapabilitiesForSettingType(SettingKind kind)
        {
            // Checked first so that a kind with no entry fails with a message naming it. For
            // example, Windows_User_Registry returns UsedShared | Registry | UserWide, while any
            // unlisted kind throws KeyNotFoundException.
            if (!_kindCapabilityDictionary.ContainsKey(kind))
            {
                throw new KeyNotFoundException(String.Format("Program coding error: Missing capabilities for setting type {0}!", kind));
            }

            return _kindCapabilityDictionary[kind];
        }
    }
}
