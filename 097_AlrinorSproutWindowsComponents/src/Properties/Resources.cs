/*
 * Exposes display strings as static read-only properties, each fetched by key from the class's
 * shared ResourceManager using resourceCulture. Every getter passes a key string identical to its
 * own property name, so a property and its resource entry are paired only by matching text.
 * Nothing is cached at this level: each read performs a fresh lookup, and the result follows
 * whatever resourceCulture holds at that moment. The properties are independent of one another and
 * need no call order. Their keys cover chart saving, choice list editing, code and attribute
 * validation messages, computed-point tooltips, column headers and context menu entries.
 */
namespace Alrinor.Sprout.Windows.Components.Properties
{
    public partial class Resources
    {

        /// <summary>
        /// The property has a getter only and no backing field, so its text cannot be replaced from
        /// code; it can only come from the resource lookup. The key is the property name spelled
        /// exactly, so renaming the property or the resource entry on its own breaks the pairing.
        /// The key is a plain string, so the compiler cannot catch that mismatch; it shows up only
        /// when the getter runs.
        /// </summary>
        public static string Chart_CouldNotSaveChartAs
        {
            get
            {
                // For example, reading Resources.Chart_CouldNotSaveChartAs evaluates
                // ResourceManager.GetString("Chart_CouldNotSaveChartAs", resourceCulture) at that
                // moment. A second read repeats the same call rather than reusing an earlier
                // result, so a change to resourceCulture between the two reads can yield different
                // text.
                return ResourceManager.GetString("Chart_CouldNotSaveChartAs", resourceCulture);
            }
        }

        /// <summary>
        /// Chart_ImageFormat_PNG and Chart_ImageFormat_PNG_Extension are fetched by two separate
        /// calls with two separate keys. Their texts can therefore be edited or translated
        /// independently, and nothing in this class keeps them consistent with each other.
        /// </summary>
        public static string Chart_ImageFormat_PNG
        {
            get
            {
                return ResourceManager.GetString("Chart_ImageFormat_PNG", resourceCulture);
            }
        }

        public static string Chart_ImageFormat_PNG_Extension
        {
            get
            {
                // The only difference from the getter above is the _Extension suffix, which is
                // part of the key. The lookup matches whole keys, so this getter reads its own
                // entry and never falls back to Chart_ImageFormat_PNG.
                return ResourceManager.GetString("Chart_ImageFormat_PNG_Extension", resourceCulture);
            }
        }

        public static string Chart_Save
        {
            get
            {
                // Chart_Save follows the same one-call pattern. The string reaches the caller
                // exactly as stored for the active culture.
                return ResourceManager.GetString("Chart_Save", resourceCulture);
            }
        }

        public static string ChoiceListColumn_OpenFlyout_Enter_Choice_List
        {
            get
            {
                // The key must match the stored entry exactly, including every underscore and the
                // order of its segments. A resource entry whose name differs from this string
                // would not supply this property's text.
                return ResourceManager.GetString("ChoiceListColumn_OpenFlyout_Enter_Choice_List", resourceCulture);
            }
        }

        public static string ChoiceListEntryViewModel_IDataErrorInfo_this_Entry_already_exists_in_list
        {
            get
            {
                // The getter returns the stored message as it is and inserts nothing into it. Any
                // entry text the caller wants shown with this message has to be combined by that
                // caller.
                return ResourceManager.GetString("ChoiceListEntryViewModel_IDataErrorInfo_this_Entry_already_exists_in_list", resourceCulture);
            }
        }

        public static string ChoiceListEntryViewModel_IDataErrorInfo_this_Value_must_not_be_empty
        {
            get
            {
                // This getter refers to the manager by its fully qualified global:: path. Inside
                // this class, that path resolves to the same static ResourceManager member as the
                // short name used by the neighbouring getters, so the lookup and culture handling
                // are identical.
                return global::Alrinor.Sprout.Windows.Components.Properties.Resources.ResourceManager.GetString("ChoiceListEntryViewModel_IDataErrorInfo_this_Value_must_not_be_empty", resourceCulture);
            }
        }

