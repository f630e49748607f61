using Alrinor.Sprout.Data.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data
{
    public abstract class DataImportGroupSelector
    {
        /// <summary>
        /// Maps a file type's UniqueId (an extension such as ".kml") to the order index of the
        /// single-type group that type always gets.
        /// </summary>
        private static readonly Dictionary<string, int> FileTypeExtensiontoIndividualGroupsOrderIndices;
        private static readonly List<DataImportGroupDescription> ImporterGroups;
        /// <summary>
        /// Built on the first GetKeys call; maps an importer name to every group name that lists it
        /// as a child.
        /// </summary>
        private static Dictionary<string, List<string>> keyToImporterGroupsDictionary;

        /// <summary>
        /// Returns groups sorted by order index. OrderBy is stable, so groups with equal indices
        /// keep the order they were first added.
        /// </summary>
        public static IEnumerable<DataImportGroup> GetGroups(IEnumerable<IDataImport> dataImports)
        {
            // Group the importers into groups based on their settings
            // First we need to map the groups from the importers to ones that we have defined
            // To do this, we will assign the importer groups into a dictionary of list of groups
            var groups = new Dictionary<object, (string displayName, int orderIndex, List<SupportedFileType> supportedFileTypes)>();
            foreach (var importer in dataImports)
            {
                // Get the list of group names that this importer should be a part of
                var keys = GetKeys(importer.Name);

                // If this importer doesn't belong to any, then just group by supported file types
                if (!keys.Any())
                {
                    foreach (var fileType in importer.SupportedFileTypes)
                    {
                        // An extension from the fixed table takes its listed index; any other
                        // ungrouped type inherits its importer's OrderIndex.
                        if (!FileTypeExtensiontoIndividualGroupsOrderIndices.TryGetValue(fileType.UniqueId, out var orderIndex))
                            orderIndex = importer.OrderIndex;

                        groups[fileType] = (fileType.DisplayName, orderIndex, new List<SupportedFileType> { fileType });
                    }
                    continue;
                }

                // Loop through all the group names for this importer
                foreach (var key in keys)
                {
                    // Find the group order index
                    int orderIndex = GetOrderIndex(key);

                    // If this group doesn't exist, then create it
                    if (!groups.TryGetValue(key, out var group))
                    {
                        // The group name doubles as the display name.
                        group = (key, orderIndex, new List<SupportedFileType>());
                        group.supportedFileTypes.AddRange(importer.SupportedFileTypes.Where(f => !FileTypeExtensiontoIndividualGroupsOrderIndices.ContainsKey(f.UniqueId)));
                        foreach (var fileType in importer.SupportedFileTypes.Where(f => FileTypeExtensiontoIndividualGroupsOrderIndices.ContainsKey(f.UniqueId)))
                            groups[fileType] = (fileType.DisplayName, FileTypeExtensiontoIndividualGroupsOrderIndices[fileType.UniqueId], new List<SupportedFileType> { fileType });
                        // The tuple is a value type, but the list is shared, so later Add calls on
                        // group.supportedFileTypes update the stored entry.
                        groups[key] = group;
                    }
                    else
                    {
                        // If it does exist, then merge in the supported file types
                        foreach (var fileType in importer.SupportedFileTypes)
                        {
                            // When merging into an existing group, an extension from the fixed
                            // table is split out into its own group instead of being added here.
                            if (FileTypeExtensiontoIndividualGroupsOrderIndices.TryGetValue(fileType.UniqueId, out var orderIdx))
                                groups[fileType] = (fileType.DisplayName, orderIdx, new List<SupportedFileType> { fileType });
                            else
                                group.supportedFileTypes.Add(fileType);
                        }
                    }
                }
            }

            // Finally, create the appropriate data import groups
            return groups.Values.OrderBy(a => a.orderIndex).Select(a => new DataImportGroup(a.displayName, a.supportedFileTypes));
        }

        /// <summary>
        /// Returns an empty sequence for an unknown or unlisted importer name. One importer can map
        /// to several groups: BifImporter is in both the level and the observation groups.
        /// </summary>
        public static IEnumerable<string> GetKeys(string importerName)
        {
            // Build the inverted index if not done already
            if (keyToImporterGroupsDictionary == null)
            {
                keyToImporterGroupsDictionary = new Dictionary<string, List<string>>();
                foreach (var item in ImporterGroups)
                {
                    // Children are typed as object but are cast to string here, so any non-string
                    // child throws InvalidCastException.
                    foreach (string child in item.Children)
                    {
                        if (!keyToImporterGroupsDictionary.TryGetValue(child, out var list))
                        {
                            list = new List<string>();
                            keyToImporterGroupsDictionary[child] = list;
                        }

                        // The same group name is appended once for each time the importer appears
                        // in that group's children.
                        list.Add(item.Name);
                    }
                }
            }

            // Attempt to get the groups of the importer
            if (keyToImporterGroupsDictionary.TryGetValue(importerName, out var groups))
                return groups;

            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Throws InvalidOperationException if no group has this name. Keys from GetKeys always
        /// match a name in ImporterGroups.
        /// </summary>
        public static int GetOrderIndex(string groupKey)
        {
            return ImporterGroups.First(a => a.Name == groupKey).OrderIndex;
        }

        private sealed class DataImportGroupDescription
        {
            public DataImportGroupDescription(string name, int orderIndex, IEnumerable<object> children)
            {
                this.Name = name ?? throw new ArgumentException();
                this.OrderIndex = orderIndex;
                this.Children = children;
            }

            public IEnumerable<object> Children { get; }
            public string Name { get; }
            public int OrderIndex { get; }
        }

        static DataImportGroupSelector()
        {
            // This list contains the default values for the groups and orders in which they are displayed
            ImporterGroups = new List<DataImportGroupDescription>();
            // The second argument is the display order: lower values are listed first. Together
            // with the extension table below, the full order is 4, 10, 20, 35, 40 (.shp), 60, 66
            // (.kml), 70, 80.
            ImporterGroups.Add(new DataImportGroupDescription(Resources.ImportGroup_GNSSData, 4, new[] { "ObsImporter", "RinexImportExport" }));
            ImporterGroups.Add(new DataImportGroupDescription(Resources.ImportGroup_CadData, 80, new[] { "DxfImporter", "PcCADDataImporter" }));
            ImporterGroups.Add(new DataImportGroupDescription(Resources.ImportGroup_PointCloud, 70, new[] { "PcImporter", "PodImporter" }));
            ImporterGroups.Add(new DataImportGroupDescription(Resources.ImportGroup_LevelData, 10, new[] { "BifImporter", "GSL" }));
            ImporterGroups.Add(new DataImportGroupDescription(Resources.ImportGroup_ObservationData, 20, new[] { "BifImporter", "JOBImporter" }));
            ImporterGroups.Add(new DataImportGroupDescription(Resources.ImportGroup_CoordinateSystems, 35, new[] { "CoordinateSystems.Control2PdfImporter", "CoordinateSystems.DatTrsbImporter", "CoordinateSystems.ParXmlImporter" }));
            ImporterGroups.Add(new DataImportGroupDescription(Resources.ImportGroup_Images, 60, new[] { "ImageImporter", "ImageImporter2", "C2202ImageTargetImport", "PodImageTargetImporter" }));

            // These extensions are always put in there own group
            FileTypeExtensiontoIndividualGroupsOrderIndices = new Dictionary<string, int>()
            {
                { ".kml", 66 },
                { ".shp", 40 }
            };
        }
    }
}
