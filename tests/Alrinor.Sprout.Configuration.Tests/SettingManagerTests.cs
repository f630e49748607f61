/*
 * Checks SettingManager and SproutConfigurationProvider against the registry storage provider. The
 * SettingsStore fixture, shared by every test in the class, composes the configuration assembly's
 * parts through MEF and registers the locator with ServiceProvider. It also creates the current
 * user's registry key for the StationSettings group; Dispose removes what the fixture added. A
 * setting is addressed by its group, the settings class's assembly-qualified name, and its
 * property name. A runtime value that was never stored falls back to the class's initial value,
 * and a UserSetting property is refused.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Configuration;
using Alrinor.Sprout.Core.Modularity;
using Microsoft.Win32;
using Xunit;

namespace Alrinor.Sprout.Configuration.Tests
{
    // A settings class as the modules declare them: runtime values are read and written by name.
    public sealed class StationSettings : ISetting
    {
        /// <summary>
        /// The Runtime kind lets SettingManager read and write Count by name.
        /// </summary>
        [SettingKind(SettingKind.Runtime)]
        public int Count { get; set; }

        /// <summary>
        /// Label is a UserSetting, so reading it through TryGetSettingValue throws
        /// ArgumentException.
        /// </summary>
        [SettingKind(SettingKind.UserSetting)]
        public string Label { get; set; }

        public ISettingMetadata Metadata { get; set; }

        public void Reload() { }

        public void Save() { }

        public void Save(bool forceSave) { }
    }

    // A settings class marked for the setting system's search, as the modules mark theirs.
    [SettingClass]
    public sealed class SurveySettings : ISetting
    {
        [SettingKind(SettingKind.Runtime)]
        public int Retries { get; set; } = 3;

        public ISettingMetadata Metadata { get; set; }

        public void Reload() { }

        public void Save() { }

        public void Save(bool forceSave) { }
    }

    // Composes the storage providers as the bootstrapper does, and gives the registry provider
    // the settings key the installer would have made; removes that key afterwards.
    public sealed class SettingsStore : IDisposable
    {
        /// <summary>
        /// The assembly-qualified name serves both as the last part of the registry key path and as
        /// the group passed to SettingManager.
        /// </summary>
        public static readonly string Group = typeof(StationSettings).AssemblyQualifiedName;
        private const string Root = @"Software\Alrinor Geosystems";
        /// <summary>
        /// Records whether the vendor root key existed before the fixture ran, so Dispose deletes
        /// only what the fixture created.
        /// </summary>
        private readonly bool rootExisted;

        public SettingsStore()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(SettingManager).Assembly));
            var locator = new ServiceLocator(container);
            // ServiceProvider is given a factory that returns this one locator, so code that asks
            // it for services gets parts from this container.
            ServiceProvider.SetProvider(() => locator);

            using (var root = OpenUserRoot())
            {
                using (var existing = root.OpenSubKey(Root))
                {
                    this.rootExisted = existing != null;
                }

                // CreateSubKey also makes any missing keys along the path. The returned key is
                // disposed at once, because only its existence is needed.
                root.CreateSubKey(Root + @"\Infinity\Settings\" + Group).Dispose();
            }
        }

        public void Dispose()
        {
            using (var root = OpenUserRoot())
            {
                // If the root existed before, only the group's key is deleted, and other settings
                // under the root stay. Otherwise the whole root tree is removed. The false
                // argument stops a missing key from throwing.
                if (this.rootExisted)
                    root.DeleteSubKeyTree(Root + @"\Infinity\Settings\" + Group, false);
                else
                    root.DeleteSubKeyTree(Root, false);
            }
        }

        private static RegistryKey OpenUserRoot()
        {
            // In a 64-bit process the 64-bit registry view is opened explicitly; otherwise the
            // default view is used.
            return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Default);
        }
    }

    public class SettingManagerTests : IClassFixture<SettingsStore>
    {
        private static readonly string Group = SettingsStore.Group;

        [Fact]
        public void WriteSettingValue_ThenGetSettingValue_RoundTripsThroughTheRegistryProvider()
        {
            // The value 42 goes out through the registry provider and must come back as the int
            // 42.
            SettingManager.Instance.WriteSettingValue(Group, "Count", 42);

            Assert.Equal(42, SettingManager.Instance.GetSettingValue(Group, "Count"));
        }

        [Fact]
        public void ConfigurationProvider_SetPropertyValues_WritesThroughTheSettingManager()
        {
            var context = new SettingsContext();
            // SettingClassName in the context names the group, and each property's name selects
            // the setting within it.
            context["SettingClassName"] = Group;
            var property = new SettingsProperty("Count") { PropertyType = typeof(int) };
            var values = new SettingsPropertyValueCollection { new SettingsPropertyValue(property) { PropertyValue = 7 } };

            new SproutConfigurationProvider().SetPropertyValues(context, values);

            Assert.Equal(7, SettingManager.Instance.GetSettingValue(Group, "Count"));
        }

        [Fact]
        public void GetSettingValue_OfAnUnstoredRuntimeSetting_GivesTheClassDefault()
        {
            // The fixture made no registry key for SurveySettings, so the 3 comes from the class's
            // initial value. The class is marked with [SettingClass].
            Assert.Equal(3, SettingManager.Instance.GetSettingValue(typeof(SurveySettings).AssemblyQualifiedName, "Retries"));
        }

        [Fact]
        public void ConfigurationProvider_GetPropertyValues_GivesDefaultsForUnstoredSettings()
        {
            // The context names no settings class, so the value must come from the property's
            // DefaultValue, read as a string.
            var property = new SettingsProperty("Theme") { PropertyType = typeof(string), DefaultValue = "Dark", SerializeAs = SettingsSerializeAs.String };

            var values = new SproutConfigurationProvider().GetPropertyValues(new SettingsContext(), new SettingsPropertyCollection { property });

            Assert.Equal("Dark", values["Theme"].PropertyValue);
        }

        [Fact]
        public void TryGetSettingValue_OfANonRuntimeSetting_IsRefused()
        {
            object value;
            // Reading Label fails because it is not a Runtime setting.
            Assert.Throws<ArgumentException>(() => SettingManager.Instance.TryGetSettingValue(Group, "Label", out value));
            // A whitespace-only group name is refused with ArgumentException as well.
            Assert.Throws<ArgumentException>(() => SettingManager.Instance.GetSettingValue(" ", "Count"));
        }
    }
}
