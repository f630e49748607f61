/*
 * Imports a parsed Alrinor XML document into a data context's catalog, and can also scan a file on
 * disk for summary details without building the full document. The constructor stores the parsed
 * document and file name and creates empty working collections. Import reads the document's source
 * element and passes control to the level or TPS import routine that matches its source type.
 * BeginImport opens a read-write catalog unit and fills the point, code-table, reflector and
 * level-settings state from what the catalog already holds, so later steps can match incoming data
 * against existing entities. The static helpers map XML enum, date and code-attribute values onto
 * model types and build the data-source record for the import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.AlrinorXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;
using Code = Alrinor.Sprout.Dom.Coding.Code;

namespace Alrinor.Sprout.Data.Legacy.Import {
    internal sealed partial class AlrinorXmlFileImport : AlrinorXmlFile {
        /// <summary>
        /// Used by GetDetails to record XML read failures as warnings instead of throwing.
        /// </summary>
        private static readonly Logger Logger;
        
        /// <summary>
        /// Existing points keyed by PointId, filled by BeginImport from the catalog. Dictionary.Add
        /// throws on a repeated id, so duplicate ids in the catalog, or a second BeginImport on the
        /// same instance, would fail there.
        /// </summary>
        private readonly Dictionary<string, AbstractPoint> abstractPoints;
        private readonly string fileName;
        private readonly EntitySet<Entity> modifiedExistingEntities;
        
        /// <summary>
        /// Never null after construction, because the constructor rejects null.
        /// </summary>
        private readonly AlrinorXml.V10.AlrinorXml rawAlrinorXml;
        
        /// <summary>
        /// Set by BeginImport to the catalog's only CodeLookupTable, or to a new table when the
        /// catalog has none.
        /// </summary>
        private CodeLookupTable codeLookupTable;
        
        private CodeTableBuilder codeTableBuilder;
        
        private bool currentApplyEarthCurvatureCorrection;
        
        private IList<FreeCode> freeCodes;
        
        /// <summary>
        /// Reset to meters at the start of every Import call, before the source-specific routine
        /// runs.
        /// </summary>
        private LinearUnit linearUnit;
        
        private readonly Dictionary<double, LevelInstrumentInfo> levelInstrumentInfos;
        
        private readonly Dictionary<string, LevelLineApplication> levelLineApplications;
        
        private readonly List<LevelMeasureApplication> levelMeasureApplications;
        
        private LevelInstrumentInfo currentLevelInstrumentInfo;
        
        private LevelInstrumentInfo levelInstrumentInfo;
        /// <summary>
        /// Copied from the data context in BeginImport.
        /// </summary>
        private LevelSettings levelSettings;
        
        private readonly IdentitySet<ITechnicalPoint> independentTechnicalPoints;
        
        private readonly Dictionary<double, ITPSCorrection> tpsCorrections;
        
        private readonly Dictionary<string, ITPSInstrumentSetup> tpsInstrumentSetups;
        
        private readonly ChunkedCollection<ITPSMeasurement> tpsMeasurements;
        /// <summary>
        /// Reflectors kept distinct by Name using TPSReflectorComparer; BeginImport seeds it with
        /// the reflectors already in the catalog.
        /// </summary>
        private readonly DistinctValueCollection<string, TPSReflector> tpsReflectors;
        
        /// <summary>
        /// A null document, or a null or empty file name, fails here with ArgumentNullException, so
        /// the import methods can rely on both fields being set.
        /// </summary>
        public AlrinorXmlFileImport(AlrinorXml.V10.AlrinorXml rawAlrinorXml, string fileName) {
            if (rawAlrinorXml == null) {
                throw new ArgumentNullException("rawAlrinorXml");
            }
            
            if (string.IsNullOrEmpty(fileName)) {
                throw new ArgumentNullException("fileName");
            }
            
            this.rawAlrinorXml = rawAlrinorXml;
            this.fileName = fileName;
            
            abstractPoints = new Dictionary<string, AbstractPoint>();
            modifiedExistingEntities = new EntitySet<Entity>();
            
            freeCodes = new List<FreeCode>();
            
            levelInstrumentInfos = new Dictionary<double, LevelInstrumentInfo>();
            levelLineApplications = new Dictionary<string, LevelLineApplication>();
            levelMeasureApplications = new List<LevelMeasureApplication>();
            
            independentTechnicalPoints = new IdentitySet<ITechnicalPoint>();
            
            tpsCorrections = new Dictionary<double, ITPSCorrection>();
            tpsInstrumentSetups = new Dictionary<string, ITPSInstrumentSetup>();
            tpsMeasurements = new ChunkedCollection<ITPSMeasurement>();
            tpsReflectors = new DistinctValueCollection<string, TPSReflector>(reflector => reflector.Name, TPSReflectorComparer.Instance);
        }
        
        /// <summary>
        /// Streams the file with a forward-only reader rather than building the document, pulling
        /// the job name, the device serial and the hub serial. Version and SerialNumber default to
        /// "0" and stay "0" when the attributes are missing. If a tag repeats, values from the
        /// later element overwrite earlier ones. Errors from opening the file are not caught and
        /// reach the caller.
        /// </summary>
        public static Dictionary<string, string> GetDetails(string fileName) {
            if (string.IsNullOrEmpty(fileName)) {
                throw new ArgumentNullException("fileName");
            }
            
            using (var fileStream = File.OpenRead(fileName)) {
                string projectName = null;
                string version = "0";
                string serialNumber = "0";
                
                try {
                    var xmlTextReader = new XmlTextReader(fileStream);
                    // With no resolver, the reader does not load external DTDs or entities that
                    // the file refers to.
                    xmlTextReader.XmlResolver = null;
                    
                    while (xmlTextReader.Read()) {
                        if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.Name.Equals("jobdef", StringComparison.OrdinalIgnoreCase)) {
                            for (int i = 0; i < xmlTextReader.AttributeCount; i++) {
                                xmlTextReader.MoveToAttribute(i);
                                
                                if (xmlTextReader.Name.Equals("major_version", StringComparison.OrdinalIgnoreCase)) {
                                    break;
                                }
                            }
                        }
                        
                        // MoveToAttribute leaves the reader on an attribute node. Moving back to
                        // the element lets the following NodeType and Name checks test the element
                        // itself rather than its last visited attribute.
                        xmlTextReader.MoveToElement();
                        
                        // Takes the first Serial attribute of a Hub element and ignores any later
                        // attributes on that element.
                        if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.Name.Equals("Hub", StringComparison.OrdinalIgnoreCase)) {
                            for (int i = 0; i < xmlTextReader.AttributeCount; i++) {
                                xmlTextReader.MoveToAttribute(i);
                                
                                if (xmlTextReader.Name.Equals("Serial", StringComparison.OrdinalIgnoreCase)) {
                                    serialNumber = xmlTextReader.Value;
                                    break;
                                }
                            }
                        }
                        
                        xmlTextReader.MoveToElement();
                        
                        // On a Job element, Name becomes the project name and DeviceSerial is
                        // stored as the value reported under "Version".
                        if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.Name.Equals("Job", StringComparison.OrdinalIgnoreCase)) {
                            for (int i = 0; i < xmlTextReader.AttributeCount; i++) {
                                xmlTextReader.MoveToAttribute(i);
                                
                                if (xmlTextReader.Name.Equals("Name", StringComparison.OrdinalIgnoreCase)) {
                                    projectName = xmlTextReader.Value;
                                } else if (xmlTextReader.Name.Equals("DeviceSerial", StringComparison.OrdinalIgnoreCase)) {
                                    version = xmlTextReader.Value;
                                }
                            }
                        }
                    }
                } catch (XmlException exception) {
                    // Only malformed XML is caught. The details below are still built from
                    // whatever values were read before the error.
                    Logger.Warn(exception, "未能读取指定的 LegacyXml 文件。");
                }
                
                var fileInfo = new FileInfo(fileName);
                var details = new Dictionary<string, string>();
                
                // Without a project name, the file name without its directory stands in as the
                // display label, under a different key.
                if (string.IsNullOrEmpty(projectName)) {
                    details.Add("FileName", Path.GetFileName(fileName));
                } else {
                    details.Add("ProjectName", projectName);
                }
                
                details.Add("Version", version);
                details.Add("FileSize", FileSizeConverter.ToDisplayString(fileInfo.Length));
                details.Add("DateTime", DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime));
                details.Add("SerialNumber", serialNumber);
                
                return details;
            }
        }
        
        /// <summary>
        /// Returns null rather than throwing when the context, the document or its source element
        /// is missing. It also returns null for source types it does not import, so callers must
        /// handle a null result.
        /// </summary>
        public override ImportResult Import(DataContext dataContext, IDataSource dataSource = null) {
            if (dataContext == null) {
                return null;
            }
            
            if (rawAlrinorXml == null) {
                return null;
            }
            
            var source = rawAlrinorXml.Source;
            
            if (source == null) {
                return null;
            }
            
            linearUnit = LinearUnit.Meter;
            
            // The source type alone decides the route: XML and GSI variants of level data share
            // one routine, and XML and GSI variants of TPS data share another.
            coordinateSourceType sourceType = GetSourceType(source);
            
            switch (sourceType) {
                case coordinateSourceType.XmlLevel:
                case coordinateSourceType.GsiLevel:
                    return ImportLevelData(dataContext, dataSource);
                case coordinateSourceType.XmlTps:
                case coordinateSourceType.GsiTps:
                    return ImportTpsData(dataContext, dataSource);
                // GSI point sources are recognised but import nothing, the same as unknown types.
                case coordinateSourceType.GsiPoint:
                    return null;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// The name starts as the bare file name and is replaced by the job name when the job gives
        /// one. Created and Description are set only when the job supplies them.
        /// </summary>
        private static IDataSource CreateDataSource(string fileName, AlrinorXmlJob alrinorXmlJob) {
            var dataSource = new DataSource();
            
            // A null or empty file name passes through unchanged, because Path.GetFileName is only
            // called on a non-empty value.
            dataSource.Name = string.IsNullOrEmpty(fileName) ? fileName : Path.GetFileName(fileName);
            dataSource.OriginalFilename = fileName;
            dataSource.DataFormat = "Alrinor XML";
            dataSource.Version = Version10;
            
            if (alrinorXmlJob == null) {
                return dataSource;
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJob.Name)) {
                dataSource.Name = alrinorXmlJob.Name;
            }
            
            if (alrinorXmlJob.TimeOfCreationSpecified) {
                dataSource.Created = alrinorXmlJob.TimeOfCreation;
            }
            
            // The two comments are joined with no separator, so "North" and "Gate" give the
            // description "NorthGate". When both are absent or empty, Description is left unset.
            var stringBuilder = new StringBuilder();
            
            if (alrinorXmlJob.Comment1Specified && !string.IsNullOrEmpty(alrinorXmlJob.Comment1)) {
                stringBuilder.Append(alrinorXmlJob.Comment1);
            }
            
            if (alrinorXmlJob.Comment2Specified && !string.IsNullOrEmpty(alrinorXmlJob.Comment2)) {
                stringBuilder.Append(alrinorXmlJob.Comment2);
            }
            
            if (stringBuilder.Length > 0) {
                dataSource.Description = stringBuilder.ToString();
            }
            
            return dataSource;
        }
        
        /// <summary>
        /// Checks the eight fixed attribute slots in order from 1 to 8 and forwards every slot
        /// whose name is not empty. Slots with empty names are skipped even if they carry a value.
        /// </summary>
        private static void ProcessCodeAttributes(AlrinorXmlJobApplicationLineCode alrinorXmlJobApplicationLineCode, ref CodeInstance codeInstance, ref Code code) {
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute1Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute1Name, alrinorXmlJobApplicationLineCode.Attribute1Value, ref codeInstance, ref code);
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute2Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute2Name, alrinorXmlJobApplicationLineCode.Attribute2Value, ref codeInstance, ref code);
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute3Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute3Name, alrinorXmlJobApplicationLineCode.Attribute3Value, ref codeInstance, ref code);
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute4Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute4Name, alrinorXmlJobApplicationLineCode.Attribute4Value, ref codeInstance, ref code);
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute5Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute5Name, alrinorXmlJobApplicationLineCode.Attribute5Value, ref codeInstance, ref code);
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute6Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute6Name, alrinorXmlJobApplicationLineCode.Attribute6Value, ref codeInstance, ref code);
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute7Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute7Name, alrinorXmlJobApplicationLineCode.Attribute7Value, ref codeInstance, ref code);
            }
            
            if (!string.IsNullOrEmpty(alrinorXmlJobApplicationLineCode.Attribute8Name)) {
                ProcessCodeAttributes(alrinorXmlJobApplicationLineCode.Attribute8Name, alrinorXmlJobApplicationLineCode.Attribute8Value, ref codeInstance, ref code);
            }
        }
        
        /// <summary>
        /// Records one name/value pair on the code instance and, when a code definition with an
        /// attribute list is given, registers the attribute name on that definition too. The
        /// instance's attribute dictionary is created on first use.
        /// </summary>
        private static void ProcessCodeAttributes(object name, object value, ref CodeInstance codeInstance, ref Code code) {
            if (codeInstance.Attributes == null) {
                codeInstance.Attributes = new Dictionary<string, object>();
            }
            
            // TryAdd keeps the first value when the same name appears in more than one slot; later
            // duplicates are dropped without an error.
            codeInstance.Attributes.TryAdd((string)name, value);
            
            if (code == null) {
                return;
            }
            
            var attributes = code.Attributes;
            
            if (attributes == null) {
                return;
            }
            
            // Only the name is added to the code definition. The value stays on the instance.
            attributes.Add(new CodeAttribute((string)name));
        }
        
        /// <summary>
        /// Any value other than On, including unexpected enum values, maps to false.
        /// </summary>
        private static bool ToBool(boolType boolType) {
            switch (boolType) {
                case boolType.Off:
                    return false;
                case boolType.On:
                    return true;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Adds all of time's ticks to date, so the result equals date plus a time of day only when
        /// time's date part is DateTime.MinValue's date. For example, a time of 06:15 on that date
        /// adds 6.25 hours. The result is always marked Local, whatever kind the inputs had.
        /// </summary>
        private static DateTime ToDateTime(DateTime date, DateTime time) {
            return DateTime.SpecifyKind(date.Add(new TimeSpan(time.Ticks)), DateTimeKind.Local);
        }
        
        /// <summary>
        /// Only Measured points take the role the caller passes in. Fixed points become Control,
        /// and Invalid or unrecognised types become Unknown.
        /// </summary>
        private static PointRole ToPointRole(pointType pointType, PointRole measuredPointRole) {
            switch (pointType) {
                case pointType.Fixed:
                    return PointRole.Control;
                case pointType.UserEntered:
                    return PointRole.UserEntered;
                case pointType.Measured:
                    return measuredPointRole;
                case pointType.Adjusted:
                    return PointRole.Adjusted;
                case pointType.Invalid:
                    return PointRole.Unknown;
                default:
                    return PointRole.Unknown;
            }
        }
        
        /// <summary>
        /// Unlike Import, this method throws on a null context. The operation unit it opens is
        /// returned to the caller, and the rest of the import works inside it.
        /// </summary>
        private ICatalogOperationUnit BeginImport(DataContext dataContext) {
            if (dataContext == null) {
                throw new ArgumentNullException("dataContext");
            }
            
            ICatalogOperationUnit operationUnit = dataContext.Catalog.BeginReadWrite();
            // A single query fetches the three entity types that the import matches against; the
            // OfType filters below split them by type.
            ICollection<Entity> entities = operationUnit.Get<Entity>(typeof(AbstractPoint), typeof(CodeLookupTable), typeof(TPSReflector));
            
            entities.OfType<AbstractPoint>().ForEach(point => { abstractPoints.Add(point.PointId, point); });
            
            // SingleOrDefault throws if the catalog holds more than one CodeLookupTable. A new
            // table is used only when there is none.
            codeLookupTable = entities.OfType<CodeLookupTable>().SingleOrDefault() ?? new CodeLookupTable();
            // A new builder is created on every call, while the lookup table comes from the
            // catalog when one exists.
            codeTableBuilder = new CodeTableBuilder();
            
            // Adding the existing reflectors first lets incoming reflectors with a matching name
            // resolve to the stored ones through the distinct collection.
            tpsReflectors.AddRange(entities.OfType<TPSReflector>());
            
            levelSettings = dataContext.LevelSettings;
            
            return operationUnit;
        }
    }
}