        /// <summary>
        /// The four ChoiseListControlToolTip_ keys (Delete, Down, New and Up) use the spelling
        /// shown here. The stored entries must use the same spelling, or these getters would not
        /// find their text.
        /// </summary>
        public static string ChoiseListControlToolTip_Delete
        {
            get
            {
                return ResourceManager.GetString("ChoiseListControlToolTip_Delete", resourceCulture);
            }
        }

        public static string ChoiseListControlToolTip_Down
        {
            get
            {
                return ResourceManager.GetString("ChoiseListControlToolTip_Down", resourceCulture);
            }
        }

        public static string ChoiseListControlToolTip_New
        {
            get
            {
                return ResourceManager.GetString("ChoiseListControlToolTip_New", resourceCulture);
            }
        }

        public static string ChoiseListControlToolTip_Up
        {
            get
            {
                return ResourceManager.GetString("ChoiseListControlToolTip_Up", resourceCulture);
            }
        }

        public static string Code
        {
            get
            {
                // Code has no prefix, but the lookup compares whole key strings. It therefore
                // reads a different entry from CodeDescription or CodeTable even though those keys
                // begin with the same letters.
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }

        public static string CodeAttributeGridViewModel_Choicelist_Choice_list_contains_duplicates
        {
            get
            {
                // Only the message text comes from here. The getter does not check a choice list
                // for duplicates; it returns whatever is stored under this key.
                return ResourceManager.GetString("CodeAttributeGridViewModel_Choicelist_Choice_list_contains_duplicates", resourceCulture);
            }
        }

        /// <summary>
        /// MaxCodeNameLenghtErrorMessage and MaxNameLenghtErrorMessage are two distinct keys with
        /// the spelling shown. Renaming either one means renaming its resource entry to the same
        /// text.
        /// </summary>
        public static string CodeAttributeGridViewModel_MaxCodeNameLenghtErrorMessage
        {
            get
            {
                return ResourceManager.GetString("CodeAttributeGridViewModel_MaxCodeNameLenghtErrorMessage", resourceCulture);
            }
        }

        public static string CodeAttributeGridViewModel_MaxNameLenghtErrorMessage
        {
            get
            {
                return ResourceManager.GetString("CodeAttributeGridViewModel_MaxNameLenghtErrorMessage", resourceCulture);
            }
        }

        public static string CodeAttributeViewModel_CheckErrors_Choice_list_is_empty
        {
            get
            {
                // The two CheckErrors_ keys, for an empty choice list and for a default value not
                // found in the list, resolve to separate entries. They are fetched by separate
                // calls, so a caller can read one without touching the other.
                return ResourceManager.GetString("CodeAttributeViewModel_CheckErrors_Choice_list_is_empty", resourceCulture);
            }
        }

        public static string CodeAttributeViewModel_CheckErrors_Default_value_not_in_choice_list
        {
            get
            {
                return ResourceManager.GetString("CodeAttributeViewModel_CheckErrors_Default_value_not_in_choice_list", resourceCulture);
            }
        }

        public static string CodeAttributeViewModel_Error_Invalid_Range
        {
            get
            {
                // Error_Invalid_Range and Error_Range_not_defined are separate keys. The getters
                // carry no range values and perform no range check; each one only returns its
                // stored message.
                return ResourceManager.GetString("CodeAttributeViewModel_Error_Invalid_Range", resourceCulture);
            }
        }

        public static string CodeAttributeViewModel_Error_Range_not_defined
        {
            get
            {
                return ResourceManager.GetString("CodeAttributeViewModel_Error_Range_not_defined", resourceCulture);
            }
        }

        public static string CodeAttributeViewModel_NameMaxXXXCharacters
        {
            get
            {
                // The XXX is part of the key string itself. The getter passes it through unchanged
                // and fills in nothing, so the stored text is returned verbatim, including any
                // placeholder it may contain.
                return ResourceManager.GetString("CodeAttributeViewModel_NameMaxXXXCharacters", resourceCulture);
            }
        }

        public static string CodeDescription
        {
            get
            {
                return ResourceManager.GetString("CodeDescription", resourceCulture);
            }
        }

        public static string CodeGridViewModel_CreateNewAttribute_New_Attribute
        {
            get
            {
                // Because this getter is static, the text can be read without an instance of this
                // class. Each read of this property goes through the same shared manager and
                // culture field as every other property here.
                return ResourceManager.GetString("CodeGridViewModel_CreateNewAttribute_New_Attribute", resourceCulture);
            }
        }

        public static string CodeGroupViewModel_Error_DescMax16Characters
        {
            get
            {
                return ResourceManager.GetString("CodeGroupViewModel_Error_DescMax16Characters", resourceCulture);
            }
        }

        public static string CodeGroupViewModel_Error_NameMaxXXXCharacters
        {
            get
            {
                // This key ends the same way as CodeAttributeViewModel_NameMaxXXXCharacters, but
                // its prefix differs. The two keys resolve to separate entries, and each can hold
                // its own wording.
                return ResourceManager.GetString("CodeGroupViewModel_Error_NameMaxXXXCharacters", resourceCulture);
            }
        }

        public static string CodeInfoViewModel_ValidateCode_Code_attributes_are_not_valid
        {
            get
            {
                return ResourceManager.GetString("CodeInfoViewModel_ValidateCode_Code_attributes_are_not_valid", resourceCulture);
            }
        }

        public static string CodeManager_BlockAttributeGrid_CodeAttributeContent
        {
            get
            {
                // The key joins three name segments with underscores. All three segments, in this
                // order, must appear in the resource entry's name.
                return ResourceManager.GetString("CodeManager_BlockAttributeGrid_CodeAttributeContent", resourceCulture);
            }
        }

        public static string CodeManager_NewAttribute
        {
            get
            {
                return ResourceManager.GetString("CodeManager_NewAttribute", resourceCulture);
            }
        }

        public static string CodeManager_NewCode
        {
            get
            {
                // CodeManager_NewCode and CodeManager_NewCodeShort are separate keys. Neither
                // getter derives its text from the other, so shortening or lengthening one does
                // not affect the other.
                return ResourceManager.GetString("CodeManager_NewCode", resourceCulture);
            }
        }

        public static string CodeManager_NewCodeShort
        {
            get
            {
                return ResourceManager.GetString("CodeManager_NewCodeShort", resourceCulture);
            }
        }

        public static string CodeTable
        {
            get
            {
                return ResourceManager.GetString("CodeTable", resourceCulture);
            }
        }

        public static string CodeTableManager_BlockName_None
        {
            get
            {
                // CodeTableManager_BlockName_None and CodeTableManager_LayerName_None each have
                // their own entry. A culture can supply different words for the two even if both
                // read alike in one language.
                return ResourceManager.GetString("CodeTableManager_BlockName_None", resourceCulture);
            }
        }

        public static string CodeTableManager_BlocksTab_TreeRoot_Header
        {
            get
            {
                return ResourceManager.GetString("CodeTableManager_BlocksTab_TreeRoot_Header", resourceCulture);
            }
        }

        public static string CodeTableManager_LayerName_None
        {
            get
            {
                return ResourceManager.GetString("CodeTableManager_LayerName_None", resourceCulture);
            }
        }

        public static string CodeTableViewModel_CodeTableViewModel_No_Code_Table
        {
            get
            {
                // The segment CodeTableViewModel appears twice in this key. That repetition is
                // part of the exact string that the stored entry's name must match.
                return ResourceManager.GetString("CodeTableViewModel_CodeTableViewModel_No_Code_Table", resourceCulture);
            }
        }

        public static string CodeTableViewModel_FieldCodes
        {
            get
            {
                return ResourceManager.GetString("CodeTableViewModel_FieldCodes", resourceCulture);
            }
        }

        public static string CodeViewModel_CodeDescriptionMaxXXXCharacters
        {
            get
            {
                return ResourceManager.GetString("CodeViewModel_CodeDescriptionMaxXXXCharacters", resourceCulture);
            }
        }

        public static string CodeViewModel_CodeNameMaxXXXCharacters
        {
            get
            {
                return ResourceManager.GetString("CodeViewModel_CodeNameMaxXXXCharacters", resourceCulture);
            }
        }

        public static string CodeViewModel_Error_Quick_code_already_exists
        {
            get
            {
                // The message is returned without the quick code it refers to. Naming the
                // duplicate value, if wanted, is up to the code that uses this text.
                return ResourceManager.GetString("CodeViewModel_Error_Quick_code_already_exists", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_ArcBase_ToolTip
        {
            get
            {
                // The twelve Cogo_ComputePoint_ getters, from ArcBase through Traverse, share one
                // key shape: prefix, then a method name, then _ToolTip. The class does not
                // enumerate its keys, so adding another method means both a new resource entry and
                // a new getter with the matching key.
                return ResourceManager.GetString("Cogo_ComputePoint_ArcBase_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_ArcOffset_ToolTip
        {
            get
            {
                // This is the second getter that names the manager by its fully qualified path. It
                // resolves to the same member and behaves exactly like the short form used around
                // it.
                return global::Alrinor.Sprout.Windows.Components.Properties.Resources.ResourceManager.GetString("Cogo_ComputePoint_ArcOffset_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_ArcSegmentation_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_ArcSegmentation_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_BearingBearing_ToolTip
        {
            get
            {
                // BearingBearing, BearingDistance and DistanceDistance are whole, distinct keys.
                // The lookup does not split them into parts, so each reads only its own tooltip
                // entry.
                return ResourceManager.GetString("Cogo_ComputePoint_BearingBearing_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_BearingDistance_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_BearingDistance_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_DistanceDistance_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_DistanceDistance_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_LineBase_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_LineBase_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_LineIntersection_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_LineIntersection_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_LineOffset_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_LineOffset_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_LineSegmentation_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_LineSegmentation_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_Observations_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_Observations_ToolTip", resourceCulture);
            }
        }

        public static string Cogo_ComputePoint_Traverse_ToolTip
        {
            get
            {
                return ResourceManager.GetString("Cogo_ComputePoint_Traverse_ToolTip", resourceCulture);
            }
        }

        public static string ColorRampItem_Color
        {
            get
            {
                // ColorRampItem_Color and ColorRampItem_Position are fetched independently.
                // Neither getter holds any color or position value; each only returns label text.
                return ResourceManager.GetString("ColorRampItem_Color", resourceCulture);
            }
        }

        public static string ColorRampItem_Position
        {
            get
            {
                return ResourceManager.GetString("ColorRampItem_Position", resourceCulture);
            }
        }

        public static string ColumnHeader_Chainage
        {
            get
            {
                // ColumnHeader_Chainage and ColumnHeader_Station both exist as separate keys.
                // These getters do not choose between them; whichever code builds the column
                // decides which property to read.
                return ResourceManager.GetString("ColumnHeader_Chainage", resourceCulture);
            }
        }

        public static string ColumnHeader_Station
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Station", resourceCulture);
            }
        }

        public static string ContextMenu_AddToMaterialSurface
        {
            get
            {
                // The ContextMenu_ getters that follow each return one entry's label. They neither
                // build nor run the menu action, so adding a menu item's text needs only a
                // resource entry and a matching getter here.
                return ResourceManager.GetString("ContextMenu_AddToMaterialSurface", resourceCulture);
            }
        }

        public static string ContextMenu_CalculateVolumes
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_CalculateVolumes", resourceCulture);
            }
        }

        public static string ContextMenu_ClearAllSelections
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_ClearAllSelections", resourceCulture);
            }
        }

        public static string ContextMenu_Cogo_Measure_Point_To_Point
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Cogo_Measure_Point_To_Point", resourceCulture);
            }
        }

        public static string ContextMenu_Compute_From_Observations
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Compute_From_Observations", resourceCulture);
            }
        }

