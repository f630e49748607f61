/*
 * Writes catalog technical points, lines and areas into a new Esri file geodatabase. Export
 * creates the geodatabase and one feature dataset named after the target file. It then walks the
 * exportable groups from the base class, and each code group becomes its own feature class,
 * defined with the EsriFileGDB object model and sent to the geodatabase as XmlSerializer text.
 * Attribute fields and their range or coded value domains come from the code lookup table, and
 * domains are cached per instance, keyed by code and field name. Geometry is converted to WGS84
 * degrees and written through point or multipart shape buffers, with Z only when the options ask
 * for XYZ and every vertex has a height.
 */
namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.Gml.Properties;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Data;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Geomatics.CoordinateSystems;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Utility;
    using CodedValue = EsriFileGDB.CodedValue;
    using CoordinateReferenceSystem = Alrinor.Sprout.Dom.CoordinateReferenceSystem;
    using Domain = EsriFileGDB.Domain;
    using esriFieldType = EsriFileGDB.esriFieldType;
    using esriGeometryType = EsriFileGDB.esriGeometryType;
    using EsriFgdbCodedValueDomain = EsriFileGDB.CodedValueDomain;
    using EsriFgdbDataset = EsriFileGDB.DEDataset;
    using EsriFgdbDataElement = EsriFileGDB.DataElement;
    using EsriFgdbFeatureClass = EsriFileGDB.DEFeatureClass;
    using EsriFgdbFeatureDataset = EsriFileGDB.DEFeatureDataset;
    using EsriFgdbField = EsriFileGDB.Field;
    using EsriFgdbGeodatabase = global::Esri.FileGDB.Geodatabase;
    using EsriFgdbGeographicCoordinateSystem = EsriFileGDB.GeographicCoordinateSystem;
    using EsriFgdbGeometryDef = EsriFileGDB.GeometryDef;
    using EsriFgdbGeometryType = EsriFileGDB.esriGeometryType;
    using EsriFgdbIndex = EsriFileGDB.Index;
    using EsriFgdbMergePolicyType = EsriFileGDB.esriMergePolicyType;
    using EsriFgdbMultiPartShapeBuffer = global::Esri.FileGDB.MultiPartShapeBuffer;
    using EsriFgdbPoint = global::Esri.FileGDB.Point;
    using EsriFgdbPointShapeBuffer = global::Esri.FileGDB.PointShapeBuffer;
    using EsriFgdbRangeDomain = EsriFileGDB.RangeDomain;
    using EsriFgdbRow = global::Esri.FileGDB.Row;
    using EsriFgdbSpatialReference = EsriFileGDB.SpatialReference;
    using EsriFgdbSplitPolicyType = EsriFileGDB.esriSplitPolicyType;
    using EsriFgdbTable = global::Esri.FileGDB.Table;
    using IAbstractPoint = Alrinor.Sprout.Dom.IAbstractPoint;
    using ICoordinateReferenceSystem = Alrinor.Sprout.Dom.ICoordinateReferenceSystem;
    using IDataSource = Alrinor.Sprout.Dom.IDataSource;
    using IFeature = Alrinor.Sprout.Dom.Features.IFeature;
    using IGroupable = Alrinor.Sprout.Dom.IGroupable;
    using ShapeType = global::Esri.FileGDB.ShapeType;
    using IPoint2 = Alrinor.Sprout.Geometry.Contracts.IPoint2;
    using IPoint3 = Alrinor.Sprout.Geometry.Contracts.IPoint3;
    using Polygon = Alrinor.Sprout.Geometry.Shapes.Polygon;

    #endregion

    #region Type: EsriFileDatabaseExport

    internal sealed partial class EsriFileDatabaseExport : EsriDataExport, IDisposable
    {
        #region Static Fields

        /// <summary>
        /// WGS84 geographic reference (WKID 4326) shared by the feature dataset, every feature
        /// class and every shape field's geometry definition. It is typed as object and cast back
        /// to the spatial reference type at each use.
        /// </summary>
        private static readonly object WGS84SpatialReference = new EsriFgdbGeographicCoordinateSystem
                                                                   {
                                                                       WKT = @"GEOGCS[""GCS_WGS_1984"",DATUM[""D_WGS_1984"",SPHEROID[""WGS_1984"",6378137.0,298.257223563]],PRIMEM[""Greenwich"",0.0],UNIT[""Degree"",0.0174532925199433]]",
                                                                       WKIDSpecified = true,
                                                                       WKID = 4326,
                                                                       HighPrecisionSpecified = true,
                                                                       HighPrecision = true
                                                                   };

        #endregion

        #region Fields

        /// <summary>
        /// Coded value domains built so far, keyed by "&lt;codeId&gt;_&lt;fieldName&gt;" as formed
        /// in CreateField. A later field with the same key reuses the cached domain instead of
        /// building a new one.
        /// </summary>
        private readonly Dictionary<string, Domain> codedValueDomains;

        /// <summary>
        /// Cast to IEsriFileGeodatabaseExportOptions wherever it is read. Its DimensionKind being
        /// XYZ is what turns on Z in feature classes, shape fields and shape buffers.
        /// </summary>
        private readonly object exportOptions;

        /// <summary>
        /// Target file name, cast to string. It is used unchanged for the geodatabase path and
        /// passed through FileUtils.TryAddFileExtension for the reported result.
        /// </summary>
        private readonly object fileName;

        /// <summary>
        /// Target folder, cast to string. It is combined with the file name to create the
        /// geodatabase and is reported as the result path.
        /// </summary>
        private readonly object folder;

        /// <summary>
        /// Range domains built so far, with the same "&lt;codeId&gt;_&lt;fieldName&gt;" keys and
        /// the same reuse rule as the coded value cache.
        /// </summary>
        private readonly Dictionary<string, Domain> rangeDomains;

        /// <summary>
        /// Set by the first Dispose(bool) call, so later calls leave the geodatabase alone.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Geodatabase handle, null until Export creates it. Every dataset, domain and table helper
        /// casts it back to the geodatabase type, so those helpers only work after Export has set
        /// it.
        /// </summary>
        private object geodatabase;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Disposes the geodatabase through Dispose(bool) and then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(obj: this);
        }

        /// <summary>
        /// Runs the whole export inside one catalog read unit. Exceptions raised inside that unit
        /// are stored on the result instead of being thrown.
        /// </summary>
        public ExportResult Export()
        {
            // The reported file name goes through FileUtils with the geodatabase extension, while
            // the geodatabase itself is created from the raw folder and file name further down.
            var exportResult = new ExportResult(path: (string)this.folder, fileName: FileUtils.TryAddFileExtension(targetPath: (string)this.fileName, extensions: DataSourceMetadata.DataFormatExtension.EsriFileGeodatabase))
                {
                    DataFormat = Resources.EsriGeodatabase_FileGDB_DataFormat
                };

            // The read unit stays open for all three export passes and is disposed by the using
            // block, also after a caught exception.
            using (var unit = ((ICatalogOperationUnitProvider)DataContext.Catalog).BeginRead())
            {
                try
                {
                    // The dataset name is the file name without its extension, with every
                    // FieldNameRegex match replaced by an underscore.
                    var featureDatasetName = FieldNameRegex.Replace(input: Path.GetFileNameWithoutExtension((string)this.fileName), replacement: "_");
                    EsriFgdbFeatureDataset featureDataset = null;

                    // Must run before any Create helper, because they all cast this.geodatabase.
                    this.geodatabase = EsriFgdbGeodatabase.Create(path: Path.Combine((string)this.folder, (string)this.fileName));
                    featureDataset = CreateFeatureDataset(name: featureDatasetName);

                    // CreateFeatureDataset logs its own failure and returns null, so the result
                    // comes back with no data and no exception.
                    if (featureDataset == null)
                    {
                        return exportResult;
                    }

                    // Points, then lines, then areas, each written into feature classes under the
                    // dataset path. HasDataExported becomes true if any pass inserted a row and is
                    // never reset.
                    if (this.ExportTechnicalPoints(catalogOperationUnit: unit, parentPath: featureDataset.CatalogPath))
                    {
                        exportResult.HasDataExported = true;
                    }

                    if (this.ExportLines(unit: unit, parentPath: featureDataset.CatalogPath))
                    {
                        exportResult.HasDataExported = true;
                    }

                    if (this.ExportAreas(unit: unit, parentPath: featureDataset.CatalogPath))
                    {
                        exportResult.HasDataExported = true;
                    }
                }
                catch (Exception e)
                {
                    // A failure stops the remaining passes. Feature classes already written stay
                    // in the geodatabase, and HasDataExported keeps whatever value it had reached.
                    exportResult.Exception = e;
                }
            }

            return exportResult;
        }

        /// <summary>
        /// Each choice becomes a coded value whose name is its ToString text and whose code is the
        /// choice itself. When two choices give the same text, only the first is kept; for example,
        /// choices 1 and "1" both name "1", so only the int 1 survives. A null list gives an empty
        /// sequence.
        /// </summary>
        private static IEnumerable<CodedValue> CreateCodedValues(IReadOnlyCollection<object> choiceList)
        {
            // Note: Esri file geodatabase only allows unique 'CodedValue.Name's
            //
            var codedValues = new Dictionary<string, CodedValue>();

            if (choiceList != null)
            {
                foreach (var codedValue in choiceList.Select(choice =>
                             new CodedValue
                                 {
                                     Name = choice.ToString(),
                                     Code = choice
                                 }))
                {
                    codedValues.TryAdd(codedValue.Name, codedValue);
                }
            }

            return codedValues.Values;
        }

        /// <summary>
        /// Builds a single-field, ascending, non-unique index named "Index_" plus the field name.
        /// CreateFeatureClass makes one for every field, including the object id and shape fields.
        /// </summary>
        private static EsriFgdbIndex CreateIndex(EsriFgdbField field)
        {
            var index = new EsriFgdbIndex
                            {
                                Fields = new EsriFileGDB.Fields { FieldArray = new[] { field } },
                                IsAscending = true,
                                IsUnique = false,
                                Name = "Index_" + field.Name
                            };

            return index;
        }

        /// <summary>
        /// Object id field of OID type, required, not nullable and not editable. It is named
        /// FieldNames.ObjectId so it matches the feature class's OIDFieldName.
        /// </summary>
        private static EsriFgdbField CreateObjectIdField()
        {
            var codeField = new EsriFgdbField
                                {
                                    Name = FieldNames.ObjectId,
                                };

            codeField.AliasName = FieldNames.ObjectId;
            codeField.ModelName = FieldNames.ObjectId;
            codeField.Type = esriFieldType.esriFieldTypeOID;
            codeField.IsNullable = false;
            codeField.Required = true;
            codeField.RequiredSpecified = true;
            codeField.Length = 4;
            codeField.Editable = false;
            codeField.EditableSpecified = true;

            return codeField;
        }

        /// <summary>
        /// Picks the row setter from the value's runtime type: int and double use their typed
        /// setters, strings are written as they are, and any other value is written as its ToString
        /// text. Values reach here from GetAttributesValues, which drops nulls and any value whose
        /// type does not match its field.
        /// </summary>
        private static void SetFieldValue(object fieldName, object value, object row)
        {
            switch (value)
            {
                case int i32:
                    ((EsriFgdbRow)row).SetInteger((string)fieldName, i32);

                    break;
                case double dbl:
                    ((EsriFgdbRow)row).SetDouble((string)fieldName, dbl);

                    break;
                case string str:
                    ((EsriFgdbRow)row).SetString((string)fieldName, str);

                    break;
                default:
                    ((EsriFgdbRow)row).SetString((string)fieldName, value.ToString());

                    break;
            }
        }

        /// <summary>
        /// Maps a code attribute type to a field type. Text, and any type not listed, gives a
        /// string field.
        /// </summary>
        private static esriFieldType ToFieldType(CodeAttributeType codeAttributeType)
        {
            switch (codeAttributeType)
            {
                case CodeAttributeType.Text:

                    return esriFieldType.esriFieldTypeString;
                case CodeAttributeType.Int:

                    return esriFieldType.esriFieldTypeInteger;
                case CodeAttributeType.Real:

                    return esriFieldType.esriFieldTypeDouble;
            }

            return esriFieldType.esriFieldTypeString;
        }

        /// <summary>
        /// Classifies a runtime value the same way: int gives integer, double gives double, and
        /// anything else (long, float, null) gives string. GetAttributesValues compares this with
        /// the field type, so an Int attribute holding the string "5" is skipped.
        /// </summary>
        private static esriFieldType ToFieldType(object codeAttributeValue)
        {
            if (codeAttributeValue is int) return esriFieldType.esriFieldTypeInteger;

            return codeAttributeValue is double ? esriFieldType.esriFieldTypeDouble : esriFieldType.esriFieldTypeString;
        }

        /// <summary>
        /// Serializes an EsriFileGDB object to the XML text that the geodatabase API takes for
        /// definitions. The root element follows the type argument rather than the runtime type,
        /// which is why callers pass DataElement or Domain. Null data gives an empty string.
        /// </summary>
        private static string ToString(object data, Type type)
        {
            if (data != null)
            {
                string result;
                var serializer = new XmlSerializer(type);
                using (var stream = new MemoryStream())
                {
                    var ns = new XmlSerializerNamespaces();
                    // Explicit prefixes for the schema-instance and schema namespaces take the
                    // place of the serializer's default namespace declarations.
                    ns.Add("d3p1", "http://www.w3.org/2001/XMLSchema-instance");
                    ns.Add("d2p1", "http://www.w3.org/2001/XMLSchema");

                    using (var reader = new StreamReader(stream))
                    {
                        serializer.Serialize(stream: stream, o: data, namespaces: ns);
                        // Rewinds before reading, because serializing leaves the stream position
                        // at the end.
                        stream.Seek(offset: 0, loc: SeekOrigin.Begin);
                        result = reader.ReadToEnd();
                    }
                }

                // Strips any byte order mark and any remaining xsi or xsd namespace declarations
                // from the text.
                result = result.Replace(oldValue: "\uFEFF", newValue: string.Empty);
                result = result.Replace(oldValue: @" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""", newValue: string.Empty);
                result = result.Replace(oldValue: @" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""", newValue: string.Empty);

                return result;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the feature class definition for one code. For example, codeId "K1" with default
        /// name D gives Name "K1_D" and CatalogPath "&lt;parent&gt;/K1_D". With no codeId, D is used
        /// for both. The out fields map is keyed by the code attribute name, not by the stored
        /// field name.
        /// </summary>
        private EsriFgdbFeatureClass CreateFeatureClass(string codeId, string defaultFeatureClassName, CodeKind codeKind, EsriFgdbGeometryType shapeType, EsriFgdbSpatialReference spatialReference, string parentPath, out IDictionary<string, EsriFgdbField> fields)
        {
            // Only the codeId, or the default name when there is no codeId, goes through
            // FieldNameRegex. When a codeId exists, the default name is appended after it as
            // given.
            var featureClassName = FieldNameRegex.Replace(input: string.IsNullOrEmpty(codeId) ? defaultFeatureClassName : codeId, replacement: "_");
            var name = string.IsNullOrEmpty(codeId) ? featureClassName : featureClassName + "_" + defaultFeatureClassName;

            var featureClass = new EsriFgdbFeatureClass();

            featureClass.Name = name;
            featureClass.AliasName = name;
            featureClass.ModelName = name;
            featureClass.CatalogPath = parentPath + "/" + name;
            featureClass.DatasetType = EsriFileGDB.esriDatasetType.esriDTFeatureClass;
            featureClass.SpatialReference = spatialReference;
            featureClass.FeatureType = EsriFileGDB.esriFeatureType.esriFTSimple;
            featureClass.HasOID = true;
            featureClass.OIDFieldName = FieldNames.ObjectId;
            featureClass.ShapeFieldName = "Shape";
            featureClass.ShapeType = shapeType;
            featureClass.HasM = false;
            featureClass.HasMSpecified = true;
            // The Z flag comes from the export options and must agree with the shape field's
            // geometry definition, which reads the same option.
            featureClass.HasZ = ((IEsriFileGeodatabaseExportOptions)this.exportOptions)
                                   .DimensionKind == DimensionKind.XYZ;
            featureClass.HasZSpecified = true;
            featureClass.CanVersion = false;
            featureClass.CanVersionSpecified = true;
            featureClass.Versioned = false;
            featureClass.VersionedSpecified = true;
            featureClass.ChildrenExpanded = false;
            featureClass.ChildrenExpandedSpecified = true;
            featureClass.AreaFieldName = string.Empty;
            featureClass.LengthFieldName = string.Empty;
            featureClass.HasSpatialIndex = false;
            featureClass.HasSpatialIndexSpecified = true;
            featureClass.HasGlobalID = false;
            featureClass.HasGlobalIDSpecified = true;
            featureClass.EditorTrackingEnabled = false;
            featureClass.EditorTrackingEnabledSpecified = true;
            featureClass.CLSID = "{52353152-891A-11D0-BEC6-00805F7C4268}";
            featureClass.EXTCLSID = string.Empty;

            // The returned map is keyed by code attribute name, and GetAttributesValues uses it to
            // find each attribute's stored field.
            fields = this.CreateFields(codeId: codeId, codeKind: codeKind);

            // Attribute fields come first, then the object id and shape fields. AddIfNotNull drops
            // the shape field for geometry types that CreateShapeField does not handle.
            var fieldList = new List<EsriFgdbField>();
            fieldList.AddRange(fields.Values);
            fieldList.AddIfNotNull(item: CreateObjectIdField());
            fieldList.AddIfNotNull(item: CreateShapeField(geometryType: shapeType));

            featureClass.Fields = new EsriFileGDB.Fields { FieldArray = fieldList.ToArray() };
            // One single-field index is built for each field in the final list.
            featureClass.Indexes = new EsriFileGDB.Indexes { IndexArray = fieldList.Select(field => CreateIndex(field)).ToArray() };

            return featureClass;
        }

        /// <summary>
        /// Creates the single feature dataset at "/&lt;name&gt;" in WGS84 and sends its XML to the
        /// geodatabase. Any failure, from serialization or from the geodatabase call, is logged and
        /// turns into null.
        /// </summary>
        private EsriFgdbFeatureDataset CreateFeatureDataset(string name)
        {
            try
            {
                var featureDataset = new EsriFgdbFeatureDataset
                                         {
                                             Name = name,
                                             CatalogPath = "/" + name,
                                             ChildrenExpanded = false,
                                             ChildrenExpandedSpecified = false,
                                             DatasetType = EsriFileGDB.esriDatasetType.esriDTFeatureDataset,
                                             Versioned = false,
                                             CanVersion = false,
                                             CanVersionSpecified = false,
                                             SpatialReference = (EsriFgdbSpatialReference)WGS84SpatialReference
                                         };

                ((EsriFgdbGeodatabase)this.geodatabase).CreateFeatureDataset(
                    ToString(featureDataset, typeof(EsriFgdbDataElement)));

                return featureDataset;
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Unable to create feature dataset {name}");
            }

            return null;
        }

        /// <summary>
        /// Builds one attribute field and, for range or choice list attributes, attaches a domain.
        /// A non-empty name becomes the stored field name; otherwise the attribute name is used. A
        /// null attribute gives null.
        /// </summary>
        private EsriFgdbField CreateField(ICodeAttribute codeAttribute, string codeId, string name)
        {
            if (codeAttribute != null)
            {
                // Only Mandatory attributes produce non-nullable fields. Length is fixed at 48,
                // and DefaultValue is copied from the attribute.
                var field = new EsriFgdbField
                                {
                                    Name = !string.IsNullOrEmpty(name) ? name : codeAttribute.Name,
                                    AliasName = codeAttribute.Name,
                                    ModelName = !string.IsNullOrEmpty(name) ? name : codeAttribute.Name,
                                    EditableSpecified = true,
                                    Editable = true,
                                    IsNullable = !(codeAttribute.AttributeKind == CodeAttributeKind.Mandatory),
                                    Length = 48,
                                    Type = ToFieldType(codeAttribute.AttributeType),
                                    DefaultValue = codeAttribute.DefaultValue
                                };

                // Domain key; for example, codeId "K1" and name "Depth" give "K1_Depth". The
                // codeId arrives already sanitized from CreateFields.
                var fieldName = $"{codeId}_{(string.IsNullOrEmpty(name) ? codeAttribute.Name : name)}";
                Domain domain = null;

                var region = codeAttribute.ValueRegion;

                // Regions other than Range and Choicelist leave domain null, so the field gets no
                // domain.
                if (region == CodeAttributeRegion.Range)
                {
                    // A cached domain is reused for the same key, so its bounds come from the
                    // first attribute that produced it.
                    if (!this.rangeDomains.TryGetValue(key: fieldName, value: out domain))
                    {
                        var rangeDomain = new EsriFgdbRangeDomain { MinValue = codeAttribute.RangeFrom, MaxValue = codeAttribute.RangeTo, FieldType = ToFieldType(codeAttribute.AttributeType), DomainName = fieldName, MergePolicy = EsriFgdbMergePolicyType.esriMPTDefaultValue, SplitPolicy = EsriFgdbSplitPolicyType.esriSPTDefaultValue };

                        this.rangeDomains.Add(key: fieldName, value: rangeDomain);
                        domain = rangeDomain;
                    }
                }
                else if (region == CodeAttributeRegion.Choicelist)
                {
                    if (!this.codedValueDomains.TryGetValue(key: fieldName, value: out domain))
                    {
                        // The choice list is cast to List<object> and turned into coded values
                        // with unique names.
                        var codedValueDomain = new EsriFgdbCodedValueDomain { FieldType = ToFieldType(codeAttribute.AttributeType), DomainName = fieldName, MergePolicy = EsriFgdbMergePolicyType.esriMPTDefaultValue, SplitPolicy = EsriFgdbSplitPolicyType.esriSPTDefaultValue, CodedValues = CreateCodedValues(choiceList: (List<object>)codeAttribute.Choicelist).ToArray() };

                        this.codedValueDomains.Add(key: fieldName, value: codedValueDomain);
                        domain = codedValueDomain;
                    }
                }

                if (domain != null)
                {
                    try
                    {
                        // A case-insensitive check of the domain name against the geodatabase's
                        // domains prevents creating the same domain twice. The field only receives
                        // the domain once this step succeeds.
                        if (!((EsriFgdbGeodatabase)this.geodatabase).Domains.Contains(
                            domain.DomainName,
                            StringComparer.InvariantCultureIgnoreCase))
                        {
                            ((EsriFgdbGeodatabase)this.geodatabase).CreateDomain(
                                ToString(domain, typeof(Domain)));
                        }

                        field.Domain = domain;
                    }
                    catch (Exception e)
                    {
                        // On failure the field is still returned, without a domain, and the domain
                        // remains cached in this instance.
                        Logger.Error(e, "Unable to create domain for codeAttribiute: " + codeAttribute.Name);
                    }
                }

                return field;
            }

            return null;
        }

        /// <summary>
        /// Builds the attribute fields for one code from the lookup table. Nothing is built when
        /// codeId is empty, there is no lookup table, or the code is not found. Attributes whose
        /// names are reserved Esri field names are skipped.
        /// </summary>
        private IDictionary<string, EsriFgdbField> CreateFields(string codeId, CodeKind codeKind)
        {
            var fields = new Dictionary<string, EsriFgdbField>();

            if (!string.IsNullOrEmpty(codeId) && CodeLookupTable != null && CodeLookupTable.TryGet(codeId, codeKind, out var codeInfo))
            {
                if (codeInfo?.Code?.Attributes != null)
                {
                    var fieldNames = new HashSet<string>(EsriDataExport.FieldNameComparer);

                    foreach (var attribute in codeInfo.Code.Attributes.Where(predicate: ca => !ReservedEsriFieldNames.Names.Contains(ca.Name)))
                    {
                        var codeAttributName = attribute.Name;

                        // A name already taken under FieldNameComparer first gets a sequential
                        // name with "_" as the separator. Every name is then cut to at most 10
                        // characters while staying unique among the names already used.
                        if (fieldNames.Contains(codeAttributName))
                        {
                            codeAttributName = NumberedNameBuilder.GetSequentialNameWithPrefix(codeAttributName, fieldNames, "_");
                        }

                        codeAttributName = codeAttributName.GetUniqueTruncatedString(maxLength: 10, knownNames: fieldNames, comparer: FieldNameComparer, suffixSeparator: "_");
                        // Recording the final name keeps later attributes from colliding with it.
                        fieldNames.Add(codeAttributName);

                        var field = this.CreateField(
                                codeAttribute: attribute,
                                codeId: FieldNameRegex.Replace(input: codeId, replacement: "_"),
                                name: FieldNameRegex.Replace(input: codeAttributName, replacement: "_"));

                        if (field != null)
                        {
                            // Keyed by the original attribute name. If two attributes share that
                            // name, only the first one's field enters the map, and only fields in
                            // the map become columns of the feature class.
                            fields.TryAdd(key: attribute.Name, value: field);
                        }
                    }
                }
            }

            return fields;
        }

        /// <summary>
        /// Combines curves into one multipart buffer. Each non-null curve is one part, and the
        /// converted points of its inner curves are appended to that part. Returns null for a null
        /// sequence or for fewer than two points in total.
        /// </summary>
        private EsriFgdbMultiPartShapeBuffer CreateMultiPartShapeBuffer(
            IEnumerable<ICurve> curves,
            IDataSource dataSource,
            ICoordinateReferenceSystem coordinateReferenceSystem,
            ShapeType shapeType,
            ShapeType shapeTypeZ)
        {
            if (curves == null) return null;

            var points = new List<EsriFgdbPoint>();
            var heights = new List<double>();
            var pointCounts = new List<int>();

            foreach (var curve in curves.WhereNotNull())
            {
                // Stores the offset of the first point of each curve. For example, curves of 3 and
                // 4 points give 0 and 3. A curve that adds no points still adds an entry.
                pointCounts.Add(points.Count);

                // An inner curve whose conversion yields fewer than two points adds nothing,
                // because TryCreatePoints reports false for it.
                foreach (var innerCurve in GetCurves(curve))
                {
                    if (this.TryCreatePoints(
                            vertices: ((IContainsVertices)innerCurve).GetVertices(),
                            dataSource: dataSource,
                            coordinateReferenceSystem: coordinateReferenceSystem,
                            points: out var pointList,
                            heights: out var heightList))
                    {
                        points.AddRange(pointList);
                        heights.AddRange(heightList);
                    }
                }
            }

            // Fewer than two points cannot form a line or a ring, and callers skip the feature
            // when they get null.
            if (points.Count < 2) return null;

            var buffer = new EsriFgdbMultiPartShapeBuffer();

            // Uses the Z shape type only when every point got a height and the options ask for
            // XYZ. For example, 4 points with 3 heights give the 2D type and no Zs.
            buffer.Setup(
                heights.Count == points.Count && ((IEsriFileGeodatabaseExportOptions)this.exportOptions)
                    .DimensionKind == DimensionKind.XYZ
                    ? shapeTypeZ
                    : shapeType,
                pointCounts.Count,
                points.Count);

            buffer.Points = points.ToArray();
            // Parts holds the start offset of each curve in Points, one entry per curve.
            buffer.Parts = pointCounts.ToArray();

            // Same test as for Setup, so Zs are only assigned to a buffer that was set up with the
            // Z type.
            if (heights.Count == points.Count
                && ((IEsriFileGeodatabaseExportOptions)this.exportOptions).DimensionKind == DimensionKind.XYZ)
            {
                buffer.Zs = heights.ToArray();
            }

            // The extent is computed after the points and Zs are set, so it covers the final
            // coordinates.
            buffer.CalculateExtent();

            return buffer;
        }

        /// <summary>
        /// Builds a single point buffer in WGS84 degrees. Returns null for a missing point, a point
        /// without XY, or a point that fails conversion.
        /// </summary>
        private EsriFgdbPointShapeBuffer CreatePointShapeBuffer(IPoint3 point, IDataSource dataSource, ICoordinateReferenceSystem coordinateReferenceSystem)
        {
            if (point == null || !point.HasXY()) return null;

            if (!this.TryCreatePoint(
                    point: point,
                    dataSource: dataSource,
                    coordinateReferenceSystem: coordinateReferenceSystem,
                    esriPoint: out var wgs84Point,
                    height: out var height))
            {
                return null;
            }

            var pointBuffer = new EsriFgdbPointShapeBuffer();

            // Note: definition is required since shape data type might only be determined at this point
            //
            if (!double.IsNaN(height)
                && ((IEsriFileGeodatabaseExportOptions)this.exportOptions).DimensionKind == DimensionKind.XYZ)
            {
                // Uses the Z point type only with a real height and the XYZ option; otherwise the
                // point is 2D, even inside an XYZ feature class.
                pointBuffer.Setup(ShapeType.esriShapePointZ);
                pointBuffer.Z = height;
            }
            else
            {
                pointBuffer.Setup(ShapeType.esriShapePoint);
            }

            pointBuffer.point = wgs84Point;

            return pointBuffer;
        }

        /// <summary>
        /// Shape field for point, polyline or polygon classes, using the shared WGS84 reference and
        /// taking Z from the options. Other geometry types give null.
        /// </summary>
        private EsriFgdbField CreateShapeField(esriGeometryType geometryType)
        {
            if (geometryType == esriGeometryType.esriGeometryPoint
                || geometryType == esriGeometryType.esriGeometryPolyline
                || geometryType == esriGeometryType.esriGeometryPolygon)
            {
                var shapeField = new EsriFgdbField
                                     {
                                         Name = FieldNames.ShapeFieldName,
                                         AliasName = FieldNames.ShapeFieldName,
                                         ModelName = FieldNames.ShapeFieldName,
                                         Type = esriFieldType.esriFieldTypeGeometry,
                                         IsNullable = true,
                                         Required = true,
                                         RequiredSpecified = true
                                     };

                var geometryDef = new EsriFgdbGeometryDef
                                      {
                                          SpatialReference = (EsriFgdbSpatialReference)
                                                             WGS84SpatialReference,
                                          HasZ = ((IEsriFileGeodatabaseExportOptions)this.exportOptions).DimensionKind == DimensionKind.XYZ,
                                          HasM = false
                                      };

                // GeometryType is set on the definition after the definition is attached to the
                // field.
                shapeField.GeometryDef = geometryDef;
                shapeField.GeometryDef.GeometryType = geometryType;

                return shapeField;
            }

            return null;
        }

        /// <summary>
        /// Only the first call disposes the geodatabase, and a geodatabase that was never created
        /// is passed over by the null check.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                ((EsriFgdbGeodatabase)this.geodatabase)?.Dispose();

                this.disposed = true;
            }
        }

        /// <summary>
        /// Writes one code's technical points into a new point feature class under parentPath.
        /// Returns true when at least one row was inserted, even if a later step failed. A null or
        /// empty collection creates nothing.
        /// </summary>
        private bool Export(string codeId, ICollection<ITechnicalPoint> technicalPoints, string parentPath)
        {
            if (technicalPoints == null || technicalPoints.Count == 0)
            {
                return false;
            }

            // The feature class definition is built before the table exists. The out map holds the
            // attribute fields keyed by attribute name.
            var featureClass = this.CreateFeatureClass(codeId: codeId, defaultFeatureClassName: Resources.ArcGIS_DefaultTableName_Points, codeKind: CodeKind.TechnicalPoint, shapeType: esriGeometryType.esriGeometryPoint, spatialReference: (EsriFgdbSpatialReference)WGS84SpatialReference, parentPath: parentPath, out var fields);
            var valueExported = false;

            EsriFgdbTable table = null;

            try
            {
                // The table is created from the serialized feature class under the dataset path.
                table = ((EsriFgdbGeodatabase)this.geodatabase).CreateTable(ToString(featureClass, typeof(EsriFgdbDataElement)), parentPath);
                // The write lock is held while rows are inserted and is freed only when the loop
                // finishes; the finally block disposes the table in every case.
                table.SetWriteLock();

                foreach (var technicalPoint in technicalPoints)
                {
                    // A point whose conversion fails yields a null buffer and gets no row.
                    var buffer = this.CreatePointShapeBuffer(point: technicalPoint, dataSource: technicalPoint.DataSource, coordinateReferenceSystem: technicalPoint.CRS());

                    if (buffer != null)
                    {
                        var row = table.CreateRowObject();

                        row.SetGeometry(buffer);

                        // Only the first code instance of the point's abstract point supplies
                        // attribute values. Without one, the row carries geometry only.
                        var codeInstance = technicalPoint.AbstractPoint?.CodeInstances?.FirstOrDefault();
                        var attributes = this.GetAttributesValues(codeInstance: codeInstance, CodeKind.TechnicalPoint, fields: fields);

                        foreach (var attribute in attributes)
                        {
                            SetFieldValue(fieldName: attribute.Key, value: attribute.Value, row: row);
                        }

                        table.Insert(row);
                        valueExported = true;
                    }
                }

                table.FreeWriteLock();
            }
            catch (Exception e)
            {
                // Any failure ends this code's export, and rows inserted before it remain.
                Logger.Error(e, message: "Unable to export points for code " + codeId);
            }
            finally
            {
                table?.Dispose();
            }

            return valueExported;
        }

        /// <summary>
        /// Follows the same flow as the point export, for one group of lines written as polylines.
        /// </summary>
        private bool Export(string codeId, CodeKind codeKind, ICollection<ILine> lines, string parentPath)
        {
            if (lines == null || lines.Count == 0)
            {
                return false;
            }

            var featureClass = this.CreateFeatureClass(
                codeId: codeId,
                defaultFeatureClassName: Resources.ArcGIS_DefaultTableName_Lines,
                codeKind: codeKind,
                esriGeometryType
                    .esriGeometryPolyline,
                (EsriFgdbSpatialReference)WGS84SpatialReference,
                parentPath: parentPath,
                out var fields);

            var valueExported = false;

            EsriFgdbTable table = null;

            try
            {
                table = ((EsriFgdbGeodatabase)this.geodatabase).CreateTable(
                    ToString(featureClass, typeof(EsriFgdbDataElement)),
                    parentPath);

                table.SetWriteLock();

                foreach (var feature in lines)
                {
                    // Each line is one part. A shape that is not a curve becomes null, which
                    // leaves no points, so the buffer is null and the line is skipped.
                    var shape = new[] { GetShape(feature: feature) as ICurve };
                    // Coordinates are passed with the local grid reference system for conversion
                    // to WGS84.
                    var buffer = this.CreateMultiPartShapeBuffer(
                        curves: shape,
                        dataSource: feature.DataSource,
                        coordinateReferenceSystem: CoordinateReferenceSystem.LocalGrid,
                        shapeType: ShapeType.esriShapePolyline,
                        shapeTypeZ: ShapeType.esriShapePolylineZ);

                    if (buffer != null)
                    {
                        var row = table.CreateRowObject();

                        row.SetGeometry(buffer);

                        // codeKind is overwritten with the kind of each feature's own code
                        // instance, so the attribute lookup follows the feature. The fields map
                        // was already built from the group's codeKind.
                        var codeInstance = GetCodeInstance(feature, out codeKind);
                        var attributes = this.GetAttributesValues(codeInstance: codeInstance, codeKind, fields: fields);

                        foreach (var attribute in attributes)
                        {
                            SetFieldValue(fieldName: attribute.Key, value: attribute.Value, row: row);
                        }

                        table.Insert(row);
                        valueExported = true;
                    }
                }

                table.FreeWriteLock();
            }
            catch (Exception e)
            {
                Logger.Error(e, message: "Unable to export lines for code " + codeId);
            }
            finally
            {
                table?.Dispose();
            }

            return valueExported;
        }

        /// <summary>
        /// Writes one code's area features into a new polygon feature class. Polygons contribute
        /// their outer rings as they are and their inner rings reversed; ILine features contribute
        /// their single curve as the ring.
        /// </summary>
        private bool Export(string codeId, CodeKind codeKind, ICollection<IFeature> features, string parentPath)
        {
            if (features == null || features.Count == 0)
            {
                return false;
            }

            var featureClass = this.CreateFeatureClass(codeId: codeId, defaultFeatureClassName: Resources.ArcGIS_DefaultTableName_Areas, codeKind: codeKind, shapeType: esriGeometryType.esriGeometryPolygon, spatialReference: (EsriFgdbSpatialReference)WGS84SpatialReference, parentPath: parentPath, out var fields);
            var valueExported = false;

            EsriFgdbTable table = null;

            try
            {
                table = ((EsriFgdbGeodatabase)this.geodatabase).CreateTable(ToString(featureClass, typeof(EsriFgdbDataElement)), parentPath);
                table.SetWriteLock();

                foreach (var feature in features)
                {
                    List<ICurve> curveList = new List<ICurve>();

                    switch (feature)
                    {
                        // An area whose shape is not a Polygon only reaches the line case if it is
                        // also an ILine. Otherwise curveList stays empty and the feature is
                        // skipped.
                        case IArea area when GetShape(feature: area) is Polygon polygon:
                            foreach (var outerRing in polygon.OuterBoundaries)
                            {
                                curveList.Add(item: outerRing);
                            }

                            foreach (var innerRing in polygon.InnerBoundaries)
                            {
                                // Reversing each curve and then the order of the curves runs the
                                // inner ring backwards relative to its stored direction. The
                                // rebuilt polyline is created with DimensionKind.XYZ.
                                curveList.Add(item: new Polyline(curves: innerRing.Curves.Select(x => x.GetReversed()).Reverse(), DimensionKind.XYZ));
                            }

                            break;

                        case ILine line:
                            curveList.AddIfNotNull(item: GetShape(feature: line) as ICurve);
                            break;
                    }

                    var buffer = this.CreateMultiPartShapeBuffer(
                        curves: curveList,
                        dataSource: feature.DataSource,
                        coordinateReferenceSystem: CoordinateReferenceSystem.LocalGrid,
                        shapeType: ShapeType.esriShapePolygon,
                        shapeTypeZ: ShapeType.esriShapePolygonZ);

                    if (buffer != null)
                    {
                        var row = table.CreateRowObject();

                        row.SetGeometry(buffer);

                        // As in the line export, codeKind is replaced by the kind of each
                        // feature's own code instance before attribute values are read.
                        var codeInstance = GetCodeInstance(feature, out codeKind);
                        var attributes = this.GetAttributesValues(codeInstance: codeInstance, codeKind, fields: fields);

                        foreach (var attribute in attributes)
                        {
                            SetFieldValue(fieldName: attribute.Key, value: attribute.Value, row: row);
                        }

                        table.Insert(row);
                        valueExported = true;
                    }
                }

                table.FreeWriteLock();
            }
            catch (Exception e)
            {
                Logger.Error(e, message: "Unable to export areas for code " + codeId);
            }
            finally
            {
                table?.Dispose();
            }

            return valueExported;
        }

        /// <summary>
        /// Exports each (codeId, codeKind) group of areas into its own feature class and returns
        /// true if any group inserted a row. A failing group is logged inside Export and the loop
        /// continues.
        /// </summary>
        private bool ExportAreas(ICatalogOperationUnit unit, string parentPath)
        {
            var exportOccurred = false;

            foreach (var codeLink in this.GetExportableAreas(catalogOperationUnit: unit))
            {
                if (this.Export(codeId: codeLink.Key.Item1, codeKind: codeLink.Key.Item2, features: codeLink.Value, parentPath: parentPath))
                {
                    exportOccurred = true;
                }
            }

            return exportOccurred;
        }

        /// <summary>
        /// Same as the area pass, for line groups keyed by (codeId, codeKind).
        /// </summary>
        private bool ExportLines(ICatalogOperationUnit unit, string parentPath)
        {
            var exportOccurred = false;

            foreach (var codeLink in this.GetExportableLines(catalogOperationUnit: unit))
            {
                if (this.Export(codeId: codeLink.Key.Item1, codeKind: codeLink.Key.Item2, lines: codeLink.Value, parentPath: parentPath))
                {
                    exportOccurred = true;
                }
            }

            return exportOccurred;
        }

        /// <summary>
        /// Technical point groups are keyed by codeId alone; their code kind is always
        /// CodeKind.TechnicalPoint.
        /// </summary>
        private bool ExportTechnicalPoints(ICatalogOperationUnit catalogOperationUnit, string parentPath)
        {
            var exportOccurred = false;

            foreach (var keyValue in this.GetExportableTechnicalPoints(catalogOperationUnit: catalogOperationUnit))
            {
                if (this.Export(codeId: keyValue.Key, technicalPoints: keyValue.Value, parentPath: parentPath))
                {
                    exportOccurred = true;
                }
            }

            return exportOccurred;
        }

        /// <summary>
        /// Collects field name and value pairs for one row. An attribute contributes only if the
        /// lookup returns a non-null value, the field map has a field for that attribute name, and
        /// the value's runtime type maps to that field's type. Each pair uses the stored field
        /// name, which may differ from the attribute name after renaming or truncation.
        /// </summary>
        private IEnumerable<KeyValuePair<string, object>> GetAttributesValues(ICodeInstance codeInstance, CodeKind codeKind, IDictionary<string, EsriFgdbField> fields)
        {
            var attributeValues = new List<KeyValuePair<string, object>>();

            if (codeInstance != null && CodeLookupTable != null && CodeLookupTable.TryGet(codeInstance: codeInstance, codeKind, out var codeInfo))
            {
                if (codeInfo.Code?.Attributes != null)
                {
                    var attributes = codeInstance.Attributes;
                    // The value is shared across loop passes and passed as out, so each
                    // TryGetAttributeValue call sets it for that attribute.
                    object value = null;

                    foreach (var codeAttribute in codeInfo.Code.Attributes)
                    {
                        if (attributes != null && CodeLookupTable.TryGetAttributeValue(codeInstance, codeKind, codeAttribute.Name, out value) && value != null && fields.TryGetValue(codeAttribute.Name, out var esriFgdbField) && esriFgdbField.Type == ToFieldType(value))
                        {
                            attributeValues.Add(new KeyValuePair<string, object>(key: esriFgdbField.Name, value: value));
                        }
                    }
                }
            }

            return attributeValues;
        }

        /// <summary>
        /// Converts one vertex to WGS84 through GetWgs84GeodeticPosition. Returns false, leaving a
        /// null point and a NaN height, when the input or the converted position lacks XY.
        /// </summary>
        private bool TryCreatePoint(
            IPoint3 point,
            IDataSource dataSource,
            ICoordinateReferenceSystem coordinateReferenceSystem,
            out EsriFgdbPoint esriPoint,
            out double height)
        {
            esriPoint = null;
            height = double.NaN;

            if (point == null || !point.HasXY()) return false;

            var geodeticPoint = this.GetWgs84GeodeticPosition(point, dataSource, coordinateReferenceSystem);

            if (geodeticPoint == null || !geodeticPoint.HasXY())
            {
                return false;
            }

            // The geodetic X is read into latitude and Y into longitude, and the Esri point takes
            // longitude as x. So the output x is the geodetic Y and the output y is the geodetic
            // X, both in decimal degrees.
            var latitude = geodeticPoint.GetX().ToRawAngleInUnit(AngularUnit.DecimalDegrees);
            var longitude = geodeticPoint.GetY().ToRawAngleInUnit(AngularUnit.DecimalDegrees);

            esriPoint = new EsriFgdbPoint(x: longitude, y: latitude);
            // Height is GetZ as returned; callers treat NaN as having no height.
            height = geodeticPoint.GetZ();

            return true;
        }

        /// <summary>
        /// Converts a vertex sequence, skipping vertices that fail. Heights are only added when not
        /// NaN, so heights can end up shorter than points, which makes CreateMultiPartShapeBuffer
        /// drop Z for the whole buffer. Returns true only with two or more points.
        /// </summary>
        private bool TryCreatePoints(
            IEnumerable<IPoint3> vertices,
            IDataSource dataSource,
            ICoordinateReferenceSystem coordinateReferenceSystem,
            out List<EsriFgdbPoint> points,
            out List<double> heights)
        {
            points = new List<EsriFgdbPoint>();
            heights = new List<double>();

            if (vertices == null) return false;

            foreach (var vertex in vertices)
            {
                if (this.TryCreatePoint(point: vertex, dataSource: dataSource, coordinateReferenceSystem: coordinateReferenceSystem, esriPoint: out var esriPoint, height: out var height))
                {
                    points.Add(item: esriPoint);

                    if (!double.IsNaN(height))
                    {
                        heights.Add(item: height);
                    }
                }
            }

            return points.Count > 1;
        }

        #endregion
    }

    #endregion
}
