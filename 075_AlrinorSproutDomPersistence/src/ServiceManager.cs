/*
 * Loads a catalogue of predefined services from an XML file, checks it against a schema embedded
 * in the assembly, and exposes it through one lazily created shared instance. Entries are keyed by
 * their neutral name. The catalogue drives two things. Display names are resolved per culture and
 * cached. Supported services are merged into a caller's service settings list, which adds missing
 * entries, copies URL and identification fields, and sets or clears stored credentials. Every
 * update method reports whether anything actually changed, so the caller can decide whether to
 * persist.
 */
namespace Alrinor.Sprout.Dom.Persistence
{
    using global::System;
    using global::System.Collections.Concurrent;
    using global::System.Collections.Generic;
    using global::System.Configuration;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Reflection;
    using global::System.Xml;
    using global::System.Xml.Schema;
    using global::System.Xml.Serialization;
    using Extensions;
    using Alrinor.Sprout.Utility;
    using NLog;
    using Settings;

    public sealed class ServiceManager : ManagerConfiguration
    {
        /// <summary>
        /// The lazy holder delays reading the catalogue file until the first access to Instance,
        /// and its default mode builds the manager only once even when several threads race.
        /// </summary>
        private static readonly Lazy<ServiceManager> InstanceField;

        private static readonly Logger Logger;

        /// <summary>
        /// Keyed by neutral name with the default ordinal comparer, so lookups here are
        /// case-sensitive. After construction this dictionary is never null.
        /// </summary>
        private readonly Dictionary<string, Settings.Service> predefinedServices;

        static ServiceManager()
        {
            InstanceField = new Lazy<ServiceManager>(() => new ServiceManager());

            Logger = LogManager.GetCurrentClassLogger();
        }

        private ServiceManager() : base()
        {
            // If no predefined file path is resolved, the manager works with an empty catalogue
            // instead of failing.
            var inputFileName = GetPredefinedFullFileName(Properties.ConfigurationStrings.XmlInputFile_Services);
            if (inputFileName is null)
            {
                this.predefinedServices = new Dictionary<string, Service>();
                return;
            }

            try
            {
                var predefinedServices = ReadAndValidate(inputFileName);

                // ToDictionary throws on two services sharing a neutral name. The catch below then
                // logs the error and leaves the catalogue empty, as it does for schema or read
                // errors.
                this.predefinedServices = predefinedServices?.Service?.Any() == true 
                    ? predefinedServices.Service.ToList().ToDictionary(r => r.NeutralName.Value) 
                    : new Dictionary<string, Service>();
            }
            catch (Exception e)
            {
                Logger.Error(e, Properties.ConfigurationStrings.XmlInputFile_Error, inputFileName);

                this.predefinedServices = new Dictionary<string, Service>();
            }
        }

        public static ServiceManager Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        public Dictionary<string, Settings.Service> PredefinedServices
        {
            get
            {
                return this.predefinedServices;
            }
        }

        public override string GetDisplayName(string neutralName, CultureInfo culture)
        {
            if (neutralName is null)
            {
                throw new ArgumentNullException(nameof(neutralName));
            }

            if (culture is null)
            {
                throw new ArgumentNullException(nameof(culture));
            }

            // Results are cached per culture name, and the inner cache ignores case, so "Abc" and
            // "ABC" share whichever result was computed first. A name that is not in the catalogue
            // is cached as itself.
            return DisplayNames.GetOrAdd(culture.Name, c => new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)).GetOrAdd(neutralName, n => this.predefinedServices.TryGetValue(n, out var s) ? GetDisplayName(s, culture) : n);
        }

