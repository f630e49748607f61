using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>Provides predefined <see cref="Ellipsoid"/> entities.</summary>
    public sealed partial class EllipsoidManager : ManagerConfiguration
    {
        /// <summary>The instance field.</summary>
        private static readonly Lazy<EllipsoidManager> InstanceField = new Lazy<EllipsoidManager>(() => new EllipsoidManager());

        /// <summary>The logger.</summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>The ellipsoids.</summary>
        private readonly Lazy<Dictionary<IEllipsoid, Ellipsoid>> ellipsoids;

        /// <summary>The predefined ellipsoids.</summary>
        private readonly Dictionary<string, PredefinedEllipsoid> predefinedEllipsoids;

        /// <summary>The predefined entities.</summary>
        private readonly Dictionary<string, Ellipsoid> predefinedEntities;

        /// <summary>Gets the instance.</summary>
        ///
        /// <value>The instance.</value>
        public static EllipsoidManager Instance => InstanceField.Value;

        /// <summary>Gets the last source file modified.</summary>
        ///
        /// <value>The last source file modified.</value>
        public static DateTime SourceFileLastModified => GetPredefinedFullFileName(@"Ellipsoids.xml") is string path ? File.GetLastWriteTime(path) : DateTime.FromFileTime(0);

        /// <summary>Gets a dictionary of the predefined ellipsoids.</summary>
        ///
        /// <value>The predefined ellipsoids.</value>
        public Dictionary<string, PredefinedEllipsoid> PredefinedEllipsoids => predefinedEllipsoids;

        /// <summary>Gets a dictionary of the predefined ellipsoid entities.</summary>
        ///
        /// <value>The predefined ellipsoid entities.</value>
        public Dictionary<string, Ellipsoid> PredefinedEntities => predefinedEntities;

        /// <summary>Gets the display name.</summary>
        ///
        /// <param name="neutralName">The neutral name.</param>
        /// <param name="culture">    The culture info.</param>
        ///
        /// <returns>The display name.</returns>
        public override string GetDisplayName(string neutralName, CultureInfo culture)
        {
            if (neutralName == null)
            {
                throw new ArgumentNullException(nameof(neutralName));
            }

            if (culture == null)
            {
                throw new ArgumentNullException(nameof(culture));
            }

            // Display names are cached per culture name, with case-insensitive keys. A name that
            // is not predefined is cached as itself, so repeated calls skip the lookup. The cache
            // is never cleared, so changes to the predefined set are not seen by names already
            // cached.
            return DisplayNames.GetOrAdd(culture.Name, _ => new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)).GetOrAdd(neutralName, n => this.PredefinedEllipsoids.TryGetValue(n, out var predefinedEllipsoid) ? GetDisplayName(predefinedEllipsoid, culture) : n);
        }

        /// <summary>Gets the display name.</summary>
        ///
        /// <param name="neutralName">The neutral name.</param>
        ///
        /// <returns>The display name.</returns>
        public string GetDisplayName(string neutralName)
            => ((ManagerConfiguration)this).GetDisplayName(neutralName, CultureInfo.CurrentUICulture);

        /// <summary>Gets the ellipsoids in this collection.</summary>
        ///
        /// <returns>A list of.</returns>
        public List<Ellipsoid> GetEllipsoids() => this.PredefinedEllipsoids.Values.Select(e => new Ellipsoid { Name = e.NeutralName.Name, SemiMajorAxis = e.SemiMajorAxis, Flattening = e.Flattening }).ToList();

        /// <summary>Import ellipsoid.</summary>
        ///
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
        /// <exception cref="ArgumentException">    Thrown when one or more arguments have unsupported or illegal values.</exception>
        /// <param name="targetUnit">          Unit for target.</param>
        /// <param name="ellipsoid">           [in,out] The ellipsoid. Name might change if name is already used.</param>
        /// <param name="existingEllipsoids"> The ellipsoids.</param>
        ///
        /// <returns><c>true</c>, if equivalent entity was inserted inside the catalog; <c>false</c> otherwise.</returns>
        public bool ImportEllipsoid(ICatalogOperationUnit targetUnit, ref Ellipsoid ellipsoid, IDictionary<string, Ellipsoid> existingEllipsoids)
        {
            if (targetUnit == null)
            {
                throw new ArgumentNullException(nameof(targetUnit));
            }

            if (ellipsoid == null)
            {
                throw new ArgumentNullException(nameof(ellipsoid));
            }

            if (!ellipsoid.IsValid)
            {
                throw new ArgumentException(@"The object is invalid.", nameof(ellipsoid));
            }
            if (existingEllipsoids == null)
            {
                throw new ArgumentNullException(nameof(existingEllipsoids));
            }

            // The order matters. First the catalog is checked by name, then the predefined set by
            // name, and last the predefined set by shape. An equal entity found by name is reused
            // through the ref parameter and nothing is written. A same-named entity with different
            // values forces a rename.
            if (existingEllipsoids.TryGetValue(ellipsoid.Name, out var existingEllipsoid))
            {
                if (ellipsoid.Equals(existingEllipsoid))
                {
                    ellipsoid = existingEllipsoid;
                    return false;
                }

                // Only catalog names are collected here. The renamed ellipsoid may therefore still
                // share a name with a predefined entity that is not yet in the catalog.
                var names = existingEllipsoids.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name).ToHashSet();
                ellipsoid.Name = NumberedNameBuilder.AppendNumberIfNameExits(ellipsoid.Name, names);
                targetUnit.Put(ellipsoid);
                return true;
            }

            if (this.PredefinedEntities.TryGetValue(ellipsoid.Name, out var predefinedEntity))
            {
                if (ellipsoid.Equals(predefinedEntity))
                {
                    ellipsoid = predefinedEntity;
                    return false;
                }

                // Predefined and catalog names are merged, so the new numbered name clashes with
                // neither set.
                var names = this.PredefinedEntities.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name).ToHashSet();
                names.AddRange(existingEllipsoids.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name));

                ellipsoid.Name = NumberedNameBuilder.AppendNumberIfNameExits(ellipsoid.Name, names);
                targetUnit.Put(ellipsoid);
                return true;
            }

            // Matches on shape through EllipsoidComparer when no entity shares the name. A user
            // ellipsoid with the same values as a predefined one is replaced by the catalog copy
            // if one exists, otherwise by the predefined entity. Nothing is inserted, so the
            // method returns false.
            if (this.ellipsoids.Value.TryGetValue(ellipsoid, out predefinedEntity))
            {
                if (existingEllipsoids.TryGetValue(predefinedEntity.Name, out existingEllipsoid))
                {
                    ellipsoid = existingEllipsoid;
                    return false;
                }

                ellipsoid = predefinedEntity;
                return false;
            }

            // The ellipsoid has an unknown name and an unknown shape, so it is inserted as given
            // and the caller's reference is kept.
            targetUnit.Put(ellipsoid);
            return true;
        }

        /// <summary>Query if this is predefined.</summary>
        ///
        /// <param name="neutralName">The neutral name.</param>
        ///
        /// <returns>true if predefined, false if not.</returns>
        public bool IsPredefined(string neutralName) => neutralName != null && this.PredefinedEllipsoids.ContainsKey(neutralName);

        /// <summary>Query if this is predefined.</summary>
        ///
        /// <param name="ellipsoid">The ellipsoid.</param>
        ///
        /// <returns>true if predefined, false if not.</returns>
        public bool IsPredefined(IEllipsoid ellipsoid) => this.IsPredefined(ellipsoid.Name);

        /// <summary>Registers the predefined ellipsoids.</summary>
        ///
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
        /// <param name="operationUnitProvider">The operation unit provider.</param>
        public void RegisterPredefinedEllipsoids(ICatalogOperationUnitProvider operationUnitProvider)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException(nameof(operationUnitProvider));
            }

            // The predefined entries are written inside one read-write unit, which is disposed
            // when the call returns.
            using var operationUnit = operationUnitProvider.BeginReadWrite();
            this.RegisterPredefinedEllipsoids(operationUnit);
        }

        /// <summary>Registers the predefined ellipsoids.</summary>
        ///
        /// <param name="operationUnit">The operation unit.</param>
        public void RegisterPredefinedEllipsoids(ICatalogOperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            // This reads from the singleton instance rather than from this object. Each entry is a
            // fresh Ellipsoid, so putting or updating it never alters the predefined data.
            var predefinedEllipsoids = Instance.GetEllipsoids();
            if (predefinedEllipsoids.Count == 0)
            {
                return;
            }

            // ToDictionary throws if the catalog holds two ellipsoids with the same name.
            // TryGetEllipsoid, by contrast, tolerates duplicates and only logs them.
            var settedEllipsoids = operationUnit.Get<Ellipsoid>().ToDictionary(n => n.Name);
            foreach (var predefinedEllipsoid in predefinedEllipsoids)
            {
                if (!settedEllipsoids.TryGetValue(predefinedEllipsoid.Name, out var settedEllipsoid))
                {
                    operationUnit.Put(predefinedEllipsoid);
                    continue;
                }

                // Equals decides whether an existing entry already matches. A matching entry is
                // left as it is, so no update is written.
                if (settedEllipsoid.Equals(predefinedEllipsoid))
                {
                    continue;
                }

                // The message says the predefined entity cannot be registered, but the following
                // lines overwrite the user-defined entry's values with the predefined ones. Name
                // is reassigned the same value it already had.
                Logger.Warn("Can not register the predefined ellipsoid '{0}' into the catalog. An user defined ellipsoid with the same name already exist.", settedEllipsoid.Name);
                settedEllipsoid.Name = predefinedEllipsoid.Name;
                settedEllipsoid.SemiMajorAxis = predefinedEllipsoid.SemiMajorAxis;
                settedEllipsoid.Flattening = predefinedEllipsoid.Flattening;
                operationUnit.Update(settedEllipsoid);
            }
        }

        /// <summary>Attempts to get an ellipsoid.</summary>
        ///
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
        /// <param name="operationUnitProvider">The catalog operation unit.</param>
        /// <param name="ellipsoid">           [in,out] The ellipsoid.</param>
        ///
        /// <returns>true if it succeeds, false if it fails.</returns>
        public bool TryGetEllipsoid(ICatalogOperationUnitProvider operationUnitProvider, ref Ellipsoid ellipsoid)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException(nameof(operationUnitProvider));
            }

            // A read-only unit is enough here. TryGetEllipsoid only renames or replaces the
            // caller's object and never writes to the catalog.
            using var operationUnit = operationUnitProvider.BeginRead();
            return this.TryGetEllipsoid(operationUnit, ref ellipsoid);
        }

        /// <summary>Attempts to get an ellipsoid.</summary>
        ///
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception>
        /// <exception cref="ArgumentException">    Thrown when one or more arguments have unsupported or illegal values.</exception>
        /// <param name="operationUnit">   The operation unit.</param>
        /// <param name="ellipsoid">       [in,out] The ellipsoid.</param>
        ///
        /// <returns>true if it succeeds, false if it fails.</returns>
        public bool TryGetEllipsoid(ICatalogOperationUnit operationUnit, ref Ellipsoid ellipsoid)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(nameof(operationUnit));
            }

            if (ellipsoid == null)
            {
                throw new ArgumentNullException(nameof(ellipsoid));
            }

            if (!ellipsoid.IsValid)
            {
                throw new ArgumentException(@"The object is invalid.", nameof(ellipsoid));
            }

            var persistedEllipsoids = new Dictionary<string, Ellipsoid>();
            foreach (var item in operationUnit.Get<Ellipsoid>())
            {
                // On a duplicate name the first item read is kept and later ones are only logged,
                // so lookups stay deterministic for a given read order.
                if (!persistedEllipsoids.TryAdd(item.Name, item))
                {
                    Logger.Warn(string.Format(CultureInfo.InvariantCulture, "The catalog contains more than one ellipsoid named '{0}'.", item.Name));
                }
            }

            // Returns true only when the result refers to an entity that is already persisted or
            // predefined. On false, the ellipsoid may have been renamed so the caller can insert
            // it without a clash.
            if (persistedEllipsoids.TryGetValue(ellipsoid.Name, out var persistedEllipsoid))
            {
                if (ellipsoid.Equals(persistedEllipsoid))
                {
                    ellipsoid = persistedEllipsoid;
                    return true;
                }

                // Only persisted names are considered here, in the same way as the first branch of
                // ImportEllipsoid.
                var names = persistedEllipsoids.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name).ToHashSet();
                ellipsoid.Name = NumberedNameBuilder.AppendNumberIfNameExits(ellipsoid.Name, names);
                return false;
            }

            // A user ellipsoid equal to a predefined one that is not yet in the catalog returns
            // false and the reference is left unchanged. This differs from the shape match below,
            // which returns true.
            if (this.PredefinedEntities.TryGetValue(ellipsoid.Name, out var predefinedEntity))
            {
                if (ellipsoid.Equals(predefinedEntity))
                {
                    return false;
                }

                var names = this.PredefinedEntities.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name).ToHashSet();
                names.AddRange(persistedEllipsoids.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name));
                ellipsoid.Name = NumberedNameBuilder.AppendNumberIfNameExits(ellipsoid.Name, names);
                return false;
            }

            // Matches on shape via EllipsoidComparer. The catalog copy is preferred over the
            // predefined entity so that callers hold the persisted instance.
            if (this.ellipsoids.Value.TryGetValue(ellipsoid, out predefinedEntity))
            {
                if (persistedEllipsoids.TryGetValue(predefinedEntity.Name, out persistedEllipsoid))
                {
                    ellipsoid = persistedEllipsoid;
                    return true;
                }

                ellipsoid = predefinedEntity;
                return true;
            }

            return false;
        }

        /// <summary>Gets a dictionary of the predefined ellipsoids.</summary>
        ///
        /// <returns>A dictionary of predefined ellipsoids.</returns>
        private Dictionary<IEllipsoid, Ellipsoid> CreateEllipsoidDictionary() => this.PredefinedEntities.Values.ToDictionary<Ellipsoid, IEllipsoid>(x => x, EllipsoidComparer.Instance);

        /// <summary>Gets the display name.</summary>
        ///
        /// <param name="predefinedEllipsoid">The predefined ellipsoid.</param>
        /// <param name="culture">            The culture.</param>
        ///
        /// <returns>The display name.</returns>
        private static string GetDisplayName(object predefinedEllipsoid, object culture)
        {
            var ellipsoid = (PredefinedEllipsoid)predefinedEllipsoid;
            var c = (CultureInfo)culture;
            // Walks from the requested culture up through its parents, for example "de-CH" then
            // "de", and stops before the invariant culture. The first name whose culture matches,
            // ignoring case, wins. If no culture in the chain matches, the neutral name is
            // returned.
            while (!c.Equals(CultureInfo.InvariantCulture))
            {
                var name = ellipsoid.AllNames.FirstOrDefault(nc => string.Equals(nc.Culture, c.Name, StringComparison.InvariantCultureIgnoreCase));
                if (name != null)
                {
                    return name.Name;
                }

                c = c.Parent;
            }

            return ellipsoid.NeutralName.Name;
        }

        /// <summary>Reads and validate.</summary>
        ///
        /// <exception cref="InvalidOperationException">Thrown when requested operation is invalid.</exception>
        /// <param name="inputFileName">Name of the input file.</param>
        ///
        /// <returns>A Alrinor.Sprout.Dom.CoordinateSystems.CoordinateSystemXml.</returns>
        private static CoordinateSystemXml ReadAndValidate(object inputFileName)
        {
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            XmlSchema sproutXmlSchema = null;
            // The schema is an embedded resource named after the namespace of CoordinateSystemXml.
            // A missing resource gives a null stream, and that leads to the exception below.
            using (Stream schemaStream = typeof(CoordinateSystemXml).Assembly.GetManifestResourceStream(typeof(CoordinateSystemXml).Namespace + ".CoordinateSystemXml.xsd"))
            {
                if (schemaStream != null)
                {
                    // Schema compile events are ignored. Only events raised while validating the
                    // document are recorded.
                    sproutXmlSchema = XmlSchema.Read(schemaStream, (dummy, eventArgs) => { });
                }
            }

            if (sproutXmlSchema == null)
            {
                throw new InvalidOperationException("The coordinate system schema could not be loaded.");
            }

            schemaSet.Add(sproutXmlSchema);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas = schemaSet;
            settings.ValidationType = ValidationType.Schema;
            // Identity constraints such as key and unique are enforced during validation. Warnings
            // are reported to the handler, but only errors are kept.
            settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints;

            var firstValidationException = (Exception)null;
            // The handler keeps only the first error. Once a handler is attached, errors no longer
            // throw while reading, so deserialization runs to the end and the error is rethrown
            // afterwards.
            settings.ValidationEventHandler += (s, a) =>
            {
                if (a.Severity == XmlSeverityType.Error && firstValidationException == null)
                {
                    firstValidationException = a.Exception;
                }
            };

            CoordinateSystemXml coordinateSystemXml;
            using (var fs = File.OpenRead((string)inputFileName))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CoordinateSystemXml));
                using (var reader = XmlReader.Create(fs, settings))
                {
                    coordinateSystemXml = (CoordinateSystemXml)serializer.Deserialize(reader);
                }
            }

            // Rethrowing here discards the deserialized object. Invalid files therefore never
            // produce a partial result.
            if (firstValidationException != null)
            {
                throw firstValidationException;
            }
            return coordinateSystemXml;
        }
    }
}
