using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Dom.Persistence
{
    /// <summary>
    /// Represents a CscsModelManager class.
    /// </summary>
    public sealed partial class CscsModelManager : ManagerConfiguration
    {
        #region Fields

        /// <summary>
        /// Lazy gives one shared instance, created thread-safely on first access.
        /// </summary>
        private static readonly Lazy<CscsModelManager> InstanceField = new Lazy<CscsModelManager>(() => new CscsModelManager());

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly Lazy<Dictionary<string, CscsFieldFileInfo>> hashedCscsFieldFilesInfo;
        private readonly Lazy<Dictionary<string, PredefinedCscsModel>> hashedPredefinedCscsModels;
        private readonly Dictionary<string, PredefinedCscsModel> predefinedModels;
        #endregion

        #region Public Static Properties
        /// <summary>
        /// Gets the current instance of the <see cref="CscsModelManager"/> class.
        /// </summary>
        /// <value>
        /// The instance of the <see cref="CscsModelManager"/> class.
        /// </value>
        public static CscsModelManager Instance => InstanceField.Value;

        /// <summary>
        /// Gets the last modified source file.
        /// </summary>
        /// <value>An instance of the <see cref="DateTime"/> struct related to the last modification time for the current source file.</value>
        public static DateTime SourceFileLastModified => GetPredefinedFullFileName(Configuration.CscsModelListFile) is string path ? File.GetLastWriteTime(path) : DateTime.FromFileTime(0);
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the predefined CSCS models.
        /// </summary>
        /// <value>
        /// The selected <see cref="CscsModel"/>s.
        /// </value>
        public Dictionary<string, PredefinedCscsModel> PredefinedCscsModels => this.predefinedModels;

        #endregion

        /// <summary>
        /// Gets the full name of the existing CSCS model file.
        /// The path to the model depends on the targeted client (BASE or simple) and the storage location for the model (read only or user specific).
        /// If the model is available more than once then the user specific path has precedence.
        /// </summary>
        /// <param name="fileName">The name of the CSCS model.</param>
        /// <returns>The full name for the CSCS model or <code>null</code> when the model not exists.</returns>
        public static string GetExistingCscsModelFullFileName(string fileName)
        {
            // Null or empty input is returned unchanged, so null stays null and empty stays empty.
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            // A name that already points to an existing file, absolute or relative to the working
            // directory, is returned without searching the model directories.
            if (File.Exists(fileName))
            {
                return fileName;
            }

            // Order gives precedence: user data, then shared data, then the code base.
            var pathes = new[]
            {
                Path.Combine(UserDataPath, CscsModelDirectory, fileName),
                Path.Combine(SharedDataPath, CscsModelDirectory, fileName),
                Path.Combine(CodeBase, fileName)
            };

            return pathes.FirstOrDefault(_ => File.Exists(_));
        }

        /// <summary>
        /// Gets the full name of the CSCS model file.
        /// The path to the model depends on the targeted client (BASE or simple) and the storage location for the model (read only or user specific).
        /// If the model is available more than once then the user specific path has precedence.
        /// </summary>
        /// <param name="operationUnitProvider">The provider of the operation unit that allows a lookup for the CSCS models in the catalog.</param>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>The full name for the CSCS model or <code>null</code> when the model not exists.</returns>
        public static string GetFullCscsModelFileName(ICatalogOperationUnitProvider operationUnitProvider, ICscsModel cscsModel)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException(Literal(1));
            }

            // The read unit is disposed after the lookup. Any extraction into a file happens
            // within this read unit.
            using (ICatalogOperationUnit operationUnit = operationUnitProvider.BeginRead())
            {
                return GetFullCscsModelFileName(operationUnit, cscsModel);
            }
        }

        /// <summary>
        /// Gets the full name of the CSCS model file.
        /// The path to the model depends on the targeted client (BASE or simple) and the storage location for the model (read only or user specific).
        /// If the model is available more than once then the user specific path has precedence.
        /// </summary>
        /// <param name="operationUnit">The operation unit that allows a lookup for the CSCS models in the catalog.</param>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>The full name for the CSCS model or <code>null</code> when the model not exists.</returns>
        public static string GetFullCscsModelFileName(ICatalogOperationUnit operationUnit, ICscsModel cscsModel)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(Literal(3));
            }

            string fullCscsModelFileName = GetFullCscsModelFileName(cscsModel);
            // The disk lookup comes first; extracting from the catalog writes a file and is only
            // the fallback.
            return !string.IsNullOrEmpty(fullCscsModelFileName) ? fullCscsModelFileName : ExtractCscsModel(operationUnit, cscsModel);
        }

        /// <summary>
        /// Gets the full name of the CSCS model file.
        /// The path to the model depends on the targeted client (BASE or simple) and the storage location for the model (read only or user specific).
        /// If the model is available more than once then the user specific path has precedence.
        /// </summary>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>The full name for the CSCS model or <code>null</code> when the model not exists.</returns>
        public static string GetFullCscsModelFileName(ICscsModel cscsModel)
        {
            if (cscsModel == null)
            {
                throw new ArgumentNullException(Literal(0));
            }

            if (string.IsNullOrEmpty(cscsModel.FileName))
            {
                throw new ArgumentException(Literal(2));
            }

            var pathes = new[]
            {
                Path.Combine(UserDataPath, ManagerConfiguration.CscsModelDirectory, cscsModel.FileName),
                Path.Combine(ManagerConfiguration.SharedDataPath, ManagerConfiguration.CscsModelDirectory, cscsModel.FileName),
                Path.Combine(ManagerConfiguration.CodeBase, cscsModel.FileName)
            };

            // When the model is stored in the catalog with a known hash, only a file with
            // identical content counts as found. A file with the same name but different content
            // is passed over, and null is returned so the caller can extract the stored copy
            // instead.
            if (!string.IsNullOrEmpty(cscsModel.BlobKey) && !string.IsNullOrEmpty(cscsModel.Hash))
            {
                foreach (var path in pathes)
                {
                    if (FileEquals(path, cscsModel.Hash, out _))
                    {
                        return path;
                    }
                }

                return null;
            }

            // Without a blob key or hash, the first existing path in user, shared, code-base order
            // is accepted with no content check.
            foreach (var path in pathes)
            {
                if (File.Exists(path))
                {
                    return path;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all predefined CSCS models.
        /// </summary>
        /// <returns>The model list.</returns>
        public IList<CscsModel> GetCscsModels()
        {
            return PredefinedCscsModels.Values.Select(model =>
                {
                    var result = new CscsModel();
                    result.Name = model.NeutralName.Name;
                    result.ModelKind = model.ModelKind;
                    result.FileName = model.FileName;
                    result.Hash = model.Hash;
                    return result;
                })
                .ToList();
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <param name="neutralName">The model neutral name.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The display name.</returns>
        public override string GetDisplayName(string neutralName, CultureInfo culture)
        {
            if (neutralName == null)
            {
                throw new ArgumentNullException(Literal(4));
            }

            if (culture == null)
            {
                throw new ArgumentNullException(Literal(5));
            }

            // Display names are cached per culture name, and neutral-name lookup inside a culture
            // ignores case. A name that is not predefined caches and returns itself.
            var cultures = this.DisplayNames.GetOrAdd(
                culture.Name,
                n => new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase));
            return cultures.GetOrAdd(
                neutralName,
                n =>
                    {
                        return this.PredefinedCscsModels.TryGetValue(n, out var predefinedCscsModel)
                                ? GetDisplayName(predefinedCscsModel, culture)
                                : n;
                    });
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <param name="neutralName">The model neutral name.</param>
        /// <returns>The display name.</returns>
        public string GetDisplayName(string neutralName)
        {
            return this.GetDisplayName(neutralName, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Imports a CSCS model.
        /// The model will be loaded from the model file and if a model with the same hash value already exists in the given catalog then the existing model is used.
        /// Otherwise the model will be stored in the catalog.
        /// </summary>
        /// <param name="operationUnitProvider">The provider of the operation unit that allows a lookup for the CSCS models in the catalog.</param>
        /// <param name="modelFileName">The name of the model file to import the CSCS model from.</param>
        /// <param name="cscsModel">The cscs model as ref parameter.</param>
        /// <returns><code>true</code> when an existing model of the catalog is used otherwise <code>false</code>.</returns>
        public bool ImportCscsModel(ICatalogOperationUnitProvider operationUnitProvider, string modelFileName, ref CscsModel cscsModel)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException(Literal(1));
            }

            // Import writes into the catalog, so it needs a read-write unit.
            using (ICatalogOperationUnit operationUnit = operationUnitProvider.BeginReadWrite())
            {
                return ImportCscsModel(operationUnit, modelFileName, ref cscsModel);
            }
        }

        /// <summary>
        /// Imports a CSCS model from the source operation unit to the target operation unit.
        /// The model will be loaded from the source operation unit and if a model with the same hash value already exists in the target operation unit then the existing model is used.
        /// Otherwise the model will be stored in the target operation unit.
        /// </summary>
        /// <param name="sourceUnit">The source operation unit to import the model from.</param>
        /// <param name="targetUnit">The target operation unit to import the model to.</param>
        /// <param name="cscsModel">The cscs model as out parameter.</param>
        /// <param name="existingCscsModels">The existing CSCS models.</param>
        /// <returns><code>true</code> when a new model was imported othwerwise <code>false</code>.</returns>
        public bool ImportCscsModel(ICatalogOperationUnit sourceUnit, ICatalogOperationUnit targetUnit, ref CscsModel cscsModel, IDictionary<string, CscsModel> existingCscsModels)
        {
            #region Checks
            if (sourceUnit == null)
            {
                throw new ArgumentNullException(Literal(6));
            }

            if (cscsModel == null)
            {
                throw new ArgumentNullException(Literal(0));
            }

            if (!cscsModel.IsValid)
            {
                throw new ArgumentException(Literal(7), Literal(0));
            }
            #endregion

            // existingCscsModels must be keyed by content hash, and the caller owns it. A hit
            // replaces the ref argument with the catalog instance, and nothing is copied.
            if (existingCscsModels.TryGetValue(cscsModel.Hash, out var existingModel))
            {
                cscsModel = existingModel;
                return false;
            }

            // A model that is not predefined is copied with its datum coordinate system and gets a
            // name unique within the target catalog.
            if (!this.hashedPredefinedCscsModels.Value.TryGetValue(cscsModel.Hash, out var predefinedCscsModel))
            {
                // find a unique name for the CSCS model
                var skipExistingName = new HashSet<string>(existingCscsModels.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name));
                // The set is built from the names of existing models so that an imported model
                // never takes a name that is already in use.
                cscsModel.Name = NumberedNameBuilder.AppendNumberIfNameExits(cscsModel.Name, skipExistingName);

                // Copy the CSCS model and it's datum coordinate system from the fieldfile catalog to the current catalog.
                cscsModel.CopyCscsModel(sourceUnit, targetUnit, true);

                // Store the CSCS model in the directory SharedData if the model has not previously been extracted from the catalog.
                ExtractCscsModel(sourceUnit, cscsModel);
            }
            else
            {
                // Use the predefined CSCS model to prevent the rounding errors that can occur when the parameter of the datum coordinate system are persisted and parsed back.
                cscsModel.Name = predefinedCscsModel.NeutralName.Name;
                cscsModel.ModelKind = predefinedCscsModel.ModelKind;
                cscsModel.FileName = predefinedCscsModel.FileName;
            }

            // Put runs in both branches, so even a predefined match is stored as a new entry in
            // the target unit.
            targetUnit.Put(cscsModel, true);

            return true;
        }

        /// <summary>
        /// Imports a CSCS model.
        /// The model will be loaded from the model file and if a model with the same hash value already exists in the given catalog then the existing model is used.
        /// Otherwise the model will be stored in the catalog.
        /// </summary>
        /// <param name="sourceUnit">The source operation unit to import the model from.</param>
        /// <param name="modelFileName">The name of the model file to import the CSCS model from.</param>
        /// <param name="cscsModel">The cscs model as ref parameter.</param>
        /// <returns><code>true</code> when an existing model of the catalog is used otherwise <code>false</code>.</returns>
        public bool ImportCscsModel(ICatalogOperationUnit sourceUnit, string modelFileName, ref CscsModel cscsModel)
        {
            if (sourceUnit == null)
            {
                throw new ArgumentNullException(Literal(6));
            }

            if (modelFileName == null)
            {
                throw new ArgumentNullException(Literal(8));
            }

            if (!File.Exists(modelFileName))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Literal(9), modelFileName), Literal(8));
            }

            if (cscsModel == null)
            {
                throw new ArgumentNullException(Literal(0));
            }

            if (!cscsModel.IsValid)
            {
                throw new ArgumentException(Literal(7), Literal(0));
            }

            // The hash is the Base64 SHA-1 of the file bytes. All hash dictionaries and FileEquals
            // compare this exact string, so every side has to use the same encoding.
            using (var file = File.OpenRead(modelFileName))
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                cscsModel.Hash = Convert.ToBase64String(sha1.ComputeHash(file));
            }

            // get the existing CSCS models of the current catalog to check whether a CSCS model is already used
            var existingCscsModels = new Dictionary<string, CscsModel>();
            foreach (var cscsModelInCatalog in sourceUnit.Get<CscsModel>())
            {
                // Catalog models without a hash cannot be matched by content, so they are skipped
                // and only logged.
                if (string.IsNullOrEmpty(cscsModelInCatalog.Hash))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Literal(12), cscsModelInCatalog.Name, cscsModelInCatalog.FileName);
                    continue;
                }

                // When two catalog models share a hash, the first one wins and later duplicates
                // are logged but ignored.
                if (!existingCscsModels.TryAdd(cscsModelInCatalog.Hash, cscsModelInCatalog))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Literal(13), cscsModelInCatalog.Name);
                }
            }

            // use the CSCS model of the current catalog or create a new one
            if (existingCscsModels.TryGetValue(cscsModel.Hash, out var existingModel))
            {
                cscsModel = existingModel;
                // Here true means an existing catalog model was reused. The other overload returns
                // false in the same case, so the two overloads use opposite return meanings.
                return true;
            }

            // A predefined match takes the canonical name, kind and file name and is not stored as
            // a blob.
            if (this.hashedPredefinedCscsModels.Value.TryGetValue(cscsModel.Hash, out var predefinedCscsModel))
            {
                cscsModel.Name = predefinedCscsModel.NeutralName.Name;
                cscsModel.ModelKind = predefinedCscsModel.ModelKind;
                cscsModel.FileName = predefinedCscsModel.FileName;
            }
            else
            {
                // The file is copied into SharedData under a name that is free or whose content
                // already matches. FileName keeps only the leaf name, because lookups combine it
                // with the model directories.
                var localFileName = GetLocalCscsModelFileName(modelFileName, cscsModel.Hash, out var fileExists);
                cscsModel.FileName = Path.GetFileName(localFileName);
                if (!fileExists)
                {
                    var directory = Path.GetDirectoryName(localFileName);
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }

                    File.Copy(modelFileName, localFileName);
                }

                // find a unique name for the CSCS model
                var skipExistingName = new HashSet<string>(existingCscsModels.Values.Where(e => !string.IsNullOrEmpty(e?.Name)).Select(e => e.Name));
                cscsModel.Name = NumberedNameBuilder.AppendNumberIfNameExits(cscsModel.Name, skipExistingName);

                // The bytes are read again from the source file, not from the local copy.
                cscsModel.StoreCscsModel(sourceUnit, File.ReadAllBytes(modelFileName));
            }

            sourceUnit.Put(cscsModel, true);
            return false;
        }

        /// <summary>
        /// Checks whether a cscs model is one of the pre defined models.
        /// </summary>
        /// <param name="neutralName">The model neutral name.</param>
        /// <returns><code>true</code> when <paramref name="neutralName"/> is one of the pre defined models otherwise <code>false</code>.</returns>
        public bool IsPredefinedCscsModel(string neutralName)
        {
            // A null name returns false instead of throwing.
            return (neutralName != null) && this.PredefinedCscsModels.ContainsKey(neutralName);
        }

        /// <summary>
        /// Checks whether a cscs model is one of the pre defined models.
        /// </summary>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns><code>true</code> when <paramref name="cscsModel"/> is one of the pre defined models otherwise <code>false</code>.</returns>
        public bool IsPredefinedCscsModel(ICscsModel cscsModel)
        {
            // The check is by name only; content and hash are not compared.
            return this.IsPredefinedCscsModel(cscsModel.Name);
        }

        /// <summary>
        /// Registers the predefined CSCS models.
        /// </summary>
        /// <param name="operationUnitProvider">The provider for the operation unit that allows a lookup for the CSCS models in the catalog.</param>
        public void RegisterPredefinedCscsModels(ICatalogOperationUnitProvider operationUnitProvider)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException(Literal(1));
            }

            using (ICatalogOperationUnit operationUnit = operationUnitProvider.BeginReadWrite())
            {
                this.RegisterPredefinedCscsModels(operationUnit);
            }
        }

        /// <summary>
        /// Registers the predefined CSCS models.
        /// </summary>
        /// <param name="operationUnit">The catalog operation unit that allows a lookup for the CSCS models in the catalog.</param>
        public void RegisterPredefinedCscsModels(ICatalogOperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException(Literal(3));
            }

            var predefinedCscsModels = this.GetCscsModels();
            // With no predefined models the catalog is not read at all.
            if (predefinedCscsModels.Count == 0)
            {
                return;
            }

            var cscsModelsByName = new Dictionary<string, IList<CscsModel>>();
            foreach (var cscsModelInCatalog in operationUnit.Get<CscsModel>())
            {
                // This Add is the extension overload that creates the list on first use. It groups
                // catalog models by name, because several can share one name.
                cscsModelsByName.Add(cscsModelInCatalog.Name, n => new List<CscsModel>(), cscsModelInCatalog);
            }

            foreach (var predefined in predefinedCscsModels)
            {
                if (cscsModelsByName.TryGetValue(predefined.Name, out var existing))
                {
                    // Models that share a predefined name but differ from it are overwritten with
                    // the predefined values, so the name always refers to the built-in model.
                    foreach (var model in existing.Where(e => !e.Equals(predefined)))
                    {
                        Logger.Warn(CultureInfo.InvariantCulture, Literal(20), model.Name);
                        model.Name = predefined.Name;
                        model.ModelKind = predefined.ModelKind;
                        model.FileName = predefined.FileName;
                        model.Hash = predefined.Hash;
                        model.BlobKey = predefined.BlobKey;
                        operationUnit.Update(model);
                    }
                }
                else
                {
                    // Only names that are missing are added. The flag passed to Put is false here
                    // but true in the import paths.
                    operationUnit.Put(predefined, false);
                }
            }
        }

        /// <summary>
        /// Attempt to get from a <see cref="CscsFieldFileInfo"/> from a given <see cref="ICscsModel"/> model.
        /// </summary>
        /// <param name="cscsModel">The <see cref="ICscsModel"/> model.</param>
        /// <param name="cscsFieldFileInfo">The <see cref="CscsFieldFileInfo"/> out.</param>
        /// <returns><b>true</b> if success otherwise <b>false</b>.</returns>
        public bool TryGetCscsFieldFileInfo(ICscsModel cscsModel, out CscsFieldFileInfo cscsFieldFileInfo)
        {
            if (cscsModel == null)
            {
                throw new ArgumentNullException(Literal(0));
            }

            if (string.IsNullOrEmpty(cscsModel.Hash))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Literal(12), cscsModel.Name, cscsModel.FileName);
                cscsFieldFileInfo = null;
                return false;
            }

            // Infos are cached by hash for the lifetime of the singleton. The cache is a plain
            // Dictionary, so concurrent callers are not synchronised here.
            if (this.hashedCscsFieldFilesInfo.Value.TryGetValue(cscsModel.Hash, out cscsFieldFileInfo))
            {
                return true;
            }

            cscsFieldFileInfo = new CscsFieldFileInfo(cscsModel);
            this.hashedCscsFieldFilesInfo.Value.Add(cscsModel.Hash, cscsFieldFileInfo);

            return true;
        }

        /// <summary>
        /// Attempt to get from a <see cref="CscsFieldFileInfo"/> from a given file name.
        /// </summary>
        /// <param name="fileName">The fileName.</param>
        /// <param name="cscsFieldFileInfo">The <see cref="CscsFieldFileInfo"/> out.</param>
        /// <returns><b>true</b> if success otherwise <b>false</b>.</returns>
        public bool TryGetCscsFieldFileInfo(string fileName, out CscsFieldFileInfo cscsFieldFileInfo)
        {
            cscsFieldFileInfo = null;
            if (string.IsNullOrEmpty(fileName))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Literal(10), fileName);
                return false;
            }

            if (!File.Exists(fileName))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Literal(10), fileName);
                return false;
            }

            cscsFieldFileInfo = new CscsFieldFileInfo(fileName);
            return true;
        }

        /// <summary>
        /// Attempt to get from a <see cref="CscsModel"/> a existing model.
        /// </summary>
        /// <param name="cscsModels">The collection of <see cref="CscsModel"/>.</param>
        /// <param name="modelFileName">The model file name</param>
        /// <param name="cscsModel">The <see cref="CscsModel"/> out.</param>
        /// <returns><b>true</b> if success otherwise <b>false</b>.</returns>
        public bool TryGetCscsModel(IEnumerable<CscsModel> cscsModels, string modelFileName, out CscsModel cscsModel)
        {
            if (cscsModels == null)
            {
                throw new ArgumentNullException(Literal(18));
            }

            if (modelFileName == null)
            {
                throw new ArgumentNullException(Literal(8));
            }

            if (!File.Exists(modelFileName))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Literal(9), modelFileName), Literal(8));
            }

            string hash;
            using (var file = File.OpenRead(modelFileName))
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                // The file on disk is hashed and matched against the collection's hashes, not
                // against the model's stored Hash.
                hash = Convert.ToBase64String(sha1.ComputeHash(file));
            }

            Dictionary<string, CscsModel> existingCscsModels = new Dictionary<string, CscsModel>();
            foreach (var projectCscsModel in cscsModels)
            {
                if (string.IsNullOrEmpty(projectCscsModel.Hash))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Literal(12), projectCscsModel.Name, projectCscsModel.FileName);
                    continue;
                }
                if (!existingCscsModels.TryAdd(projectCscsModel.Hash, projectCscsModel))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Literal(13), projectCscsModel.Name);
                }
            }

            if (existingCscsModels.TryGetValue(hash, out var existingProjectCscsModel))
            {
                cscsModel = existingProjectCscsModel;
                return true;
            }

            cscsModel = null;
            return false;
        }

        /// <summary>
        /// Attempt to get from a <see cref="CscsModel"/> a existing model.
        /// </summary>
        /// <param name="cscsModels">The collection of <see cref="CscsModel"/>.</param>
        /// <param name="cscsModel">The <see cref="ICscsModel"/> model.</param>
        /// <param name="existingCscsModel">The <see cref="CscsModel"/> out.</param>
        /// <returns><b>true</b> if success otherwise <b>false</b>.</returns>
        public bool TryGetCscsModel(IEnumerable<CscsModel> cscsModels, ICscsModel cscsModel, out CscsModel existingCscsModel)
        {
            if (cscsModels == null)
            {
                throw new ArgumentNullException(Literal(18));
            }

            if (cscsModel == null)
            {
                throw new ArgumentNullException(Literal(0));
            }

            // LocalFileName takes precedence over FileName, and each one counts only if the file
            // exists. When neither exists, false is returned without reading any file.
            var modelFileName = string.Empty;
            {
                if (!string.IsNullOrEmpty(cscsModel.LocalFileName) && File.Exists(cscsModel.LocalFileName))
                {
                    modelFileName = cscsModel.LocalFileName;
                }
                else if (!string.IsNullOrEmpty(cscsModel.FileName) && File.Exists(cscsModel.FileName))
                {
                    modelFileName = cscsModel.FileName;
                }
            }

            existingCscsModel = null;
            return !string.IsNullOrEmpty(modelFileName) && this.TryGetCscsModel(cscsModels, modelFileName, out existingCscsModel);
        }

        internal bool IsAssignable(ITransformationSet transformationSet, ICscsModel cscsModel)
        {
            CscsFieldFileInfo cscsFieldFileInfo;

            if (transformationSet == null)
            {
                throw new ArgumentNullException(Literal(19));
            }

            if (cscsModel == null)
            {
                throw new ArgumentNullException(Literal(0));
            }

            // If the hash is empty, the Cscs model file cannot be found, the check will be based on the full cscs model file name.
            if (string.IsNullOrEmpty(cscsModel.Hash))
            {
                if (!this.TryGetCscsFieldFileInfo(GetExistingCscsModelFullFileName(cscsModel.FileName), out CscsFieldFileInfo fieldFile))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Literal(12), cscsModel.Name, cscsModel.FileName);
                    return false;
                }

                return fieldFile.IsAssignable(transformationSet);
            }

            // A cache miss builds the info from the model and stores it under its hash for later
            // calls.
            if (this.hashedCscsFieldFilesInfo.Value.TryGetValue(cscsModel.Hash, out cscsFieldFileInfo))
            {
                return cscsFieldFileInfo.IsAssignable(transformationSet);
            }

            cscsFieldFileInfo = new CscsFieldFileInfo(cscsModel);
            this.hashedCscsFieldFilesInfo.Value.Add(cscsModel.Hash, cscsFieldFileInfo);
            return cscsFieldFileInfo.IsAssignable(transformationSet);
        }

        internal bool IsAssignable(ITransformationSet transformationSet, ICscsModel cscsModel, IEllipsoid ellipsoid, IProjection projection)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException(Literal(19));
            }

            if (cscsModel == null)
            {
                throw new ArgumentNullException(Literal(0));
            }

            if (ellipsoid == null)
            {
                throw new ArgumentNullException(Literal(14));
            }

            if (projection == null)
            {
                throw new ArgumentNullException(Literal(11));
            }

            CscsFieldFileInfo cscsFieldFileInfo;

            // If the hash is empty, the Cscs model file cannot be found, the check will be based on the full cscs model file name.
            if (string.IsNullOrEmpty(cscsModel.Hash))
            {
                if (!this.TryGetCscsFieldFileInfo(GetExistingCscsModelFullFileName(cscsModel.FileName), out var fieldFile))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Literal(12), cscsModel.Name, cscsModel.FileName);
                    return false;
                }

                return fieldFile.IsAssignable(transformationSet, ellipsoid, projection);
            }

            if (this.hashedCscsFieldFilesInfo.Value.TryGetValue(cscsModel.Hash, out cscsFieldFileInfo))
            {
                return cscsFieldFileInfo.IsAssignable(transformationSet, ellipsoid, projection);
            }

            cscsFieldFileInfo = new CscsFieldFileInfo(cscsModel);
            this.hashedCscsFieldFilesInfo.Value.Add(cscsModel.Hash, cscsFieldFileInfo);
            return cscsFieldFileInfo.IsAssignable(transformationSet, ellipsoid, projection);
        }

        /// <summary>
        /// ToDictionary throws if two predefined models share a hash, so each predefined model file
        /// must have distinct content.
        /// </summary>
        private Dictionary<string, PredefinedCscsModel> CreateHashedPredefinedCscsModels() => PredefinedCscsModels.Values.ToDictionary(m => m.Hash);

        private static string ExtractCscsModel(ICatalogOperationUnit operationUnit, ICscsModel cscsModel)
        {
            #region Checks
            // The model bytes live in the catalog under BlobKey, so without a key there is nothing
            // to extract and null is returned.
            if (string.IsNullOrEmpty(cscsModel.BlobKey))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Literal(15), cscsModel.Name, cscsModel.FileName);
                return null;
            }

            // An empty hash only logs a warning here. Extraction still goes on, but no stored file
            // can be matched by content.
            if (string.IsNullOrEmpty(cscsModel.Hash))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Literal(12), cscsModel.Name, cscsModel.FileName);
            }
            #endregion

            // Store the CSCS model in the directory SharedData if the model has not previously been extracted from the catalog.
            var modelFileName = GetLocalCscsModelFileName(cscsModel.FileName, cscsModel.Hash, out var fileExists);
            // A file in SharedData whose hash matches is reused as it is; only when no match
            // exists are the blob bytes written out. When Hash is empty, FileEquals never matches,
            // so the name search stops at the first free name and a new copy is written.
            if (fileExists)
            {
                return modelFileName;
            }

            if (!cscsModel.TryGetCscsModel(operationUnit, out var modelBytes))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Literal(15), cscsModel.Name, cscsModel.FileName);
                return null;
            }

            FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(modelFileName));

            // File.Create truncates. Because the name came from GetLocalCscsModelFileName, this
            // path either did not exist or held other content that was skipped, so no matching
            // copy is overwritten.
            using (var file = File.Create(modelFileName))
            {
                file.Write(modelBytes, 0, modelBytes.Length);
            }

            return modelFileName;
        }

        private static bool FileEquals(string fileName, string hash, out bool fileExists)
        {
            fileExists = File.Exists(fileName);
            if (!fileExists || string.IsNullOrEmpty(hash))
            {
                return false;
            }

            using (var file = File.OpenRead(fileName))
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                return string.Equals(hash, Convert.ToBase64String(sha1.ComputeHash(file)));
            }
        }

        private static string GetDisplayName(PredefinedCscsModel predefinedCscsModel, CultureInfo culture)
        {
            var cultureInfo = culture;
            // Walks up the parent cultures, for example de-CH, then de, then invariant, and uses
            // the first culture that has a translation. If none has one, the neutral name is
            // returned.
            while (cultureInfo.Equals(CultureInfo.InvariantCulture) == false)
            {
                var neutralNameInCulture = predefinedCscsModel.AllNames.FirstOrDefault(nc => nc.Culture == cultureInfo.Name);
                if (neutralNameInCulture != null)
                {
                    return neutralNameInCulture.Name;
                }
                cultureInfo = cultureInfo.Parent;
            }

            return predefinedCscsModel.NeutralName.Name;
        }

        private static string GetLocalCscsModelFileName(string cscsModelFileName, string hash, out bool fileExists)
        {
            cscsModelFileName = Path.GetFileName(cscsModelFileName);
            var fullName = Path.Combine(SharedDataPath, ManagerConfiguration.CscsModelDirectory, cscsModelFileName);

            // Numbering starts at 2, because the unnumbered name counts as the first copy.
            var index = 2;
            // Loop runs only while a file with this name exists and has a different hash. It stops
            // at the first free name, or at a file whose content already matches, so the same
            // model is never stored twice. Example: "a.xml" taken by other content gives "a" + "2"
            // + ".xml" through the Literal(26) format, then index 3, and so on.
            while (!FileEquals(fullName, hash, out fileExists) && fileExists)
            {
                fullName = Path.Combine(
                    SharedDataPath,
                    ManagerConfiguration.CscsModelDirectory,
                    string.Format(Literal(26), Path.GetFileNameWithoutExtension(cscsModelFileName), Convert.ToString(index, CultureInfo.InvariantCulture), Path.GetExtension(cscsModelFileName)));
                index++;
            }

            return fullName;
        }

        private static CoordinateSystemXml ReadAndValidate(string inputFileName)
        {
            var xmlSchemaSet = new XmlSchemaSet();
            XmlSchema schema1 = null;
            var firstValidationException = (Exception)null;

            using (var stream = typeof(CscsModelManager).Assembly.GetManifestResourceStream(Literal(17)))
            {
                if (stream != null)
                {
                    schema1 = XmlSchema.Read(stream, (a, b) => { });
                }
            }

            // The schema comes from an embedded resource. If the resource is missing, a clear
            // exception is thrown here, before any file is opened.
            if (schema1 == null)
            {
                throw new InvalidOperationException(Literal(23));
            }

            xmlSchemaSet.Add(schema1);
            var readerSettings = new XmlReaderSettings();
            readerSettings.Schemas = xmlSchemaSet;
            readerSettings.ValidationType = ValidationType.Schema;
            readerSettings.ValidationFlags = XmlSchemaValidationFlags.ProcessIdentityConstraints | XmlSchemaValidationFlags.ReportValidationWarnings;
            readerSettings.ValidationEventHandler += (s, a) =>
            {
                // Warnings and every error after the first are ignored, so only the first schema
                // error is kept.
                if (a.Severity != XmlSeverityType.Error || firstValidationException != null)
                {
                    return;
                }

                firstValidationException = a.Exception;
            };

            using (var fileStream = File.OpenRead(inputFileName))
            {
                var xmlSerializer = new XmlSerializer(typeof(CoordinateSystemXml));
                using (var reader = XmlReader.Create(fileStream, readerSettings))
                {
                    // Validation errors do not stop deserialization, so the whole document is read
                    // first. The first error is thrown afterwards, and no partly validated object
                    // is returned.
                    var cscsModel = (CoordinateSystemXml)xmlSerializer.Deserialize(reader);

                    if (firstValidationException != null)
                    {
                        throw firstValidationException;
                    }

                    return cscsModel;
                }
            }
        }
    }
}
