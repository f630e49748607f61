/*
 * Exposes further localized texts as static read-only properties, each asking the class's
 * ResourceManager for the entry whose name equals the property's own name, in the culture held by
 * resourceCulture. Nothing is cached, so every read runs a fresh lookup and the text follows
 * whatever culture applies at the moment of the read. The properties share only that manager and
 * culture field, hold no state of their own and need no call order.
 */
namespace Alrinor.Sprout.Data.LandXml.Properties
{
  // The resource texts the imports and exports look up besides those of Resources.Designer.cs.
  public partial class Resources
  {
    /// <summary>
    /// The key comes from nameof, so it is the text DataExportCompleted fixed at compile time;
    /// renaming the property renames the key with it, and the lookup then misses unless the
    /// resource entry is renamed to match.
    /// </summary>
    public static string DataExportCompleted => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (DataExportCompleted), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// When no entry of this name exists in the requested culture or any of its fallbacks,
    /// GetString returns null instead of throwing, so a missing text reaches callers as null.
    /// </summary>
    public static string DataExportFailed => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (DataExportFailed), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// If an entry of this name exists but holds something other than a string, GetString throws
    /// InvalidOperationException instead of returning a value.
    /// </summary>
    public static string DataFormatXML => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (DataFormatXML), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// With resourceCulture null, GetString resolves against the current thread's UI culture; once
    /// it is set, this and every other property here return that one culture's text on any thread.
    /// </summary>
    public static string ErrorMessage_InvalidFileFormat_Missing_Attribute => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (ErrorMessage_InvalidFileFormat_Missing_Attribute), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string ErrorNoStylesheetSelected => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (ErrorNoStylesheetSelected), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// The key is Error_LandXml_2 exactly as written, underscores and digit included; an entry with
    /// any other suffix is a different key and is never consulted here.
    /// </summary>
    public static string Error_LandXml_2 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (Error_LandXml_2), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// This identifier is itself the lookup key, so it has to stay spelled exactly as it is for the
    /// existing entry to be found.
    /// </summary>
    public static string IDS_FLEXLINENETNTRIPCOMPANY => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (IDS_FLEXLINENETNTRIPCOMPANY), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// Imperial and Metric are two independent lookups; nothing in this class ties them together,
    /// chooses between them or derives one from the other.
    /// </summary>
    public static string Imperial => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (Imperial), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string InfoDataExportTime => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (InfoDataExportTime), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string InfoTransformationTime => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (InfoTransformationTime), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// InvalidFileFormat and ErrorMessage_InvalidFileFormat_Missing_Attribute share words but not a
    /// key; each getter reads only its own entry.
    /// </summary>
    public static string InvalidFileFormat => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (InvalidFileFormat), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string Metric => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (Metric), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string NotAvailablePointReference => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (NotAvailablePointReference), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// Long upper-case names like this one are passed through unchanged, so the resource entry must
    /// carry the identical name, every underscore included.
    /// </summary>
    public static string SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_ARE_MISSING_ERROR_MESSAGE => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_ARE_MISSING_ERROR_MESSAGE), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_TPS_CORRECTION_ARE_MISSING_ERROR_MESSAGE => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SURVEYXMLFILE_EQUIPMENT_INSTRUMENT_DETAILS_TPS_CORRECTION_ARE_MISSING_ERROR_MESSAGE), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string SupportedFileTypeExportHeXmlHeXmlExtension => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (SupportedFileTypeExportHeXmlHeXmlExtension), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string Transformation_set_cannot_be_null => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (Transformation_set_cannot_be_null), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string XmlKeyConstructionCrossSectionsPointConnectionCircularArc => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (XmlKeyConstructionCrossSectionsPointConnectionCircularArc), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string XmlKeyConstructionCrossSectionsPointConnectionEllipticalArc => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (XmlKeyConstructionCrossSectionsPointConnectionEllipticalArc), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string XmlKeyConstructionCrossSectionsPointConnectionNatural => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (XmlKeyConstructionCrossSectionsPointConnectionNatural), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// The key starts with a lowercase letter because nameof copies the identifier as written; the
    /// resource entry has to use the same casing, and the same holds for noTPIndexForPoint.
    /// </summary>
    public static string angularUnit => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (angularUnit), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LogDataModelClosed => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LogDataModelClosed), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LogDataInserted => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LogDataInserted), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string CrsKindNotSetTechnicalPointWillNotContainHexagonVariationTxt => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (CrsKindNotSetTechnicalPointWillNotContainHexagonVariationTxt), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string ImageFileExtension => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (ImageFileExtension), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// The three LS_004_211_ names share a prefix only; each is a separate key, so reading
    /// Tolerance, for example, never touches the BalanceMethod or LevelApproximation entries.
    /// </summary>
    public static string LS_004_211_LevelApplicationParametr_BalanceMethod => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LS_004_211_LevelApplicationParametr_BalanceMethod), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LS_004_211_LevelApplicationParametr_LevelApproximation => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LS_004_211_LevelApplicationParametr_LevelApproximation), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LS_004_211_LevelApplicationParametr_Tolerance => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LS_004_211_LevelApplicationParametr_Tolerance), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LandXmlPlaneBaseCoordinateSystemName => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LandXmlPlaneBaseCoordinateSystemName), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string PointHasNoUniqueIDCreatingANewOneByOurself => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (PointHasNoUniqueIDCreatingANewOneByOurself), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// Both lx20explicit names are separate keys looked up one at a time; neither getter builds its
    /// text from the other.
    /// </summary>
    public static string lx20explicitApplicationStakeoutStakeoutMethod_Versus3DPoints => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (lx20explicitApplicationStakeoutStakeoutMethod_Versus3DPoints), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string lx20explicitApplicationType_Stakeout => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (lx20explicitApplicationType_Stakeout), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// Though named like a field name, this text goes through the same culture-aware lookup as
    /// every other property, so a culture-specific resource set holding this key would change what
    /// it returns for that culture.
    /// </summary>
    public static string JsonFieldSetupDate => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (JsonFieldSetupDate), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LandXmlFileIncomplete => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LandXmlFileIncomplete), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// The Lfe names that follow are read the same culture-aware way, so each returns whichever
    /// value the resolved culture's resource set provides.
    /// </summary>
    public static string LfeDataSetGeneralPersistenceIdKey => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LfeDataSetGeneralPersistenceIdKey), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LfeJsonNameAttribute => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LfeJsonNameAttribute), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LfeJsonReverseNameAttribute => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LfeJsonReverseNameAttribute), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LfeJsonSurveyAttribute => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LfeJsonSurveyAttribute), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LfeLandXml12FileExportTraverseCheckSetup => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LfeLandXml12FileExportTraverseCheckSetup), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// The identifier's spelling is the key, so correcting it in this property alone would change
    /// the key and leave the lookup with no matching entry, making the getter return null.
    /// </summary>
    public static string LfeLandXml12FileExportTraversmiviLorName => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LfeLandXml12FileExportTraversmiviLorName), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string noTPIndexForPoint => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (noTPIndexForPoint), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string AdvancedReport_UntitledScan => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (AdvancedReport_UntitledScan), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string FileName_ExtensionTemplate => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (FileName_ExtensionTemplate), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string Images => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (Images), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string JpgExtension => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (JpgExtension), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// The two LXMLExportInstrumentSetup names are distinct keys; the longer one is not built by
    /// extending the shorter one's text.
    /// </summary>
    public static string LXMLExportInstrumentSetupHexagonParentSurveyWarning => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LXMLExportInstrumentSetupHexagonParentSurveyWarning), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string LXMLExportInstrumentSetupWarning => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (LXMLExportInstrumentSetupWarning), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string UnableToGetUniqueIdOfPointMessage => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (UnableToGetUniqueIdOfPointMessage), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// AlrinorApplicationName and the names ending in 2 to 5 are five separate keys; each getter
    /// fetches its own entry only, and none falls back to the unnumbered one when its own is
    /// missing.
    /// </summary>
    public static string AlrinorApplicationName => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (AlrinorApplicationName), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string AlrinorApplicationName2 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (AlrinorApplicationName2), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string AlrinorApplicationName3 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (AlrinorApplicationName3), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string AlrinorApplicationName4 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (AlrinorApplicationName4), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string AlrinorApplicationName5 => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (AlrinorApplicationName5), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string CorridorProperty => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (CorridorProperty), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string ExportSetupApplicationFail => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (ExportSetupApplicationFail), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    public static string RoadRunnerStringlinesLayerProperty => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (RoadRunnerStringlinesLayerProperty), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// The two TXT_IMPORT_LANDXML names differ only in their middle word and each resolves its own
    /// entry; using one in place of the other compiles but returns the other text.
    /// </summary>
    public static string TXT_IMPORT_LANDXML_HEADER_INVALID => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (TXT_IMPORT_LANDXML_HEADER_INVALID), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);

    /// <summary>
    /// Like every getter here, this one has no setter and no backing field, so changing the
    /// returned text means editing the resource entry, not this code.
    /// </summary>
    public static string TXT_IMPORT_LANDXML_SURVEYCONFIG_INVALID => Alrinor.Sprout.Data.LandXml.Properties.Resources.ResourceManager.GetString(nameof (TXT_IMPORT_LANDXML_SURVEYCONFIG_INVALID), Alrinor.Sprout.Data.LandXml.Properties.Resources.resourceCulture);
  }
}