        public static string ContextMenu_DoNotUse
        {
            get
            {
                // ContextMenu_DoNotUse and ContextMenu_Use are unrelated lookups as far as this
                // class is concerned. The text of one is never derived from the other.
                return ResourceManager.GetString("ContextMenu_DoNotUse", resourceCulture);
            }
        }

        public static string ContextMenu_Edit
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Edit", resourceCulture);
            }
        }

        public static string ContextMenu_Edit_Accuracy
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Edit_Accuracy", resourceCulture);
            }
        }

        public static string ContextMenu_Edit_Antenna_Height
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Edit_Antenna_Height", resourceCulture);
            }
        }

        public static string ContextMenu_Edit_code
        {
            get
            {
                // This key ends in a lowercase code, unlike the capitalised segments in the other
                // ContextMenu_Edit_ keys. The resource entry's name must use the same form.
                return ResourceManager.GetString("ContextMenu_Edit_code", resourceCulture);
            }
        }

        public static string ContextMenu_Edit_Connections
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Edit_Connections", resourceCulture);
            }
        }

        public static string ContextMenu_Edit_Quality
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Edit_Quality", resourceCulture);
            }
        }

        public static string ContextMenu_Edit_Target_Point_Code
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Edit_Target_Point_Code", resourceCulture);
            }
        }

        public static string ContextMenu_GNSSAvailability
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_GNSSAvailability", resourceCulture);
            }
        }

        public static string ContextMenu_Link
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Link", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_BundleAdjustment
        {
            get
            {
                // There are eight ContextMenu_MvsProcessing_ keys, from BundleAdjustment through
                // SummaryReport, plus three ContextMenu_MvsProcessingResult_ keys. Because the
                // lookup matches whole strings, the shared prefix has no effect on which entry is
                // read.
                return ResourceManager.GetString("ContextMenu_MvsProcessing_BundleAdjustment", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_DensePointCloud
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessing_DensePointCloud", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_DSMAndOrthophoto
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessing_DSMAndOrthophoto", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_FilterDensePointCloud
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessing_FilterDensePointCloud", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_MarkGroundControlPoints
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessing_MarkGroundControlPoints", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_Orientate
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessing_Orientate", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_RemoveOrientation
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessing_RemoveOrientation", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessing_SummaryReport
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessing_SummaryReport", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessingResult_Clear
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessingResult_Clear", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessingResult_OpenContainingFolder
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessingResult_OpenContainingFolder", resourceCulture);
            }
        }

        public static string ContextMenu_MvsProcessingResult_Store
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_MvsProcessingResult_Store", resourceCulture);
            }
        }

        public static string ContextMenu_New_ComparisonMap
        {
            get
            {
                // The five New_ keys contain an underscore after New, while
                // ContextMenu_NewMaterialLayerSurface does not. Each key must be kept in exactly
                // its own form.
                return ResourceManager.GetString("ContextMenu_New_ComparisonMap", resourceCulture);
            }
        }

        public static string ContextMenu_New_CutFillMap
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_New_CutFillMap", resourceCulture);
            }
        }

        public static string ContextMenu_New_CutFillMapContours
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_New_CutFillMapContours", resourceCulture);
            }
        }

        public static string ContextMenu_New_Obstruction
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_New_Obstruction", resourceCulture);
            }
        }

        public static string ContextMenu_New_Prediction
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_New_Prediction", resourceCulture);
            }
        }

        public static string ContextMenu_NewMaterialLayerSurface
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_NewMaterialLayerSurface", resourceCulture);
            }
        }

        public static string ContextMenu_RemoveVertices
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_RemoveVertices", resourceCulture);
            }
        }

        public static string ContextMenu_ReverseAlignmentDirection
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_ReverseAlignmentDirection", resourceCulture);
            }
        }

        public static string ContextMenu_SetAsCenterline
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_SetAsCenterline", resourceCulture);
            }
        }

        public static string ContextMenu_TrimTriangles
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_TrimTriangles", resourceCulture);
            }
        }

        public static string ContextMenu_Unlink
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Unlink", resourceCulture);
            }
        }

        public static string ContextMenu_Use
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Use", resourceCulture);
            }
        }

        public static string ContextMenu_Volume_Stockpile
        {
            get
            {
                // The four ContextMenu_Volume_ keys (Stockpile, ToHeight, ToPoint and ToSurface)
                // each map to one entry. Nothing in these getters computes a volume.
                return ResourceManager.GetString("ContextMenu_Volume_Stockpile", resourceCulture);
            }
        }

        public static string ContextMenu_Volume_ToHeight
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Volume_ToHeight", resourceCulture);
            }
        }

        public static string ContextMenu_Volume_ToPoint
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Volume_ToPoint", resourceCulture);
            }
        }

        public static string ContextMenu_Volume_ToSurface
        {
            get
            {
                return ResourceManager.GetString("ContextMenu_Volume_ToSurface", resourceCulture);
            }
        }

        public static string ContextMenuItem_Add_point_to_area
        {
            get
            {
                // ContextMenuItem_ is a different prefix from ContextMenu_. A key moved from one
                // group to the other would need its resource entry renamed to match.
                return ResourceManager.GetString("ContextMenuItem_Add_point_to_area", resourceCulture);
            }
        }

        public static string ContextMenuItem_Add_points_to
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_Add_points_to", resourceCulture);
            }
        }

        public static string ContextMenuItem_Add_to_Surface
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_Add_to_Surface", resourceCulture);
            }
        }

        public static string ContextMenuItem_AddPointsOfInterestFromAlignmentToLibrary
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_AddPointsOfInterestFromAlignmentToLibrary", resourceCulture);
            }
        }

        public static string ContextMenuItem_AddToCalibrationSet
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_AddToCalibrationSet", resourceCulture);
            }
        }

        public static string ContextMenuItem_AddToLibraryPoints
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_AddToLibraryPoints", resourceCulture);
            }
        }

        public static string ContextMenuItem_AdjustmentResult_Store
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_AdjustmentResult_Store", resourceCulture);
            }
        }

        public static string ContextMenuItem_AssignControlPoint
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_AssignControlPoint", resourceCulture);
            }
        }

        public static string ContextMenuItem_BetweenPoints
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_BetweenPoints", resourceCulture);
            }
        }

        public static string ContextMenuItem_Close
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_Close", resourceCulture);
            }
        }

        public static string ContextMenuItem_ContinueWith
        {
            get
            {
                // ContextMenuItem_ContinueWith and its Arc, Line and Spline variants are four
                // independent keys. The getter for the general label does not combine with the
                // variant labels.
                return ResourceManager.GetString("ContextMenuItem_ContinueWith", resourceCulture);
            }
        }

        public static string ContextMenuItem_ContinueWith_Arc
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_ContinueWith_Arc", resourceCulture);
            }
        }

        public static string ContextMenuItem_ContinueWith_Line
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_ContinueWith_Line", resourceCulture);
            }
        }

        public static string ContextMenuItem_ContinueWith_Spline
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_ContinueWith_Spline", resourceCulture);
            }
        }

        public static string ContextMenuItem_Contour
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_Contour", resourceCulture);
            }
        }

        public static string ContextMenuItem_ConvertSegmentTo
        {
            get
            {
                // ConvertSegmentTo, ConvertSegmentToLine and ConvertSegmentToSpline are fetched
                // separately. Reading one never triggers a lookup of the others.
                return ResourceManager.GetString("ContextMenuItem_ConvertSegmentTo", resourceCulture);
            }
        }

        public static string ContextMenuItem_ConvertSegmentToLine
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_ConvertSegmentToLine", resourceCulture);
            }
        }

        public static string ContextMenuItem_ConvertSegmentToSpline
        {
            get
            {
                return ResourceManager.GetString("ContextMenuItem_ConvertSegmentToSpline", resourceCulture);
            }
        }

        public static string ContextMenuItem_ConvertTo
        {
            get
            {
                // ContextMenuItem_ConvertTo follows the same key-equals-name rule as every other
                // property in this class. Its text is looked up on each read using the current
                // resourceCulture.
                return ResourceManager.GetString("ContextMenuItem_ConvertTo", resourceCulture);
            }
        }
    }
}
