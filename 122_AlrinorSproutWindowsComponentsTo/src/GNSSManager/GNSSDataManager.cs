namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager
{
    using Application = System.Windows.Application;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Caching;
    using System.Windows;
    // (namespace in no part) using Alrinor.Sprout.Caliburn.Composition;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility.Caching;
    using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.Views;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Cache;
    using Alrinor.Sprout.Workspace.Project;
    using MoreEnumerable = System.Linq.Enumerable;

    /// <summary>
    /// Static entry points that turn GNSS reference-data imports, exports, copies and deletes into
    /// operations on a perspective's catalog history, so each change can be undone.
    /// </summary>
    public abstract class GNSSDataManager
    {
        #region Static Fields

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion Static Fields

        #region Public Methods

        public static bool CanCopy(IGNSSAntenna gnssAntenna, IPerspective perspective)
        {
            if (perspective is null)
            {
                return false;
            }

            if (perspective.IsDisposed)
            {
                return false;
            }

            if (gnssAntenna is null)
            {
                return false;
            }

            return CanCopy(gnssAntenna, perspective.QueryCache);
        }

        public static void Copy(IEnumerable<IGNSSAntenna> selectedGNSSAntennas, IPerspective fromPerspective, IPerspective toPerspective, Action<IOperation> notification)
        {
            if (selectedGNSSAntennas is null)
            {
                throw new ArgumentNullException(nameof(selectedGNSSAntennas));
            }

            if (fromPerspective is null)
            {
                throw new ArgumentNullException(nameof(fromPerspective));
            }

            if (toPerspective is null)
            {
                throw new ArgumentNullException(nameof(toPerspective));
            }

            // The busy ticket covers building the operations and running them in the history.
            using (BusyManager.Instance.GetTicket(typeof(GNSSDataManager), "Copy GNSS antennas"))
            {
                var operations = new List<Operation>();

                foreach (var gnssAntenna in selectedGNSSAntennas)
                {
                    // Antennas already present in the target are skipped, so copying twice creates
                    // nothing new.
                    if (CanCopy(gnssAntenna, toPerspective))
                    {
                        operations.Add(Operation.Factory.NewCreateOperation(gnssAntenna.Entity()));
                    }
                }

                // SuppressVeto passes the caller's notification through without letting it veto
                // the copy.
                toPerspective.Catalog.History.Do(
                    operation: Operation.Factory.NewSingleOrCompositeOperation(operations),
                    notification: notification,
                    notificationOptions: OperationNotificationOptions.SuppressVeto);
            }
        }

        public static void Delete(IList<IObjectReference> objectReferences, IPerspective perspective, bool confirm)
        {
            var operations = new List<Operation>();

            // Calibration deletions within antennas are gathered first so they share one composite
            // operation with the message deletes below.
            var deleteAntenaOperations = GetDeleteGNSSAntenaOperations(objectReferences.Where(o => typeof(IGNSSAntenna).IsAssignableFrom(o.RootType)), perspective, confirm);
            if (deleteAntenaOperations is not null && deleteAntenaOperations.Count > 0)
            {
                operations.AddRange(deleteAntenaOperations);
            }

            // Message groups and messages of these types are deleted as whole entities, unlike
            // antennas, which are only stripped of calibrations.
#if OTHER_DOMAIN_VERSION
            operations.AddIfNotNull(GetDeleteOperation(objectReferences, perspective, confirm, new HashSet<Type> { typeof(IGNSSMessageGroup), typeof(IGNSSBroadcastedConstellation), typeof(IGNSSMessageIonoModel), typeof(IGNSSBroadcastedEphemeris), typeof(IGNSSMeteorologicalMessage) }));
#endif

            // Each helper may have asked for and been refused confirmation, in which case it adds
            // nothing and only the other kind is deleted.
            perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
        }

        public static void Export(IEnumerable<IGNSSAntenna> gnssAntennas, IPerspective perspective)
        {
            // A disposed perspective is reported as a null argument too.
            if (perspective is null || perspective.IsDisposed)
            {
                throw new ArgumentNullException(nameof(perspective));
            }

            if (gnssAntennas is null)
            {
                throw new ArgumentNullException(nameof(gnssAntennas));
            }

            try
            {
                // Only antenna exporters that are also IDataExport are offered; others are
                // dropped.
                var dataExporters = ServiceProvider.Current.GetExports<IGNSSAntennaExport>().Select(i => i.Value).OfType<IDataExport>().ToList();

                _ = TryExportGNSSAntenna(perspective, dataExporters, gnssAntennas);
            }
            catch (Exception ex)
            {
                // Failures are only logged here; the user sees only the messages raised inside the
                // export path.
                Logger.Error(ex, "Unable to export");
            }
        }

        public static void ImportGNSSAlmanac(IPerspective perspective)
        {
            if (perspective is null || perspective.IsDisposed)
            {
                return;
            }

            if (perspective.Catalog is null)
            {
                return;
            }

            try
            {
                if (!TryImportGNSSAlmanac(out var gnssMessageGroups))
                {
                    return;
                }

                var operations = new List<Operation>();
                // The comparer decides sameness by almanac content, so re-importing an almanac
                // already in the project creates nothing.
                var existingGNSSMessageGroups = perspective.QueryCache.GNSSMessageGroups.Where(m => m.HasAlmanacs()).ToHashSet<IGNSSMessageGroup>(GNSSMessageGroupAlmanacComparer.Instance);
                foreach (var gnssMessageGroup in gnssMessageGroups.Where(m => !existingGNSSMessageGroups.Contains(m)))
                {
                    operations.Add(Operation.Factory.NewCreateOperation((GNSSMessageGroup)gnssMessageGroup));
                }

                // A composite is built even when every group already exists, so an empty list
                // still reaches the history.
                perspective.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to import");
            }
        }

        public static void ImportGNSSAntenna(IPerspective perspective, IPerspective referencePerspective = null)
        {
            if (perspective is null || perspective.IsDisposed)
            {
                return;
            }

            if (perspective.Catalog is null)
            {
                return;
            }

            try
            {
                var dataImporters = ServiceProvider.Current.GetExports<IGNSSAntennaImport>().Select(i => i.Value).OfType<IDataImport>().ToList();

                if (!TryImportGNSSAntenna(perspective, dataImporters, out var importedAntennas))
                {
                    return;
                }

                var operations = new List<Operation>();

                // Build hashset with existing antennas from reference catalog
                var existingAntennas = new HashSet<IGNSSAntenna>(GNSSAntennaComparer.Instance);
                if (referencePerspective is not null)
                {
                    using (var operationUnit = referencePerspective.Catalog.BeginRead())
                    {
                        foreach (var antenna in operationUnit.Get<GNSSAntenna>())
                        {
                            _ = existingAntennas.Add(antenna);
                        }
                    }
                }

                // Duplicates under GNSSAntennaComparer are collapsed first, so two equal antennas
                // in the files yield one operation.
                foreach (var importedAntenna in importedAntennas.ToHashSet(GNSSAntennaComparer.Instance))
                {
                    // Transient antennas have no stored identity, so they always count as new;
                    // persisted ones whose id is in this perspective's cache are modified in
                    // place.
                    var existingAntenna = importedAntenna.IsTransient() ? null : perspective.QueryCache.GNSSAntennas.Find(importedAntenna.Id());
                    var mergedAntenna = GNSSAntennaComparer.TryGetOrMergeGNSSAntenna(existingAntennas, importedAntenna, true);
                    // The modify path stores the imported antenna as it is, not the merged one;
                    // only new antennas get the result of merging with the reference set.
                    operations.Add(existingAntenna is null ? Operation.Factory.NewCreateOperation(mergedAntenna.Entity()) : Operation.Factory.NewModifyOperation(existingAntenna, importedAntenna.Entity()));
                }

                perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to import");
            }
        }

        public static void ImportGNSSGlobalRegionalIonoModel(IPerspective perspective)
        {
            if (perspective is null || perspective.IsDisposed)
            {
                return;
            }

            if (perspective.Catalog is null)
            {
                return;
            }

            try
            {
                // Unlike antennas, these importers are found through the IDataImport contract and
                // then narrowed to the iono model import.
                var dataImporters = ServiceProvider.Current.GetExports<IDataImport>().Select(i => i.Value).OfType<IGNSSGlobalRegionalIonoModelImport>();

                if (!TryImportGNSSGlobalRegionalIonoModel(perspective, dataImporters.OfType<IDataImport>().ToList(), out var gnssGlobalRegionalIonoModels, out var dataSource))
                {
                    return;
                }

                // All imported models go into one new message group carrying the single data
                // source from the import.
                perspective.Catalog.History.Do(Operation.Factory.NewCreateOperation(new GNSSMessageGroup { DataSource = dataSource, GlobalRegionalIonoModels = gnssGlobalRegionalIonoModels.ToList() }));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to import");
            }
        }

        public static void ImportGNSSPreciseEphemeris(IPerspective perspective)
        {
            if (perspective is null || perspective.IsDisposed)
            {
                return;
            }

            if (perspective.Catalog is null)
            {
                return;
            }

            try
            {
                var dataImporters = ServiceProvider.Current.GetExports<IDataImport>().Select(i => i.Value).OfType<IGNSSPreciseEphemerisImport>();

                if (!TryImportGNSSPreciseEphemeris(perspective, dataImporters.OfType<IDataImport>().ToList(), out var gnssPreciseEphemeris))
                {
                    return;
                }

                var operations = new List<Operation>();
                foreach (var data in gnssPreciseEphemeris)
                {
                    // One message group is created per data source found across the chosen files.
                    operations.Add(Operation.Factory.NewCreateOperation(new GNSSMessageGroup { DataSource = data.Key, PreciseEphemeris = data.Value }));
                }

                perspective.Catalog.History.Do(Operation.Factory.NewCompositeOperation(operations));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to import");
            }
        }

        #endregion Public Methods

        #region Internal Methods

        internal static bool CanCopy(IGNSSMessageGroup gnssMessageGroup, IPerspective perspective)
        {
            if (gnssMessageGroup is null)
            {
                return false;
            }

            if (perspective is null)
            {
                return false;
            }

            if (perspective.IsDisposed)
            {
                return false;
            }

            return CanCopyGNSSMessageGroup(gnssMessageGroup, perspective.QueryCache);
        }

        internal static void Copy(IEnumerable<IGNSSMessageGroup> selectedGNSSMessageGroups, IPerspective fromPerspective, IPerspective toPerspective, Action<IOperation> notification)
        {
            if (selectedGNSSMessageGroups is null)
            {
                throw new ArgumentNullException(nameof(selectedGNSSMessageGroups));
            }

            if (fromPerspective is null)
            {
                throw new ArgumentNullException(nameof(fromPerspective));
            }

            if (toPerspective is null)
            {
                throw new ArgumentNullException(nameof(toPerspective));
            }

            using (BusyManager.Instance.GetTicket(typeof(GNSSDataManager), "Copy GNSS message groups"))
            {
                var operations = new List<Operation>();

                foreach (var gnssMessageGroup in selectedGNSSMessageGroups)
                {
                    if (CanCopy(gnssMessageGroup, toPerspective))
                    {
                        operations.Add(Operation.Factory.NewCreateOperation(gnssMessageGroup.Entity()));
                    }
                }

#if OTHER_DOMAIN_VERSION
                _ = toPerspective.Catalog.History.Do(
                    operation: Operation.Factory.NewSingleOrCompositeOperation(operations),
                    notification: notification,
                    notificationOptions: OperationNotificationOptions.SuppressVeto);
#endif
            }
        }

        internal static void ExportGNSSObstruction(IEnumerable<IGNSSObstruction> gnssObstructions, IPerspective perspective)
        {
            if (perspective is null || perspective.IsDisposed)
            {
                return;
            }

            // Exporters are sorted by OrderIndex so the filter list and the choice of exporter for
            // a shared extension follow that order.
            var dataExporters = ServiceProvider.Current.GetExports<IGNSSObstructionExport>().Select(i => i.Value).OfType<IDataExport>().OrderBy(d => d.OrderIndex).ToList();
            var filePicker = new SaveFileLocationPicker()
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer("GNSSObstructionSaveData"),
                DialogHeader = Resources.Export_GNSSObstructions_DialogHeader,
            };

            foreach (var dataExporter in dataExporters)
            {
                foreach (var fileType in dataExporter.SupportedFileTypes)
                {
                    var filter = new ExtensionFilter(fileType.DisplayName, "*" + fileType.PrimaryFileExtension);

#if OTHER_DOMAIN_VERSION
                    _ = filePicker.ExtensionFilters.Add(filter);
#endif

                    if (dataExporter.IsFixFilename)
                    {
                        // Exporters with a fixed file name pin it for their filter, keyed by
                        // filter; TryAdd keeps the first name if two share a filter.
                        _ = filePicker.FixedFileNames.TryAdd(filter, Path.GetFileNameWithoutExtension(dataExporter.PredefinedFilename));
                    }
                }
            }

            var fileSystemCache = UserFileSystemCache.Default;
            // Antenna and obstruction exports share the "SelectedFile" cache key, so each dialog
            // may open on the other's last file.
            if (fileSystemCache.Get("SelectedFile") is string cachedFilename && File.Exists(cachedFilename))
            {
                filePicker.SelectedFile = cachedFilename;
            }

#if OTHER_DOMAIN_VERSION
            _ = FeedbackProvider.AttachFeedback(filePicker);
#endif

            if (true == filePicker.ShowDialog(Application.Current.MainWindow)
                && !string.IsNullOrEmpty(filePicker.SelectedFile)
                && GetSelectedDataExport(dataExporters, filePicker) is IGNSSObstructionExport selectedProvider)
            {
                try
                {
                    var path = Path.GetDirectoryName(filePicker.SelectedFile);
                    var filename = Path.GetFileName(filePicker.SelectedFile);

                    var context = DataContextFactory.FromCatalog(perspective.Catalog);
                    var result = selectedProvider.ExportGNSSObstruction(filename, path, context, gnssObstructions);

                    // Audit entries are written only for project perspectives and only after a
                    // clean export that wrote data.
                    if (perspective is ProjectPerspective && result.HasDataExported && result.Exception is null)
                    {
#if OTHER_DOMAIN_VERSION
                        _ = ExportResult.CreateAuditLogEntry(context, result);
#endif
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Unable to export");
                    _ = TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Resources.Export_GNSSObstructions_ExportFailed, filePicker.SelectedFile));
                }

                // The file is remembered even when the export threw.
#if OTHER_DOMAIN_VERSION
                _ = fileSystemCache.Set("SelectedFile", filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
#endif
            }
        }

        internal static void ImportGNSSAntenna(IPerspective perspective, string fileName, IGNSSAntennaImportOptions importOptions, ISet<IGNSSAntenna> gnssAntennas)
        {
            if (perspective is null || perspective.IsDisposed || perspective.Catalog is null)
            {
                return;
            }

            try
            {
                // The first antenna importer whose file types match the file name wins, so
                // registration order decides between importers sharing an extension.
                var gnssAntennaImport = ServiceProvider.Current.GetExports<IGNSSAntennaImport>().Where(i => i.Value is IDataImport).Select(i => i.Value).FirstOrDefault(i => ((IDataImport)i).SupportedFileTypes.Any(ft => ft.IsMatch(fileName)));

                if (gnssAntennaImport is null)
                {
                    Logger.Warn("No suitable import found for GNSS antenna file type");
                    return;
                }

                var importResult = ImportGNSSAntenna(fileName, gnssAntennaImport, perspective, importOptions, out var importedGNSSAntennas);
                if (importResult is not null && importResult.HasDataImported && importResult.Exception is null)
                {
                    // Merging passes false here, unlike the catalog import, and the returned
                    // antenna is added to the caller's set, so a set keyed by GNSSAntennaComparer
                    // keeps one entry per antenna.
                    foreach (var importedAntenna in importedGNSSAntennas.ToHashSet(GNSSAntennaComparer.Instance))
                    {
                        // Add and merge following transient GNSS antennas into other imported antennas
                        var existingAntenna = GNSSAntennaComparer.TryGetOrMergeGNSSAntenna(gnssAntennas, importedAntenna, false);
                        _ = gnssAntennas.Add(existingAntenna);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to import");
            }
        }

        internal static List<(double azimuth, double elevation)> ImportGNSSObstruction()
        {
            var result = new List<(double azimuth, double elevation)>();
            var filePicker = new OpenFileLocationPicker()
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer("GNSSObstructionOpenImportData"),
            };

#if OTHER_DOMAIN_VERSION
            _ = filePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.Export_GNSSObstructions_Format_Obstruct, "*.obstruct"));
#endif
#if OTHER_DOMAIN_VERSION
            _ = filePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.Export_GNSSObstructions_Format_Txt, "*.txt"));
