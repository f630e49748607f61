/*
 * Imports a fixed-width text survey file into the data catalog as technical points, GNSS
 * baselines, free codes and point codes. Import reads the header lines, opens a read-write catalog
 * unit seeded with existing abstract points and the code lookup table, and passes the remaining
 * lines to a keyword-driven parser. Parsing only fills this instance's in-memory collections; the
 * Put methods write them afterwards in a fixed order. Each record parser reads ahead until it
 * meets a line it does not own and leaves that line in the shared currentLine for the next
 * dispatch. Malformed records raise SkiAsciiException, which is logged per line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Data.SkiAscii.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;

using NLog;

namespace Alrinor.Sprout.Data.SkiAscii.Import
{
    /// <summary>
    /// State below builds up across all lines of one Import call, and no method here clears it, so
    /// the collections and LineNumber describe the most recent import on this instance.
    /// </summary>
    internal sealed class SkiAsciiFileImport : SkiAsciiFile
    {
        #region private properties

        /// <summary>
        /// Width of the point id column. Record parsers take this many characters after the keyword
        /// as the id, trimmed, and split only the rest on spaces, so an id may contain inner spaces
        /// but coordinate fields may not.
        /// </summary>
        private const int PointIdLength = 16;

        private static readonly  NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Abstract points keyed by point id. BeginImport seeds it from the catalog and
        /// GetOrCreateAbstractPoint extends it, so records that repeat an id, or match an id
        /// already stored, share one abstract point.
        /// </summary>
        private readonly Dictionary<string, AbstractPoint> abstractPoints = new Dictionary<string, AbstractPoint>();
        /// <summary>
        /// Abstract points that were already stored and have gained a code instance during parsing;
        /// they are written back last by PutModifiedExistingEntities.
        /// </summary>
        private readonly EntitySet<Entity>                 modifiedExistingEntities = new EntitySet<Entity>(CommonEntityComparer.Instance);

        /// <summary>
        /// The catalog's code lookup table, or a new one when the catalog holds none. Set in
        /// BeginImport and extended from codeTableBuilder in PutCodeLookupTable.
        /// </summary>
        private CodeLookupTable     codeLookupTable;
        /// <summary>
        /// Collects the code groups found on point records; PutCodeLookupTable writes nothing
        /// unless this builder reports IsModified.
        /// </summary>
        private CodeTableBuilder    codeTableBuilder;
        /// <summary>
        /// Taken once in Import before parsing starts, so every point parsed from a coordinate line
        /// in one import carries the same timestamp.
        /// </summary>
        private DateTime            defaultDateTime;

        /// <summary>
        /// Used for every numeric field of the file; a null value makes double.TryParse and
        /// int.TryParse fall back to the current culture. Dates do not use it, they are parsed with
        /// the invariant culture.
        /// </summary>
        public IFormatProvider FormatProvider { get; set; }

        /// <summary>
        /// Taken from the coordinate type header. It decides whether baseline vectors are
        /// unit-converted, how many decimal places position comparisons use, and the dimension and
        /// height kind of base points built from baseline lines.
        /// </summary>
        private CoordinateSystemKind CoordinateSystemKind { get; set; }

        /// <summary>
        /// Free codes in the order they were read; PutFreeCodes writes them with the file's
        /// DataSource.
        /// </summary>
        private ChunkedCollection<IFreeCode> FreeCodes { get; }

        private string FullPath { get; }

        /// <summary>
        /// Local when the coordinate header is local, otherwise the ellipsoid from the header, or
        /// WGS84 when that is None. ProcessLine parses baseline records only while this is WGS84.
        /// </summary>
        private GeodeticDatumKind GeodeticDatumKind { get; set; }

        /// <summary>
        /// Baselines accepted by ProcessLine; EnsureQualitySet and then PutGNSSSurvey walk this
        /// collection.
        /// </summary>
        private ChunkedCollection<IGNSSBaseline> GNSSBaselines { get; }

        /// <summary>
        /// Instrument setups per point id. One id can hold several setups, when stations share an
        /// id but differ in position, or when a clone is made for a different antenna height.
        /// </summary>
        private IDictionary<string, IList<IGNSSInstrumentSetup>> GNSSInstrumentSetupEntities { get; }

        /// <summary>
        /// Becomes true once any baseline is accepted, and from then on PutPoints skips points
        /// whose role is Measured, ControlPoint or Null.
        /// </summary>
        private bool IsBaselineFormat { get; set; }

        private LinearUnit LinearUnit { get; set; }

        /// <summary>
        /// Advanced by every ReadLine call, including the one that meets the end of the stream, so
        /// while a line is being parsed it holds that line's one-based number; used in log and
        /// exception messages.
        /// </summary>
        private int LineNumber { get; set; }

        /// <summary>
        /// Technical points per point id. Several may share an id when their roles or positions
        /// differ, and GetTechnicalPoint picks among them by role.
        /// </summary>
        private IDictionary<string, IList<ITechnicalPoint>> TechnicalPoints { get; }

        #endregion

        #region public methods

        public override void Import(DataContext context)
        {
            // Disposing the StreamReader also closes SkiAsciiFileStream, which is read from its
            // current position.
            using (StreamReader sr = new StreamReader(SkiAsciiFileStream))
            {
                try
                {
                    string currentLine;
                    LinearUnit linearUnit;
                    // unit header
                    if (!Conversion.TryParseUnitHeader(ReadNextLine(sr), out linearUnit))
                    {
                        // A missing or unrecognised unit header ends the import before the catalog
                        // is opened, so nothing is written.
                        Logger.Error(LookupString(32), FullPath, LineNumber, LookupString(164));
                        return;
                    }

                    LinearUnit = linearUnit;

                    // coordinate type header
                    CoordinateSystemKind coordinateSystemKind;

                    if (Conversion.TryParseCoordinateTypeHeader(ReadNextLine(sr), out coordinateSystemKind))
                    {
                        CoordinateSystemKind = coordinateSystemKind;
                    }
                    else
                    {
                        // As with the unit header, a bad coordinate type header ends the import
                        // with nothing written.
                        Logger.Error(LookupString(178), FullPath, LineNumber, LookupString(342));
                        return;
                    }

                    // reference ellipsoid header, optional
                    GeodeticDatumKind ellipsoidKind;
                    // The ellipsoid header is optional. A line is read here, and only when it
                    // parses as an ellipsoid is another line read, so currentLine holds the first
                    // line not yet consumed.
                    currentLine = ReadNextLine(sr);
                    if (Conversion.TryParseReferenceEllipsoidHeader(currentLine, out ellipsoidKind))
                    {
                        currentLine = ReadNextLine(sr);
                    }

                    // Local coordinates force the Local datum whatever the ellipsoid header said.
                    // Otherwise an ellipsoid of None falls back to WGS84, which in turn enables
                    // baseline parsing in ProcessLine.
                    if (coordinateSystemKind == CoordinateSystemKind.Local)
                    {
                        GeodeticDatumKind = GeodeticDatumKind.Local;
                    }
                    else
                    {
                        GeodeticDatumKind = ellipsoidKind != GeodeticDatumKind.None
                                ? ellipsoidKind
                                : GeodeticDatumKind.WGS84;
                    }

                    // projection header, optional
                    string projectionString;
                    // The projection header is optional in the same way. When it parses, the
                    // following line becomes the first data line handed to CreateData.
                    if (Conversion.TryParseProjectionSetHeader(currentLine, out projectionString))
                    {
                        currentLine = ReadNextLine(sr);
                    }

                    defaultDateTime = DateTime.Now;
                    // BeginImport has to come before CreateData, because parsing uses the abstract
                    // points, the code lookup table and the code table builder it sets up. Default
                    // errors are applied to the baselines before PutGNSSSurvey writes them, and
                    // existing entities are written last.
                    using (ICatalogOperationUnit workUnit = BeginImport(context))
                    {
                        CreateData(sr, ref currentLine);
                        EnsureQualitySet(context);
                        PutCodeLookupTable(workUnit);
                        PutFreeCodes(workUnit);
                        PutGNSSSurvey(workUnit);
                        PutPoints(workUnit);
                        PutModifiedExistingEntities(workUnit);
                    }
                }
                catch (IOException e)
                {
                    // An IOException from any read, before or inside the catalog unit, ends the
                    // import with a log entry that carries the current line number; the unit is
                    // disposed as the using block exits.
                    Logger.Error(LookupString(378), FullPath, LineNumber, e.Message);
                }
            }
        }


        #region private functions

        /// <summary>
        /// Runs on each baseline just before it is written. When the source and target technical
        /// points compare equal, the target is given a new TechnicalPoint built from that point.
        /// Source or target GNSS setups whose antenna height is still NaN get height 0 of kind
        /// StandardHeight, and an info entry naming the point is logged.
        /// </summary>
        private static void EnsureMeasurementIsValid(object measurement)
        {
            const int antennaHeightValue = 0;
            // The cast throws InvalidCastException for an argument that does not implement
            // IMeasurement; PutGNSSSurvey passes baselines.
            IMeasurement validatedMeasurement = (IMeasurement)measurement;

            if (validatedMeasurement.SourceTechnicalPoint() == validatedMeasurement.TargetTechnicalPoint())
            {
                ISetup target = validatedMeasurement.Target;

                if (target != null)
                {
                    target.TechnicalPoint = new TechnicalPoint(validatedMeasurement.TargetTechnicalPoint());
                }
            }

            IGNSSInstrumentSetup sourceGnssSetup = validatedMeasurement.SourceGNSSInstrumentSetup();

            if (sourceGnssSetup != null && double.IsNaN(sourceGnssSetup.AntennaHeight))
            {
                sourceGnssSetup.AntennaHeight = antennaHeightValue;
                sourceGnssSetup.AntennaHeightKind = AntennaHeightKind.StandardHeight;
                Logger.Info(LookupString(510), sourceGnssSetup.PointId());
            }

            IGNSSInstrumentSetup targetGnssSetup = validatedMeasurement.TargetGNSSInstrumentSetup();

            if (targetGnssSetup != null && double.IsNaN(targetGnssSetup.AntennaHeight))
            {
                targetGnssSetup.AntennaHeight = antennaHeightValue;
                targetGnssSetup.AntennaHeightKind = AntennaHeightKind.StandardHeight;
                Logger.Info(LookupString(642), targetGnssSetup.PointId());
            }
        }

        /// <summary>
        /// Appends a setup to the list for its point id and creates the list on first use.
        /// CreateGNSSBaseline uses it to register setups cloned for a different antenna height next
        /// to the original.
        /// </summary>
        private void Add(IGNSSInstrumentSetup gnssInstrumentSetupEntity)
        {
            IList<IGNSSInstrumentSetup> setups;

            if (!GNSSInstrumentSetupEntities.TryGetValue(gnssInstrumentSetupEntity.PointId(), out setups))
            {
                setups = new List<IGNSSInstrumentSetup>();
            }

            setups.Add(gnssInstrumentSetupEntity);
            GNSSInstrumentSetupEntities.AddOrUpdate(gnssInstrumentSetupEntity.PointId(), setups);
        }

        /// <summary>
        /// Appends rather than replaces: a second point with the same id joins the existing list,
        /// and the list is stored back under the id in both cases.
        /// </summary>
        private void AddOrUpdate(ITechnicalPoint technicalPoint)
        {
            IList<ITechnicalPoint> technicalPoints;

            if (TechnicalPoints.TryGetValue(technicalPoint.PointId(), out technicalPoints))
            {
                technicalPoints.Add(technicalPoint);
            }
            else
            {
                technicalPoints = new List<ITechnicalPoint> { technicalPoint };
            }
            TechnicalPoints.AddOrUpdate(technicalPoint.PointId(), technicalPoints);
        }

        /// <summary>
        /// Opens the read-write unit and loads every abstract point and code lookup table. The
        /// caller owns the returned unit and disposes it.
        /// </summary>
        private ICatalogOperationUnit BeginImport(DataContext context)
        {
            ICatalogOperationUnit workUnit = context.Catalog.BeginReadWrite();
            IEnumerable<Entity> entities = workUnit.Get<Entity>(typeof(AbstractPoint), typeof(CodeLookupTable));

            // TryAdd keeps the first abstract point when the catalog holds two with the same id.
            entities.OfType<AbstractPoint>().ForEach(e => abstractPoints.TryAdd(e.PointId, e));

            // SingleOrDefault throws InvalidOperationException when the catalog returns more than
            // one code lookup table.
            codeLookupTable = entities.OfType<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
            codeTableBuilder = new CodeTableBuilder();

            return workUnit;
        }

        /// <summary>
        /// Reads the specified input and analyzes the data in it, starting with <paramref name="currentLine"/>.
        /// </summary>
        /// <param name="sr">The input.</param>
        /// <param name="currentLine">A line that is assumed to have not been interpreted yet.</param>
        private void CreateData(TextReader sr, ref string currentLine)
        {
            string nextLine;

            // ProcessLine handles currentLine and any lines its record consumes. Whatever it
            // leaves in currentLine has already been dispatched or ignored, so the next line is
            // read unconditionally, and the loop stops when ReadLine returns null at the end of
            // the stream.
            do
            {
                ProcessLine(sr, ref currentLine);
                currentLine = nextLine = ReadNextLine(sr);
            }
            while (nextLine != null);
        }

        /// <summary>
        /// Builds one baseline from the setup on its header line and the lines after it, until it
        /// meets a keyword it does not handle. That line stays in currentLine for ProcessLine, or
        /// currentLine is null at the end of the stream. The source point is marked as GNSS base
        /// before any line is read.
        /// </summary>
        private IGNSSBaseline CreateGNSSBaseline(TextReader sr, ref string currentLine, ISetup gnssInstrumentSetupEntity)
        {
            bool foundEnd = false;
            IGNSSBaseline gnssBaseline = new GNSSBaseline { Source = gnssInstrumentSetupEntity };
            ITechnicalPoint sourceTechnicalPoint = gnssBaseline.Source.TechnicalPoint;

            if (sourceTechnicalPoint != null)
            {
                sourceTechnicalPoint.PointRole = PointRole.GNSSBase;
            }

            // A SkiAsciiException on one line is logged and currentLine is cleared, then the loop
            // condition reads the next line, so a bad line inside a baseline drops only that
            // line's data.
            while (!foundEnd && (currentLine = ReadNextLine(sr)) != null)
            {
                try
                {
                    string keyword = Conversion.GetKeyword(currentLine);

                    if (keyword == LookupString(774))
                    {
                        if (TryParseBaselineVectorComponents(currentLine, ref gnssBaseline))
                        {
                            // Only a target whose role is Measured or unset (Null) becomes a
                            // rover; a target with any other role keeps it.
                            ITechnicalPoint targetTechnicalPoint = gnssBaseline.Target?.TechnicalPoint;
                            if (targetTechnicalPoint != null &&
                                (targetTechnicalPoint.PointRole == PointRole.Measured || targetTechnicalPoint.PointRole == PointRole.Null))
                            {
                                targetTechnicalPoint.PointRole = PointRole.GNSSRover;
                            }
                        }
                    }
                    else if (keyword == LookupString(782))
                    {
                        IQuality qualityInformation;
                        if (TryParseBaselineVarianceCovarianceInformation(currentLine, out qualityInformation))
                        {
                            // The parsed quality goes to the baseline, and a Quality built from it
                            // goes to the target position. In geodetic files the baseline's matrix
                            // is then transformed from ellipsoidal to cartesian form, after the
                            // target's Quality has been built.
                            gnssBaseline.Quality = qualityInformation;

                            ITechnicalPoint targetTechnicalPoint = gnssBaseline.Target?.TechnicalPoint;
                            if (targetTechnicalPoint?.Position != null)
                            {
                                targetTechnicalPoint.Position.Quality = new Quality(qualityInformation);
                            }

                            if (CoordinateSystemKind == CoordinateSystemKind.Geodetic)
                            {
                                gnssBaseline.TransformQxxEllipsoidalToCartesian();
                            }
                        }
                    }
                    else if (keyword == LookupString(790))
                    {
                        double antennaHeight;
                        if (TryParseAntennaHeight(LookupString(790), currentLine, out antennaHeight))
                        {
                            GNSSInstrumentSetupEntity sourceGnssSetup = gnssBaseline.Source as GNSSInstrumentSetupEntity;
                            if (sourceGnssSetup != null)
                            {
                                // The first height seen for a source setup is stored on it. A
                                // different height on a later baseline, compared to 9 decimal
                                // places, clones the setup with the new height and the same
                                // technical point, registers the clone and points this baseline at
                                // it. Example: setup at 1.500, line gives 1.650, so this baseline
                                // uses a clone at 1.650; a line giving 1.500 changes nothing.
                                if (double.IsNaN(sourceGnssSetup.AntennaHeight))
                                {
                                    sourceGnssSetup.AntennaHeight = antennaHeight;
                                    sourceGnssSetup.AntennaHeightKind = AntennaHeightKind.StandardHeight;
                                }
                                else if (!MathPrecision.AlmostEqualInDecimalPlacesNaNAware(sourceGnssSetup.AntennaHeight, antennaHeight, 9))
                                {
                                    GNSSInstrumentSetupEntity clonedGnssSetup = CloneFactoryExtensions.Clone(sourceGnssSetup);
                                    clonedGnssSetup.AntennaHeight = antennaHeight;
                                    clonedGnssSetup.AntennaHeightKind = AntennaHeightKind.StandardHeight;
                                    clonedGnssSetup.TechnicalPoint = sourceGnssSetup.TechnicalPoint;
                                    clonedGnssSetup.DataSource = DataSource;
                                    gnssBaseline.Source = clonedGnssSetup;
                                    Add(clonedGnssSetup);
                                }
                            }
                        }
                    }
                    else if (keyword == LookupString(798))
                    {
                        double antennaHeight;
                        if (TryParseAntennaHeight(LookupString(798), currentLine, out antennaHeight))
                        {
                            // A target that is missing or not a GNSSInstrumentSetup is replaced by
                            // a new point-referenced setup that carries only the height.
                            GNSSInstrumentSetup gnssInstrumentSetup = gnssBaseline.Target as GNSSInstrumentSetup;
                            if (gnssInstrumentSetup == null)
                            {
                                gnssInstrumentSetup = new GNSSInstrumentSetup { PositionReferenceKind = PositionReferenceKind.Point };
                            }

                            gnssInstrumentSetup.AntennaHeight = antennaHeight;
                            gnssInstrumentSetup.AntennaHeightKind = AntennaHeightKind.StandardHeight;
                            gnssBaseline.Target = gnssInstrumentSetup;
                        }
                    }
                    else if (keyword == LookupString(806))
                    {
                        DateTime dateTime;
                        if (TryParseDateTime(currentLine, out dateTime))
                        {
                            // The date sets the baseline time, its GPS start time and the target
                            // point's time.
                            gnssBaseline.DateTime = dateTime;
                            gnssBaseline.StartOfOccupation = new GPSTime(dateTime);

                            if (gnssBaseline.Target != null)
                            {
                                ITechnicalPoint targetTechnicalPoint = gnssBaseline.TargetTechnicalPoint();
                                if (targetTechnicalPoint != null)
                                {
                                    targetTechnicalPoint.DateTime = dateTime;
                                }
                            }

                            // The source point keeps the earliest date seen, with MinValue meaning
                            // unset. Example: one base with baselines dated 10:00 and then 09:00
                            // ends at 09:00; in the reverse order it also ends at 09:00.
                            if (sourceTechnicalPoint != null &&
                                (sourceTechnicalPoint.DateTime == DateTime.MinValue || sourceTechnicalPoint.DateTime > dateTime))
                            {
                                sourceTechnicalPoint.DateTime = dateTime;
                            }
                        }
                    }
                    else
                    {
                        // End Of Baseline, the last read line was not processed
                        foundEnd = true;
                    }
                }
                catch (SkiAsciiException e)
                {
                    Logger.Error(e.Message);
                    currentLine = null;
                }
            }

            return gnssBaseline;
        }

        /// <summary>
        /// Lets the data context's quality provider apply default errors to each collected
        /// baseline; Import calls it after all parsing and before PutGNSSSurvey.
        /// </summary>
        private void EnsureQualitySet(DataContext dataContext)
        {
            foreach (var baseline in GNSSBaselines)
            {
                dataContext.QualityProvider.ApplyDefaultErrors(baseline);
            }
        }

        /// <summary>
        /// A null or empty id gives null, and the technical point then has no abstract point.
        /// AddChecked is reached only for ids not yet in the dictionary.
        /// </summary>
        private AbstractPoint GetOrCreateAbstractPoint(string pointId)
        {
            AbstractPoint abstractPoint;

            if (string.IsNullOrEmpty(pointId)) return null;
            if (!abstractPoints.TryGetValue(pointId, out abstractPoint))
            {
                abstractPoint = new AbstractPoint(pointId);
                abstractPoints.AddChecked(abstractPoint.PointId, abstractPoint);
            }

            return abstractPoint;
        }

        /// <summary>
        /// Looks for a setup under the point's id whose position matches the technical point, to 10
        /// decimal places in geodetic files and 6 otherwise, so a same-id setup at another position
        /// does not match. Without a match, a new point-referenced setup is created and appended to
        /// that id's list. A null point or empty id returns null.
        /// </summary>
        private IGNSSInstrumentSetup GetOrCreateGNSSInstrumentSetupEntity(ITechnicalPoint technicalPoint)
        {
            IList<IGNSSInstrumentSetup> setups;
            var pointId = technicalPoint?.PointId();
            IGNSSInstrumentSetup setup = null;

            if (string.IsNullOrEmpty(pointId))
            {
                return null;
            }

            if (GNSSInstrumentSetupEntities.TryGetValue(pointId, out setups))
            {
                // FirstOrDefault picks the first match in list order, which is the original setup
                // rather than any clone registered later at the same position.
                setup = setups.FirstOrDefault(tp => SkiAsciiFileExtensions.ComparePosition(tp.Position(), technicalPoint.Position, CoordinateSystemKind == CoordinateSystemKind.Geodetic ? 10 : 6));
            }

            if (setup == null)
            {
                setup = new GNSSInstrumentSetupEntity
                {
                    TechnicalPoint = technicalPoint,
                    PositionReferenceKind = PositionReferenceKind.Point,
                    DataSource = DataSource,
                };

                if (setups == null)
                {
                    setups = new List<IGNSSInstrumentSetup>();
                }

                setups.Add(setup);
                GNSSInstrumentSetupEntities.AddOrUpdate(pointId, setups);
            }

            return setup;
        }

        /// <summary>
        /// Returns the first point registered under the id, in insertion order, whose role is one
        /// of validPointRoles. It returns null when the id is empty or unknown, or when no role
        /// matches.
        /// </summary>
        private ITechnicalPoint GetTechnicalPoint(string pointId, PointRole[] validPointRoles)
        {
            ITechnicalPoint technicalPoint;
            IList<ITechnicalPoint> technicalPoints;

            if (!string.IsNullOrEmpty(pointId) && TechnicalPoints.TryGetValue(pointId, out technicalPoints))
            {
                technicalPoint = technicalPoints.FirstOrDefault(tp => validPointRoles.Contains(tp.PointRole));
            }
            else
            {
                // Point does not exist
                technicalPoint = null;
            }

            return technicalPoint;
        }

        /// <summary>
        /// Processes one read code information and transforms it from a key, value pair into the code instance,
        /// the code group and the code.
        /// </summary>
        /// <param name="codeKind">The kind of the code.</param>
        /// <param name="featureCode">The read code information.</param>
        /// <param name="codeInstance">The code instance to create or update.</param>
        /// <param name="codeGroup">The code group to create or update.</param>
        /// <param name="code">The code to create or update.</param>
        private void ProcessCodeInformation(CodeKind codeKind, KeyValuePair<string, string> featureCode, ref CodeInstance codeInstance, ref CodeGroup codeGroup, ref Code code)
        {
            string key = featureCode.Key;

            // The code key sets the instance's code id and the code's name to the same value and
            // adds the code to the group, creating a default group when none exists. The group key
            // either creates a named group or renames the existing one and calls RemoveDefault, so
            // either key order leaves the code in a group with the read name.
            if (key == LookupString(814))
            {
                if (codeInstance == null)
                {
                    codeInstance = new CodeInstance(featureCode.Value, DataSource);
                }
                else
                {
                    codeInstance.CodeId = featureCode.Value;
                }

                if (code == null)
                {
                    code = new Code(featureCode.Value, codeKind);
                }
                else
                {
                    code.Name = featureCode.Value;
                }

                if (codeGroup == null)
                {
                    codeGroup = CodeGroup.CreateDefaultCodeGroup();
                }
                codeGroup.Codes.Add(code);
            }
            else if (key == LookupString(822))
            {
                if (code == null)
                {
                    code = new Code { CodeKind = codeKind };
                }
                code.Description = featureCode.Value;
            }
            else if (key == LookupString(830))
            {
                if (codeGroup == null)
                {
                    codeGroup = new CodeGroup(featureCode.Value.Trim());
                }
                else
                {
                    codeGroup.Name = featureCode.Value.Trim();
                    codeGroup.RemoveDefault();    
                }
            }
            else
            {
                // Any other key counts as an attribute: its value goes into the instance's
                // attributes and its name into the code's attribute list.
                if (codeInstance == null)
                {
                   codeInstance = new CodeInstance { DataSource = DataSource };
                }

                if (codeInstance.Attributes == null)
                {
                    codeInstance.Attributes = new Dictionary<string, object>();
                }

                codeInstance.Attributes.TryAdd(featureCode.Key, featureCode.Value);

                if (code == null)
                {
                    code = new Code { CodeKind = codeKind };
                }
                code.Attributes.Add(new CodeAttribute(featureCode.Key));
            }
        }

        /// <summary>
        /// Interprets the line based on its keyword.
        /// It will select the appropriate module to invoke for the interpretation of the currentLine
        /// and control the flow of interpreting the file.
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="currentLine"></param>
        private void ProcessLine(TextReader sr, ref string currentLine)
        {
            // A null line, left by an earlier error or by the end of the stream, is ignored.
            if (currentLine == null) return;

            try
            {
                string keyword = Conversion.GetKeyword(currentLine);

                // Free-code lines start a free-code record. Afterwards currentLine holds the first
                // line the record did not take, and the recursive call dispatches it, so
                // consecutive records are handled by nested calls, one level per record, until a
                // branch does not recurse.
                if (keyword == LookupString(854) || keyword == LookupString(862) || keyword == LookupString(870) ||
                    keyword == LookupString(878) || keyword == LookupString(886))
                {
                    IFreeCode freeCode;
                    if (TryParseFreeCode(sr, ref currentLine, out freeCode))
                    {
                        FreeCodes.Add(freeCode);
                    }

                    ProcessLine(sr, ref currentLine);
                }
                else if (keyword == LookupString(846))
                {
                    IGNSSInstrumentSetup gnssInstrumentSetup;
                    // Baselines are parsed only while the datum is WGS84. Otherwise, or when the
                    // header line does not parse, the line is dropped and CreateData reads the
                    // next one. A baseline is kept only if its target passes HasValidPointRole,
                    // and keeping one switches the file to baseline format.
                    if (GeodeticDatumKind == GeodeticDatumKind.WGS84 && TryParseBaseline(currentLine, out gnssInstrumentSetup))
                    {
                        IGNSSBaseline gnssBaseline = CreateGNSSBaseline(sr, ref currentLine, gnssInstrumentSetup);
                        if (gnssBaseline != null && SkiAsciiFileExtensions.HasValidPointRole(gnssBaseline.Target))
                        {
                            IsBaselineFormat = true;
                            GNSSBaselines.Add(gnssBaseline);
                        }

                        ProcessLine(sr, ref currentLine);
                    }
                }
                else if (keyword == LookupString(838))
                {
                    ITechnicalPoint technicalPoint;
                    // A point record is followed by its code, annotation and quality lines, which
                    // ProcessPointAndCoordinates reads; the point is stored only if its role
                    // passes HasValidPointRole.
                    if (TryParsePointAndCoordinates(currentLine, out technicalPoint))
                    {
                        ProcessPointAndCoordinates(sr, ref currentLine, technicalPoint);
                        if (SkiAsciiFileExtensions.HasValidPointRole(technicalPoint))
                        {
                            AddOrUpdate(technicalPoint);
                        }

                        ProcessLine(sr, ref currentLine);
                    }
                }
            }
            catch (SkiAsciiException e)
            {
                // A SkiAsciiException from any record ends this chain of nested calls with a log
                // entry; CreateData then goes on with the next line of the file.
                Logger.Error(e.Message);
                currentLine = null;
            }
        }

        /// <summary>
        /// Reads the lines after a point record. Code, description, group and attribute lines are
        /// gathered into one dictionary, annotation lines go straight to the point, and a quality
        /// line replaces the position's quality. Three further keywords are passed over; any other
        /// keyword ends the record and stays in currentLine. A bad line is logged and skipped.
        /// </summary>
        private void ProcessPointAndCoordinates(TextReader sr, ref string currentLine, ITechnicalPoint technicalPoint)
        {
            bool foundEnd = false;
            Dictionary<string, string> codeInformation = new Dictionary<string, string>();

            while (!foundEnd && (currentLine = ReadNextLine(sr)) != null)
            {
                try
                {
                    string keyword = Conversion.GetKeyword(currentLine);

                    if (keyword == LookupString(814))
                    {
                        Conversion.TryParseCode(currentLine, ref codeInformation);
                    }
                    else if (keyword == LookupString(822))
                    {
                        Conversion.TryParseCodeDescription(currentLine, ref codeInformation);
                    }
                    else if (keyword == LookupString(830))
                    {
                        Conversion.TryParseCodeGroup(currentLine, ref codeInformation);
                    }
                    else if (keyword == LookupString(902))
                    {
                        Conversion.TryParseCodeAttribute(currentLine, ref codeInformation);
                    }
                    else if (keyword == LookupString(910))
                    {
                        Conversion.TryParseCodeAnnotation(currentLine, technicalPoint);
                    }
                    else if (keyword == LookupString(894))
                    {
                        IQuality qualityInformation;
                        if (TryParsePointVaranceCovarianceInformation(currentLine, out qualityInformation))
                        {
                            technicalPoint.Position.Quality = qualityInformation;
                        }
                    }
                    else if (keyword != LookupString(918) && keyword != LookupString(926) && keyword != LookupString(934))
                    {
                        // the last read line was not processed
                        foundEnd = true;
                    }
                }
                catch (SkiAsciiException e)
                {
                    Logger.Error(e.Message);
                    currentLine = null;
                }
            }

            // Codes are built only when at least one code-related line was gathered.
            if (codeInformation.Keys.Any())
            {
                ProcessPointCodes(technicalPoint, codeInformation);
            }
        }

        /// <summary>
        /// Turns the gathered pairs into a code instance, a group and a code. A code instance with
        /// a non-empty id is attached to the point's abstract point, and abstract points that
        /// already existed before this import, not transient, are queued to be written again. The
        /// group goes to the builder only when both it and the code report IsValid.
        /// </summary>
        private void ProcessPointCodes(ITechnicalPoint technicalPoint, Dictionary<string, string> codeInformation)
        {
            if (technicalPoint == null || codeInformation == null)
            {
                return;
            }

            CodeInstance codeInstance = null;
            CodeGroup codeGroup = null;
            Code code = null;

            codeInformation.ForEach(featureCode => ProcessCodeInformation(CodeKind.Point, featureCode, ref codeInstance, ref codeGroup, ref code));

            if (!string.IsNullOrEmpty(codeInstance?.CodeId))
            {
                AbstractPoint absPoint = (AbstractPoint)technicalPoint.AbstractPoint;
                absPoint.GetOrAddCodeInstance(codeInstance);

                if (!absPoint.IsTransient())
                {
                    modifiedExistingEntities.Add(absPoint);
                }
            }

            if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
            {
                codeTableBuilder.AddCodeGroup(codeGroup);
            }
        }

        private void PutCodeLookupTable(ICatalogOperationUnit workUnit)
        {
            // Writes only when point records added code groups. The builder's groups are merged
            // into the existing or new table under this file's DataSource before the put.
            if (workUnit == null || !codeTableBuilder.IsModified)
            {
                return;
            }

            codeLookupTable.AddFieldCodeTable(DataSource, codeTableBuilder, true);
            workUnit.Put(codeLookupTable, true);
        }

        /// <summary>
        /// Each free code is written with the file's DataSource; the cast expects the FreeCode
        /// instances that TryParseFreeCode creates.
        /// </summary>
        private void PutFreeCodes(ICatalogOperationUnit workUnit)
        {
            foreach (var freeCode in FreeCodes)
            {
                SkiAsciiFileExtensions.Put(workUnit, DataSource, (FreeCode)freeCode, false);
            }
        }

        /// <summary>
        /// Each baseline is passed through EnsureMeasurementIsValid immediately before it is
        /// written, after EnsureQualitySet has already run in Import.
        /// </summary>
        private void PutGNSSSurvey(ICatalogOperationUnit workUnit)
        {
            foreach (IGNSSBaseline gnssBaseline in GNSSBaselines)
            {
                EnsureMeasurementIsValid(gnssBaseline);
                SkiAsciiFileExtensions.Put(workUnit, DataSource, (GNSSBaseline)gnssBaseline, false);
            }
        }

        /// <summary>
        /// Import calls this last, so existing abstract points that gained code instances are
        /// written after all new entities.
        /// </summary>
        private void PutModifiedExistingEntities(ICatalogOperationUnit workUnit)
        {
            if (workUnit != null)
            {
                foreach (Entity entity in modifiedExistingEntities)
                {
                    workUnit.Put(entity, true);
                }
            }
        }

        /// <summary>
        /// In baseline format, only points whose role is not Measured, ControlPoint or Null are
        /// written, such as the bases marked GNSSBase while building baselines; otherwise every
        /// stored point is written. Example: a file with one accepted baseline and ten measured
        /// points writes none of those ten points here.
        /// </summary>
        private void PutPoints(ICatalogOperationUnit workUnit)
        {
            foreach (var tps in TechnicalPoints)
            {
                foreach (var point in tps.Value)
                {
                    if (IsBaselineFormat &&
                        (point.PointRole == PointRole.Measured || point.PointRole == PointRole.ControlPoint || point.PointRole == PointRole.Null))
                    {
                        continue;
                    }

                    SkiAsciiFileExtensions.Put(workUnit, DataSource, (TechnicalPoint)point, false);
                }
            }
        }

        /// <summary>
        /// The counter advances even when ReadLine returns null at the end of the stream.
        /// </summary>
        private string ReadNextLine(TextReader sr)
        {
            string currentLine = sr.ReadLine();
            ++LineNumber;

            return currentLine;
        }

        /// <summary>
        /// Returns false only for empty input or input that does not start with the keyword.
        /// Otherwise at least two tokens must follow the keyword and the first is the height,
        /// converted with the header's unit; a failed check throws SkiAsciiException. Example:
        /// tokens 1.500 and one more field give 1.5 in file units before conversion.
        /// </summary>
        private bool TryParseAntennaHeight(string keyword, string input, out double antennaHeight)
        {
            antennaHeight = 0.0;

            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            if (input.StartsWith(keyword, StringComparison.Ordinal))
            {
                input = input.Remove(0, keyword.Length).Trim();
            }
            else
            {
                return false;
            }

            var tokens = input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (tokens.Length < 2)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(942), input, LineNumber), LineNumber);
            }

            if (!double.TryParse(tokens[0], NumberStyles.Number, this.FormatProvider, out antennaHeight))
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1084), input, LineNumber, tokens[0]), LineNumber);
            }

            antennaHeight = antennaHeight.ToDistance(this.LinearUnit);

            return true;
        }

        /// <summary>
        /// Parses a baseline header line into the source setup: the fixed-width id after the
        /// keyword, then at least three coordinate tokens. An existing point with that id in the
        /// ControlPoint or GNSSBase role is reused and the line's coordinates are not parsed;
        /// otherwise a new point is built from the line and registered. Returns false when
        /// HasBaselineInformation rejects the line or no setup results.
        /// </summary>
        private bool TryParseBaseline(string input, out IGNSSInstrumentSetup gnssInstrumentSetup)
        {
            ITechnicalPoint technicalPoint;

            gnssInstrumentSetup = null;

            if (string.IsNullOrEmpty(input) || !SkiAsciiFileExtensions.HasBaselineInformation(input))
            {
                return false;
            }

            input = input.Remove(0, LookupString(846).Length);

            var baselineInformation = new List<string> { input.Substring(0, PointIdLength).Trim() };
            baselineInformation.AddRange(input.Substring(PointIdLength).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

            if (baselineInformation.Count < 4)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1310), input, LineNumber), LineNumber);
            }

            technicalPoint = GetTechnicalPoint(baselineInformation[0], new[] { PointRole.ControlPoint, PointRole.GNSSBase });

            if (technicalPoint == null)
            {
                if (!TryParseBaseline(baselineInformation, FormatProvider, out technicalPoint))
                {
                    throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1310), input, LineNumber), LineNumber);
                }

                AddOrUpdate(technicalPoint);
            }

            gnssInstrumentSetup = GetOrCreateGNSSInstrumentSetupEntity(technicalPoint);

            return gnssInstrumentSetup != null;
        }

        /// <summary>
        /// Builds a new technical point from an id and three coordinates in the header's system,
        /// with ellipsoidal heights for geodetic and geocentric files and local heights otherwise.
        /// Geodetic points are Height2D and all others Point3D. It returns true or throws, and
        /// leaves the role for the caller to set.
        /// </summary>
        private bool TryParseBaseline(IList<string> baselineInformation, IFormatProvider formatProvider, out ITechnicalPoint technicalPoint)
        {
            technicalPoint = null;

            if ((baselineInformation == null) || (baselineInformation.Count < 4))
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1450), LineNumber), LineNumber);
            }

            var coordinateReferenceSystem = new CoordinateReferenceSystem
            {
                CoordinateSystem = CoordinateSystemKind,
                GeodeticDatum = GeodeticDatumKind,
                HeightKind = (CoordinateSystemKind == CoordinateSystemKind.Geodetic || CoordinateSystemKind == CoordinateSystemKind.Geocentric ? HeightKind.Ellipsoidal : HeightKind.Local)
            };

            var abstractPoint = GetOrCreateAbstractPoint(baselineInformation[0]);
            var position = new Position(CoordinateSystemKind == CoordinateSystemKind.Geodetic ? DimensionKind.Height2D : DimensionKind.Point3D) { CRS = coordinateReferenceSystem };

            double o;

            if (Double.TryParse(baselineInformation[1], NumberStyles.Number, formatProvider, out o))
            {
                // When the CRS reports IsEllipsoidal, X and Y are kept as read; otherwise they are
                // converted with the file unit. Z is always converted.
                position.X = coordinateReferenceSystem.IsEllipsoidal() ? o : o.ToDistance(this.LinearUnit);
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1596), LineNumber), LineNumber);
            }

            double s;
            if (Double.TryParse(baselineInformation[2], NumberStyles.Number, formatProvider, out s))
            {
                position.Y = coordinateReferenceSystem.IsEllipsoidal() ? s : s.ToDistance(this.LinearUnit);
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1768), LineNumber), LineNumber);
            }

            double x;
            if (Double.TryParse(baselineInformation[3], NumberStyles.Number, formatProvider, out x))
            {
                position.Z = x.ToDistance(this.LinearUnit);
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1942), LineNumber), LineNumber);
            }

            var workingTechnicalPoint = new TechnicalPoint { AbstractPoint = abstractPoint, Position = position };
            workingTechnicalPoint.DataSource = DataSource;

            technicalPoint = workingTechnicalPoint;

            return true;
        }

        /// <summary>
        /// Checks the keyword and that at least seven tokens follow, a mean error and six matrix
        /// values, which TryParseVarianceCovarianceInformation then parses.
        /// </summary>
        private bool TryParseBaselineVarianceCovarianceInformation(string input, out IQuality quality)
        {
            quality = null;

            if (string.IsNullOrEmpty(input) || !input.StartsWith(LookupString(782), StringComparison.Ordinal))
            {
                return false;
            }

            input = input.Remove(0, LookupString(782).Length).Trim();

            var tokens = input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length < 7)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(2134), input, LineNumber), LineNumber);
            }

            return TryParseVarianceCovarianceInformation(tokens, out quality);
        }

        /// <summary>
        /// Reads a target id and DX, DY, DZ from a vector line. It returns false without throwing
        /// when the line is empty, lacks the keyword, or the baseline has no source point; a short
        /// or unparsable line throws.
        /// </summary>
        private bool TryParseBaselineVectorComponents(string input, ref IGNSSBaseline gnssBaseline)
        {
            double value;
            IPosition targetPosition;

            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            if (gnssBaseline?.Source == null || gnssBaseline.SourceTechnicalPoint() == null)
            {
                return false;
            }

            if (!input.StartsWith(LookupString(774), StringComparison.Ordinal))
            {
                return false;
            }

            input = input.Remove(0, LookupString(774).Length);

            var baselineInformationTokens = new List<string> { input.Substring(0, PointIdLength).Trim() };
            baselineInformationTokens.AddRange(input.Substring(PointIdLength).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

            if (baselineInformationTokens.Count < 4)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(2286), input, LineNumber), LineNumber);
            }

            if (!double.TryParse(baselineInformationTokens[1], NumberStyles.Number, FormatProvider, out value))
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(2428), input, LineNumber, baselineInformationTokens[1]), LineNumber);
            }

            // Components are unit-converted only in geocentric files; in every other coordinate
            // system they are kept as read.
            gnssBaseline.DX = this.CoordinateSystemKind == CoordinateSystemKind.Geocentric ? value.ToDistance(this.LinearUnit) : value;

            double numberValue;

            if (!double.TryParse(baselineInformationTokens[2], NumberStyles.Number, FormatProvider, out numberValue))
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(2608), input, LineNumber, baselineInformationTokens[2]), LineNumber);
            }
            gnssBaseline.DY = this.CoordinateSystemKind == CoordinateSystemKind.Geocentric ? numberValue.ToDistance(this.LinearUnit) : numberValue;

            if (!double.TryParse(baselineInformationTokens[3], NumberStyles.Number, FormatProvider, out value))
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(2788), input, LineNumber, baselineInformationTokens[3]), LineNumber);
            }
            gnssBaseline.DZ = this.CoordinateSystemKind == CoordinateSystemKind.Geocentric ? value.ToDistance(this.LinearUnit) : value;

            // The abstract point is created or reused before the target position is computed, so
            // the id stays registered even when that computation fails and the line throws.
            var abstractPoint = GetOrCreateAbstractPoint(baselineInformationTokens[0]);

            // CalculateTargetPosition derives the target position from the baseline's source and
            // its vector; failure becomes a SkiAsciiException that names the target id.
            if (!SkiAsciiFileExtensions.CalculateTargetPosition(gnssBaseline, out targetPosition))
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(2968), input, LineNumber, baselineInformationTokens[0]), LineNumber);
            }

            var targetTechnicalPoint = new TechnicalPoint { AbstractPoint = abstractPoint, Position = targetPosition, DataSource = DataSource };

            // The target setup keeps any antenna height already read. Its technical point is
            // replaced each time a vector line is read.
            GNSSInstrumentSetup targetSetup = gnssBaseline.Target as GNSSInstrumentSetup ?? new GNSSInstrumentSetup { PositionReferenceKind = PositionReferenceKind.Point };
            targetSetup.TechnicalPoint = targetTechnicalPoint;
            gnssBaseline.Target = targetSetup;

            return true;
        }

        /// <summary>
        /// Two keywords are accepted, each with its own exact format from the string table, and
        /// parsing uses the invariant culture. The keyword has to start the input, which is why
        /// TryParseFreeCode stores its date line unstripped. Text that does not match the format
        /// becomes a SkiAsciiException with the line number.
        /// </summary>
        private bool TryParseDateTime(string input, out DateTime dateTime)
        {
            dateTime = DateTime.MinValue;
            string format;

            if (string.IsNullOrEmpty(input))
            {
                return false;
            }

            if (input.StartsWith(LookupString(806), StringComparison.Ordinal))
            {
                input = input.Remove(0, LookupString(806).Length).Trim();
                format = LookupString(3192);
            }
            else if (input.StartsWith(LookupString(862), StringComparison.Ordinal))
            {
                input = input.Remove(0, LookupString(862).Length).Trim();
                format = LookupString(3234);
            }
            else
            {
                return false;
            }

            try
            {
                dateTime = DateTime.ParseExact(input, format, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(3276), input, LineNumber), LineNumber);
            }

            return true;
        }

        /// <summary>
        /// Gathers consecutive free-code lines, starting with currentLine, into a dictionary keyed
        /// by keyword. A free code is produced only if the code line and a parsable date line were
        /// both found, and the code line's value becomes the code id. On return currentLine holds
        /// the first line not taken, or null at the end of the stream.
        /// </summary>
        private bool TryParseFreeCode(TextReader sr, ref string currentLine, out IFreeCode freeCode)
        {
            bool foundEnd = false;
            string keyword;
            DateTime dateTime;

            freeCode = null;

            if (string.IsNullOrEmpty(currentLine))
            {
                return false;
            }

            Dictionary<string, string> codeInformation = new Dictionary<string, string>();

            do
            {
                keyword = Conversion.GetKeyword(currentLine);

                if (keyword == LookupString(862))
                {
                    // The date line is stored whole because TryParseDateTime picks its format by
                    // the leading keyword; the other lines below are stored with the keyword
                    // removed.
                    codeInformation.TryAdd(keyword, currentLine);
                }
                else if (keyword == LookupString(854) || keyword == LookupString(870) || keyword == LookupString(878))
                {
                    currentLine = currentLine.Remove(0, keyword.Length).Trim();
                    codeInformation.TryAdd(keyword, currentLine);
                }
                else
                {
                    // the last read line was not processed
                    foundEnd = true;
                }
            }
            while (!foundEnd && (currentLine = ReadNextLine(sr)) != null);

            // An unparsable date throws from TryParseDateTime rather than returning false, and
            // ProcessLine logs it.
            if (!codeInformation.ContainsKey(LookupString(854)) ||
                !codeInformation.ContainsKey(LookupString(862)) ||
                !TryParseDateTime(codeInformation[LookupString(862)], out dateTime))
            {
                return false;
            }

            freeCode = new FreeCode
            {
                DateTime = dateTime,
                CodeInstances = new List<ICodeInstance>
                {
                    new CodeInstance
                    {
                        DataSource = DataSource,
                        CodeId = codeInformation[LookupString(854)]
                    }
                }
            };

            return true;
        }

        /// <summary>
        /// Splits a point line like a baseline line: a fixed-width id, then space-separated fields,
        /// with at least three in all. The last field names the coordinate type, and an
        /// unrecognised type returns false so the line is not treated as a point.
        /// </summary>
        private bool TryParsePointAndCoordinates(string input, out ITechnicalPoint technicalPoint)
        {
            CoordinateType coordinateType;
            technicalPoint = null;

            if (string.IsNullOrEmpty(input) || !SkiAsciiFileExtensions.HasPointInformation(input))
            {
                return false;
            }

            input = input.Remove(0, LookupString(838).Length);

            var pointAndCoordinateTokens = new List<string> { input.Substring(0, PointIdLength).Trim() };
            pointAndCoordinateTokens.AddRange(input.Substring(PointIdLength).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

            if (pointAndCoordinateTokens.Count < 3)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(3370), input, LineNumber), LineNumber);
            }

            if (!Conversion.TryParseCoordinateType(pointAndCoordinateTokens.LastOrDefault(), out coordinateType))
            {
                return false;
            }

            return TryParsePointAndCoordinates(pointAndCoordinateTokens, coordinateType, out technicalPoint);
        }

        private bool TryParsePointAndCoordinates(IList<string> pointAndCoordinateInformation, CoordinateType coordinateType, out ITechnicalPoint technicalPoint)
        {
            technicalPoint = null;

            // The fields below are read by fixed index, so the count required for this coordinate
            // type is checked first.
            if ((pointAndCoordinateInformation == null) || (pointAndCoordinateInformation.Count < Conversion.ValidNumberOfFields(coordinateType)))
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(1450), LineNumber), LineNumber);
            }

            DimensionKind dimensionKind = Conversion.ToDimensionKind(coordinateType);
            if (dimensionKind == DimensionKind.Unknown)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(3524), coordinateType, LineNumber), LineNumber);
            }

            var coordinateReferenceSystem = new CoordinateReferenceSystem
            {
                CoordinateSystem = Conversion.ToCoordinateSystemKind(coordinateType),
                GeodeticDatum = GeodeticDatumKind,
                HeightKind = Conversion.ToHeightKind(coordinateType)
            };

            var abstractPoint = GetOrCreateAbstractPoint(pointAndCoordinateInformation[0]);
            var position = new Position(dimensionKind) { CRS = coordinateReferenceSystem };
            switch (dimensionKind)
            {
                case DimensionKind.Point2D:
                case DimensionKind.Point3D:
                case DimensionKind.Height2D:
                    {
                        // Ellipsoidal types give latitude as degrees, minutes, seconds and
                        // hemisphere in fields 1 to 4 and longitude in fields 5 to 8, with North
                        // and East passed as the hemisphere defaults. The resulting angles are
                        // stored without unit conversion.
                        if (coordinateReferenceSystem.IsEllipsoidal())
                        {
                            if (Int32.TryParse(pointAndCoordinateInformation[1], NumberStyles.Number, FormatProvider, out var degrees) &&
                                Int32.TryParse(pointAndCoordinateInformation[2], NumberStyles.Number, FormatProvider, out var minutes) &&
                                double.TryParse(pointAndCoordinateInformation[3], NumberStyles.Number, FormatProvider, out var seconds) &&
                                Conversion.TryParseHemisphere(pointAndCoordinateInformation[4], Hemisphere.North, out var hemisphere))
                            {
                                position.X = new Latitude(degrees, minutes, seconds, hemisphere).Value;
                            }
                            else
                            {
                                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(3672), LineNumber), LineNumber);
                            }

                            if (Int32.TryParse(pointAndCoordinateInformation[5], NumberStyles.Number, FormatProvider, out var degrees2) &&
                                Int32.TryParse(pointAndCoordinateInformation[6], NumberStyles.Number, FormatProvider, out var minutes2) &&
                                double.TryParse(pointAndCoordinateInformation[7], NumberStyles.Number, FormatProvider, out var seconds2) &&
                                Conversion.TryParseHemisphere(pointAndCoordinateInformation[8], Hemisphere.East, out var hemisphere2))
                            {
                                position.Y = new Longitude(degrees2, minutes2, seconds2, hemisphere2).Value;
                            }
                            else
                            {
                                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(3858), LineNumber), LineNumber);
                            }
                        }
                        else
                        {
                            double x;
                            if (double.TryParse(pointAndCoordinateInformation[1], NumberStyles.Number, FormatProvider, out x))
                            {
                                // Grid values are converted with the file unit. In a local grid
                                // the first value goes to Y and the second to X; in other grids
                                // the first goes to X. Example: local grid fields 100.0 and 200.0
                                // give Y from 100.0 and X from 200.0.
                                if (coordinateReferenceSystem.IsLocalGrid())
                                {
                                    position.Y = x.ToDistance(this.LinearUnit);
                                }
                                else
                                {
                                    position.X = x.ToDistance(this.LinearUnit);
                                }
                            }
                            else
                            {
                                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(4046), LineNumber), LineNumber);
                            }

                            double y;
                            if (double.TryParse(pointAndCoordinateInformation[2], NumberStyles.Number, FormatProvider, out y))
                            {
                                if (coordinateReferenceSystem.IsLocalGrid())
                                {
                                    position.X = y.ToDistance(this.LinearUnit);
                                }
                                else
                                {
                                    position.Y = y.ToDistance(this.LinearUnit);
                                }
                            }
                            else
                            {
                                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(4046), LineNumber), LineNumber);
                            }
                        }

                        break;
                    }
            }

            // Height comes from field 9, after the eight angle fields, for ellipsoidal types, and
            // from field 3, after two grid values, otherwise. Position1D types take it from field
            // 1 and leave Z unset when it does not parse.
            if (dimensionKind == DimensionKind.Point3D || dimensionKind == DimensionKind.Height2D)
            {
                double value;
                if (coordinateReferenceSystem.IsEllipsoidal())
                {
                    if (double.TryParse(pointAndCoordinateInformation[9], NumberStyles.Number, FormatProvider, out value))
                    {
                        position.Z = value.ToDistance(this.LinearUnit);
                    }
                    else
                    {
                        throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(4262), LineNumber), LineNumber);
                    }
                }
                else
                {
                    if (double.TryParse(pointAndCoordinateInformation[3], NumberStyles.Number, FormatProvider, out value))
                    {
                        position.Z = value.ToDistance(this.LinearUnit);
                    }
                    else
                    {
                        throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(4468), LineNumber), LineNumber);
                    }
                }
            }
            else if (dimensionKind == DimensionKind.Position1D)
            {
                double value;
                if (double.TryParse(pointAndCoordinateInformation[1], NumberStyles.Number, FormatProvider, out value))
                {
                    position.Z = value.ToDistance(this.LinearUnit);
                }
            }

            // The undulation field follows the layout: 4 after X, Y and height; 10 after the
            // ellipsoidal fields and height; 2 after a lone height.
            if (Conversion.HasUndulation(coordinateType))
            {
                switch (coordinateType)
                {
                    case CoordinateType.CartesianXYZUndulation:
                    case CoordinateType.CartesianXYZUndulationOrthometricHeight:
                    case CoordinateType.GridEastingNorthingEllHeightUndulation:
                    case CoordinateType.GridEastingNorthingOrthoHeightUndulation:
                        {
                            double value;
                            if (double.TryParse(pointAndCoordinateInformation[4], NumberStyles.Number, FormatProvider, out value))
                            {
                                position.Undulation = value.ToDistance(this.LinearUnit);
                            }
                            else
                            {
                                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(4680), LineNumber), LineNumber);
                            }

                            break;
                        }
                    case CoordinateType.GeodeticLatLongEllHeightUndulation:
                    case CoordinateType.GeodeticLatLongOrthoHeightUndulation:
                        {
                            double value;
                            if (double.TryParse(pointAndCoordinateInformation[10], NumberStyles.Number, FormatProvider, out value))
                            {
                                position.Undulation = value.ToDistance(this.LinearUnit);
                            }
                            else
                            {
                                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(4880), LineNumber), LineNumber);
                            }

                            break;
                        }
                    case CoordinateType.GeodeticEllHeightUndulation:
                    case CoordinateType.GeodeticOrthoHeightUndulation:
                    case CoordinateType.GridEllHeightUndulation:
                    case CoordinateType.GridOrthoHeightUndulation:
                        {
                            double value;
                            if (double.TryParse(pointAndCoordinateInformation[2], NumberStyles.Number, FormatProvider, out value))
                            {
                                position.Undulation = value.ToDistance(this.LinearUnit);
                            }
                            else
                            {
                                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(4680), LineNumber), LineNumber);
                            }

                            break;
                        }
                }
            }

            // A role that fails to parse gives Null on a new point. A control point whose id
            // already has a GNSS base at the same position, to 10 decimal places in geodetic files
            // and 6 otherwise, is merged into it: the base takes the new position's quality and is
            // returned, and no new point is created.
            bool pointRoleValid = Conversion.TryParsePointAndCoordinateInformation(pointAndCoordinateInformation, coordinateType, out var pointRole);

            if (pointRole == PointRole.ControlPoint)
            {
                technicalPoint = GetTechnicalPoint(pointAndCoordinateInformation[0], new[] { PointRole.GNSSBase });
                if (technicalPoint != null)
                {
                    if (SkiAsciiFileExtensions.ComparePosition(technicalPoint.Position, position, CoordinateSystemKind == CoordinateSystemKind.Geodetic ? 10 : 6))
                    {
                        technicalPoint.Position.Quality = position.Quality;
                        return true;
                    }
                }
            }

            var workingTechnicalPoint = new TechnicalPoint
            {
                AbstractPoint = abstractPoint,
                Position = position
            };
            workingTechnicalPoint.DataSource = DataSource;
            workingTechnicalPoint.PointRole = pointRoleValid ? pointRole : PointRole.Null;
            // New points get the import's shared timestamp; a baseline date line may later move a
            // base point to an earlier time.
            workingTechnicalPoint.DateTime = defaultDateTime;

            technicalPoint = workingTechnicalPoint;

            return true;
        }

        /// <summary>
        /// Same layout as the baseline variance line but under the point quality keyword, and it
        /// reports too few fields with the same message.
        /// </summary>
        private bool TryParsePointVaranceCovarianceInformation(string input, out IQuality quality)
        {
            quality = null;

            if (string.IsNullOrEmpty(input) || !input.StartsWith(LookupString(894), StringComparison.Ordinal))
            {
                return false;
            }

            input = input.Remove(0, LookupString(894).Length).Trim();

            var tokens = input.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length < 7)
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(2134), input, LineNumber), LineNumber);
            }

            return TryParseVarianceCovarianceInformation(tokens, out quality);
        }

        /// <summary>
        /// Field 0 is the mean error, converted with the file unit; fields 1 to 6 are Q11, Q12,
        /// Q13, Q22, Q23 and Q33, stored as read. Callers have already checked that there are seven
        /// tokens, and any unparsable value throws, so the method returns true or throws.
        /// </summary>
        private bool TryParseVarianceCovarianceInformation(IList<string> varianceCovarianceInformation, out IQuality quality)
        {
            quality = new Quality();

            double value;
            if (double.TryParse(varianceCovarianceInformation[0], NumberStyles.Number, FormatProvider, out value))
            {
                quality.MeanError = value.ToDistance(this.LinearUnit);
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(5082), LineNumber, varianceCovarianceInformation[0]), LineNumber);
            }

            if (double.TryParse(varianceCovarianceInformation[1], NumberStyles.Number, FormatProvider, out value))
            {
                quality.Q11 = value;
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(5280), LineNumber, varianceCovarianceInformation[1]), LineNumber);
            }

            if (double.TryParse(varianceCovarianceInformation[2], NumberStyles.Number, FormatProvider, out value))
            {
                quality.Q12 = value;
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(5462), LineNumber, varianceCovarianceInformation[2]), LineNumber);
            }

            if (double.TryParse(varianceCovarianceInformation[3], NumberStyles.Number, FormatProvider, out value))
            {
                quality.Q13 = value;
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(5646), LineNumber, varianceCovarianceInformation[3]), LineNumber);
            }

            if (double.TryParse(varianceCovarianceInformation[4], NumberStyles.Number, FormatProvider, out value))
            {
                quality.Q22 = value;
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(5830), LineNumber, varianceCovarianceInformation[4]), LineNumber);
            }

            if (double.TryParse(varianceCovarianceInformation[5], NumberStyles.Number, FormatProvider, out value))
            {
                quality.Q23 = value;
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(5830), LineNumber, varianceCovarianceInformation[5]), LineNumber);
            }

            if (double.TryParse(varianceCovarianceInformation[6], NumberStyles.Number, FormatProvider, out value))
            {
                quality.Q33 = value;
            }
            else
            {
                throw new SkiAsciiException(string.Format(CultureInfo.InvariantCulture, LookupString(6014), LineNumber, varianceCovarianceInformation[6]), LineNumber);
            }

            return true;
        }

        /// <summary>
        /// Every keyword, date format and message text in this class comes from this indexed string
        /// table, and the parsers compare lines against the strings it returns.
        /// </summary>
        private static string LookupString(int index)
        {
            return StringResources.KeyLookup.qZdWvqGMnV(index);
        }

        #endregion
        #endregion


    }
}
