/*
 * Sorts the text keys of a sectioned data format into kinds (section, subsection, setting,
 * element, format, data name or unknown). The keys are string constants, and a static constructor
 * files each of them into one of six lookup sets. GetKeyKind trims a key and checks the sets in a
 * fixed order, returning the kind of the first set that holds it. Several constants share one
 * string value, so the order of those checks decides which kind such a shared value gets. Nothing
 * changes the sets after the static constructor fills them.
 */
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Idex.Base
{
    /// <summary>
    /// Holds only constants and static members, so callers use it through the type name; being
    /// abstract, it is never instantiated directly.
    /// </summary>
    internal abstract class IdexFields
    {
        #region Keys.

        /// <summary>
        /// Top-level keys such as this one land in the section set; the set a constant is placed
        /// in, not its name, decides the kind GetKeyKind reports.
        /// </summary>
        internal const string IdexDatabase = "DATABASE";

        internal const string IdexDefinitions = "DEFINITIONS";
        /// <summary>
        /// CHOICELIST is a subsection; its "ListNo" key below has the same value as the code-list
        /// attribute "ListNo", so both resolve to Element.
        /// </summary>
        internal const string IdexDefinitionsChoiceList = "CHOICELIST";
        internal const string IdexDefinitionsChoiceListElement = "Element";
        internal const string IdexDefinitionsChoiceListListNo = "ListNo";
        internal const string IdexDefinitionsCodeList = "CODELIST";
        internal const string IdexDefinitionsCodeListAttributes = "ATTRIBUTES";
        internal const string IdexDefinitionsCodeListAttributesAttribute = "Attribute";
        /// <summary>
        /// Same value as the codes "Code" key, so a lookup cannot tell them apart; "Code" resolves
        /// to Element.
        /// </summary>
        internal const string IdexDefinitionsCodeListAttributesCode = "Code";
        /// <summary>
        /// DATATYPE itself is in the format set, while its INT, REAL and TEXT values are in the
        /// element set.
        /// </summary>
        internal const string IdexDefinitionsCodeListAttributesDataType = "DATATYPE";
        internal const string IdexDefinitionsCodeListAttributesDataTypeInt = "INT";
        internal const string IdexDefinitionsCodeListAttributesDataTypeReal = "REAL";
        internal const string IdexDefinitionsCodeListAttributesDataTypeText = "TEXT";
        internal const string IdexDefinitionsCodeListAttributesDefault = "Default";
        internal const string IdexDefinitionsCodeListAttributesHidden = "HIDDEN";
        internal const string IdexDefinitionsCodeListAttributesHideAlways = "HIDEALWAYS";
        internal const string IdexDefinitionsCodeListAttributesListNo = "ListNo";
        internal const string IdexDefinitionsCodeListAttributesMandatory = "MANDATORY";
        internal const string IdexDefinitionsCodeListAttributesRangeHigh = "RangeHigh";
        internal const string IdexDefinitionsCodeListAttributesRangeLow = "RangeLow";
        /// <summary>
        /// AUTHOR is in none of the lookup sets, so GetKeyKind returns Unknown for it.
        /// </summary>
        internal const string IdexDefinitionsCodeListAuthor = "AUTHOR";
        internal const string IdexDefinitionsCodeListCodes = "CODES";
        internal const string IdexDefinitionsCodeListCodesCode = "Code";
        internal const string IdexDefinitionsCodeListCodesCodeNo = "CodeNo";
        internal const string IdexDefinitionsCodeListCodesLayerNo = "LayerNo";
        /// <summary>
        /// "Name", shared by the code, ellipsoid, layer and projection-set keys, is in no lookup
        /// set and resolves to Unknown.
        /// </summary>
        internal const string IdexDefinitionsCodeListCodesName = "Name";
        internal const string IdexDefinitionsCodeListCodesObjType = "OBJTYPE";
        internal const string IdexDefinitionsCodeListCodesObjTypeLine = "LINE";
        internal const string IdexDefinitionsCodeListCodesObjTypePoint = "POINT";
        internal const string IdexDefinitionsCodeListCodesObjTypePolygon = "POLYGON";
        /// <summary>
        /// "TIME" is also the value of the header time-units key; the element set is checked before
        /// the data-name set, so "TIME" resolves to Element.
        /// </summary>
        internal const string IdexDefinitionsCodeListCodesObjTypeTime = "TIME";
        internal const string IdexDefinitionsCodeListCodesShortcut = "Shortcut";
        /// <summary>
        /// "DATE" differs in case from the "Date" keys below; the sets compare strings
        /// case-sensitively, so "DATE" is in no set and resolves to Unknown, while "Date" resolves
        /// to Format.
        /// </summary>
        internal const string IdexDefinitionsCodeListDate = "DATE";
        /// <summary>
        /// "NAME" is also the header project-name key; the setting set is checked before the format
        /// set, so "NAME" resolves to Setting, not Format.
        /// </summary>
        internal const string IdexDefinitionsCodeListName = "NAME";
        internal const string IdexDefinitionsCodeListTemplateId = "TEMPLATE_ID";
        internal const string IdexDefinitionsEllipsoids = "ELLIPSOIDS";
        internal const string IdexDefinitionsEllipsoidsA = "A";
        internal const string IdexDefinitionsEllipsoidsDate = "Date";
        internal const string IdexDefinitionsEllipsoidsEllipsoidNo = "EllipsoidNo";
        internal const string IdexDefinitionsEllipsoidsF = "F";
        internal const string IdexDefinitionsEllipsoidsName = "Name";
        internal const string IdexDefinitionsLayers = "LAYERS";
        internal const string IdexDefinitionsLayersLayerNo = "LayerNo";
        internal const string IdexDefinitionsLayersName = "Name";
        /// <summary>
        /// MAPPRJ_PARAMS, PROJECTION_SETS and TRANSFORM_PARAMS are subsections; of the
        /// projection-set keys, "Date" is a format key, "Name" is unknown and the rest are
        /// elements.
        /// </summary>
        internal const string IdexDefinitionsMapPrjParams = "MAPPRJ_PARAMS";
        internal const string IdexDefinitionsProjectionSets = "PROJECTION_SETS";
        internal const string IdexDefinitionsProjectionSetsDate = "Date";
        internal const string IdexDefinitionsProjectionSetsEllipsoidNo = "EllipsoidNo";
        internal const string IdexDefinitionsProjectionSetsFlags = "Flags";
        internal const string IdexDefinitionsProjectionSetsHTrfNo = "HTrfNo";
        internal const string IdexDefinitionsProjectionSetsLTrfNo = "LTrfNo";
        internal const string IdexDefinitionsProjectionSetsMapPrjNo = "MapPrjNo";
        internal const string IdexDefinitionsProjectionSetsName = "Name";
        internal const string IdexDefinitionsProjectionSetsPrjSetNo = "PrjSetNo";
        internal const string IdexDefinitionsProjectionSetsType = "Type";
        internal const string IdexDefinitionsProjectionSetsTypeOnestep = "ONESTEP";
        internal const string IdexDefinitionsProjectionSetsTypeStrict = "STRICT";
        internal const string IdexDefinitionsTransformParams = "TRANSFORM_PARAMS";

        /// <summary>
        /// END is in the section set, so GetKeyKind reports it as Section like the other top-level
        /// names.
        /// </summary>
        internal const string IdexEndSection = "END";

        internal const string IdexHeader = "HEADER";
        internal const string IdexHeaderOffsets = "OFFSETS";
        internal const string IdexHeaderOffsetsEast = "EAST";
        internal const string IdexHeaderOffsetsElevation = "ELEVATION";
        internal const string IdexHeaderOffsetsNorth = "NORTH";
        internal const string IdexHeaderProject = "PROJECT";
        internal const string IdexHeaderProjectAddress = "ADDRESS";
        internal const string IdexHeaderProjectClient = "CLIENT";
        internal const string IdexHeaderProjectCreationDate = "CREATION_DATE";
        internal const string IdexHeaderProjectMapRef = "MAPREF";
        internal const string IdexHeaderProjectName = "NAME";
        internal const string IdexHeaderProjectOperator = "OPERATOR";
        internal const string IdexHeaderSeparator = "SEPARATOR";
        internal const string IdexHeaderSystem = "SYSTEM";
        internal const string IdexHeaderTerminator = "TERMINATOR";
        internal const string IdexHeaderUnits = "UNITS";
        internal const string IdexHeaderUnitsAngular = "ANGULAR";
        /// <summary>
        /// The angular and geographic-coordinate unit values share the strings DEGS, DMS, GRADS and
        /// RADS; the setting set wins the lookup, so these resolve to Setting.
        /// </summary>
        internal const string IdexHeaderUnitsAngularDegs = "DEGS";
        internal const string IdexHeaderUnitsAngularDms = "DMS";
        internal const string IdexHeaderUnitsAngularGrads = "GRADS";
        internal const string IdexHeaderUnitsAngularRads = "RADS";
        /// <summary>
        /// "USER" is a data name for the angular, geographic and linear units alike, and no earlier
        /// set holds it, so it resolves to DataName.
        /// </summary>
        internal const string IdexHeaderUnitsAngularUser = "USER";
        internal const string IdexHeaderUnitsGeoCrd = "GEOCRD";
        internal const string IdexHeaderUnitsGeoCrdDegs = "DEGS";
        internal const string IdexHeaderUnitsGeoCrdDms = "DMS";
        internal const string IdexHeaderUnitsGeoCrdGrads = "GRADS";
        internal const string IdexHeaderUnitsGeoCrdRads = "RADS";
        internal const string IdexHeaderUnitsGeoCrdUser = "USER";
        internal const string IdexHeaderUnitsLinear = "LINEAR";
        internal const string IdexHeaderUnitsLinearIntFeet = "INT_FEET";
        internal const string IdexHeaderUnitsLinearMetre = "METRE";
        internal const string IdexHeaderUnitsLinearUsSurveyFeet = "US_SURVEY_FEET";
        internal const string IdexHeaderUnitsLinearUser = "USER";
        internal const string IdexHeaderUnitsPress = "PRESS";
        internal const string IdexHeaderUnitsPressHpa = "HPA";
        internal const string IdexHeaderUnitsPressInHg = "INHG";
        internal const string IdexHeaderUnitsPressMmHg = "MMHG";
        internal const string IdexHeaderUnitsTemp = "TEMP";
        internal const string IdexHeaderUnitsTempCelsius = "CELSIUS";
        internal const string IdexHeaderUnitsTempFahrenheit = "FAHRENHEIT";
        internal const string IdexHeaderUnitsTime = "TIME";
        internal const string IdexHeaderUnitsTimeDmy = "DMY";
        internal const string IdexHeaderUnitsTimeMdy = "MDY";
        internal const string IdexHeaderUnitsTimeMjd = "MJD";
        internal const string IdexHeaderUnitsTimeYmd = "YMD";
        /// <summary>
        /// VERSION is filed with the unit keys in the data-name set, not with the other header
        /// settings.
        /// </summary>
        internal const string IdexHeaderVersion = "VERSION";
        internal const string IdexMeteo = "METEO";
        /// <summary>
        /// NO is a data name while YES below is a setting, so the two answers get different kinds.
        /// </summary>
        internal const string IdexNo = "NO";
        internal const string IdexOperations = "OPERATIONS";
        internal const string IdexTheodolite = "THEODOLITE";
        internal const string IdexYes = "YES";

        #endregion Keys.

        #region Infra-data.

        /// <summary>
        /// Keys classed as DataName; this set is checked last, so any value also in another set
        /// never resolves here.
        /// </summary>
        private static readonly HashSet<string> IdexDataName;

        private static readonly HashSet<string> IdexElement;

        /// <summary>
        /// Keys classed as Format; checked after the element set and before the data-name set.
        /// </summary>
        private static readonly HashSet<string> IdexFormat;

        /// <summary>
        /// Keys classed as Section; checked first, so this kind wins over every other set.
        /// </summary>
        private static readonly HashSet<string> IdexSection;

        private static readonly HashSet<string> IdexSetting;

        private static readonly HashSet<string> IdexSubSection;

        /// <summary>
        /// Fills the six sets once; it runs before GetKeyKind first touches them, and no other code
        /// writes to them afterwards. Reading a constant alone does not run it, because constants
        /// are built into the calling code.
        /// </summary>
        static IdexFields()
        {
            // Equal values in an initializer make a single entry, because HashSet.Add leaves an
            // existing item in place.
            IdexSection = new HashSet<string>
            {
                IdexDatabase,
                IdexDefinitions,
                IdexEndSection,
                IdexHeader,
                IdexMeteo,
                IdexTheodolite,
            };

            // Subsection keys come from both the header and the definitions parts of the format.
            IdexSubSection = new HashSet<string>
            {
                IdexHeaderOffsets,
                IdexHeaderProject,
                IdexHeaderUnits,
                IdexOperations,
                IdexDefinitionsChoiceList,
                IdexDefinitionsCodeList,
                IdexDefinitionsCodeListAttributes,
                IdexDefinitionsCodeListCodes,
                IdexDefinitionsEllipsoids,
                IdexDefinitionsLayers,
                IdexDefinitionsMapPrjParams,
                IdexDefinitionsProjectionSets,
                IdexDefinitionsTransformParams,
            };

            // Element keys are mostly the field names within definition lists plus the fixed
            // values some of those fields take.
            IdexElement = new HashSet<string>
            {
                IdexDefinitionsChoiceListElement,
                IdexDefinitionsCodeListAttributesAttribute,
                IdexDefinitionsCodeListAttributesDataTypeInt,
                IdexDefinitionsCodeListAttributesDataTypeReal,
                IdexDefinitionsCodeListAttributesDataTypeText,
                IdexDefinitionsCodeListAttributesDefault,
                IdexDefinitionsCodeListAttributesHidden,
                IdexDefinitionsCodeListAttributesHideAlways,
                IdexDefinitionsCodeListAttributesListNo,
                IdexDefinitionsCodeListAttributesMandatory,
                IdexDefinitionsCodeListAttributesRangeHigh,
                IdexDefinitionsCodeListAttributesRangeLow,
                IdexDefinitionsCodeListCodesCode,
                IdexDefinitionsCodeListCodesCodeNo,
                IdexDefinitionsCodeListCodesLayerNo,
                IdexDefinitionsCodeListCodesObjType,
                IdexDefinitionsCodeListCodesObjTypeLine,
                IdexDefinitionsCodeListCodesObjTypePoint,
                IdexDefinitionsCodeListCodesObjTypePolygon,
                IdexDefinitionsCodeListCodesObjTypeTime,
                IdexDefinitionsCodeListCodesShortcut,
                IdexDefinitionsEllipsoidsA,
                IdexDefinitionsEllipsoidsEllipsoidNo,
                IdexDefinitionsEllipsoidsF,
                IdexDefinitionsLayersLayerNo,
                IdexDefinitionsProjectionSetsEllipsoidNo,
                IdexDefinitionsProjectionSetsFlags,
                IdexDefinitionsProjectionSetsHTrfNo,
                IdexDefinitionsProjectionSetsLTrfNo,
                IdexDefinitionsProjectionSetsMapPrjNo,
                IdexDefinitionsProjectionSetsPrjSetNo,
                IdexDefinitionsProjectionSetsType,
                IdexDefinitionsProjectionSetsTypeOnestep,
                IdexDefinitionsProjectionSetsTypeStrict,
            };

            // Header detail keys, the angular unit values and YES are settings; the sets are
            // checked in the order section, subsection, setting, element, format, data name.
            IdexSetting = new HashSet<string>
            {
                IdexHeaderOffsetsEast,
                IdexHeaderOffsetsElevation,
                IdexHeaderOffsetsNorth,
                IdexHeaderProjectAddress,
                IdexHeaderProjectClient,
                IdexHeaderProjectCreationDate,
                IdexHeaderProjectMapRef,
                IdexHeaderProjectName,
                IdexHeaderProjectOperator,
                IdexHeaderSeparator,
                IdexHeaderSystem,
                IdexHeaderTerminator,
                IdexHeaderUnitsAngular,
                IdexHeaderUnitsAngularDegs,
                IdexHeaderUnitsAngularDms,
                IdexHeaderUnitsAngularGrads,
                IdexHeaderUnitsAngularRads,
                IdexYes,
            };

            // The other unit groups, their values, VERSION and NO are data names; shared strings
            // here only resolve to DataName when no earlier set holds them.
            IdexDataName = new HashSet<string>
            {
                IdexHeaderUnitsAngularUser,
                IdexHeaderUnitsGeoCrd,
                IdexHeaderUnitsGeoCrdDegs,
                IdexHeaderUnitsGeoCrdDms,
                IdexHeaderUnitsGeoCrdGrads,
                IdexHeaderUnitsGeoCrdRads,
                IdexHeaderUnitsGeoCrdUser,
                IdexHeaderUnitsLinear,
                IdexHeaderUnitsLinearIntFeet,
                IdexHeaderUnitsLinearMetre,
                IdexHeaderUnitsLinearUsSurveyFeet,
                IdexHeaderUnitsLinearUser,
                IdexHeaderUnitsPress,
                IdexHeaderUnitsPressHpa,
                IdexHeaderUnitsPressInHg,
                IdexHeaderUnitsPressMmHg,
                IdexHeaderUnitsTemp,
                IdexHeaderUnitsTempCelsius,
                IdexHeaderUnitsTempFahrenheit,
                IdexHeaderUnitsTime,
                IdexHeaderUnitsTimeDmy,
                IdexHeaderUnitsTimeMdy,
                IdexHeaderUnitsTimeMjd,
                IdexHeaderUnitsTimeYmd,
                IdexHeaderVersion,
                IdexNo,
                IdexHeaderUnitsLinearUser,
            };

            // Format keys; "NAME" is added here but is also a setting, so only DATATYPE,
            // TEMPLATE_ID and "Date" ever resolve to Format.
            IdexFormat = new HashSet<string>
            {
                IdexDefinitionsCodeListAttributesDataType,
                IdexDefinitionsCodeListName,
                IdexDefinitionsCodeListTemplateId,
                IdexDefinitionsEllipsoidsDate,
                IdexDefinitionsProjectionSetsDate,
            };
        }

        #endregion Infra-data.

        #region Implementations.

        /// <summary>
        /// Returns the kind of the first set that holds the trimmed key, checked in a fixed order.
        /// </summary>
        internal static IdexKeyKind GetKeyKind(string key)
        {
            // Null or empty input skips every lookup and falls through to Unknown.
            if (!string.IsNullOrEmpty(key))
            {
                // Trimming removes surrounding whitespace, so " END " matches END; a
                // whitespace-only key trims to an empty string, which no set holds. Case is kept,
                // so "end" is Unknown.
                var analyze = key.Trim();

                // The order of these checks decides shared values: for example "DEGS" is both a
                // setting and a data name, and the setting check comes first.
                if (IdexSection.Contains(analyze))
                {
                    return IdexKeyKind.Section;
                }

                if (IdexSubSection.Contains(analyze))
                {
                    return IdexKeyKind.Subsection;
                }

                if (IdexSetting.Contains(analyze))
                {
                    return IdexKeyKind.Setting;
                }

                if (IdexElement.Contains(analyze))
                {
                    return IdexKeyKind.Element;
                }

                if (IdexFormat.Contains(analyze))
                {
                    return IdexKeyKind.Format;
                }

                // Reached only by keys in no earlier set, such as "USER" or "INHG".
                if (IdexDataName.Contains(analyze))
                {
                    return IdexKeyKind.DataName;
                }
            }

            // Returned for null, empty or unmatched keys such as "Name", "AUTHOR" or "DATE".
            return IdexKeyKind.Unknown;
        }

        #endregion Implementations.
    }
}