#endif
#if OTHER_DOMAIN_VERSION
            _ = filePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.Export_GNSSObstructions_Format_Asc, "*.asc"));
#endif
#if OTHER_DOMAIN_VERSION
            _ = filePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.GNSSManager_AllSupportedGNSSObstructionFiles, "*.obstruct", "*.txt", "*.asc"));
#endif

            var fileSystemCache = UserFileSystemCache.Default;
            if (fileSystemCache.Get("ImportSelectedFile") is string cachedFilename && File.Exists(cachedFilename))
            {
                filePicker.SelectedFile = cachedFilename;
            }

#if OTHER_DOMAIN_VERSION
            _ = FeedbackProvider.AttachFeedback(filePicker);
#endif
            if (true != filePicker.ShowDialog(Application.Current.MainWindow))
            {
                return result;
            }

            if (string.IsNullOrEmpty(filePicker.SelectedFile))
            {
                return result;
            }

            try
            {
                using var streamReader = new StreamReader(filePicker.SelectedFile);
                var unit = default(AngularUnit);
                while (streamReader.ReadLine() is { } line)
                {
                    if (line.StartsWith("COORSYS"))
                    {
                        // Only the first recognised COORSYS DOMES line sets the unit; 360 selects
                        // degrees and 400 gons, and any other value leaves the unit unset.
                        if (unit == default(AngularUnit) && line.StartsWith("COORSYS DOMES") && int.TryParse(line.Replace("COORSYS DOMES", string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                        {
                            switch (number)
                            {
                                case 360:
                                    {
                                        unit = AngularUnit.Degree;
                                        break;
                                    }

                                case 400:
                                    {
                                        unit = AngularUnit.Grads;
                                        break;
                                    }
                            }
                        }

                        continue;
                    }

                    // Lines before a recognised unit header are skipped, so a file without one
                    // imports no points.
                    if (unit == default(AngularUnit))
                    {
                        continue;
                    }

                    var tokens = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // A point line must hold exactly two numbers separated by spaces; other lines
                    // are ignored without error.
                    if (tokens.Length == 2 && double.TryParse(tokens[0], NumberStyles.Any, CultureInfo.InvariantCulture, out var azimuth) && double.TryParse(tokens[1], NumberStyles.Any, CultureInfo.InvariantCulture, out var elevation))
                    {
                        // Both angles are converted from the file unit, e.g. 100 gons becomes the
                        // same angle as 90 degrees.
                        result.Add((azimuth.ToAngle(unit), elevation.ToAngle(unit)));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to import");
                _ = TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Resources.Export_GNSSObstructions_ImportFailed, filePicker.SelectedFile));
            }

            // The chosen file is remembered even if reading failed, so the next dialog opens on
            // it.
#if OTHER_DOMAIN_VERSION
            _ = fileSystemCache.Set("ImportSelectedFile", filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
#endif

            return result;
        }

        internal static bool TryImportGNSSAlmanac(out IList<IGNSSMessageGroup> gnssMessageGroups)
        {
            // Importers may be registered under either contract; Distinct stops one registered
            // under both from being offered twice.
            var dataImporters = ServiceProvider.Current.GetExports<IDataImport>().Select(i => i.Value)
                .OfType<IGNSSAlmanacImport>().Concat(ServiceProvider.Current.GetExports<IGNSSAlmanacImport>().Select(i => i.Value)).Distinct();

            return TryImportGNSSAlmanac(dataImporters.OfType<IDataImport>().ToList(), out gnssMessageGroups);
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Takes objects and casts them, so a wrong argument type throws InvalidCastException
        /// rather than returning false.
        /// </summary>
        private static bool CanCopy(object gnssAntenna, object queryCache)
        {
            var antenna = (IGNSSAntenna)gnssAntenna;
            if (antenna is null)
            {
                return false;
            }

            if (queryCache is null)
            {
                return false;
            }

            var cache = ((QueryCache)queryCache).GNSSAntennas;
            // An antenna is copyable only if the target has no identical one and none equal under
            // GNSSAntennaComparer, which keeps copies from duplicating an antenna.
            return !MoreEnumerable.Any(cache, a => a is not null && (a.IsIdentical(antenna) || GNSSAntennaComparer.Instance.Equals(a, antenna)));
        }

        private static bool CanCopyGNSSMessageGroup(object gnssMessageGroup, object queryCache)
        {
            var messageGroup = (IGNSSMessageGroup)gnssMessageGroup;
            if (messageGroup is null)
            {
                return false;
            }

            if (queryCache is null)
            {
                return false;
            }

            var cache = ((QueryCache)queryCache).GNSSMessageGroups;
            // Message groups are compared only by IsIdentical, with no comparer fallback.
            return !MoreEnumerable.Any(cache, a => a is not null && a.IsIdentical(messageGroup));
        }

        private static bool ExportGNSSAntenna(object path, object gnssAntennaExport, object perspective, IEnumerable<IGNSSAntenna> gnssAntennas)
        {
            using (BusyManager.Instance.GetTicket(typeof(GNSSDataManager), "Export GNSS antenna", Resources.GNSSManager_BusyIndicator_Export_GNSSAntenna))
            {
                try
                {
                    var path2 = Path.GetDirectoryName((string)path);
                    var filename = Path.GetFileName((string)path);

                    var context = DataContextFactory.FromCatalog(((IPerspective)perspective).Catalog);
                    var result = ((IGNSSAntennaExport)gnssAntennaExport).ExportGNSSAntenna(filename, path2, context, gnssAntennas);
                    if (result is null)
                    {
                        return false;
                    }

                    if (result.Exception is not null)
                    {
                        Logger.Error(result.Exception, "Exportmessage to ExportLog");
                    }

                    // This test is on the raw object, so it holds only for a ProjectPerspective
                    // instance.
                    if (perspective is ProjectPerspective && result.Exception is null && result.HasDataExported)
                    {
#if OTHER_DOMAIN_VERSION
                        _ = ExportResult.CreateAuditLogEntry(context, result);
#endif
                    }

                    return result.HasDataExported;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, ex.Message);
                }
            }

            return false;
        }

        private static List<Operation> GetDeleteGNSSAntenaOperations(IEnumerable<IObjectReference> objectReferences, object perspective, bool confirm)
        {
            var operations = new List<Operation>();
            // Calibrations are grouped per antenna, so several deletions on one antenna become a
            // single modify or delete.
            var gnssAntennaCalibrations = new Dictionary<GNSSAntenna, IList<IGNSSAntennaCalibration>>(GNSSAntennaComparer.Instance);
            using (BusyManager.Instance.GetTicket(typeof(GNSSDataManager), Resources.GNSSManager_BusyIndicator_Checking_Data))
            {
                // Only references that point to a calibration inside an antenna qualify; a
                // reference to the whole antenna is not handled here.
                var allObjectReferences = objectReferences.Where(i => typeof(IGNSSAntenna).IsAssignableFrom(i.RootType) && typeof(IGNSSAntennaCalibration).IsAssignableFrom(i.LeafType)).ToList();
                if (allObjectReferences.Count == 0)
                {
                    return null;
                }

                var antennaCache = ((IPerspective)perspective).QueryCache.GNSSAntennas;
                foreach (var objectReference in allObjectReferences)
                {
                    var antenna = antennaCache.Find(objectReference.RootId);
                    if (antenna is null)
                    {
                        continue;
                    }

                    var calibration = objectReference.GetLeaf<IGNSSAntennaCalibration>(antenna);
                    // Predefined calibrations cannot be deleted
                    if (calibration is null || calibration.IsPredefined())
                    {
                        continue;
                    }

                    if (!gnssAntennaCalibrations.TryGetValue(antenna, out var list))
                    {
                        list = new List<IGNSSAntennaCalibration>();
                        gnssAntennaCalibrations.Add(antenna, list);
                    }

                    list.Add(calibration);
                }

                if (gnssAntennaCalibrations.Count == 0)
                {
                    return null;
                }
            }

            if (confirm)
            {
                string message;
                // A single calibration on a single antenna gets a named prompt; anything else
                // reports the antenna count, not the calibration count.
                if (gnssAntennaCalibrations.Count == 1 && gnssAntennaCalibrations.Values.Single().Count == 1)
                {
                    message = string.Format(CultureInfo.CurrentCulture, Resources.GNSSManager_Delete_Single_Antenna_Question, gnssAntennaCalibrations.Keys.Single().IGSName, gnssAntennaCalibrations.Values.Single().Single().GetGNSSAntennaCalibrationSetName());
                }
                else
                {
                    message = string.Format(CultureInfo.CurrentCulture, Resources.GNSSManager_Delete_Multiple_Antennas_Question, gnssAntennaCalibrations.Count);
                }

                // In the global perspective the prompt adds that the change cannot be undone.
#if OTHER_DOMAIN_VERSION
                if (TaskDialog.ShowWarning(Application.Current.MainWindow, message, perspective is Workspace.GlobalPerspective ? Resources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine + Resources.Press_OK_to_continue : Resources.Press_OK_to_continue, primaryButton: null, secondaryButton: null) != TaskDialogResult.Ok)
                {
                    return null;
                }
#endif
            }

            // Modify GNSS Antenna
            foreach (var gnssAntennaCalibration in gnssAntennaCalibrations)
            {
                var gnssAntenna = gnssAntennaCalibration.Key;
                var calibrationsToDelete = gnssAntennaCalibration.Value;
                var newGnssAntenna = gnssAntenna.CreateWritableClone();
                foreach (var calibrationToDelete in calibrationsToDelete)
                {
                    newGnssAntenna.Calibrations.Remove(calibrationToDelete);
                }

                // An antenna left with no calibrations is deleted outright instead of being kept
                // empty.
                operations.Add(newGnssAntenna.Calibrations.Count == 0 ? Operation.Factory.NewDeleteOperation(gnssAntenna) : Operation.Factory.NewModifyOperation(gnssAntenna, newGnssAntenna));
            }

            return operations;
        }

        private static Operation GetDeleteOperation(IEnumerable<IObjectReference> objectReferences, object perspective, bool confirm, HashSet<Type> validDeleteTypes)
        {
            var items = new List<IEntity>();
            using (BusyManager.Instance.GetTicket(typeof(GNSSDataManager), Resources.GNSSManager_BusyIndicator_Checking_Data))
            {
                var allObjectReferences = objectReferences.Where(reference => validDeleteTypes.Any(item => item.IsAssignableFrom(reference.LeafType))).ToList();
                if (allObjectReferences.Count == 0)
                {
                    return null;
                }

                // References that no longer resolve are dropped, and if none remain no prompt is
                // shown.
                items.AddRange(allObjectReferences.Select(p => p.TryGetObject<IEntity>(((IPerspective)perspective).Resolver)).WhereNotNull());
                if (items.Count == 0)
                {
                    return null;
                }
            }

            var perspective2 = (IPerspective)perspective;

            if (confirm)
            {
                string message;
                if (items.Count == 1)
                {
                    message = string.Format(CultureInfo.CurrentCulture, Resources.GNSSManager_Delete_Single_GNSSMessage_Question, perspective2.RepresentationProvider.GetRepresentation(items.FirstOrDefault())?.Label);
                }
                else
                {
                    message = string.Format(CultureInfo.CurrentCulture, Resources.GNSSManager_Delete_Multiple_GNSSMessage_Question, items.Count);
                }

#if OTHER_DOMAIN_VERSION
                if (TaskDialog.ShowWarning(Application.Current.MainWindow, message, perspective2 is Workspace.GlobalPerspective ? Resources.This_action_cannot_be_undone + Environment.NewLine + Environment.NewLine + Resources.Press_OK_to_continue : Resources.Press_OK_to_continue, primaryButton: null, secondaryButton: null) != TaskDialogResult.Ok)
                {
                    return null;
                }
#endif
            }

            var operation = Operation.Factory.NewDeleteOperation(items);
            // Feedback is suppressed because the user already confirmed, or asked for no
            // confirmation.
            operation.SuppressFeedback = true;
            return operation;
        }

        private static IDataExport GetSelectedDataExport(IEnumerable<IDataExport> dataExporters, object filePicker)
        {
            var extension = Path.GetExtension(((FilePicker)filePicker).SelectedFile);
            // Path.GetExtension returns null only for a null path; a file with no extension gives
            // an empty string and then matches no exporter.
            if (extension is null)
            {
                return null;
            }

            IDataExport selectedProvider = null;
            foreach (var provider in dataExporters)
            {
                var fileExtensions = new List<string>();
                foreach (var type in provider.SupportedFileTypes)
                {
                    fileExtensions.AddRange(type.Extensions);
                }

                // Extensions are compared without leading dots and ignoring case, and the first
                // exporter that claims the extension is used.
                if (new HashSet<string>(fileExtensions.Select(ft => ft.TrimStart('.')), StringComparer.InvariantCultureIgnoreCase).Contains(extension.TrimStart('.')))
                {
                    selectedProvider = provider;
                    break;
                }
            }

            return selectedProvider;
        }

        private static bool ImportGNSSAlmanac(object fileName, object gnssAlmanacImport, out IList<IGNSSMessageGroup> gnssMessageGroups)
        {
            gnssMessageGroups = null;

            try
            {
                using var _ = BusyManager.Instance.GetTicket(typeof(GNSSDataManager), "Import GNSS Almanac", Resources.GNSSManager_BusyIndicator_Import_Almanac);

                if (!File.Exists((string)fileName))
                {
                    return false;
                }

                var result = ((IGNSSAlmanacImport)gnssAlmanacImport).ImportGNSSAlmanac((string)fileName, out gnssMessageGroups);
                if (result.Exception is not null)
                {
                    Logger.Error(result.Exception, "Importmessage to ImportLog");
                }

                // Data with an error counts as failure, so partly read almanac files are
                // discarded.
                return result.HasDataImported && result.Exception is null;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }

            return false;
        }

        private static ImportResult ImportGNSSAntenna(object fileName, object gnssAntennaImport, object perspective, object importOptions, out IList<IGNSSAntenna> gnssAntennas)
        {
            if (perspective is null)
            {
                gnssAntennas = new List<IGNSSAntenna>();
                return null;
            }

            gnssAntennas = new List<IGNSSAntenna>();
            IPersistenceCatalog catalog = null;
            if (perspective is not null)
            {
                catalog = ((IPerspective)perspective).Catalog;
            }

            if (catalog is null)
            {
                return null;
            }

            try
            {
                using var _ = BusyManager.Instance.GetTicket(typeof(GNSSDataManager), "Import GNSS antenna", Resources.GNSSManager_BusyIndicator_Import_GNSSAntenna);

                if (!File.Exists((string)fileName))
                {
                    return null;
                }

                var context = DataContextFactory.FromCatalog(((IPerspective)perspective).Catalog);
                // With options present, the agency overload is used only when
                // OverrideAntennaCalibrationAgency is set and Agency is non-empty; otherwise the
                // plain import runs.
                var result = importOptions is null ? ((IGNSSAntennaImport)gnssAntennaImport).ImportGNSSAntenna((string)fileName, gnssAntennas, context) : !((IGNSSAntennaImportOptions)importOptions).OverrideAntennaCalibrationAgency || string.IsNullOrEmpty(((IGNSSAntennaImportOptions)importOptions).Agency) ? ((IGNSSAntennaImport)gnssAntennaImport).ImportGNSSAntenna((string)fileName, gnssAntennas, context) : ((IGNSSAntennaImport)gnssAntennaImport).ImportGNSSAntenna((string)fileName, gnssAntennas, ((IGNSSAntennaImportOptions)importOptions).Agency, context);
                if (result is not null)
                {
                    if (result.Exception is not null)
                    {
                        Logger.Error(result.Exception, "Importmessage to ImportLog");
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }

            return null;
        }

        private static ImportResult ImportGNSSGlobalRegionalIonoModel(object fileName, object gnssGlobalRegionalIonoModelImport, object perspective, out IList<IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels, out IDataSource dataSource)
        {
            gnssGlobalRegionalIonoModels = new List<IGNSSGlobalRegionalIonoModel>();
            dataSource = null;
            if (perspective is null || ((IPerspective)perspective).Catalog is null)
            {
                return null;
            }

            try
            {
                using var _ = BusyManager.Instance.GetTicket(typeof(GNSSDataManager), "Import GNSS global regional ionosphere model", Resources.GNSSManager_BusyIndicator_Import_IonosphereModel);

                if (!File.Exists((string)fileName))
                {
                    return null;
                }

                var context = DataContextFactory.FromCatalog(((IPerspective)perspective).Catalog);
                var result = ((IGNSSGlobalRegionalIonoModelImport)gnssGlobalRegionalIonoModelImport).ImportGNSSGlobalRegionalIonoModel((string)fileName, context, gnssGlobalRegionalIonoModels);
                if (result is null)
                {
                    return null;
                }

                if (result.Exception is not null)
                {
                    Logger.Error(result.Exception, "Importmessage to ImportLog");
                }

                dataSource = result.DataSource;
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }

            return null;
        }

        private static bool ImportGNSSPreciseEphemeris(object fileName, object gnssPreciseEphemerisImport, object perspective, out IList<IGNSSPreciseEphemeris> gnssPreciseEphemeris, out IDataSource dataSource)
        {
            gnssPreciseEphemeris = new List<IGNSSPreciseEphemeris>();
            dataSource = null;

            IPersistenceCatalog catalog = null;
            if (perspective is not null)
            {
                catalog = ((IPerspective)perspective).Catalog;
            }

            if (catalog is null)
            {
                return false;
            }

            try
            {
                using var _ = BusyManager.Instance.GetTicket(typeof(GNSSDataManager), "Import GNSS ephemeris", Resources.GNSSManager_BusyIndicator_Import_PreciseEphemeris);

                if (!File.Exists((string)fileName))
                {
                    return false;
                }

                var context = DataContextFactory.FromCatalog(((IPerspective)perspective).Catalog);
                var result = ((IGNSSPreciseEphemerisImport)gnssPreciseEphemerisImport).ImportGNSSPreciseEphemeris((string)fileName, context, gnssPreciseEphemeris);
                if (result is not null)
                {
                    if (result.Exception is not null)
                    {
                        Logger.Error(result.Exception, "Importmessage to ImportLog");
                    }
                }

                // True only when the importer reported data and no exception.
                var noDataImport = false;
                if (result is not null)
                {
                    dataSource = result.DataSource;
                    if (result.HasDataImported)
                    {
                        noDataImport = result.Exception is null;
                    }
                }

                return noDataImport;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, ex.Message);
            }

            return false;
        }

        private static bool TryExportGNSSAntenna(object perspective, ICollection<IDataExport> dataExporters, IEnumerable<IGNSSAntenna> gnssAntennas)
        {
            if (perspective is not IPerspective { Catalog: not null })
            {
                return false;
            }

            var gnssAntennaSaveData = new SaveFileLocationPicker()
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer("GNSSAntenna")
            };

            foreach (var dataExporter in dataExporters)
            {
                foreach (var fileType in dataExporter.SupportedFileTypes)
                {
                    var filter = new ExtensionFilter(fileType.DisplayName, "*" + fileType.PrimaryFileExtension);

#if OTHER_DOMAIN_VERSION
                    _ = gnssAntennaSaveData.ExtensionFilters.Add(filter);
#endif

                    if (dataExporter.IsFixFilename)
                    {
                        _ = gnssAntennaSaveData.FixedFileNames.TryAdd(filter, Path.GetFileNameWithoutExtension(dataExporter.PredefinedFilename));
                    }
                }
            }

            var fileSystemCache = UserFileSystemCache.Default;
            if (fileSystemCache.Get("SelectedFile") is string cachedFilename && File.Exists(cachedFilename))
            {
                gnssAntennaSaveData.SelectedFile = cachedFilename;
            }

#if OTHER_DOMAIN_VERSION
            _ = FeedbackProvider.AttachFeedback(gnssAntennaSaveData);
#endif

            if (true != gnssAntennaSaveData.ShowDialog(Application.Current.MainWindow) || string.IsNullOrEmpty(gnssAntennaSaveData.SelectedFile))
            {
                return false;
            }

            var selectedProvider = GetSelectedDataExport(dataExporters, gnssAntennaSaveData);
            if (selectedProvider is null)
            {
                return false;
            }

            // The file is remembered before exporting, so a failed export still preselects it next
            // time.
#if OTHER_DOMAIN_VERSION
            _ = fileSystemCache.Set("SelectedFile", gnssAntennaSaveData.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
#endif

            var ret = ExportGNSSAntenna(gnssAntennaSaveData.SelectedFile, selectedProvider, perspective, gnssAntennas);
            if (!ret)
            {
                // Any false result, whether no data, an exporter error or an exception, is shown
                // as a no-data message.
                _ = TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Resources.Data_Export_NoDataInfo_0, gnssAntennaSaveData.SelectedFile));
            }

            return ret;
        }

        private static bool TryImportGNSSAlmanac(ICollection<IDataImport> dataImporters, out IList<IGNSSMessageGroup> gnssMessageGroups)
        {
            var importedGNSSMessageGroups = new List<IGNSSMessageGroup>();
            gnssMessageGroups = importedGNSSMessageGroups;
            if (!DataManager.TryImportMultiple(dataImporters, (f, i) =>
            {
                // A failed file, or one that returns a null list, is skipped without aborting the
                // other files.
                if (ImportGNSSAlmanac(f, i, out var importedGNSSMesageGroups) && importedGNSSMesageGroups is not null)
                {
                    foreach (var gnssMessageGroup in importedGNSSMesageGroups)
                    {
                        importedGNSSMessageGroups.AddIfNotNull(gnssMessageGroup);
                    }
                }
            }, "GNSSManager_HistoryCategory_GNSS", Resources.GNSSManager_Import_All_FileTypes_GNSSAlmanac, "GNSSAlmanacOpenData", out var unsupportedFiles))
            {
                return false;
            }

            // Empty imports are reported with the unsupported file names joined, then treated as
            // failure.
            if (importedGNSSMessageGroups.Count == 0)
            {
                DataManager.NotifyEmptyImport(string.Join(", ", unsupportedFiles));
                return false;
            }

            return true;
        }

        private static bool TryImportGNSSAntenna(object perspective, ICollection<IDataImport> dataImporters, out IList<IGNSSAntenna> importedGNSSAntennas)
        {
            importedGNSSAntennas = new List<IGNSSAntenna>();
            IList<IGNSSAntenna> gnssAntennas = null;

            // The options view and view model are shown by the import dialog, and options are read
            // again for each file.
            var view = new GNSSAntennaImportOptionsView();
#if OTHER_DOMAIN_VERSION
            var viewModel = new GNSSAntennaImportOptionsViewModel((IPerspective)perspective);
#endif

            // The lambda overwrites gnssAntennas for each file, so only the list from the last
            // imported file is collected below.
#if OTHER_DOMAIN_VERSION
            var importResult = DataManager.Import(dataImporters, (f, i) => ImportGNSSAntenna(f, i, perspective, viewModel.GetImportOptions(), out gnssAntennas), "GNSSManager_HistoryCategory_GNSS", Resources.GNSSManager_Import_All_FileTypes, "GNSSAntennaOpenData", out var unsupportedFiles, viewModel, view);
#endif
#if OTHER_DOMAIN_VERSION
            if (importResult is null || !importResult.HasDataImported || importResult.Exception is not null)
            {
                return false;
            }
#endif

            if (gnssAntennas is not null)
            {
                foreach (var gnssAntenna in gnssAntennas)
                {
                    importedGNSSAntennas.AddIfNotNull(gnssAntenna);
                }
            }

            if (importedGNSSAntennas.Count == 0)
            {
#if OTHER_DOMAIN_VERSION
                DataManager.NotifyEmptyImport(unsupportedFiles);
#endif
            }

            // A successful import that produced no antennas still tells the user and returns
            // false.
            return importedGNSSAntennas.Count > 0;
        }

        private static bool TryImportGNSSGlobalRegionalIonoModel(object perspective, ICollection<IDataImport> dataImporters, out IList<IGNSSGlobalRegionalIonoModel> importedGNSSGlobalRegionalIonoModels, out IDataSource importedDataSource)
        {
            importedGNSSGlobalRegionalIonoModels = new List<IGNSSGlobalRegionalIonoModel>();
            IList<IGNSSGlobalRegionalIonoModel> gnssGlobalRegionalIonoModels = null;

            importedDataSource = null;
            IDataSource dataSource = null;

            // Like the antenna import, each file overwrites the captured models and data source,
            // so only the last file's results survive.
            var importResult = DataManager.Import(dataImporters, (f, i) => ImportGNSSGlobalRegionalIonoModel(f, i, perspective, out gnssGlobalRegionalIonoModels, out dataSource), "GNSSManager_HistoryCategory_GNSS", Resources.GNSSManager_Import_All_FileTypes_IonosphereModel, "GNSSIonosphereModelOpenData", out var unsupportedFiles, null, null);
            if (importResult is null || !importResult.HasDataImported || importResult.Exception is not null)
            {
                return false;
            }

            if (gnssGlobalRegionalIonoModels is not null)
            {
                foreach (var gnssGlobalRegionalIonoModel in gnssGlobalRegionalIonoModels)
                {
                    importedGNSSGlobalRegionalIonoModels.AddIfNotNull(gnssGlobalRegionalIonoModel);
                }
            }

            if (importedGNSSGlobalRegionalIonoModels.Count == 0)
            {
                DataManager.NotifyEmptyImport(unsupportedFiles);
            }

            importedDataSource = dataSource;
            return importedGNSSGlobalRegionalIonoModels.Count > 0;
        }

        private static bool TryImportGNSSPreciseEphemeris(object perspective, ICollection<IDataImport> dataImporters, out IDictionary<IDataSource, List<IGNSSPreciseEphemeris>> importedData)
        {
            importedData = null;
            var result = new Dictionary<IDataSource, List<IGNSSPreciseEphemeris>>();

            if (!DataManager.TryImportMultiple(dataImporters, (f, i) =>
            {
                // The success flag is ignored: the ephemerides list is always non-null, so a
                // failed file adds an empty list under its source rather than being skipped.
                _ = ImportGNSSPreciseEphemeris(f, i, perspective, out var importedGNSSPreciseEpehemeris, out var dataSource);
                // A file without a data source is skipped; files from one source are grouped into
                // a single message group.
                if (dataSource is null)
                {
                    return;
                }

                result.GetOrAdd(dataSource, _ => new List<IGNSSPreciseEphemeris>()).AddRange(importedGNSSPreciseEpehemeris);
            }, "GNSSManager_HistoryCategory_GNSS", Resources.GNSSManager_Import_All_FileTypes_PreciseEphemeris, "GNSSPreciseEphemerisOpenData", out var unsupportedFiles))
            {
                return false;
            }

            // All() on an empty dictionary is true, so no processed files and only empty lists
            // both count as an empty import.
            if (result.All(r => r.Value.Count == 0))
            {
                DataManager.NotifyEmptyImport(string.Join(", ", unsupportedFiles));
                return false;
            }

            importedData = result;
            return true;
        }

        #endregion Private Methods
    }
}
