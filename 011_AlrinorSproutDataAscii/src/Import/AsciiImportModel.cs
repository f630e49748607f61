/*
 * Imports point records from a delimited or fixed-width text file into a persistence catalog.
 * ImportAsciiFile checks its inputs and picks a number culture, opens a reader through
 * CreateAsciiReader, then starts one read-write unit that loads the existing points and code
 * lookup table. Each row goes to CreateTechnicalPoint, which uses the template's column kinds to
 * parse coordinates, notes and codes, handing code and attribute columns to ProcessFeatureCode and
 * TryAddAttribute. When all rows are read, the updated code table and the already-stored points
 * that gained codes are written in that same unit. Per-import state is kept in instance fields of
 * a single shared instance and is reset at the start of each import.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.Ascii.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Data.Ascii.Import
{
    internal sealed class AsciiImportModel
    {
        /// <summary>
        /// Lazily created single instance; all imports go through it and share its per-import
        /// fields.
        /// </summary>
        private static readonly Lazy<AsciiImportModel> InstanceField = new Lazy<AsciiImportModel>(() => new AsciiImportModel());
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Points that were already stored before this import and got a new code instance from it;
        /// they are written back after all rows are read. Cleared at the start of each import.
        /// </summary>
        private readonly EntitySet<Entity> modifiedExistingEntities = new EntitySet<Entity>();
        /// <summary>
        /// Runs from the Now setter so that Now moves forward during an import.
        /// </summary>
        private readonly Stopwatch stopwatch = new Stopwatch();
        /// <summary>
        /// Existing and newly met points keyed by point id, loaded at the start of each import.
        /// Rows with the same id share one AbstractPoint.
        /// </summary>
        private Dictionary<string, AbstractPoint> abstractPoints;
        private string attributeInnerSeparator;
        private string attributeSeparator;
        /// <summary>
        /// Kind given to every Code made during the import; ImportAsciiFile sets it to Point.
        /// </summary>
        private CodeKind codeKind;
        private CodeLookupTable codeLookupTable;
        private CodeTableBuilder codeTableBuilder;
        /// <summary>
        /// Source record for the current file. Every technical point and code instance made in this
        /// import refers to it, and it is returned in the ImportResult.
        /// </summary>
        private IDataSource dataSource;
        /// <summary>
        /// Culture used for all number and angle parsing in the current import.
        /// </summary>
        private CultureInfo importCulture;
        private DateTime now;

        public static AsciiImportModel Instance
        {
            get { return InstanceField.Value; }
        }

        /// <summary>
        /// Start time of the import plus the stopwatch's elapsed time, so later rows get later time
        /// stamps. For example, if it was set to T, a read 2.5 s later returns T + 2.5 s. Setting
        /// it restarts the stopwatch.
        /// </summary>
        private DateTime Now
        {
            get { return now + stopwatch.Elapsed; }
            set
            {
                now = value;
                stopwatch.Restart();
            }
        }

        /// <summary>
        /// Builds the synthetic key for a fixed-width column: 3 becomes "C3". IndexFromColumnName
        /// reverses it.
        /// </summary>
        public static string ColumnName(int i)
        {
            return "C" + FastConvert.ToString(i);
        }

        /// <summary>
        /// Parses whatever follows the one-character prefix: "C3" gives 3, and "Cx" gives -1
        /// because TryParse fails.
        /// </summary>
        public static int IndexFromColumnName(string columnName)
        {
            int columnIndex;
            return int.TryParse(columnName.Substring("C".Length), out columnIndex) ? columnIndex : -1;
        }

        /// <summary>
        /// Treats a file as ASCII when every byte of its first 500 bytes, or of the whole file if
        /// it is shorter, is below 128. An empty file passes because All is true on an empty array.
        /// A missing file gives false.
        /// </summary>
        public static bool IsAsciiFile(string filename)
        {
            FileInfo fileInfo = new FileInfo(filename);
            if (!(fileInfo.Exists))
                return false;

            using (BinaryReader binaryReader = new BinaryReader(fileInfo.OpenRead()))
            {
                byte[] topOfFile = binaryReader.ReadBytes(500);
                return topOfFile.All(x => x < 128);
            }
        }

        /// <summary>
        /// A non-empty AsciiItems list chooses delimited mode and is checked first. Otherwise a
        /// non-empty FieldWidths list chooses fixed-width mode. With neither, null is returned and
        /// the caller imports nothing. StartRow is 1-based, so it is passed to the reader as
        /// StartRow - 1.
        /// </summary>
        public AsciiReader CreateAsciiReader(string filename, IAsciiImportTemplate template)
        {
            if ((template.AsciiItems != null) && (template.AsciiItems.Count > 0))
            {
                return new AsciiReader(filename, template.Delimiter, template.IgnoreEmptyColumns, template.StartRow - 1);
            }

            if ((template.FieldWidths != null) && (template.FieldWidths.Count > 0))
            {
                // The counter gives the widths keys in list order, so widths [10, 12, 8] become C0
                // = 10, C1 = 12, C2 = 8.
                int columnIndex = 0;
                return new AsciiReader(
                    filename,
                    template.FieldWidths.ToDictionary(_ => ColumnName(columnIndex++), v => v),
                    template.IgnoreEmptyColumns,
                    template.StartRow - 1);
            }

            return null;
        }

        /// <summary>
        /// Missing file info, a file that does not exist, or a null template return at once without
        /// touching the catalog; the last two put the matching exception in the result. Errors
        /// after the unit has started are only logged. The result then still carries the data
        /// source.
        /// </summary>
        public ImportResult ImportAsciiFile(IPersistenceCatalog catalog, FileInfo fileinfo, IAsciiImportTemplate template)
        {
            string filename;
            AsciiReader reader = null;
            ImportResult importResult;
            if (fileinfo == null)
            {
                importResult = new ImportResult();
                importResult.HasDataImported = false;
                return importResult;
            }

            if (!fileinfo.Exists)
            {
                importResult = new ImportResult();
                importResult.Exception = new FileNotFoundException(fileinfo.FullName);
                importResult.HasDataImported = false;
                return importResult;
            }

            if (template == null)
            {
                importResult = new ImportResult();
                importResult.Exception = new ArgumentNullException("template");
                importResult.HasDataImported = false;
                return importResult;
            }

            filename = fileinfo.FullName;
            // Fixes the base time stamp for every technical point made in this run.
            this.Now = DateTime.Now;
            this.modifiedExistingEntities.Clear();
            ImportColumnContentDefinition columnContentDefinition = new ImportColumnContentDefinition
            {
                Items = template.AsciiItems
            };
            this.attributeSeparator = template.AttributeSeparator;
            this.attributeInnerSeparator = template.AttributeInnerSeparator;

            // An empty culture name uses the configured default culture, "CurrentCulture" uses the
            // thread's culture, and any other value is passed to the CultureInfo constructor.
            string cultureName = template.ImportCultureName;
            if (string.IsNullOrEmpty(cultureName))
            {
                importCulture = Settings.Instance.DefaultCulture;
            }
            else if (cultureName == "CurrentCulture")
            {
                importCulture = CultureInfo.CurrentCulture;
            }
            else
            {
                importCulture = new CultureInfo(template.ImportCultureName);
            }

            // The reader is made outside the try, but the finally block disposes it whatever
            // happens inside, including the early return for a null reader.
            reader = this.CreateAsciiReader(filename, template);
            try
            {
                if (reader == null)
                {
                    this.stopwatch.Stop();
                    return new ImportResult();
                }

                try
                {
                    // All reads and writes of this import share one unit, so the lookups loaded
                    // here match the entities written at the end. The catalog must also implement
                    // ICatalogOperationUnitProvider, or the cast throws.
                    using (ICatalogOperationUnit unit = ((ICatalogOperationUnitProvider)catalog).BeginReadWrite())
                    {
                        // ToDictionary throws if two stored points have the same PointId. The
                        // outer catch then logs it and no rows are imported.
                        this.abstractPoints = unit.Get<AbstractPoint>().ToDictionary<AbstractPoint, string>(_ => _.PointId);
                        this.codeLookupTable = unit.Get<CodeLookupTable>().FirstOrDefault<CodeLookupTable>() ??
                                               new CodeLookupTable();
                        // Synchronize is called on the loaded or newly made table before any row
                        // is processed.
                        this.codeLookupTable.Synchronize();
                        this.codeTableBuilder = new CodeTableBuilder();
                        this.codeKind = CodeKind.Point;
                        this.dataSource = new DataSource
                        {
                            Name = fileinfo.Name,
                            OriginalFilename = fileinfo.FullName,
                            DataFormat = "ascii",
                            Description = template.Name
                        };
                        // Counter for the generated ids "P1", "P2", …; CreateTechnicalPoint raises
                        // it only for rows without a point id column.
                        int pointNumber = 0;
                        while (!reader.EndOfData)
                        {
                            // Header names exist only when there are rows before the data start.
                            // They let an AttributeValue column use its header as the attribute
                            // name.
                            string[] headers = template.StartRow > 1 ? reader.HeaderFields : null;
                            string[] fields = reader.ReadFields();
                            // A null row from the reader is skipped, and the loop then checks
                            // EndOfData again.
                            if (fields == null)
                            {
                                continue;
                            }
                            // A null result means the row was rejected (empty point id, unusable
                            // position, or a parse error) and nothing is stored for it.
                            TechnicalPoint technicalPoint = this.CreateTechnicalPoint(template, columnContentDefinition, fields, headers, reader.LineNumber, ref pointNumber);
                            if (technicalPoint != null)
                            {
                                unit.Put<TechnicalPoint>(technicalPoint, false);
                            }
                        }
                        // Runs after every row so the code table and modified points are written
                        // once, with everything the rows added.
                        this.PutCodeLookupTable(unit);
                        this.PutModifiedExistingEntities(unit);
                    }
                }
                catch (Exception exception)
                {
                    Log.Error<Exception>(exception);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            this.stopwatch.Stop();
            importResult = new ImportResult {DataSource = this.dataSource};
            return importResult;
        }

        /// <summary>
        /// Collects the attribute names already known for this code instance, both from the lookup
        /// table's entry and from the instance's own attributes. NumberedNameBuilder then makes a
        /// name from the resource prefix that is not in that set. Used for value columns that have
        /// neither a pending name nor a header.
        /// </summary>
        internal string GetFreeName(CodeInstance codeInstance)
        {
            HashSet<string> existingNames = new HashSet<string>();
            CodeInfo fromSameCodeInstance;
            if (codeLookupTable.TryGet(codeInstance, CodeKind.Point, out fromSameCodeInstance))
            {
                foreach (ICodeAttribute attribute in fromSameCodeInstance.Code.Attributes)
                {
                    existingNames.Add(attribute.Name);
                }
            }

            if (codeInstance != null && codeInstance.Attributes != null)
            {
                foreach (KeyValuePair<string, object> codeAttribute in codeInstance.Attributes.Where(x => !existingNames.Contains(x.Key)))
                {
                    existingNames.Add(codeAttribute.Key);
                }
            }

            return NumberedNameBuilder.AppendNumberIfNameExits(Resources.AsciiImportDefaultAtrributeNamePrefix, existingNames);
        }

        /// <summary>
        /// Turns one row into a technical point. Columns are read in order, and a later column of
        /// the same kind overwrites an earlier one. Coordinates start as NaN so that a missing or
        /// unparsable value can be detected. Code and attribute state is built across columns
        /// through the ref variables. Any exception logs the line and rejects the row instead of
        /// stopping the import.
        /// </summary>
        private TechnicalPoint CreateTechnicalPoint(
          IAsciiImportTemplate param,
          ImportColumnContentDefinition columnContentDefinition,
          string[] fields,
          string[] headers,
          long lineNumber,
          ref int pointNumber)
        {
            try
            {
                double latitude = double.NaN;
                double longitude = double.NaN;
                double altitude = double.NaN;
                double undulation = double.NaN;
                CoordinateReferenceSystem coordinateReferenceSystem = new CoordinateReferenceSystem
                {
                    GeodeticDatum = param.GeodeticDatumKind,
                    CoordinateSystem = param.CoordinateSystemKind,
                    HeightKind = param.HeightKind
                };
                AbstractPoint abstractPoint = null;
                CodeInstance codeInstance = null;
                CodeGroup codeGroup = null;
                Code code = null;
                PointInfo pointInfo = null;
                string attributeName = null;
                string attributeValue = null;
                // Allows signs, decimal points, thousands separators and exponents, all read with
                // the import culture. In a culture that uses commas for decimals, "1.234,5" parses
                // as 1234.5.
                NumberStyles numberStyles = NumberStyles.AllowLeadingWhite |
                                            NumberStyles.AllowTrailingWhite |
                                            NumberStyles.AllowLeadingSign |
                                            NumberStyles.AllowDecimalPoint |
                                            NumberStyles.AllowThousands |
                                            NumberStyles.AllowExponent;
                DMSKind dmsKind = param.DmsKind;
                IFormatProvider importCulture = this.importCulture;

                for (int index = 0; index < fields.Length; index++)
                {
                    string value = fields[index];
                    ColumnContentKind asciiType = columnContentDefinition.GetAsciiType(index);
                    switch (asciiType)
                    {
                        case ColumnContentKind.PointId:
                            if (string.IsNullOrEmpty(value))
                            {
                                return null;
                            }
                            // Point ids are reused across rows and stored points through the
                            // shared dictionary. An empty id rejects the whole row.
                            abstractPoint = this.abstractPoints.GetOrAdd(value, id => new AbstractPoint(id));
                            break;
                        case ColumnContentKind.Code:
                        case ColumnContentKind.CodeDescription:
                        case ColumnContentKind.CodeGroup:
                        case ColumnContentKind.AttributeName:
                        case ColumnContentKind.AttributeValue:
                        case ColumnContentKind.AttributeNameValue:
                            ProcessFeatureCode(asciiType, value, (headers != null) && (headers.Length > index) ? headers[index] : null, ref codeInstance, ref codeGroup, ref code, ref attributeName, ref attributeValue);
                            break;
                        case ColumnContentKind.Info:
                            if (pointInfo == null)
                            {
                                pointInfo = new PointInfo();
                            }
                            pointInfo.Note = value;
                            break;
                        case ColumnContentKind.Annotation1:
                            if (pointInfo == null)
                            {
                                pointInfo = new PointInfo();
                            }
                            pointInfo.Annotation1 = value;
                            break;
                        case ColumnContentKind.Annotation2:
                            if (pointInfo == null)
                            {
                                pointInfo = new PointInfo();
                            }
                            pointInfo.Annotation2 = value;
                            break;
                        case ColumnContentKind.Annotation3:
                            if (pointInfo == null)
                            {
                                pointInfo = new PointInfo();
                            }
                            pointInfo.Annotation3 = value;
                            break;
                        case ColumnContentKind.Annotation4:
                            if (pointInfo == null)
                            {
                                pointInfo = new PointInfo();
                            }
                            pointInfo.Annotation4 = value;
                            break;
                        // Easting-type values go into the longitude variable, which later becomes
                        // the position's second argument, and are converted from the template's
                        // linear unit. A value that does not parse resets it to NaN.
                        case ColumnContentKind.Easting:
                        case ColumnContentKind.Y:
                        case ColumnContentKind.ProjectEasting:
                            if (double.TryParse(value, numberStyles, importCulture, out longitude))
                            {
                                longitude = longitude.ToDistance(param.LinearUnit);
                            }
                            else
                            {
                                longitude = double.NaN;
                            }
                            break;
                        case ColumnContentKind.Northing:
                        case ColumnContentKind.X:
                        case ColumnContentKind.ProjectNorthing:
                            if (double.TryParse(value, numberStyles, importCulture, out latitude))
                            {
                                latitude = latitude.ToDistance(param.LinearUnit);
                            }
                            else
                            {
                                latitude = double.NaN;
                            }
                            break;
                        // Heights stay in file units here; they are converted only when the
                        // Position is built, and only if they parsed.
                        case ColumnContentKind.OrthometricHeight:
                        case ColumnContentKind.Z:
                        case ColumnContentKind.EllipsoidalHeight:
                        case ColumnContentKind.WGS84EllipsoidalHeight:
                        case ColumnContentKind.LocalHeight:
                            if (!double.TryParse(value, numberStyles, importCulture, out altitude))
                            {
                                altitude = double.NaN;
                            }
                            break;
                        case ColumnContentKind.GeoidSeparation:
                            double.TryParse(value, numberStyles, importCulture, out undulation);
                            break;
                        // Geographic values are parsed with the template's degree/minute/second
                        // format and get no linear unit conversion.
                        case ColumnContentKind.Longitude:
                        case ColumnContentKind.WGS84Longitude:
                            if (!Longitude.TryParse(value, dmsKind, importCulture, out longitude))
                            {
                                longitude = double.NaN;
                            }
                            break;
                        case ColumnContentKind.Latitude:
                        case ColumnContentKind.WGS84Latitude:
                            if (!Latitude.TryParse(value, dmsKind, importCulture, out latitude))
                            {
                                latitude = double.NaN;
                            }
                            break;
                    }
                }

                // Rows without a point id column get a generated id; pointNumber is shared by
                // reference, so ids count up across the whole file.
                if (abstractPoint == null)
                {
                    abstractPoint = new AbstractPoint("P" + FastConvert.ToString(++pointNumber));
                }

                // A code instance is attached only when a Code column gave it an id. Attributes
                // gathered without a code are therefore not attached to the point.
                string codeId = codeInstance != null ? codeInstance.CodeId : null;
                if (!string.IsNullOrEmpty(codeId))
                {
                    abstractPoint.GetOrAddCodeInstance(codeInstance);
                    // A point that is not transient existed before this unit, so it is marked to
                    // be written back later.
                    if (!abstractPoint.IsTransient())
                    {
                        modifiedExistingEntities.Add(abstractPoint);
                    }
                }

                // The group goes into the field code table only when both it and its code are
                // valid. A failure there is logged and the row is still imported.
                if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
                {
                    try
                    {
                        codeTableBuilder.AddCodeGroup(codeGroup);
                    }
                    catch (Exception exception)
                    {
                        Log.Error<Exception>(exception);
                    }
                }

                // With no parsed height, a position is built from the two horizontal values only.
                // Otherwise the height is converted and the position is marked XYZ.
                Position position = double.IsNaN(altitude)
                    ? new Position(latitude, longitude)
                    : new Position(latitude, longitude, altitude.ToDistance(param.LinearUnit), DimensionKind.XYZ);
                position.CRS = coordinateReferenceSystem;
                position.Undulation = undulation.ToDistance(param.LinearUnit);

                // Rejects rows that produced no usable horizontal or vertical coordinate.
                if (!position.HasXYOrZ())
                {
                    return null;
                }

                // Rejects rows where only one horizontal value parsed. A row with both, or with
                // neither but a height, continues.
                if (double.IsNaN(position.X) != double.IsNaN(position.Y))
                {
                    return null;
                }

                TechnicalPoint technicalPoint = new TechnicalPoint
                {
                    Position = position,
                    AbstractPoint = abstractPoint,
                    PointRole = param.PointRole,
                    DataSource = dataSource,
                    DateTime = Now
                };
                if (pointInfo != null)
                {
                    technicalPoint.Info = pointInfo;
                }
                return technicalPoint;
            }
            catch
            {
                Log.Error<long, string>("Could not interpret line {0}: {1}", lineNumber, string.Join(" ", fields));
            }
            return null;
        }

        /// <summary>
        /// Applies one code-related column to the row's shared state. Because state carries over
        /// between columns, column order matters: a name column before a value column leaves the
        /// name pending, and a value column that completes a pair clears both. Handled kinds return
        /// 1; an exception is logged and gives 0.
        /// </summary>
        private int ProcessFeatureCode(ColumnContentKind asciiType, string value, string columnHeader, ref CodeInstance codeInstance, ref CodeGroup codeGroup, ref Code code, ref string attributeName, ref string attributeValue)
        {
            try
            {
                switch (asciiType)
                {
                    case ColumnContentKind.Code:
                        // An empty code is ignored. Otherwise the instance and code are made or
                        // renamed, and the code is added to the row's group, which is created as
                        // the default group if there is none yet.
                        if (!string.IsNullOrEmpty(value))
                        {
                            if (codeInstance == null)
                            {
                                codeInstance = new CodeInstance(value, dataSource);
                            }
                            else
                            {
                                codeInstance.CodeId = value;
                            }

                            if (code == null)
                            {
                                code = new Code(value, codeKind);
                            }
                            else
                            {
                                code.Name = value;
                            }

                            if (codeGroup == null)
                            {
                                codeGroup = CodeGroup.CreateDefaultCodeGroup();
                            }
                            codeGroup.Codes.Add(code);
                        }
                        return 1;
                    case ColumnContentKind.CodeDescription:
                        // A description column before the code column makes a nameless code, which
                        // a later Code column renames.
                        if (code == null)
                        {
                            code = new Code {CodeKind = this.codeKind};
                        }
                        code.Description = value;
                        return 1;
                    case ColumnContentKind.CodeGroup:
                        // When a Code column came first, the default group is renamed and stops
                        // being the default. An empty value leaves it unchanged. With no group
                        // yet, a group is made with the value as given.
                        if (codeGroup == null)
                        {
                            codeGroup = new CodeGroup(value);
                        }
                        else if (!string.IsNullOrEmpty(value))
                        {
                            codeGroup.Name = value;
                            codeGroup.RemoveDefault();
                        }
                        return 1;
                    case ColumnContentKind.AttributeName:
                        if (!string.IsNullOrEmpty(value))
                        {
                            // When the name comes before its value, attributeValue is null, so the
                            // attribute is stored with a null value and the name stays pending for
                            // the next value column. If a value was already pending, the pair is
                            // complete and both are cleared.
                            attributeName = value;
                            if (this.TryAddAttribute(attributeName, attributeValue, ref codeInstance, ref code) && attributeValue != null)
                            {
                                attributeName = null;
                                attributeValue = null;
                            }
                        }
                        return 1;
                    case ColumnContentKind.AttributeValue:
                        {
                            attributeValue = value;
                            string name;
                            // The name comes from a pending AttributeName column first, then the
                            // column header, then a generated free name.
                            if (!string.IsNullOrWhiteSpace(attributeName))
                            {
                                name = attributeName;
                            }
                            else if (!string.IsNullOrEmpty(columnHeader))
                            {
                                name = columnHeader;
                            }
                            else
                            {
                                name = this.GetFreeName(codeInstance);
                            }

                            if (this.TryAddAttribute(name, attributeValue, ref codeInstance, ref code))
                            {
                                attributeName = null;
                                attributeValue = null;
                            }
                            return 1;
                        }
                    case ColumnContentKind.AttributeNameValue:
                        // Example with separator ";" and inner separator "=": "a=1;b=2;c" adds a =
                        // 1 and b = 2. "c", and any piece that splits into other than two parts,
                        // is dropped.
                        if (!string.IsNullOrEmpty(value))
                        {
                            List<string> attributes = new List<string>();
                            attributes.AddRange(Split(value, attributeSeparator));
                            foreach (string[] nameValue in attributes.Select(SplitAttribute).Where(nv => nv.Length == 2))
                            {
                                this.TryAddAttribute(nameValue[0], nameValue[1], ref codeInstance, ref code);
                            }
                        }
                        return 1;
                }
            }
            catch(Exception ex)
            {
                Log.Error<Exception>(ex);
            }
            return 0;
        }

        /// <summary>
        /// Writes the lookup table only if this import added code groups. The field codes are
        /// registered under the current data source before the put.
        /// </summary>
        private void PutCodeLookupTable(ICatalogOperationUnit unit)
        {
            if ((unit != null) && codeTableBuilder.IsModified)
            {
                codeLookupTable.AddFieldCodeTable(dataSource, codeTableBuilder, true);
                unit.Put<CodeLookupTable>(codeLookupTable, true);
            }
        }

        /// <summary>
        /// Re-puts each previously stored point that received a code instance during this import.
        /// </summary>
        private void PutModifiedExistingEntities(ICatalogOperationUnit unit)
        {
            if (unit != null)
            {
                foreach (Entity current in modifiedExistingEntities)
                {
                    unit.Put<Entity>(current, true);
                }
            }
        }

        /// <summary>
        /// Splits on the first separator character. If more than two characters are given, each
        /// piece is split again with the rest of them. With ";,|", pieces are split on ';' and then
        /// each on ','. With one or two characters, only the first is used.
        /// </summary>
        private IEnumerable<string> Split(string value, string separators)
        {
            char[] chArray1 = new char[] {separators[0]};
            List<string> collection = new List<string>();
            List<string> list = value.Split(chArray1).ToList<string>();
            if (separators.Length > 2)
            {
                string str = separators.Substring(1);
                foreach (string str2 in list)
                {
                    collection.AddRange(this.Split(str2, str));
                }
            }
            else
            {
                collection.AddRange(list);
            }
            return collection;
        }

        /// <summary>
        /// An empty name adds nothing and returns false. Otherwise the instance, its attribute
        /// dictionary and the code are made as needed. An existing attribute of the same name is
        /// overwritten, and the name is added to the code's attribute list. Returns true only when
        /// a non-null value was stored, which is how callers know the name/value pair is complete.
        /// </summary>
        private bool TryAddAttribute(string attributename, string attributevalue, ref CodeInstance codeInstance, ref Code code)
        {
            if (string.IsNullOrEmpty(attributename))
            {
                return false;
            }
            if (codeInstance == null)
            {
                codeInstance = new CodeInstance {DataSource = dataSource};
            }
            if (codeInstance.Attributes == null)
            {
                codeInstance.Attributes = new Dictionary<string, object>();
            }
            codeInstance.Attributes.AddOrUpdate(attributename, (object)attributevalue);
            if (code == null)
            {
                code = new Code {CodeKind = this.codeKind};
            }
            code.Attributes.Add(new CodeAttribute(attributename));
            return attributevalue != null;
        }

        /// <summary>
        /// Each character of the inner separator string acts as a split character on its own.
        /// </summary>
        private string[] SplitAttribute(string attribute)
        {
            return attribute.Split(this.attributeInnerSeparator.ToCharArray());
        }
    }
}
