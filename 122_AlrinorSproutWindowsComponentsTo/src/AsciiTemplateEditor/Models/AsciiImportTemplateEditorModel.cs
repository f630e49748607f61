/*
 * Loads delimited or fixed-width text files into a DataTable for preview, and supplies and checks
 * the column content kinds a user can assign to the file's columns. A single lazily created
 * instance owns a dictionary with one ColumnDefinitionItem per supported ColumnContentKind;
 * GetAsciiItems picks entries from it for a coordinate reference system and leaves
 * IgnoreHeightKind set for callers to read afterwards. CreateAsciiReader wraps the injected
 * factory, and ReadAsciiFile drains the reader row by row through CreateTable, AddColumns,
 * CreateRow and AddRow. During one read these share usedFieldsList and allFieldsComplete, so two
 * reads on the instance must not interleave.
 */
using System; // Base
using System.Collections.Generic; // Dictionary<,> / HashSet<> / List<>
using System.Data; // DataRow / DataTable / DataView
using System.Diagnostics; // Stopwatch
using System.IO; // BinaryReader / FileInfo
using System.Linq; // Enumerable
using Alrinor.Sprout.Core.Modularity; // ServiceProvider
using Alrinor.Sprout.Data; // IAsciiDataProviderFactory / ColumnContentKind
using Alrinor.Sprout.Dom; // CoordinateSystemKind / HeightKind
using Alrinor.Sprout.Dom.Project; // IAsciiImportTemplate
using Alrinor.Sprout.Windows.Components.Tools.Properties; // Resources

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Models
{
    public class AsciiImportTemplateEditorModel
    {
        /// <summary>
        /// Lazy with a factory delegate uses its default thread-safe mode, so concurrent first
        /// reads of Instance still build only one model.
        /// </summary>
        private static readonly Lazy<AsciiImportTemplateEditorModel> InstanceField = new Lazy<AsciiImportTemplateEditorModel>(() => new AsciiImportTemplateEditorModel());

        /// <summary>
        /// Resolved once from the service provider in the constructor; every CreateAsciiReader
        /// overload delegates to it.
        /// </summary>
        private readonly IAsciiDataProviderFactory asciiDataProviderFactory;

        private readonly Stopwatch stopwatch;

        /// <summary>
        /// Zero-based indexes of data columns that held at least one non-empty field in the current
        /// read. It is cleared by ReadAsciiFile, filled by AddRow, and used afterwards to drop
        /// columns that never had data.
        /// </summary>
        private readonly IList<int> usedFieldsList;

        /// <summary>
        /// Once true, AddRow stops recording used columns. CreateRow resets it whenever a row
        /// widens the table, because the new column has not been seen with data yet.
        /// </summary>
        private bool allFieldsComplete;

        private Dictionary<ColumnContentKind, ColumnDefinitionItem> columnDefinitionItemDictionary;

        /// <summary>
        /// Set by GetAsciiItems when the chosen position kinds already include a height or third
        /// axis, so the separate height kind is not applied.
        /// </summary>
        private bool ignoreHeightKind;

        /// <summary>
        /// Private so that Instance is the only way in. The factory lookup happens here, so it runs
        /// on the first access to Instance.
        /// </summary>
        private AsciiImportTemplateEditorModel()
        {
            this.stopwatch = new Stopwatch();

            this.usedFieldsList = new List<int>();

            this.asciiDataProviderFactory = ServiceProvider.Current.GetExport<IAsciiDataProviderFactory>().Value;

            // Must run after construction of the other fields; it only fills the dictionary if it
            // has not been set yet.
            this.LoadColumnDefinitionItems();
        }

        public static AsciiImportTemplateEditorModel Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        public Dictionary<ColumnContentKind, ColumnDefinitionItem> ColumnDefinitionItemDictionary
        {
            get
            {
                return this.columnDefinitionItemDictionary;
            }

            private set
            {
                this.columnDefinitionItemDictionary = value;
            }
        }

        internal bool IgnoreHeightKind
        {
            get
            {
                return this.ignoreHeightKind;
            }

            private set
            {
                this.ignoreHeightKind = value;
            }
        }

        /// <summary>
        /// The resource is a composite format string, and i fills its placeholder. ReadAsciiFile,
        /// AddColumns, CreateRow and the fixed-width reader all use this name, so data column i is
        /// always looked up by ColumnName(i).
        /// </summary>
        public static string ColumnName(int i)
        {
            return string.Format(Properties.Resources.AsciiImportTemplateEditorModel_ColumnName, i);
        }

        /// <summary>
        /// Skips as many leading characters as the format resource string has and parses the rest
        /// as an integer. It returns -1 when the remainder is not a number.
        /// </summary>
        public static int IndexFromColumnName(string columnName)
        {
            int i;

            return int.TryParse(columnName.Substring(Properties.Resources.AsciiImportTemplateEditorModel_ColumnName.Length), out i) ? i : -1;
        }

        /// <summary>
        /// A missing file is reported as not ASCII instead of throwing.
        /// </summary>
        public static bool IsAsciiFile(string filename)
        {
            FileInfo fileInfo = new FileInfo(filename);

            if (!fileInfo.Exists)
            {
                return false;
            }

            // checking the first 500 bytes
            using (BinaryReader binaryReader = new BinaryReader(fileInfo.OpenRead()))
            {
                // ReadBytes returns fewer bytes for a short file. All over an empty sequence is
                // true, so an empty file counts as ASCII. A single byte of 128 or more rejects the
                // file.
                return binaryReader.ReadBytes(500).All(b => b < 128);
            }
        }

        /// <summary>
        /// Returns the column kinds offered for a reference system. The general-purpose kinds are
        /// copied as they are met in the dictionary. The position kinds have no case of their own
        /// in the outer switch, so they enter the list only through the Postprocessed branch. For
        /// example, WGS84 Geodetic with HeightKind.Ellipsoidal yields Postprocessed,
        /// Geodetic_Latitude, Geodetic_Longitude and Ellipsoidical_Height among the other items.
        /// </summary>
        public IList<ColumnDefinitionItem> GetAsciiItems(CRSItem crsItem, HeightKind heightKind)
        {
            // A null reference system is treated as Cartesian on WGS84, which offers Easting and
            // Northing.
            if (crsItem == null)
            {
                crsItem = new CRSItem(CoordinateSystemKind.Cartesian, GeodeticDatumKind.WGS84);
            }

            // Reset on every call so the flag reflects only this call's system.
            this.IgnoreHeightKind = false;

            GeodeticDatumKind geodeticDatum = crsItem.GeodeticDatumKind;

            CoordinateSystemKind coordinateSystem = crsItem.CoordinateSystemKind;

            var result = new List<ColumnDefinitionItem>();

            foreach (var item in this.ColumnDefinitionItemDictionary.Keys)
            {
                switch (item)
                {
                    case ColumnContentKind.Code:
                    case ColumnContentKind.EntityType:
                    case ColumnContentKind.EntityID:
                    case ColumnContentKind.Feature:
                    case ColumnContentKind.TextValue:
                    case ColumnContentKind.Comment:
                    case ColumnContentKind.Deleted:
                    case ColumnContentKind.StartDateTime:
                    case ColumnContentKind.AccuracyH:
                    case ColumnContentKind.AccuracyV:
                    case ColumnContentKind.Antenna:
                    case ColumnContentKind.AntennaHeight:
                        result.Add(this.ColumnDefinitionItemDictionary[(ColumnContentKind)item]);
                        break;

                    // The position columns depend on the datum, and they are appended right after
                    // Postprocessed.
                    case ColumnContentKind.Postprocessed:
                        result.Add(this.ColumnDefinitionItemDictionary[(ColumnContentKind)item]);
                        if (geodeticDatum == GeodeticDatumKind.WGS84)
                        {
                            switch (coordinateSystem)
                            {
                                case CoordinateSystemKind.Geocentric:
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Geocentric_X]);
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Geocentric_Y]);
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Geocentric_Z]);
                                    // Geocentric X, Y and Z already fix the point in three
                                    // dimensions, so no height column is added below.
                                    this.IgnoreHeightKind = true;
                                    break;
                                case CoordinateSystemKind.Geodetic:
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Geodetic_Latitude]);
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Geodetic_Longitude]);
                                    break;
                                case CoordinateSystemKind.Cartesian:
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Easting]);
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Northing]);
                                    break;
                                default:
                                    // Any WGS84 coordinate system other than these three, such as
                                    // Vertical, throws here.
                                    throw new ArgumentException(Properties.Resources.AsciiImportTemplateEditorModel_GetAsciiItems_Invalid_coordinate_system_kind);
                            }
                        }
                        else if (geodeticDatum == GeodeticDatumKind.Local)
                        {
                            switch (coordinateSystem)
                            {
                                case CoordinateSystemKind.Geocentric:
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Local_Geocentric_X]);
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Local_Geocentric_Y]);
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Local_Geocentric_Z]);
                                    this.IgnoreHeightKind = true;
                                    break;
                                case CoordinateSystemKind.Geodetic:
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Local_Geodetic_Latitude]);
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Local_Geodetic_Longitude]);
                                    // Local geodetic positions always carry their own ellipsoidal
                                    // height, so the caller's heightKind is ignored.
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Local_Ellipsoidical_Height]);
                                    this.IgnoreHeightKind = true;
                                    break;
                                default:
                                    throw new ArgumentException(Properties.Resources.AsciiImportTemplateEditorModel_GetAsciiItems_Invalid_coordinate_system_kind);
                            }
                        }

                        // Also reached for datums that are neither WGS84 nor Local. There only
                        // Postprocessed plus at most one height column is offered.
                        if (!this.IgnoreHeightKind)
                        {
                            // Height kinds other than these two add no height column.
                            switch (heightKind)
                            {
                                case HeightKind.Orthometric:
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Orthometric_Height]);
                                    break;

                                case HeightKind.Ellipsoidal:
                                    result.Add(this.ColumnDefinitionItemDictionary[ColumnContentKind.Ellipsoidical_Height]);
                                    break;
                            }
                        }

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the set of assigned kinds in two stages. At least one complete position group
        /// must be present, and each dependent kind needs Code. On failure, errorString carries a
        /// message and false is returned; on success errorString stays null. The crs argument only
        /// shapes the hint text when no position group is found.
        /// </summary>
        public bool ValidateAsciiItems(HashSet<ColumnContentKind> items, ICoordinateReferenceSystem crs, out string errorString)
        {
            bool valid = false;
            string resourceString;
            errorString = null;

            // positions
            if (items.Contains(ColumnContentKind.Geodetic_Latitude) && items.Contains(ColumnContentKind.Geodetic_Longitude))
            {
                valid = true;
            }

            // A height column alone is enough to pass the position stage, even without horizontal
            // coordinates. Local_Ellipsoidical_Height alone is not.
            if (items.Contains(ColumnContentKind.Orthometric_Height) || items.Contains(ColumnContentKind.Ellipsoidical_Height))
            {
                valid = true;
            }

            if (items.Contains(ColumnContentKind.Geocentric_X) && items.Contains(ColumnContentKind.Geocentric_Y) && items.Contains(ColumnContentKind.Geocentric_Z))
            {
                valid = true;
            }

            if (items.Contains(ColumnContentKind.Easting) && items.Contains(ColumnContentKind.Northing))
            {
                valid = true;
            }

            if (items.Contains(ColumnContentKind.Local_Geocentric_X) && items.Contains(ColumnContentKind.Local_Geocentric_Y) && items.Contains(ColumnContentKind.Local_Geocentric_Z))
            {
                valid = true;
            }

            if (items.Contains(ColumnContentKind.Local_Geodetic_Latitude) && items.Contains(ColumnContentKind.Local_Geodetic_Longitude))
            {
                valid = true;
            }

            if (!valid)
            {
                // The hint names the kinds expected for the given reference system, for example
                // Easting, Northing and a height for a Cartesian system.
                string typeString = ValidAsciiTypesCombinations(crs);
                errorString = string.Format(Properties.Resources.ValidateAsciiItems_combinations, typeString);
                return false;
            }

            // One format string serves every dependency check below. It takes the dependent kind's
            // display name and the display name of Code.
            resourceString = Properties.Resources.ValidateAsciiItems_Code;

            // Dependencies are tested in a fixed order, and only the first failure is reported.
            // For example, {Easting, Northing, Feature, Comment} reports Feature.
            if (items.Contains(ColumnContentKind.Feature) && !items.Contains(ColumnContentKind.Code))
            {
                errorString = string.Format(resourceString, AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Feature), AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Code));
                return false;
            }

            if (items.Contains(ColumnContentKind.TextValue) && !items.Contains(ColumnContentKind.Code))
            {
                errorString = string.Format(resourceString, AsciiTemplateEditorModel.DisplayName(ColumnContentKind.TextValue), AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Code));
                return false;
            }

            if (items.Contains(ColumnContentKind.Comment) && !items.Contains(ColumnContentKind.Code))
            {
                errorString = string.Format(resourceString, AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Comment), AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Code));
                return false;
            }

            if (items.Contains(ColumnContentKind.Deleted) && !items.Contains(ColumnContentKind.Code))
            {
                errorString = string.Format(resourceString, AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Deleted), AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Code));
                return false;
            }

            if (items.Contains(ColumnContentKind.StartDateTime) && !items.Contains(ColumnContentKind.Code))
            {
                errorString = string.Format(resourceString, AsciiTemplateEditorModel.DisplayName(ColumnContentKind.StartDateTime), AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Code));
                return false;
            }

            return true;
        }

        /// <summary>
        /// The template's AsciiItems are checked first, so a template with both AsciiItems and
        /// FieldWidths opens as delimited. A template with neither gives null, which ReadAsciiFile
        /// turns into a null view.
        /// </summary>
        internal IAsciiReader CreateAsciiReader(string filename, IAsciiImportTemplate template)
        {
            if(template.AsciiItems != null && template.AsciiItems.Count > 0)
            {
                // The template's IgnoreEmptyColumns is passed where the factory expects the
                // treat-consecutive-delimiters flag.
                return this.asciiDataProviderFactory.Create(filename, template.Delimiter, template.IgnoreEmptyColumns, template.StartRow);
            }

            if(template.FieldWidths != null && template.FieldWidths.Count > 0)
            {
                int columnIndex = 0;
                // The key selector increments columnIndex once per width, in list order. Widths
                // [10, 8, 12] therefore map to ColumnName(0), ColumnName(1) and ColumnName(2),
                // matching the names AddColumns gives the table.
                return this.asciiDataProviderFactory.Create(filename, template.FieldWidths.ToDictionary(v => ColumnName(columnIndex++), v => v), template.IgnoreEmptyColumns, template.StartRow);
            }

            return null;
        }

        internal IAsciiReader CreateAsciiReader(string filename, string delimiter, bool treatConsecutiveDelimitersAsOne, int startRow)
        {
            return this.asciiDataProviderFactory.Create(filename, delimiter, treatConsecutiveDelimitersAsOne, startRow);
        }

        internal IAsciiReader CreateAsciiReader(string filename, Dictionary<string, int> fieldsWidths, bool treatConsecutiveDelimitersAsOne, int startRow)
        {
            return this.asciiDataProviderFactory.Create(filename, fieldsWidths, treatConsecutiveDelimitersAsOne, startRow);
        }

        /// <summary>
        /// Builds the table lazily from the first row that returns fields, so a reader with no
        /// data, or only null rows, yields null. Columns are named after the first row and widened
        /// by CreateRow when a later row is longer. Preview mode caps the work at 64 read attempts.
        /// </summary>
        internal DataView ReadAsciiFile(IAsciiReader asciiReader, bool isPreview = false)
        {
            if(asciiReader == null)
            {
                return null;
            }

            DataTable dataTable = null;

            // Per-read state shared with AddRow and CreateRow must start empty, or columns seen in
            // an earlier file would survive the cleanup below.
            this.allFieldsComplete = false;
            this.usedFieldsList.Clear();

            int numberOfReadLines = 0;

            while(!asciiReader.EndOfData)
            {
                // The count includes reads that return null, so a preview can hold fewer than 64
                // rows.
                if(isPreview && numberOfReadLines >= 64)
                {
                    break;
                }

                numberOfReadLines++;

                string[] fields = asciiReader.ReadFields();

                if(fields == null)
                {
                    // A null read is skipped and does not create the table or a row.
                    continue;
                }

                if(dataTable == null)
                {
                    dataTable = this.CreateTable();

                    this.AddColumns(dataTable, fields);
                }

                this.AddRow(dataTable, fields, asciiReader.TreatConsecutiveDelimitersAsOne);
            }

            // remove the columns that stayed empty
            if(asciiReader.TreatConsecutiveDelimitersAsOne && !this.allFieldsComplete && dataTable != null)
            {
                // The ID column takes the first slot, so the number of data columns is
                // Columns.Count minus one.
                int columnsCount = dataTable.Columns.Count - 1;

                // For example, with four data columns and usedFieldsList = {0, 2}, this loop
                // removes ColumnName(1) and ColumnName(3). The bound is captured before the loop,
                // and columns are removed by name rather than position, so the removals do not
                // shift the indexes being tested.
                for(int column = 0; column < columnsCount; column++)
                {
                    if(!this.usedFieldsList.Contains(column))
                    {
                        dataTable.Columns.Remove(ColumnName(column));
                    }
                }
            }

            if(dataTable != null)
            {
                return dataTable.DefaultView;
            }

            return null;
        }

        /// <summary>
        /// Builds the hint used by ValidateAsciiItems, naming the kinds a valid template should
        /// contain for the system. The argument arrives as object and is cast, so anything other
        /// than an ICoordinateReferenceSystem throws here.
        /// </summary>
        private static string ValidAsciiTypesCombinations(object crs)
        {
            ICoordinateReferenceSystem coordinateReferenceSystem = (ICoordinateReferenceSystem)crs;

            string resourceString = Properties.Resources.ValidAsciiTypesCombinations;

            GeodeticDatumKind geodeticDatum = coordinateReferenceSystem.GeodeticDatum;

            // The local datum is handled first. Geocentric asks for local X, Y and Z, Geodetic
            // asks for local latitude and longitude plus a height, and anything else gets the
            // coordinate system message.
            if (geodeticDatum == GeodeticDatumKind.Local)
            {
                CoordinateSystemKind localCoordinateSystem = coordinateReferenceSystem.CoordinateSystem;

                if (localCoordinateSystem == CoordinateSystemKind.Geocentric)
                {
                    return string.Format(
                        resourceString,
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geocentric_X),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geocentric_Y),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geocentric_Z));
                }

                if (localCoordinateSystem != CoordinateSystemKind.Geodetic)
                {
                    return string.Format(Properties.Resources.ValidateAsciiItems_coordinates_for_geocentric_geodetic_or_cartesian_type, coordinateReferenceSystem.CoordinateSystem);
                }

                if (coordinateReferenceSystem.HeightKind == HeightKind.Orthometric)
                {
                    return string.Format(
                        resourceString,
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geodetic_Latitude),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geodetic_Longitude),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Orthometric_Height));
                }

                // When the height kind is neither Orthometric nor Ellipsoidal, the local-geodetic
                // hint falls through to Local_Ellipsoidical_Height.
                if (coordinateReferenceSystem.HeightKind == HeightKind.Ellipsoidal)
                {
                    return string.Format(
                        resourceString,
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geodetic_Latitude),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geodetic_Longitude),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Ellipsoidical_Height));
                }

                return string.Format(
                    resourceString,
                    AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geodetic_Latitude),
                    AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Geodetic_Longitude),
                    AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Local_Ellipsoidical_Height));
            }

            // Datums other than Local and WGS84 get a message naming the datum.
            if (geodeticDatum != GeodeticDatumKind.WGS84)
            {
                return string.Format(Properties.Resources.AsciiImportTemplateEditorModel_GetAsciiItems_Invalid_coordinate_system_kind, coordinateReferenceSystem.GeodeticDatum);
            }

            CoordinateSystemKind coordinateSystem = coordinateReferenceSystem.CoordinateSystem;

            switch (coordinateSystem)
            {
                case CoordinateSystemKind.Geodetic:
                    if (coordinateReferenceSystem.HeightKind == HeightKind.Orthometric)
                    {
                        return string.Format(
                            resourceString,
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Geodetic_Latitude),
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Geodetic_Longitude),
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Orthometric_Height));
                    }

                    if (coordinateReferenceSystem.HeightKind == HeightKind.Ellipsoidal)
                    {
                        return string.Format(
                            resourceString,
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Geodetic_Latitude),
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Geodetic_Longitude),
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Ellipsoidical_Height));
                    }

                    // WGS84 Geodetic with a height kind other than the two above still suggests
                    // orthometric height.
                    return string.Format(
                        resourceString,
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Geodetic_Latitude),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Geodetic_Longitude),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Orthometric_Height));

                case CoordinateSystemKind.Cartesian:
                    if (coordinateReferenceSystem.HeightKind == HeightKind.Orthometric)
                    {
                        return string.Format(
                            resourceString,
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Easting),
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Northing),
                            AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Orthometric_Height));
                    }

                    // Any Cartesian height kind other than Orthometric suggests ellipsoidal
                    // height.
                    return string.Format(
                        resourceString,
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Easting),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Northing),
                        AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Ellipsoidical_Height));

                // A vertical system needs only a height, so a single kind is named.
                case CoordinateSystemKind.Vertical:
                    return string.Format(Properties.Resources.ValidAsciiTypesCombinationsVertical, AsciiTemplateEditorModel.DisplayName(ColumnContentKind.Ellipsoidical_Height));

                // Every other WGS84 coordinate system, including Geocentric, gets the message
                // naming the coordinate system.
                default:
                    return string.Format(Properties.Resources.ValidateAsciiItems_coordinates_for_geocentric_geodetic_or_cartesian_type, coordinateReferenceSystem.CoordinateSystem);
            }
        }

        /// <summary>
        /// Adds one string column per field of the first row, named 0 to n-1 by ColumnName. They
        /// follow the ID column added by CreateTable.
        /// </summary>
        private void AddColumns(DataTable table, string[] fields)
        {
            for (int i = 0; i < fields.Count(); i++)
            {
                DataColumn dataColumn = new DataColumn(ColumnName(i), typeof(string));
                table.Columns.Add(dataColumn);
            }
        }

        /// <summary>
        /// Widens the table first through CreateRow, so every field has a column. Fields are copied
        /// by position, and a row shorter than the table leaves its trailing cells as DBNull.
        /// </summary>
        private void AddRow(DataTable table, string[] fields, bool treatConsecutiveDelimitersAsOne)
        {
            int fieldsCount = fields.Count();

            DataRow row = this.CreateRow(table, table.Columns.Count - 1, fieldsCount);

            // The second bound excludes the ID column from the count of data columns. After
            // CreateRow, it never cuts off a field.
            for (int column = 0; column < fieldsCount && column < table.Columns.Count - 1; column++)
            {
                row[ColumnName(column)] = fields[column];

                // Used-column tracking applies only in consecutive-delimiter mode and stops once
                // allFieldsComplete is set.
                if(!treatConsecutiveDelimitersAsOne || this.allFieldsComplete)
                {
                    continue;
                }

                // remember the columns that hold data
                if(!string.IsNullOrEmpty(fields[column]) && !this.usedFieldsList.Contains(column))
                {
                    this.usedFieldsList.Add(column);
                }

                if (table.Columns.Count != this.usedFieldsList.Count)
                {
                    continue;
                }

                this.allFieldsComplete = true;
            }

            table.Rows.Add(row);
        }

        /// <summary>
        /// The columnsCount argument is the number of data columns, without ID. For example, a
        /// table with three data columns that receives a five-field row gains ColumnName(3) and
        /// ColumnName(4).
        /// </summary>
        private DataRow CreateRow(DataTable table, int columnsCount, int fieldsCount)
        {
            int i;

            for (i = columnsCount; i < fieldsCount; i++)
            {
                table.Columns.Add(ColumnName(i), typeof(string));
                // A new column has no recorded data yet, so tracking must resume in AddRow.
                this.allFieldsComplete = false;
            }

            DataRow row = table.NewRow();
            // The new row is not in the table yet, so Rows.Count + 1 gives one-based numbers: the
            // third row read gets ID 3.
            row[Properties.Resources.AsciiImportTemplateEditorModel_CreateRow_ID] = table.Rows.Count+1;
            return row;
        }

        private DataTable CreateTable()
        {
            DataTable dataTable = new DataTable();
            // The integer ID column is always at ordinal zero, which is why data column i sits at
            // ordinal i + 1 and the callers subtract one from Columns.Count.
            dataTable.Columns.Add(Properties.Resources.AsciiImportTemplateEditorModel_CreateRow_ID, typeof(int));
            return dataTable;
        }

        /// <summary>
        /// Fills the dictionary once. Every ColumnContentKind value is walked, and only the kinds
        /// named in the switch get an entry. GetAsciiItems indexes the dictionary directly and
        /// relies on those entries being present.
        /// </summary>
        private void LoadColumnDefinitionItems()
        {
            // The guard makes a second call a no-op, so existing ColumnDefinitionItem instances
            // handed out earlier are not replaced.
            if(this.ColumnDefinitionItemDictionary != null)
            {
                return;
            }

            this.ColumnDefinitionItemDictionary = new Dictionary<ColumnContentKind, ColumnDefinitionItem>();

            var columnContentKinds = Enum.GetValues(typeof(ColumnContentKind)).GetEnumerator();

            while(columnContentKinds.MoveNext())
            {
                ColumnContentKind columnContentKind = (ColumnContentKind)columnContentKinds.Current;
                switch(columnContentKind)
                {
                    case ColumnContentKind.Code:
                    case ColumnContentKind.EntityType:
                    case ColumnContentKind.EntityID:
                    case ColumnContentKind.Feature:
                    case ColumnContentKind.TextValue:
                    case ColumnContentKind.Postprocessed:
                    case ColumnContentKind.Comment:
                    case ColumnContentKind.Easting:
                    case ColumnContentKind.Northing:
                    case ColumnContentKind.Geodetic_Latitude:
                    case ColumnContentKind.Geodetic_Longitude:
                    case ColumnContentKind.Orthometric_Height:
                    case ColumnContentKind.Ellipsoidical_Height:
                    case ColumnContentKind.Geocentric_X:
                    case ColumnContentKind.Geocentric_Y:
                    case ColumnContentKind.Geocentric_Z:
                    case ColumnContentKind.Local_Geodetic_Latitude:
                    case ColumnContentKind.Local_Geodetic_Longitude:
                    case ColumnContentKind.Local_Ellipsoidical_Height:
                    case ColumnContentKind.Local_Geocentric_X:
                    case ColumnContentKind.Local_Geocentric_Y:
                    case ColumnContentKind.Local_Geocentric_Z:
                    case ColumnContentKind.Deleted:
                    case ColumnContentKind.StartDateTime:
                    case ColumnContentKind.AccuracyH:
                    case ColumnContentKind.AccuracyV:
                    case ColumnContentKind.Antenna:
                    case ColumnContentKind.AntennaHeight:
                        {
                            this.ColumnDefinitionItemDictionary[columnContentKind] = new ColumnDefinitionItem(columnContentKind);
                            break;
                        }
                }
            }
        }
    }
}