        public string GetDisplayName(string neutralName)
        {
            return this.GetDisplayName(neutralName, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Returns false without touching anything when there are no settings or the catalogue is
        /// empty.
        /// </summary>
        public bool GetOrUpdateGeospatialServicesSettings(ServiceSettings serviceSettings, bool hasMaintenance)
        {
            if (serviceSettings is null)
            {
                return false;
            }

            if (this.PredefinedServices.Count == 0)
            {
                return false;
            }

            // When the settings already hold a list, new entries are added to that same list in
            // place. Only a null list is replaced by a fresh one.
            var geospatialServiceSettingsList = serviceSettings.GeospatialServices ?? new List<IGeospatialServiceSettings>();
            var hasChanged = false;

            foreach (var kvp in this.PredefinedServices)
            {
                // Only catalogue entries whose service type equals one of the three supported type
                // strings are merged. All other entries are skipped.
                if (!string.Equals(kvp.Value.ServiceType, Properties.ConfigurationStrings.SupportedServiceType1)
                    && !string.Equals(kvp.Value.ServiceType, Properties.ConfigurationStrings.SupportedServiceType2)
                    && !string.Equals(kvp.Value.ServiceType, Properties.ConfigurationStrings.SupportedServiceType3))
                {
                    continue;
                }

                // Existing settings are matched to the catalogue entry by name, ignoring case.
                // When there is no match, a new entry is created with the catalogue name and type.
                var geospatialServiceSettings = geospatialServiceSettingsList.FirstOrDefault(s => string.Equals(s.Name, kvp.Value.NeutralName.Value, StringComparison.InvariantCultureIgnoreCase));
                if (geospatialServiceSettings is null)
                {
                    geospatialServiceSettings = new GeospatialServiceSettings();
                    geospatialServiceSettings.Name = kvp.Value.NeutralName.Value;
                    geospatialServiceSettings.ServiceKind = kvp.Value.ServiceType;
                    geospatialServiceSettingsList.Add(geospatialServiceSettings);
                }

                // Both updates run for every supported entry, and |= keeps a change flag from any
                // earlier entry.
                hasChanged |= UpdateGeospatialServiceSettings(kvp.Value, geospatialServiceSettings);
                hasChanged |= UpdateGeospatialServiceCredentials(geospatialServiceSettings, hasMaintenance);
            }

            // Assigning back also covers the case where the settings started with a null list, so
            // the new list is attached even when no field changed.
            if (hasChanged || serviceSettings.GeospatialServices is null)
            {
                serviceSettings.GeospatialServices = geospatialServiceSettingsList;
            }

            return hasChanged;
        }

        public bool IsPredefinedService(string neutralName)
        {
            if (neutralName is null)
            {
                return false;
            }

            // Uses the catalogue's ordinal comparer, so the name must match the neutral name
            // exactly, including case.
            return this.PredefinedServices.ContainsKey(neutralName);
        }

        public bool IsPredefinedService(IGeospatialServiceSettings geospatialServiceSettings)
        {
            return this.IsPredefinedService(geospatialServiceSettings.Name);
        }

        private static string GetDisplayName(Service service, CultureInfo culture)
        {
            // Walks up the culture chain until it reaches the invariant culture. For example,
            // "de-CH" tries "de-CH", then "de", and then falls back to the neutral name.
            while (!culture.Equals(CultureInfo.InvariantCulture))
            {
                var name = service.Name.FirstOrDefault(nc => string.Equals(nc.culture, culture.Name, StringComparison.InvariantCultureIgnoreCase));
                if (!(name is null))
                {
                    return name.Value;
                }

                culture = culture.Parent;
            }

            return service.NeutralName.Value;
        }

        private static ServicesXml ReadAndValidate(string inputFileName)
        {
            XmlReaderSettings settings;
            {
                XmlSchemaSet schemas;
                {
                    XmlSchema schema;
                    {
                        // The schema is read from a manifest resource of this assembly, not from
                        // disk. A missing resource stops loading with an
                        // InvalidOperationException.
                        using (var stream = Assembly.GetAssembly(typeof(ServiceManager)).GetManifestResourceStream(Properties.ConfigurationStrings.XmlSchema_Services))
                        {
                            if (stream is null)
                            {
                                throw new InvalidOperationException(Properties.ConfigurationStrings.XmlSchema_Error);
                            }

                            schema = XmlSchema.Read(stream, (s, a) => { });
                        }
                    }

                    schemas = new XmlSchemaSet();
                    schemas.Add(schema);
                }

                settings = new XmlReaderSettings();
                settings.Schemas = schemas;
                settings.ValidationType = ValidationType.Schema;
                // Identity constraints are checked, so key and unique rules in the schema apply.
                // Warnings are reported to the handler below, but it ignores them.
                settings.ValidationFlags = XmlSchemaValidationFlags.ProcessIdentityConstraints | XmlSchemaValidationFlags.ReportValidationWarnings;
            }

            Exception firstValidationException = null;

            // Validation does not stop at the first error. Only the first error-level exception is
            // kept, and the rest of the document is still read.
            settings.ValidationEventHandler += (s, a) =>
            {
                if (a.Severity == XmlSeverityType.Error && firstValidationException == null)
                {
                    firstValidationException = a.Exception;
                }
            };

            ServicesXml xml;
            var serializer = new XmlSerializer(typeof(ServicesXml));
            using (var stream = File.OpenRead(inputFileName))
            using (var reader = XmlReader.Create(stream, settings))
            {
                // Deserialization finishes first, and a recorded validation error is thrown only
                // afterwards, so a file that parses but breaks the schema is still rejected.
                xml = serializer.Deserialize(reader) as ServicesXml;
            }

            if (firstValidationException == null)
            {
                return xml;
            }

            throw firstValidationException;
        }

        private static bool UpdateGeospatialServiceSettings(Settings.Service predefinedService, IGeospatialServiceSettings geospatialService)
        {
            var hasChanged = false;

            // The catalogue URL is unescaped before comparing. For example, "a%20b" is stored as
            // "a b", so an already unescaped stored URL does not count as a change.
            var url = Uri.UnescapeDataString(predefinedService.Url.href);
            if (!string.Equals(geospatialService.Url, url))
            {
                geospatialService.Url = url;
                hasChanged = true;
            }

            if (!(predefinedService.ServiceIdentification is null))
            {
                if (!string.Equals(geospatialService.TermsAndConditions, predefinedService.ServiceIdentification.TermsAndConditions))
                {
                    geospatialService.TermsAndConditions = predefinedService.ServiceIdentification.TermsAndConditions;
                    hasChanged = true;
                }
            }

            if (!(predefinedService.ServiceIdentification is null))
            {
                if (!string.Equals(geospatialService.Title, predefinedService.ServiceIdentification.Title))
                {
                    geospatialService.Title = predefinedService.ServiceIdentification.Title;
                    hasChanged = true;
                }
            }

            if (!(predefinedService.ServiceIdentification is null))
            {
                if (!string.Equals(geospatialService.Copyright, predefinedService.ServiceIdentification.Copyright))
                {
                    geospatialService.Copyright = predefinedService.ServiceIdentification.Copyright;
                    hasChanged = true;
                }
            }

            // The provider site is copied only when the catalogue entry names one. A missing
            // provider or site leaves the stored value untouched.
            var providerSite = predefinedService.ServiceProvider?.ProviderSite;
            if (!(providerSite is null))
            {
                if (!string.Equals(geospatialService.ProviderSite, providerSite.href))
                {
                    geospatialService.ProviderSite = providerSite.href;
                    hasChanged = true;
                }
            }

            return hasChanged;
        }

        private static bool UpdateGeospatialServiceCredentials(IGeospatialServiceSettings geospatialService, bool hasMaintenance)
        {
            // Two name predicates are checked in list order. The first matches names by prefix and
            // the second by whole name, both ignoring case. Each comes with a username and
            // encrypted password from the configuration strings.
            var predefinedServices = new List<(Predicate<IGeospatialServiceSettings> Predicate, string Username, string EncryptedPassword)>();
            predefinedServices.Add((db => db.Name.StartsWith("Vexcel", StringComparison.InvariantCultureIgnoreCase), Properties.ConfigurationStrings.GeometrySourceVexcelUsername, Properties.ConfigurationStrings.GeometrySourceVexcelEncryptedPassword));
            predefinedServices.Add((db => db.Name.Equals("ESRI", StringComparison.InvariantCultureIgnoreCase), Properties.ConfigurationStrings.GeometrySourceESRIUsername, Properties.ConfigurationStrings.GeometrySourceESRIEncryptedPassword));

            var hasChanged = false;

            // When no predicate matches, FirstOrDefault returns a default tuple whose three fields
            // are all null. The check below then skips the credential update entirely.
            var credential = predefinedServices.FirstOrDefault(c => c.Predicate(geospatialService));
            if (credential.Predicate != null || credential.Username != null || credential.EncryptedPassword != null)
            {
                // Matched services always get credential remembering switched on, whatever the
                // maintenance flag is.
                if (!geospatialService.RememberCredentials)
                {
                    geospatialService.RememberCredentials = true;
                    hasChanged = true;
                }

                // With maintenance the configured credentials are written. Without it, both fields
                // are set to null, which removes credentials stored earlier.
                if (hasMaintenance)
                {
                    hasChanged |= UpdateGeospatialServiceCredentials(geospatialService, credential.Username, credential.EncryptedPassword);
                }
                else
                {
                    hasChanged |= UpdateGeospatialServiceCredentials(geospatialService, null, null);
                }
            }

            return hasChanged;
        }

        private static bool UpdateGeospatialServiceCredentials(IGeospatialServiceSettings geospatialServiceSettings, string username, string encryptedPassword)
        {
            var hasChanged = false;

            // Ordinal comparison, where null equals only null. So clearing already empty fields
            // reports no change.
            if (!string.Equals(geospatialServiceSettings.Username, username))
            {
                geospatialServiceSettings.Username = username;
                hasChanged = true;
            }

            if (!string.Equals(geospatialServiceSettings.EncryptedPassword, encryptedPassword))
            {
                geospatialServiceSettings.EncryptedPassword = encryptedPassword;
                hasChanged = true;
            }

            return hasChanged;
        }
    }
}
