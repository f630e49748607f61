namespace Alrinor.Sprout.Dom.Persistence
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;
    using NLog;

    /// <summary>
    /// Specialized Configuration Manager for Geoid Models.
    /// </summary>
    public sealed class GeoidModelManager : ManagerConfiguration
    {
        #region Static Fields

        #region Singleton

        /// <summary>
        /// The singleton.
        /// </summary>
        private static readonly Lazy<GeoidModelManager> InstanceField = new Lazy<GeoidModelManager>(() => new GeoidModelManager());

        #endregion Singleton

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// The hashed geoid field files info.
        /// </summary>
        private readonly Lazy<Dictionary<string, GeoidFieldFileInfo>> hashedGeoidFieldFilesInfo;

        /// <summary>
        /// The hashed predefined geoid models. These are the predefined geoid models keyed by their hash.
        /// </summary>
        private readonly Lazy<Dictionary<string, PredefinedGeoidModel>> hashedPredefinedGeoidModels;

        /// <summary>
        /// The predefined geoid models. This is a dictionary with all available geoidmodels.
        /// </summary>
        private readonly Dictionary<string, PredefinedGeoidModel> predefinedGeoidModels;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoidModelManager" /> class.
        /// </summary>
        private GeoidModelManager()
        {
            // Deferred because the PredefinedGeoidModels getter reads a field that is set further
            // down in this constructor. ToDictionary throws on the first access if two predefined
            // models share a hash.
            this.hashedPredefinedGeoidModels =
                new Lazy<Dictionary<string, PredefinedGeoidModel>>(() => this.PredefinedGeoidModels.Values.ToDictionary(m => m.Hash));

            string predefinedGeoidModelsFileName = GetPredefinedFullFileName(ManagerConfiguration.GeoidModelFileName);

            if (predefinedGeoidModelsFileName != null)
            {
                try
                {
                    var geoidModelList = ((CoordinateSystemXml)ReadAndValidate(predefinedGeoidModelsFileName)).GeoidModels;

                    // ToDictionary throws on duplicate neutral names. That exception is caught
                    // below and leaves the manager with no predefined models at all.
                    this.predefinedGeoidModels = geoidModelList != null
                        ? geoidModelList.PredefinedGeoidModel.ToDictionary(r => r.NeutralName.Name)
                        : new Dictionary<string, PredefinedGeoidModel>();
                }
                catch (Exception ex)
                {
                    GeoidModelManager.Logger.Error(ex, Strings.PredefinedGeoidModelsParseError, predefinedGeoidModelsFileName);
                    this.predefinedGeoidModels = new Dictionary<string, PredefinedGeoidModel>();
                }
            }
            else
            {
                this.predefinedGeoidModels = new Dictionary<string, PredefinedGeoidModel>();
            }

            // The default Lazy constructor creates an empty dictionary on first use. Entries are
            // read and added later under a lock on the dictionary.
            this.hashedGeoidFieldFilesInfo = new Lazy<Dictionary<string, GeoidFieldFileInfo>>();
        }

        #region Singleton

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static GeoidModelManager Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        #endregion Singleton

        /// <summary>
        /// Gets the last write time of the predefined geoid models file.
        /// </summary>
        public static DateTime SourceFileLastModified
        {
            get
            {
                // If the predefined file is not found, the time GetLastWriteTime gives for a
                // missing file is returned.
                return ManagerConfiguration.GetPredefinedFullFileName(ManagerConfiguration.GeoidModelFileName) is string path ? File.GetLastWriteTime(path) : DateTime.FromFileTime(0);
            }
        }

        /// <summary>
        /// Gets the predefined geoid models.
        /// </summary>
        /// <value>The predefined geoid models.</value>
        public Dictionary<string, PredefinedGeoidModel> PredefinedGeoidModels
        {
            get { return this.predefinedGeoidModels; }
        }

        #endregion Constructors

        #region Public Methods

        #region GetExistingGeoidModelFullFileName(string fileName)

        /// <summary>
        /// Gets existing the geoid model full file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>
        /// PLUS file existing geoid model full file name, if we cannot find file null.
        /// </returns>
        public static string GetExistingGeoidModelFullFileName(string fileName)
        {
            // Null or empty input is returned unchanged and is not searched.
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            // A name that already resolves as given, relative to the working directory or
            // absolute, is used before the data folders are searched.
            if (File.Exists(fileName))
            {
                return fileName;
            }

            // Same search order as the model overload, but here existence alone decides and no
            // hash is compared.
            string[] fullFileNames = new[]
                                         {
                                             Path.Combine(
                                                                ManagerConfiguration.UserDataPath,
                                                                ManagerConfiguration.GeoidModelDirectory,
                                                                fileName),
                                             Path.Combine(
                                                                ManagerConfiguration.SharedDataPath,
                                                                ManagerConfiguration.GeoidModelDirectory,
                                                                fileName),
                                             Path.Combine(ManagerConfiguration.CodeBase, fileName)
                                        };

            for (int i = 0; i < fullFileNames.Length; i++)
            {
                string fullFileName = fullFileNames[i];

                if (File.Exists(fullFileName))
                {
                    return fullFileName;
                }
            }

            return null;
        }

        #endregion GetExistingGeoidModelFullFileName(string fileName)

        #region GetFullGeoidModelFileName(IGeoidModel geoidModel)

        /// <summary>
        /// Gets the full geoid model file name. In case of a predefined geoid model,
        /// it finds the matching predefined geoid model, tries to cache it and
        /// then returns the file name. If no match is found for a predefined geoid model
        /// the file name is null.
        /// In case of a user defined geoid model which has an file name we try to 
        /// cache it and return the file name. In that case we assume that the user
        /// file name is corrects.
        /// </summary>
        /// <param name="operationUnitProvider">The operation unit provider.</param>
        /// <param name="geoidModel">The geoid model.</param>
        /// <returns>The file name.</returns>
        public static string GetFullGeoidModelFileName(ICatalogOperationUnitProvider operationUnitProvider, IGeoidModel geoidModel)
        {
            string fileName;

            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }

            using (var operationUnit = (ICatalogOperationUnit)operationUnitProvider.BeginRead())
            {
                fileName = GetFullGeoidModelFileName(operationUnit, geoidModel);
            }

            return fileName;
        }

        #endregion

        #region GetFullGeoidModelFileName(ICatalogOperationUnit operationUnit, IGeoidModel geoidModel)

        /// <summary>
        /// Gets the full geoid model file name. In case of a predefined geoid model,
        /// it finds the matching predefined geoid model, tries to cache it and
        /// then returns the file name. If no match is found for a predefined geoid model
        /// the file name is null.
        /// In case of a user defined geoid model which has an file name we try to 
        /// cache it and return the file name. In that case we assume that the user
        /// file name is corrects.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="geoidModel">The geoid model.</param>
        /// <returns>The file name.</returns>
        public static string GetFullGeoidModelFileName(ICatalogOperationUnit operationUnit, IGeoidModel geoidModel)
        {
            string fileName;

            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            // The file on disk is preferred. The catalog blob is extracted only when no matching
            // local file is found.
            fileName = GetFullGeoidModelFileName(geoidModel);

            if (!string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            return ExtractGeoidModel(operationUnit, geoidModel);
        }

        #endregion GetFullGeoidModelFileName(ICatalogOperationUnit operationUnit, IGeoidModel geoidModel)

        #region GetFullGeoidModelFileName(IGeoidModel geoidModel)

        /// <summary>
        /// Gets the full geoid model file name of a geoidmodel. If the file name
        /// is a predefined filename (just the file name) it expands the filename to full name.
        /// </summary>
        /// <param name="geoidModel">The geoid model.</param>
        /// <returns>The useable full file name for this model, or null if no matching file was found.</returns>
        public static string GetFullGeoidModelFileName(IGeoidModel geoidModel)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            if (string.IsNullOrEmpty(geoidModel.FileName))
            {
                // An empty file name is rejected before any path is built, because Path.Combine
                // would otherwise yield directory paths.
                throw new ArgumentException(Strings.BlobExistsError);
            }

            // Search order is user data, then shared data, then the code base. The first hit wins,
            // so a user copy shadows the shared and built-in ones.
            string[] fullFileNames = new[]
                                         {
                                             Path.Combine(ManagerConfiguration.UserDataPath, ManagerConfiguration.GeoidModelDirectory, geoidModel.FileName),
                                             Path.Combine(ManagerConfiguration.SharedDataPath, ManagerConfiguration.GeoidModelDirectory, geoidModel.FileName),
                                             Path.Combine(ManagerConfiguration.CodeBase, geoidModel.FileName)
                                        };

            // Without both a blob key and a hash, the first existing candidate is accepted
            // unchecked. With both, a candidate must also match the hash; otherwise the caller
            // falls back to extracting the blob.
            if (string.IsNullOrEmpty(geoidModel.BlobKey) || string.IsNullOrEmpty(geoidModel.Hash))
            {
                for (int i = 0; i < fullFileNames.Length; i++)
                {
                    string fullFileName = fullFileNames[i];

                    if (File.Exists(fullFileName))
                    {
                        return fullFileName;
                    }
                }

                return null;
            }

            for (int i = 0; i < fullFileNames.Length; i++)
            {
                string fullFileName = fullFileNames[i];

                bool fileExists;
                if (FileEquals(fullFileName, geoidModel.Hash, out fileExists))
                {
                    return fullFileName;
                }
            }

            return null;
        }

        #endregion GetFullGeoidModelFileName(IGeoidModel geoidModel)

        #region TryExportGeoidModel(ICatalogOperationUnitProvider operationUnitProvider, IGeoidModel geoidModel, string targetDirectory)

        /// <summary>
        /// Exports a geoid model file to the specified target directory.
        /// </summary>
        /// <param name="operationUnitProvider">The unit provider from where the geoid model file should resolved.</param>
        /// <param name="geoidModel">The geoid model to be exported.</param>
        /// <param name="targetDirectory">The directory where the file should be exported to.</param>
        /// <returns>True if the export was successful, otherwise false.</returns>
        public static bool TryExportGeoidModel(ICatalogOperationUnitProvider operationUnitProvider, IGeoidModel geoidModel, string targetDirectory)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }

            if (string.IsNullOrEmpty(targetDirectory))
            {
                throw new ArgumentNullException("targetDirectory");
            }

            var fullFileName = GetFullGeoidModelFileName(operationUnitProvider, geoidModel);

            // A model that resolves neither locally nor from the catalog blob counts as a failed
            // export, not an error.
            if (string.IsNullOrEmpty(fullFileName) || !File.Exists(fullFileName))
            {
                return false;
            }

            var fileName = Path.GetFileName(fullFileName);

            var targetFileName = Path.Combine(targetDirectory, fileName);

            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }

            try
            {
                // The copy does not overwrite, so an existing target file makes the copy throw and
                // the method return false.
                File.Copy(fullFileName, targetFileName);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Strings.UnableToExportGeoidModelError);
                return false;
            }
           
        }

        #endregion

        #region GetDisplayName(string neutralName, CultureInfo culture)

        /// <summary>
        /// Gets the geoid model display name for a given neutral name and culture.
        /// </summary>
        /// <remarks>If a non <see cref="CultureInfo.InvariantCulture"/> was specified then predefined geoid models
        /// are searched for a matching culture using the <see cref="CultureInfo.Parent"/> property.</remarks>
        public override string GetDisplayName(string neutralName, CultureInfo culture)
        {
            if (neutralName == null)
            {
                throw new ArgumentNullException("neutralName");
            }

            if (culture == null)
            {
                throw new ArgumentNullException("culture");
            }
            
            // Results are cached per culture name and neutral name, case-insensitively. Unknown
            // names cache themselves as their own display name.
            return this.DisplayNames
                                    .GetOrAdd(culture.Name, c => new ConcurrentDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase))
                                    .GetOrAdd(
                                        neutralName,
                                        n =>
                                        {
                                            PredefinedGeoidModel pdt;
                                            if (this.PredefinedGeoidModels.TryGetValue(n, out pdt))
                                            {
                                                return GetDisplayName(pdt, culture);
                                            }

                                            return n;
                                        });
        }

        /// <summary>
        /// Gets the geoid model display name for a given neutral name and the current culture.
        /// </summary>
        /// <remarks>This overload is using <see cref="CultureInfo.CurrentUICulture"/>. If a non
        /// <see cref="CultureInfo.InvariantCulture"/> was specified then predefined geoid models
        /// are searched for a matching culture using the <see cref="CultureInfo.Parent"/> property.</remarks>
        public new string GetDisplayName(string neutralName)
        {
            return this.GetDisplayName(neutralName, CultureInfo.CurrentUICulture);
        }

        #endregion

        #region GetGeoidModels_1

        /// <summary>
        /// Gets the geoid models.
        /// </summary>
        /// <returns>List of the predefined geoid models.</returns>
        public IList<GeoidModel> GetGeoidModels()
        {
            return this.PredefinedGeoidModels.Values
                .Select(model => new GeoidModel
                                 {
                                     Name = model.NeutralName.Name,
                                     GeodeticDatum = model.GeodeticDatum,
                                     CoordinateSystem = model.CoordinateSystem,
                                     FileName = model.FileName,
                                     Hash = model.Hash
                                 })
                .ToList();
        }

        #endregion GetGeoidModels_1

        #region ImportGeoidModel_1

        /// <summary>
        /// Imports a geoid model.
        /// </summary>
        /// <param name="operationUnitProvider">The operation unit provider.</param>
        /// <param name="modelFileName">The import file name.</param>
        /// <param name="geoidModel">The geoid model.</param>
        /// <returns>true if a geoid model with the same hash already exists, otherwise false.</returns>
        public bool ImportGeoidModel(ICatalogOperationUnitProvider operationUnitProvider, string modelFileName, ref GeoidModel geoidModel)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }

            using (var operationUnit = (ICatalogOperationUnit)operationUnitProvider.BeginReadWrite())
            {
                return this.ImportGeoidModel(operationUnit, modelFileName, ref geoidModel);
            }
        }

        #endregion ImportGeoidModel_1

        #region ImportGeoidModel_2

        /// <summary>
        /// Imports a geoid model.
        /// Note: We assume that conflicts with existing geoidModels were already resolved when creating the existingGeoidModels
        /// dictionary. So here we just check for a hash match.
        /// </summary>
        /// <param name="sourceUnit">The operation unit from where the geoid model should be imported.</param>
        /// <param name="targetUnit">The operation unit to where the geoid model should be imported.</param>
        /// <param name="geoidModel">The geoid model (must not be null and in valid state).</param>
        /// <param name="existingGeoidModels">The existing geoid models (hash as key).</param>
        /// <returns>true if the geoid model was added false if a geoid model with the same hash already exists.</returns>
        public bool ImportGeoidModel(ICatalogOperationUnit sourceUnit, ICatalogOperationUnit targetUnit, ref GeoidModel geoidModel, IDictionary<string, GeoidModel> existingGeoidModels)
        {
            if (sourceUnit == null)
            {
                throw new ArgumentNullException("sourceUnit");
            }

            if (targetUnit == null)
            {
                throw new ArgumentNullException("targetUnit");
            }
            
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            if (!geoidModel.IsValid)
            {
                throw new ArgumentException(Strings.CannotImportInvalidGeoidModel, "geoidModel");
            }

            GeoidModel existingGeoidModel;

            // Unlike the file-based overload, a hash hit returns false here and replaces the
            // caller's model with the existing entry. Nothing is written in that case.
            if (existingGeoidModels.TryGetValue(geoidModel.Hash, out existingGeoidModel))
            {
                geoidModel = existingGeoidModel;
                return false;
            }

            PredefinedGeoidModel predefinedGeoidModel;

            // No need to import the blob since it is predefined, just use the file from the code base.
            if (this.hashedPredefinedGeoidModels.Value.TryGetValue(geoidModel.Hash, out predefinedGeoidModel))
            {
                geoidModel.Name = predefinedGeoidModel.NeutralName.Name;
                geoidModel.GeodeticDatum = predefinedGeoidModel.GeodeticDatum;
                geoidModel.CoordinateSystem = predefinedGeoidModel.CoordinateSystem;
                geoidModel.FileName = predefinedGeoidModel.FileName;
            }
            else
            {
                // Avoid name collision
                HashSet<string> existingNames = existingGeoidModels
                    .Values
                    .Where(e => e != null && !string.IsNullOrEmpty(e.Name))
                    .Select(e => e.Name)
                    .ToHashSet();
                
                geoidModel.Name = NumberedNameBuilder.AppendNumberIfNameExits(geoidModel.Name, existingNames);
                
                // Store the geoid model binary in the model itself.
                geoidModel.CopyGeoidModel(sourceUnit, targetUnit, true);
                ExtractGeoidModel(sourceUnit, geoidModel);
            }

            targetUnit.Put(geoidModel, true);

            return true;
        }

        #endregion ImportGeoidModel_2

        #region ImportGeoidModel

        public bool ImportGeoidModel(ICatalogOperationUnit targetUnit, string modelFileName, ref GeoidModel geoidModel)
        {
            if (targetUnit == null)
            {
                throw new ArgumentNullException("targetUnit");
            }

            if (modelFileName == null)
            {
                throw new ArgumentNullException("modelFileName");
            }

            if (!File.Exists(modelFileName))
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, Strings.FileDoesNotExistsError, modelFileName), "modelFileName");
            }

            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            if (!geoidModel.IsValid)
            {
                throw new ArgumentException(Strings.CannotImportInvalidGeoidModel, "geoidModel");
            }

            // Generate hash from incoming file
            using (var stream = File.OpenRead(modelFileName))
            {
                using (var sha1 = new SHA1CryptoServiceProvider())
                {
                    geoidModel.Hash = Convert.ToBase64String(sha1.ComputeHash(stream));
                }
            }

            var existingGeoidModels = new Dictionary<string, GeoidModel>();

            foreach (var geoidModelEntry in targetUnit.Get<GeoidModel>())
            {
                // Entries without a hash cannot be matched and are skipped. On a hash collision
                // the first entry seen is kept.
                if (string.IsNullOrEmpty(geoidModelEntry.Hash))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidModelWithoutHashIdWarning, geoidModelEntry.Name, geoidModelEntry.FileName);
                    continue;
                }

                if (!existingGeoidModels.TryAdd(geoidModelEntry.Hash, geoidModelEntry))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.HashIdCollisionWarning, geoidModelEntry.Name);
                }
            }

            GeoidModel existingGeoidModel;

            // A hash hit returns true and hands back the stored entry. Nothing is copied or
            // written.
            if (existingGeoidModels.TryGetValue(geoidModel.Hash, out existingGeoidModel))
            {
                geoidModel = existingGeoidModel;
                return true;
            }

            PredefinedGeoidModel predefinedGeoidModel;

            // Try to find a matching predefined geoid model.
            if (this.hashedPredefinedGeoidModels.Value.TryGetValue(geoidModel.Hash, out predefinedGeoidModel))
            {
                geoidModel.Name = predefinedGeoidModel.NeutralName.Name;
                geoidModel.GeodeticDatum = predefinedGeoidModel.GeodeticDatum;
                geoidModel.CoordinateSystem = predefinedGeoidModel.CoordinateSystem;
                geoidModel.FileName = predefinedGeoidModel.FileName;
            }
            else
            {
                bool fileExists;

                // Construct local geoid model file name 
                string localGeoidModelFileName = GetLocalGeoidModelFileName(modelFileName, geoidModel.Hash, out fileExists);

                geoidModel.FileName = Path.GetFileName(localGeoidModelFileName);

                // An existing local file with the same hash is reused and not copied again.
                if (!fileExists)
                {
                    string localDirectory = Path.GetDirectoryName(localGeoidModelFileName);

                    if (!Directory.Exists(localDirectory))
                    {
                        Directory.CreateDirectory(localDirectory);
                    }

                    // The original file is copied as well as embedded, so the model resolves from
                    // disk without extraction.
                    File.Copy(modelFileName, localGeoidModelFileName);
                }

                // Avoid name collision
                HashSet<string> existingNames = existingGeoidModels
                    .Values
                    .Where(e => e != null && !string.IsNullOrEmpty(e.Name))
                    .Select(e => e.Name)
                    .ToHashSet();

                geoidModel.Name = NumberedNameBuilder.AppendNumberIfNameExits(geoidModel.Name, existingNames);

                // embed geoid model
                geoidModel.StoreGeoidModel(targetUnit, File.ReadAllBytes(modelFileName));

                GeoidFieldFileInfo geoidFieldFileInfo;

                // If the file header can be read, the coordinate system and datum are taken from
                // the file and override the values supplied by the caller. If it cannot be read,
                // the caller's values are kept.
                if (this.TryGetGeoidFieldFileInfo(modelFileName, out geoidFieldFileInfo))
                {
                    geoidModel.CoordinateSystem = geoidFieldFileInfo.SystemKind;
                    geoidModel.GeodeticDatum = geoidFieldFileInfo.SystemKind == CoordinateSystemKind.Local
                        ? GeodeticDatumKind.Local
                        : GeodeticDatumKind.WGS84;
                }
            }

            targetUnit.Put(geoidModel, true);

            return false;
        }

        #endregion

        #region IsPredefinedGeoidModel

        public bool IsPredefinedGeoidModel(string neutralName)
        {
            return neutralName != null && this.PredefinedGeoidModels.ContainsKey(neutralName);
        }

        public bool IsPredefinedGeoidModel(IGeoidModel geoidModel)
        {
            // Throws if geoidModel is null, since Name is read without a check.
            return this.IsPredefinedGeoidModel(geoidModel.Name);
        }

        #endregion IsPredefinedGeoidModel

        #region RegisterPredefinedGeoidModels_2

        /// <summary>
        /// Registers the predefined geoid models from <see cref="GeoidModelManager.Instance"/>
        /// in the catalog database managed by the specified <paramref name="operationUnitProvider" />
        /// </summary>
        public void RegisterPredefinedGeoidModels(ICatalogOperationUnitProvider operationUnitProvider)
        {
            if (operationUnitProvider == null)
            {
                throw new ArgumentNullException("operationUnitProvider");
            }

            using (var operationUnit = (ICatalogOperationUnit)operationUnitProvider.BeginReadWrite())
            {
                this.RegisterPredefinedGeoidModels(operationUnit);
            }
        }

        #endregion RegisterPredefinedGeoidModels_2

        #region RegisterPredefinedGeoidModels_1

        /// <summary>
        /// Registers the predefined geoid models from <see cref="GeoidModelManager.Instance"/>
        /// in the catalog database managed by the specified <paramref name="operationUnit" />
        /// </summary>
        public void RegisterPredefinedGeoidModels(ICatalogOperationUnit operationUnit)
        {
            if (operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            var predefinedGeoidModels = this.GetGeoidModels();

            if (predefinedGeoidModels.Count == 0)
            {
                return;
            }

            var existingGeoidModels = new Dictionary<string, IList<GeoidModel>>();

            // note: there may be duplicate names, therefore a list per name
            foreach (var geoidModelEntry in operationUnit.Get<GeoidModel>())
            {
                // Models are grouped by name, so every stored entry with a predefined name is
                // inspected, not only the first.
                existingGeoidModels.Add(geoidModelEntry.Name, n => new List<GeoidModel>(), geoidModelEntry);
            }

            foreach (var predefinedGeoidModel in predefinedGeoidModels)
            {
                IList<GeoidModel> existingGeoidList;
             
                if (existingGeoidModels.TryGetValue(predefinedGeoidModel.Name, out existingGeoidList))
                {
                    // Every entry with a predefined name that differs from the built-in model is
                    // overwritten in place, including its hash and blob key.
                    foreach (var existingGeoidModelEntry in existingGeoidList.Where(existingGeoidModelEntry => !existingGeoidModelEntry.Equals(predefinedGeoidModel)))
                    {
                        Logger.Warn(CultureInfo.InvariantCulture, Strings.PredefinedGeoidModelOverwrittenWarning, existingGeoidModelEntry.Name);

                        existingGeoidModelEntry.Name = predefinedGeoidModel.Name;
                        existingGeoidModelEntry.CoordinateSystem = predefinedGeoidModel.CoordinateSystem;
                        existingGeoidModelEntry.GeodeticDatum = predefinedGeoidModel.GeodeticDatum;
                        existingGeoidModelEntry.FileName = predefinedGeoidModel.FileName;
                        existingGeoidModelEntry.Hash = predefinedGeoidModel.Hash;
                        existingGeoidModelEntry.BlobKey = predefinedGeoidModel.BlobKey;

                        operationUnit.Update(existingGeoidModelEntry);
                    }
                }
                else
                {
                    // Only names that are absent are inserted, so running registration again does
                    // not create duplicates.
                    operationUnit.Put(predefinedGeoidModel, false);
                }
            }
        }

        #endregion RegisterPredefinedGeoidModels_1

        #region TryGetGeoidFieldFileInfo_2

        /// <summary>
        /// Tries to get the geoid field file info.
        /// </summary>
        /// <param name="geoidModel">The geoid model.</param>
        /// <param name="geoidFieldFileInfo">The geoid field file info.</param>
        /// <returns>true if the geoid file info was found otherwise false.</returns>
        public bool TryGetGeoidFieldFileInfo(IGeoidModel geoidModel, out GeoidFieldFileInfo geoidFieldFileInfo)
        {
            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            if (string.IsNullOrEmpty(geoidModel.Hash))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidModelWithoutHashIdWarning, geoidModel.Name, geoidModel.FileName);
                geoidFieldFileInfo = null;
                return false;
            }

            lock (this.hashedGeoidFieldFilesInfo.Value)
            {
                if (this.hashedGeoidFieldFilesInfo.Value.TryGetValue(geoidModel.Hash, out geoidFieldFileInfo))
                {
                    return true;
                }
            }

            try
            {
                geoidFieldFileInfo = new GeoidFieldFileInfo(geoidModel);
                // The cache is keyed by hash, so models with identical files share one parsed
                // info. Access is locked for concurrent callers.
                lock (this.hashedGeoidFieldFilesInfo.Value)
                {
                    this.hashedGeoidFieldFilesInfo.Value[geoidModel.Hash] = geoidFieldFileInfo;
                }
            }
            catch (FileLoadException ex)
            {
                Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidFieldFileInfoReadFailedWarning, geoidModel, ex.Message);
                return false;
            }

            return true;
        }

        #endregion TryGetGeoidFieldFileInfo_2

        #region TryGetGeoidFieldFileInfo_1

        /// <summary>
        /// Tries to get the geoid field file info.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="geoidFieldFileInfo">The geoid field file info.</param>
        /// <returns>true if the geoid file info was found otherwise false.</returns>
        public bool TryGetGeoidFieldFileInfo(string fileName, out GeoidFieldFileInfo geoidFieldFileInfo)
        {
            geoidFieldFileInfo = null;

            try
            {
                if (String.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.UnableToFindGeoidModelWarning, fileName);
                    return false;
                }

                geoidFieldFileInfo = new GeoidFieldFileInfo(fileName);
            }
            catch (FileLoadException fileLoadException)
            {
                Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidFieldFileInfoReadFailedWarning, fileName, fileLoadException.Message);
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Tries to find an existing geoid model matching with the specified <paramref name="modelFileName"/>
        /// </summary>
        /// <param name="geoidModels">The list of geoid models the search should be performed on.</param>
        /// <param name="modelFileName">The file name of the possible matching geoid model.</param>
        /// <param name="geoidModel">Receives an existing geoid model matching with the specified <paramref name="modelFileName"/>.</param>
        /// <returns>True if an existing geoid model matching with the specified <paramref name="modelFileName"/> was found, otherwise false.</returns>
        public bool TryGetGeoidModel(IEnumerable<GeoidModel> geoidModels, string modelFileName, out GeoidModel geoidModel)
        {
            if (geoidModels == null)
            {
                throw new ArgumentNullException("geoidModels");
            }

            if (modelFileName == null)
            {
                throw new ArgumentNullException("modelFileName");
            }

            if (!File.Exists(modelFileName))
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, Strings.FileDoesNotExistsError, modelFileName), "modelFileName");
            }

            string fileHash;

            // Generate hash from incoming file
            using (var stream = File.OpenRead(modelFileName))
            {
                using (var sha1 = new SHA1CryptoServiceProvider())
                {
                    fileHash = Convert.ToBase64String(sha1.ComputeHash(stream));
                }
            }

            var existingGeoidModels = new Dictionary<string, GeoidModel>();

            foreach (var geoidModelEntry in geoidModels)
            {
                if (string.IsNullOrEmpty(geoidModelEntry.Hash))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidModelWithoutHashIdWarning, geoidModelEntry.Name, geoidModelEntry.FileName);
                    continue;
                }

                if (!existingGeoidModels.TryAdd(geoidModelEntry.Hash, geoidModelEntry))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.HashIdCollisionWarning, geoidModelEntry.Name);
                }
            }

            GeoidModel geoidModelInstance;

            if (existingGeoidModels.TryGetValue(fileHash, out geoidModelInstance))
            {
                geoidModel = geoidModelInstance;
                return true;
            }

            geoidModel = null;
            return false;
        }

        /// <summary>
        /// Tries to find an existing geoid model matching with the specified <paramref name="geoidModel"/>
        /// </summary>
        /// <param name="geoidModels">The list of geoid models the search should be performed on.</param>
        /// <param name="geoidModel">The geoid model.</param>
        /// <param name="existingGeoidModel">Receives an existing geoid model matching with the specified <paramref name="geoidModel"/>.</param>
        /// <returns>True if an existing geoid model matching with the specified <paramref name="geoidModel"/> was found, otherwise false.</returns>
        public bool TryGetGeoidModel(IEnumerable<GeoidModel> geoidModels, IGeoidModel geoidModel, out GeoidModel existingGeoidModel)
        {
            if (geoidModels == null)
            {
                throw new ArgumentNullException("geoidModels");
            }

            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            string geoidModelFileName = string.Empty;

            // The extracted local file is preferred over the stored file name. With neither
            // present, the result is false without hashing.
            if (!string.IsNullOrEmpty(geoidModel.LocalFileName) && File.Exists(geoidModel.LocalFileName))
            {
                geoidModelFileName = geoidModel.LocalFileName;
            }
            else if (!string.IsNullOrEmpty(geoidModel.FileName) && File.Exists(geoidModel.FileName))
            {
                geoidModelFileName = geoidModel.FileName;
            }

            existingGeoidModel = null;

            return !string.IsNullOrEmpty(geoidModelFileName) && this.TryGetGeoidModel(geoidModels, geoidModelFileName, out existingGeoidModel);
        }

        #region IsAssignable

        /// <summary>
        /// Determines whether the given <paramref name="geoidModel"/>
        /// is assignable to the specified <paramref name="transformationSet"/>.
        /// </summary>
        /// <remarks>Assignable means that either of the specified the geoid field covers the transformation set
        /// or the transformation set relies outside of every possible geoid field.</remarks>
        internal bool IsAssignable(ITransformationSet transformationSet, IGeoidModel geoidModel)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException("transformationSet");
            }

            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            GeoidFieldFileInfo geoidFieldFileInfo;

            if (string.IsNullOrEmpty(geoidModel.Hash))
            {
                // Without a hash create the file info from its corresponding file name.
                if (!GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(GetExistingGeoidModelFullFileName(geoidModel.FileName), out geoidFieldFileInfo))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidModelWithoutHashIdWarning, geoidModel.Name, geoidModel.FileName);
                    return false;
                }

                return geoidFieldFileInfo.IsAssignable(transformationSet);
            }

            bool cached;
            lock (this.hashedGeoidFieldFilesInfo.Value)
            {
                cached = this.hashedGeoidFieldFilesInfo.Value.TryGetValue(geoidModel.Hash, out geoidFieldFileInfo);
            }

            if (!cached)
            {
                try
                {
                    geoidFieldFileInfo = new GeoidFieldFileInfo(geoidModel);
                    lock (this.hashedGeoidFieldFilesInfo.Value)
                    {
                        this.hashedGeoidFieldFilesInfo.Value[geoidModel.Hash] = geoidFieldFileInfo;
                    }
                }
                catch (FileLoadException ex)
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidFieldFileInfoReadFailedWarning, geoidModel, ex.Message);
                    return false;
                }
            }

            return geoidFieldFileInfo.IsAssignable(transformationSet);
        }

        /// <summary>
        /// Determines whether the given <paramref name="geoidModel"/> is assignable to the specified
        /// projection.
        /// </summary>
        internal bool IsAssignable(ITransformationSet transformationSet, IGeoidModel geoidModel, IEllipsoid ellipsoid, IProjection projection)
        {
            if (transformationSet == null)
            {
                throw new ArgumentNullException("transformationSet");
            }

            if (geoidModel == null)
            {
                throw new ArgumentNullException("geoidModel");
            }

            if (ellipsoid == null)
            {
                throw new ArgumentNullException("ellipsoid");
            }

            GeoidFieldFileInfo geoidFieldFileInfo;

            if (string.IsNullOrEmpty(geoidModel.Hash))
            {
                // Without a hash create the file info from its corresponding file name.
                if (!GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(GetExistingGeoidModelFullFileName(geoidModel.FileName), out geoidFieldFileInfo))
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidModelWithoutHashIdWarning, geoidModel.Name, geoidModel.FileName);
                    return false;
                }

                return geoidFieldFileInfo.IsAssignable(transformationSet, ellipsoid, projection);
            }
            
            bool cached;
            lock (this.hashedGeoidFieldFilesInfo.Value)
            {
                cached = this.hashedGeoidFieldFilesInfo.Value.TryGetValue(geoidModel.Hash, out geoidFieldFileInfo);
            }

            if (!cached)
            {
                try
                {
                    geoidFieldFileInfo = new GeoidFieldFileInfo(geoidModel);
                    lock (this.hashedGeoidFieldFilesInfo.Value)
                    {
                        this.hashedGeoidFieldFilesInfo.Value[geoidModel.Hash] = geoidFieldFileInfo;
                    }
                }
                catch (FileLoadException ex)
                {
                    Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidFieldFileInfoReadFailedWarning, geoidModel, ex.Message);
                    return false;
                }
            }

            return geoidFieldFileInfo.IsAssignable(transformationSet, ellipsoid, projection);
        }

        #endregion IsAssignable

        #endregion Public Methods

        #region Non-Public Methods

        /// <summary>
        /// Extracts the binary of the geoid model and stores it in a local file for further usage.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="geoidModel">The geoid model.</param>
        /// <returns>Full file path if the blob could be extracted, null otherwise.</returns>
        private static string ExtractGeoidModel(ICatalogOperationUnit operationUnit, IGeoidModel geoidModel) 
        {
            // Without a blob key there is nothing in the catalog to extract, so null is returned
            // and callers treat the model as unresolved.
            if (string.IsNullOrEmpty(geoidModel.BlobKey))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Strings.UnableToExtractGeoidModelWarning, geoidModel.Name, geoidModel.FileName);
                return null;
            }

            if (string.IsNullOrEmpty(geoidModel.Hash))
            {
                Logger.Warn(CultureInfo.InvariantCulture, Strings.GeoidModelWithoutHashIdWarning, geoidModel.Name, geoidModel.FileName);
            }

            bool fileExists;

            // A missing hash still reaches here. The lookup then never counts an existing file as
            // equal, so a fresh numbered file is written on each extraction.
            string geoidModelFileName = GetLocalGeoidModelFileName(geoidModel.FileName, geoidModel.Hash, out fileExists);

            // A local file with a matching hash is reused instead of rewriting the blob.
            if (fileExists)
            {
                return geoidModelFileName;
            }

            if (geoidModel.TryGetGeoidModel(operationUnit, out byte[] geoidModelBinary))
            {
                // The directory must exist before File.Create, which does not create parent
                // folders.
                FileUtils.EnsureDirectoryExists(Path.GetDirectoryName(geoidModelFileName));

                using (var fileStream = File.Create(geoidModelFileName))
                {
                    fileStream.Write(geoidModelBinary, 0, geoidModelBinary.Length);
                }

                return geoidModelFileName;
            }

            Logger.Warn(CultureInfo.InvariantCulture, Strings.UnableToExtractGeoidModelWarning, geoidModel.Name, geoidModel.FileName);
            return null;
        }

        /// <summary>
        /// Gets a value which indicates whether the file with specified <paramref name="fileName"/> 
        /// exists and the hash-value is equal.
        /// </summary>
        /// <param name="fileName">The name of the file to be checked.</param>
        /// <param name="hash">Base64String hash-value to be checked.</param>
        /// <param name="fileExists">True if the file exists otherwise false.</param>
        /// <returns>True if file and hash-value are equal, otherwise false.</returns>
        private static bool FileEquals(string fileName, string hash, out bool fileExists)
        {
            fileExists = File.Exists(fileName);

            if (!fileExists || string.IsNullOrEmpty(hash))
            {
                return false;
            }

            using (FileStream stream = File.OpenRead(fileName))
            {
                using (var sha1 = new SHA1CryptoServiceProvider())
                {
                    return string.Equals(hash, Convert.ToBase64String(sha1.ComputeHash(stream)));
                }
            }
        }

        /// <summary>
        /// Gets the display name for a <see cref="PredefinedGeoidModel" /> in the given
        /// culture or the nearest parent culture.
        /// </summary>
        /// <param name="predefinedGeoidModel">The model.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The display name.</returns>
        private static string GetDisplayName(PredefinedGeoidModel predefinedGeoidModel, CultureInfo culture)
        {
            GeoidModelName name;

            // Walks the culture parents, for example "de-CH" to "de" to the invariant culture, and
            // falls back to the neutral name when no culture matches.
            while (!culture.Equals(CultureInfo.InvariantCulture))
            {
                name = predefinedGeoidModel
                    .AllNames
                    .FirstOrDefault(nc => nc.Culture == culture.Name);

                if (name != null)
                {
                    return name.Name;
                }

                culture = culture.Parent;
            }

            return predefinedGeoidModel.NeutralName.Name;
        }

        /// <summary>
        /// Gets the local geoid model file name.
        /// </summary>
        /// <param name="geoidModelFileName">Name of the geoid model file.</param>
        /// <param name="hash">The hash.</param>
        /// <param name="fileExists">if set to <c>true</c> [file exists].</param>
        /// <returns>A full path file name.</returns>
        private static string GetLocalGeoidModelFileName(string geoidModelFileName, string hash, out bool fileExists)
        {
            // Only the bare file name of the input is kept, so a full source path is always
            // remapped into SharedDataPath.
            string localGeoidModelFileName = Path.Combine(
                  ManagerConfiguration.SharedDataPath,
                  ManagerConfiguration.GeoidModelDirectory,
                  Path.GetFileName(geoidModelFileName));

            // Append number
            int counter = 2;

            // Probes name, name_2, name_3 ... in the shared geoid directory until a slot is either
            // free or already holds a file with the same hash. Example: "egm.bin" exists with
            // other content, so "egm_2.bin" is tried next, then "egm_3.bin". With an empty hash
            // FileEquals is never true, so the loop only stops at a free name and fileExists ends
            // false.
            while (!FileEquals(localGeoidModelFileName, hash, out fileExists) && fileExists)
            {
                // The counter goes between the base name and the extension, taken from the
                // original name and not from the previous probe, so suffixes never pile up as
                // "_2_3".
                string extension = string.Format("_{0}{1}", Convert.ToString(counter, CultureInfo.InvariantCulture), Path.GetExtension(geoidModelFileName));
                localGeoidModelFileName = Path.Combine(ManagerConfiguration.SharedDataPath, ManagerConfiguration.GeoidModelDirectory, Path.GetFileNameWithoutExtension(geoidModelFileName) + extension);

                counter++;
            }

            return localGeoidModelFileName;
        }

        /// <summary>
        /// Reads the geoid model xml file.
        /// </summary>
        /// <param name="inputFileName">Input file name of the geoid model xml file.</param>
        /// <returns>CoordinateSystemXml.</returns>
        /// <exception cref="System.InvalidOperationException">The schema for the predefined geoid models could not be read.</exception>
        private static CoordinateSystemXml ReadAndValidate(string inputFileName)
        {
            // Create the schema set.

            XmlSchemaSet schemaSet = new XmlSchemaSet();

            XmlSchema schema = null;

            using (
                var stream =
                    typeof(GeoidModelManager).Assembly.GetManifestResourceStream("Alrinor.Sprout.Dom.Persistence.Resources.Schema.cscoordinatesystems.xsd"))
            {
                if (stream != null)
                {
                    // Schema warnings and errors are ignored while the schema is read. The schema
                    // is checked only for presence.
                    schema = XmlSchema.Read(stream, (sender, args) => { });
                }
            }

            if (schema == null)
            {
                throw new InvalidOperationException(Strings.GeoidModelSchemaNotFoundError);
            }

            schemaSet.Add(schema);

            // Create the XmlReader object.
            var inputReader = new XmlReaderSettings();

            // Set the schema set
            inputReader.Schemas = schemaSet;

            // Set ValidationType as schema
            inputReader.ValidationType = ValidationType.Schema;

            // Select warnings
            inputReader.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints;

            // Add validation event handler    
            Exception firstValidationException = null;

            // Only the first validation error is kept, and it is thrown after deserialization
            // finishes. Warnings are dropped.
            inputReader.ValidationEventHandler += (s, a) =>
                {
                    // Do not capture warnings
                    if (a.Severity == XmlSeverityType.Warning)
                    {
                        return;
                    }

                    if (firstValidationException != null)
                    {
                        return;
                    }

                    firstValidationException = a.Exception;
                };
            CoordinateSystemXml referenceFramesNode;

            using (FileStream fileStream = File.OpenRead(inputFileName))
            {
                var reader = new XmlSerializer(typeof(CoordinateSystemXml));

                using (var xmlReader = XmlReader.Create(fileStream, inputReader))
                {
                    referenceFramesNode = (CoordinateSystemXml)reader.Deserialize(xmlReader);
                }
            }

            // Rethrowing here makes an invalid file fail even when the serializer accepted it. The
            // constructor catches the failure.
            if (firstValidationException != null)
            {
                throw firstValidationException;
            }

            return referenceFramesNode;
        }

        #endregion Non-Public Methods
    }
}
