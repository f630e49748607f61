namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Resources()
        {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((null == resourceMan))
                {
                    resourceMan = new System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.ObjectInspector.Properties.Resources", typeof(Alrinor.Sprout.Windows.Components.ObjectInspector.Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        public static string Adjustment
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Adjustment", resourceCulture)));
            }
        }
        public static string AdjustmentTreeBuilder_AdjustmentTreeBuilder_Controls
        {
            get
            {
                return ResourceManager.GetString("AdjustmentTreeBuilder_AdjustmentTreeBuilder_Controls", resourceCulture);
            }
        }
        public static string Alignments
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Alignments", resourceCulture)));
            }
        }
        public static string AllCoordinateSystems
        {
            get
            {
                return ((string)(ResourceManager.GetObject("AllCoordinateSystems", resourceCulture)));
            }
        }
        public static string AllImages
        {
            get
            {
                return ((string)(ResourceManager.GetObject("AllImages", resourceCulture)));
            }
        }
        public static string AllSurfaces
        {
            get
            {
                return ((string)(ResourceManager.GetObject("AllSurfaces", resourceCulture)));
            }
        }
        public static string AntennaHeight
        {
            get
            {
                return ((string)(ResourceManager.GetObject("AntennaHeight", resourceCulture)));
            }
        }
        public static string Areas
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Areas", resourceCulture)));
            }
        }
        public static string Baselines
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Baselines", resourceCulture)));
            }
        }
        public static string Block
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Block", resourceCulture)));
            }
        }
        public static string CarrierOffset
        {
            get
            {
                return ResourceManager.GetString("CarrierOffset", resourceCulture);
            }
        }
        public static string Category
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Category", resourceCulture)));
            }
        }
        public static string Category_Crown
        {
            get
            {
                return ResourceManager.GetString("Category_Crown", resourceCulture);
            }
        }
        public static string Category_Layer
        {
            get
            {
                return ResourceManager.GetString("Category_Layer", resourceCulture);
            }
        }
        public static string Category_Line
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Category_Line", resourceCulture)));
            }
        }
        public static string Category_LocalManualSlope
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Category_LocalManualSlope", resourceCulture)));
            }
        }
        public static string Category_ManualSlope
        {
            get
            {
                return ResourceManager.GetString("Category_ManualSlope", resourceCulture);
            }
        }
        public static string Category_Slope
        {
            get
            {
                return ResourceManager.GetString("Category_Slope", resourceCulture);
            }
        }
        public static string Category_SurfaceGrade
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Category_SurfaceGrade", resourceCulture)));
            }
        }
        public static string ChainageOrStationEquation_Defined
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ChainageOrStationEquation_Defined", resourceCulture)));
            }
        }
        public static string ChainageOrStationEquation_NotDefined
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ChainageOrStationEquation_NotDefined", resourceCulture)));
            }
        }
        public static string Checks
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Checks", resourceCulture)));
            }
        }
        public static string Code_AttributeCount
        {
            get
            {
                return ((string)(ResourceManager.GetObject("Code_AttributeCount", resourceCulture)));
            }
        }
        public static string Code_Description
        {
            get
            {
                return ResourceManager.GetString("Code_Description", resourceCulture);
            }
        }
        public static string Code_Name
        {
            get
            {
                return ResourceManager.GetString("Code_Name", resourceCulture);
            }
        }
        public static string CodeAttribute_ChoiseList
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeAttribute_ChoiseList", resourceCulture)));
            }
        }
        public static string CodeAttribute_Default_Value
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeAttribute_Default_Value", resourceCulture)));
            }
        }
        public static string CodeAttribute_Range_From
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeAttribute_Range_From", resourceCulture)));
            }
        }
        public static string CodeAttribute_Range_To
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeAttribute_Range_To", resourceCulture)));
            }
        }
        public static string CodeAttributesView_AttributeType
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeAttributesView_AttributeType", resourceCulture)));
            }
        }
        public static string CodeAttributesView_Name
        {
            get
            {
                return ResourceManager.GetString("CodeAttributesView_Name", resourceCulture);
            }
        }
        public static string CodeAttributesView_ValueRegion
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeAttributesView_ValueRegion", resourceCulture)));
            }
        }
        public static string CodeAttributesView_ValueTyoe
        {
            get
            {
                return ResourceManager.GetString("CodeAttributesView_ValueTyoe", resourceCulture);
            }
        }
        public static string CodeGroup_ActivatedOnInstrument
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeGroup_ActivatedOnInstrument", resourceCulture)));
            }
        }
        public static string CodeGroup_Description
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeGroup_Description", resourceCulture)));
            }
        }
        public static string CodeGroup_Name
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeGroup_Name", resourceCulture)));
            }
        }
        public static string CodeManager_Columns_LineStyle
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodeManager_Columns_LineStyle", resourceCulture)));
            }
        }
        public static string CodeManager_Columns_ShadingStyle
        {
            get
            {
                return ResourceManager.GetString("CodeManager_Columns_ShadingStyle", resourceCulture);
            }
        }
        public static string CodingTabViewModel_CodingTabViewModel_Feature_Coding
        {
            get
            {
                return ((string)(ResourceManager.GetObject("CodingTabViewModel_CodingTabViewModel_Feature_Coding", resourceCulture)));
            }
        }
        public static string ColumHeader_CentrelineGrade
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumHeader_CentrelineGrade", resourceCulture)));
            }
        }
        public static string ColumHeader_Modfied_0
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumHeader_Modfied_0", resourceCulture)));
            }
        }
        public static string ColumHeader_PointId
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumHeader_PointId", resourceCulture)));
            }
        }
        public static string ColumnHeader_0
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_0", resourceCulture)));
            }
        }
        public static string ColumnHeader_0Equation
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_0Equation", resourceCulture)));
            }
        }
        public static string ColumnHeader_0OfSlope
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_0OfSlope", resourceCulture)));
            }
        }
        public static string ColumnHeader_3D0
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_3D0", resourceCulture)));
            }
        }
        public static string ColumnHeader_3DQuality
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_3DQuality", resourceCulture)));
            }
        }
        public static string ColumnHeader_ActiveSurfaceGrade
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ActiveSurfaceGrade", resourceCulture)));
            }
        }
        public static string ColumnHeader_ActiveSurfaceGradeRatio
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ActiveSurfaceGradeRatio", resourceCulture)));
            }
        }
        public static string ColumnHeader_AdditionLine
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_AdditionLine", resourceCulture);
            }
        }
        public static string ColumnHeader_AddLineDeltaHeight
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_AddLineDeltaHeight", resourceCulture);
            }
        }
        public static string ColumnHeader_AddLineName
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_AddLineName", resourceCulture)));
            }
        }
        public static string ColumnHeader_AddLineOffset
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_AddLineOffset", resourceCulture)));
            }
        }
        public static string ColumnHeader_Ahead
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Ahead", resourceCulture);
            }
        }
        public static string ColumnHeader_AligmentId
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_AligmentId", resourceCulture)));
            }
        }
        public static string ColumnHeader_AlignmentComponent
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_AlignmentComponent", resourceCulture)));
            }
        }
        public static string ColumnHeader_Back
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Back", resourceCulture);
            }
        }
        public static string ColumnHeader_Camber
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Camber", resourceCulture);
            }
        }
        public static string ColumnHeader_Centerline
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_Centerline", resourceCulture)));
            }
        }
        public static string ColumnHeader_Centreline
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_Centreline", resourceCulture)));
            }
        }
        public static string ColumnHeader_CLDeltaHeight
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CLDeltaHeight", resourceCulture)));
            }
        }
        public static string ColumnHeader_CLHeight
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CLHeight", resourceCulture)));
            }
        }
        public static string ColumnHeader_CLOffset
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CLOffset", resourceCulture)));
            }
        }
        public static string ColumnHeader_CLRadius
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CLRadius", resourceCulture)));
            }
        }
        public static string ColumnHeader_CLStakeOffset
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CLStakeOffset", resourceCulture)));
            }
        }
        public static string ColumnHeader_CLTangent
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_CLTangent", resourceCulture);
            }
        }
        public static string ColumnHeader_CLType
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CLType", resourceCulture)));
            }
        }
        public static string ColumnHeader_Code
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Code", resourceCulture);
            }
        }
        public static string ColumnHeader_CodeAttributes
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_CodeAttributes", resourceCulture);
            }
        }
        public static string ColumnHeader_CodeDescription
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CodeDescription", resourceCulture)));
            }
        }
        public static string ColumnHeader_CodeGroup
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CodeGroup", resourceCulture)));
            }
        }
        public static string ColumnHeader_ComponentId
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_ComponentId", resourceCulture);
            }
        }
        public static string ColumnHeader_CrossSesctionAssignments
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CrossSesctionAssignments", resourceCulture)));
            }
        }
        public static string ColumnHeader_CrownLine
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CrownLine", resourceCulture)));
            }
        }
        public static string ColumnHeader_CrownTask
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CrownTask", resourceCulture)));
            }
        }
        public static string ColumnHeader_CurrentDesignSpace
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CurrentDesignSpace", resourceCulture)));
            }
        }
        public static string ColumnHeader_CurrentSlopeRatio
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CurrentSlopeRatio", resourceCulture)));
            }
        }
        public static string ColumnHeader_CutSlope
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_CutSlope", resourceCulture)));
            }
        }
        public static string ColumnHeader_DefinedSpace
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DefinedSpace", resourceCulture)));
            }
        }
        public static string ColumnHeader_Delta
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_Delta", resourceCulture);
            }
        }
        public static string ColumnHeader_Delta0
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_Delta0", resourceCulture)));
            }
        }
        public static string ColumnHeader_DeltaHeight
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_DeltaHeight", resourceCulture);
            }
        }
        public static string ColumnHeader_DeltaHeightAt3DChainage
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_DeltaHeightAt3DChainage", resourceCulture);
            }
        }
        public static string ColumnHeader_DeltaHeightAtEndOfVAlign
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_DeltaHeightAtEndOfVAlign", resourceCulture);
            }
        }
        public static string ColumnHeader_DeltaHeightCrown
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DeltaHeightCrown", resourceCulture)));
            }
        }
        public static string ColumnHeader_DeltaHeightRail
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_DeltaHeightRail", resourceCulture);
            }
        }
        public static string ColumnHeader_DeltaHeightToLSurface
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DeltaHeightToLSurface", resourceCulture)));
            }
        }
        public static string ColumnHeader_DeltaHeightToRSurface
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DeltaHeightToRSurface", resourceCulture)));
            }
        }
        public static string ColumnHeader_DeltaOffset
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DeltaOffset", resourceCulture)));
            }
        }
        public static string ColumnHeader_DirectionToPt
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DirectionToPt", resourceCulture)));
            }
        }
        public static string ColumnHeader_DistanceToPt
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DistanceToPt", resourceCulture)));
            }
        }
        public static string ColumnHeader_DTMDeltaHeight
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DTMDeltaHeight", resourceCulture)));
            }
        }
        public static string ColumnHeader_DTMHeight
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DTMHeight", resourceCulture)));
            }
        }
        public static string ColumnHeader_DTMName
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_DTMName", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtendEndSlopes
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtendEndSlopes", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraDTM_DTMFlowDirection
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_ExtraDTM_DTMFlowDirection", resourceCulture);
            }
        }
        public static string ColumnHeader_ExtraDTM_DTMFlowRatio
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtraDTM_DTMFlowRatio", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraDTM_DTMHeight
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtraDTM_DTMHeight", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraDTM_DTMHeightDifference
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtraDTM_DTMHeightDifference", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraDTM_DTMId
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtraDTM_DTMId", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraLine_AdditionalLineChainage
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_ExtraLine_AdditionalLineChainage", resourceCulture);
            }
        }
        public static string ColumnHeader_ExtraLine_AdditionalLineCrossOffset
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtraLine_AdditionalLineCrossOffset", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraLine_AdditionalLineHeightDifference
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtraLine_AdditionalLineHeightDifference", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraLine_AdditionalLineHeightOffset
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_ExtraLine_AdditionalLineHeightOffset", resourceCulture);
            }
        }
        public static string ColumnHeader_ExtraLine_AdditionalLineHorizontalOffset
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_ExtraLine_AdditionalLineHorizontalOffset", resourceCulture)));
            }
        }
        public static string ColumnHeader_ExtraLine_AdditionalLineId
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_ExtraLine_AdditionalLineId", resourceCulture);
            }
        }
        public static string ColumnHeader_FillSlope
        {
            get
            {
                return ResourceManager.GetString("ColumnHeader_FillSlope", resourceCulture);
            }
        }
        public static string ColumnHeader_FlowDirection
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_FlowDirection", resourceCulture)));
            }
        }
        public static string ColumnHeader_FlowRatio
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_FlowRatio", resourceCulture)));
            }
        }
        public static string ColumnHeader_Height_Diff
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_Height_Diff", resourceCulture)));
            }
        }
        public static string ColumnHeader_HeightAtEndOfVAlign
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_HeightAtEndOfVAlign", resourceCulture)));
            }
        }
        public static string ColumnHeader_HgtOffset
        {
            get
            {
                return ((string)(ResourceManager.GetObject("ColumnHeader_HgtOffset", resourceCulture)));
            }
        }
    }
}
