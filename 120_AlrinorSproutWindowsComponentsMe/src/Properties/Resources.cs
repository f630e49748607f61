namespace Alrinor.Sprout.Windows.Components.Meshing.Properties;

[System.Diagnostics.DebuggerNonUserCode]
[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
public partial class Resources
{
    private static System.Resources.ResourceManager resourceMan;
    private static System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan is null)
            {
                resourceMan = new System.Resources.ResourceManager("Alrinor.Sprout.Windows.Components.Meshing.Properties.Resources", typeof(Resources).Assembly);
            }

            return resourceMan;
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public static System.Globalization.CultureInfo Culture
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    public static string Calculate => ResourceManager.GetString("Calculate", resourceCulture);

    public static string CalculationMethod_Stockpile => (string)ResourceManager.GetString("CalculationMethod_Stockpile", resourceCulture);

    public static string CalculationMethod_SurfaceToSurface => ResourceManager.GetString("CalculationMethod_SurfaceToSurface", resourceCulture);

    public static string CalculationMethod_ToHeight => ResourceManager.GetString("CalculationMethod_ToHeight", resourceCulture);

    public static string CalculationMethod_ToPoint => (string)ResourceManager.GetString("CalculationMethod_ToPoint", resourceCulture);

    public static string Chart_Copy => ResourceManager.GetString("Chart_Copy", resourceCulture);

    public static string Chart_CouldNotSaveChartAs => (string)ResourceManager.GetString("Chart_CouldNotSaveChartAs", resourceCulture);

    public static string Chart_ImageFormat_PNG => (string)ResourceManager.GetString("Chart_ImageFormat_PNG", resourceCulture);

    public static string Chart_ImageFormat_PNG1 => ResourceManager.GetString("Chart_ImageFormat_PNG1", resourceCulture);

    public static string Chart_Save => (string)ResourceManager.GetString("Chart_Save", resourceCulture);

    public static string ColorMode_CutFillMapTolerance_ToolTip => (string)ResourceManager.GetString("ColorMode_CutFillMapTolerance_ToolTip", resourceCulture);

    public static string ColorMode_Default_ToolTip => (string)ResourceManager.GetString("ColorMode_Default_ToolTip", resourceCulture);

    public static string ContourWindow_Cancel => (string)ResourceManager.GetString("ContourWindow_Cancel", resourceCulture);

    public static string ContourWindow_ContoursGroup => ResourceManager.GetString("ContourWindow_ContoursGroup", resourceCulture);

    public static string ContourWindow_Create => (string)ResourceManager.GetString("ContourWindow_Create", resourceCulture);

    public static string ContourWindow_Header => ResourceManager.GetString("ContourWindow_Header", resourceCulture);

    public static string ContourWindow_MajorContourColor => (string)ResourceManager.GetString("ContourWindow_MajorContourColor", resourceCulture);

    public static string ContourWindow_MajorContourStyle => ResourceManager.GetString("ContourWindow_MajorContourStyle", resourceCulture);

    public static string ContourWindow_MajorContourWidth => (string)ResourceManager.GetString("ContourWindow_MajorContourWidth", resourceCulture);

    public static string ContourWindow_MajorFrequency => (string)ResourceManager.GetString("ContourWindow_MajorFrequency", resourceCulture);

    public static string ContourWindow_MajorFrequencyError => (string)ResourceManager.GetString("ContourWindow_MajorFrequencyError", resourceCulture);

    public static string ContourWindow_MaxEdgeLength => (string)ResourceManager.GetString("ContourWindow_MaxEdgeLength", resourceCulture);

    public static string ContourWindow_MaxElevation => ResourceManager.GetString("ContourWindow_MaxElevation", resourceCulture);

    public static string ContourWindow_MinElevation => (string)ResourceManager.GetString("ContourWindow_MinElevation", resourceCulture);

    public static string ContourWindow_MinLength => (string)ResourceManager.GetString("ContourWindow_MinLength", resourceCulture);

    public static string ContourWindow_MinNumberOfPoints => (string)ResourceManager.GetString("ContourWindow_MinNumberOfPoints", resourceCulture);

    public static string ContourWindow_MinorContourColor => (string)ResourceManager.GetString("ContourWindow_MinorContourColor", resourceCulture);

    public static string ContourWindow_MinorContourStyle => ResourceManager.GetString("ContourWindow_MinorContourStyle", resourceCulture);

    public static string ContourWindow_MinorContourWidth => (string)ResourceManager.GetString("ContourWindow_MinorContourWidth", resourceCulture);

    public static string ContourWindow_MinorInterval => (string)ResourceManager.GetString("ContourWindow_MinorInterval", resourceCulture);

    public static string ContourWindow_MinorIntervalError => (string)ResourceManager.GetString("ContourWindow_MinorIntervalError", resourceCulture);

    public static string ContourWindow_Smoothing => (string)ResourceManager.GetString("ContourWindow_Smoothing", resourceCulture);

    public static string ContourWindow_SmoothingIntensity => ResourceManager.GetString("ContourWindow_SmoothingIntensity", resourceCulture);

    public static string ContourWindow_SmoothingKind => (string)ResourceManager.GetString("ContourWindow_SmoothingKind", resourceCulture);

    public static string ContourWindow_Styling => (string)ResourceManager.GetString("ContourWindow_Styling", resourceCulture);

    public static string ContourWindow_Surface => (string)ResourceManager.GetString("ContourWindow_Surface", resourceCulture);

    public static string ContourWindow_SurfaceGroup => (string)ResourceManager.GetString("ContourWindow_SurfaceGroup", resourceCulture);

    public static string CutFillMapCalculationOptions_Tolerance_ToolTip => ResourceManager.GetString("CutFillMapCalculationOptions_Tolerance_ToolTip", resourceCulture);

    public static string CutFillMapCalculationOptions_UseMaxDistance_ToolTip => ResourceManager.GetString("CutFillMapCalculationOptions_UseMaxDistance_ToolTip", resourceCulture);

    public static string CutFillMapHistogram_Count => (string)ResourceManager.GetString("CutFillMapHistogram_Count", resourceCulture);

    public static string CutFillMapHistogram_CutFillValues => (string)ResourceManager.GetString("CutFillMapHistogram_CutFillValues", resourceCulture);

    public static string CutFillMapHistogram_EmptyContent => ResourceManager.GetString("CutFillMapHistogram_EmptyContent", resourceCulture);

    public static string CutFillMapHistogram_Range => (string)ResourceManager.GetString("CutFillMapHistogram_Range", resourceCulture);

    public static string CutFillMapHistogram_Title => (string)ResourceManager.GetString("CutFillMapHistogram_Title", resourceCulture);

    public static string Difference => (string)ResourceManager.GetString("Difference", resourceCulture);

    public static string Height => (string)ResourceManager.GetString("Height", resourceCulture);

    public static string MaxHeight => (string)ResourceManager.GetString("MaxHeight", resourceCulture);

    public static string MinHeight => (string)ResourceManager.GetString("MinHeight", resourceCulture);

    public static string New_Surface_Name => (string)ResourceManager.GetString("New_Surface_Name", resourceCulture);

    public static string Reference_Surface_Flyout_Title => ResourceManager.GetString("Reference_Surface_Flyout_Title", resourceCulture);

    public static string ReferenceSurface => (string)ResourceManager.GetString("ReferenceSurface", resourceCulture);

    public static string Report => (string)ResourceManager.GetString("Report", resourceCulture);

    public static string Results => ResourceManager.GetString("Results", resourceCulture);

    public static string RibbonTab_Surfaces => (string)ResourceManager.GetString("RibbonTab_Surfaces", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Contour_Button_CreateComparisonMap => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Contour_Button_CreateComparisonMap", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Contour_Button_CreateContour => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Contour_Button_CreateContour", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Contour_Button_CreateCutFillMap => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Contour_Button_CreateCutFillMap", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Contour_Button_RemoveVertices => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Contour_Button_RemoveVertices", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Contour_Button_TrimTriangles => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Contour_Button_TrimTriangles", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Contours => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Contours", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_CreateComparisonMap_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_CreateComparisonMap_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_CreateComparisonMap_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_CreateComparisonMap_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_CreateContour_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_CreateContour_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_CreateContour_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_CreateContour_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_CreateCutFillMap_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_CreateCutFillMap_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_CreateCutFillMap_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_CreateCutFillMap_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_RemoveFromSurface => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_RemoveFromSurface", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_RemoveFromSurface_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_RemoveFromSurface_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_RemoveFromSurface_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_RemoveFromSurface_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_RemoveVertices_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_RemoveVertices_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_RemoveVertices_ScreenTip_Title => ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_RemoveVertices_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_TrimTriangles_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_TrimTriangles_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Edit_Button_TrimTriangles_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Edit_Button_TrimTriangles_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Settings => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Settings", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Settings_Button_Parameters => ResourceManager.GetString("RibbonTab_Surfaces_Group_Settings_Button_Parameters", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Settings_Button_Parameters_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Settings_Button_Parameters_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Settings_Button_Parameters_Title => ResourceManager.GetString("RibbonTab_Surfaces_Group_Settings_Button_Parameters_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_AddToSurface => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_AddToSurface", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_AddToSurface_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_AddToSurface_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_AddToSurface_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_AddToSurface_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsBoundary => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsBoundary", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsBreakline => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsBreakline", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsExclusion => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_AddToSurfaceAsExclusion", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_NewSurface => ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_NewSurface", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Button_NewSurface_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Button_NewSurface_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Interpolated => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Interpolated", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Refined => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Refined", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Regular => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Regular", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Interpolated => ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Interpolated", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Refined => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Refined", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Regular => ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Regular", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Triangulate2D => ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Description_Triangulate2D", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Interpolated => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Interpolated", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Refined => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Refined", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Regular => ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_ToolTip_Title_Regular", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Surface_Triangulate2D => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Surface_Triangulate2D", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes => ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_Stockpile => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_Stockpile", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_Stockpile_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_Stockpile_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_Stockpile_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_Stockpile_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Height => ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Height", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Height_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Height_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Height_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Height_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Point => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Point", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Point_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Point_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Point_ScreenTip_Title => ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Point_ScreenTip_Title", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Surface => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Surface", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Surface_ScreenTip_Description => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Surface_ScreenTip_Description", resourceCulture);

    public static string RibbonTab_Surfaces_Group_Volumes_Button_To_Surface_ScreenTip_Title => (string)ResourceManager.GetString("RibbonTab_Surfaces_Group_Volumes_Button_To_Surface_ScreenTip_Title", resourceCulture);

    public static string StockpileVolumeResultViewModel_Header => (string)ResourceManager.GetString("StockpileVolumeResultViewModel_Header", resourceCulture);

    public static string Surface_Flyout_Title => (string)ResourceManager.GetString("Surface_Flyout_Title", resourceCulture);

    public static string SurfaceSettings_Cancel => (string)ResourceManager.GetString("SurfaceSettings_Cancel", resourceCulture);

    public static string SurfaceSettings_ColorMode => (string)ResourceManager.GetString("SurfaceSettings_ColorMode", resourceCulture);

    public static string SurfaceSettings_ColorRamp => (string)ResourceManager.GetString("SurfaceSettings_ColorRamp", resourceCulture);

    public static string SurfaceSettings_ColorRamp_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_ColorRamp_ToolTip", resourceCulture);

    public static string SurfaceSettings_ColorTransition => ResourceManager.GetString("SurfaceSettings_ColorTransition", resourceCulture);

    public static string SurfaceSettings_ColorTransition_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_ColorTransition_ToolTip", resourceCulture);

    public static string SurfaceSettings_CutFillDefinitionKind => (string)ResourceManager.GetString("SurfaceSettings_CutFillDefinitionKind", resourceCulture);

    public static string SurfaceSettings_CutFillDefinitionKind_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_CutFillDefinitionKind_ToolTip", resourceCulture);

    public static string SurfaceSettings_GroupHeader_Contours => ResourceManager.GetString("SurfaceSettings_GroupHeader_Contours", resourceCulture);

    public static string SurfaceSettings_GroupHeader_CutFill => (string)ResourceManager.GetString("SurfaceSettings_GroupHeader_CutFill", resourceCulture);

    public static string SurfaceSettings_GroupHeader_CutFillAndComparisonMap => (string)ResourceManager.GetString("SurfaceSettings_GroupHeader_CutFillAndComparisonMap", resourceCulture);

    public static string SurfaceSettings_GroupHeader_CutFillMap => (string)ResourceManager.GetString("SurfaceSettings_GroupHeader_CutFillMap", resourceCulture);

    public static string SurfaceSettings_GroupHeader_General => (string)ResourceManager.GetString("SurfaceSettings_GroupHeader_General", resourceCulture);

    public static string SurfaceSettings_InspectionDirection => (string)ResourceManager.GetString("SurfaceSettings_InspectionDirection", resourceCulture);

    public static string SurfaceSettings_LowerTolerance => (string)ResourceManager.GetString("SurfaceSettings_LowerTolerance", resourceCulture);

    public static string SurfaceSettings_MajorFrequency => (string)ResourceManager.GetString("SurfaceSettings_MajorFrequency", resourceCulture);

    public static string SurfaceSettings_MajorFrequency_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_MajorFrequency_ToolTip", resourceCulture);

    public static string SurfaceSettings_MaxEdgeLength => (string)ResourceManager.GetString("SurfaceSettings_MaxEdgeLength", resourceCulture);

    public static string SurfaceSettings_MaxTriangleSize => (string)ResourceManager.GetString("SurfaceSettings_MaxTriangleSize", resourceCulture);

    public static string SurfaceSettings_MaxTriangleSize_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_MaxTriangleSize_ToolTip", resourceCulture);

    public static string SurfaceSettings_Meshing => (string)ResourceManager.GetString("SurfaceSettings_Meshing", resourceCulture);

    public static string SurfaceSettings_MinLength => ResourceManager.GetString("SurfaceSettings_MinLength", resourceCulture);

    public static string SurfaceSettings_MinLength_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_MinLength_ToolTip", resourceCulture);

    public static string SurfaceSettings_MinNumberOfPoints => (string)ResourceManager.GetString("SurfaceSettings_MinNumberOfPoints", resourceCulture);

    public static string SurfaceSettings_MinorInterval => (string)ResourceManager.GetString("SurfaceSettings_MinorInterval", resourceCulture);

    public static string SurfaceSettings_MinorInterval_ToolTip => ResourceManager.GetString("SurfaceSettings_MinorInterval_ToolTip", resourceCulture);

    public static string SurfaceSettings_MinSegmentDistance => (string)ResourceManager.GetString("SurfaceSettings_MinSegmentDistance", resourceCulture);

    public static string SurfaceSettings_MinTriangleSize => ResourceManager.GetString("SurfaceSettings_MinTriangleSize", resourceCulture);

    public static string SurfaceSettings_MinTriangleSize_ToolTip => ResourceManager.GetString("SurfaceSettings_MinTriangleSize_ToolTip", resourceCulture);

    public static string SurfaceSettings_Mode => (string)ResourceManager.GetString("SurfaceSettings_Mode", resourceCulture);

    public static string SurfaceSettings_Ok => (string)ResourceManager.GetString("SurfaceSettings_Ok", resourceCulture);

    public static string SurfaceSettings_Smoothing => (string)ResourceManager.GetString("SurfaceSettings_Smoothing", resourceCulture);

    public static string SurfaceSettings_Smoothing_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_Smoothing_ToolTip", resourceCulture);

    public static string SurfaceSettings_SmoothingIntensity => (string)ResourceManager.GetString("SurfaceSettings_SmoothingIntensity", resourceCulture);

    public static string SurfaceSettings_SmoothingKind => ResourceManager.GetString("SurfaceSettings_SmoothingKind", resourceCulture);

    public static string SurfaceSettings_Type => (string)ResourceManager.GetString("SurfaceSettings_Type", resourceCulture);

    public static string SurfaceSettings_UpperTolerance => (string)ResourceManager.GetString("SurfaceSettings_UpperTolerance", resourceCulture);

    public static string SurfaceSettings_UsMinLength_ToolTip => (string)ResourceManager.GetString("SurfaceSettings_UsMinLength_ToolTip", resourceCulture);

    public static string SurfaceToHeightVolumeResultViewModel_Header => (string)ResourceManager.GetString("SurfaceToHeightVolumeResultViewModel_Header", resourceCulture);

    public static string SurfaceToPointVolumeResultViewModel_Header => (string)ResourceManager.GetString("SurfaceToPointVolumeResultViewModel_Header", resourceCulture);

    public static string SurfaceToSurfaceVolumeResultViewModel_Header => (string)ResourceManager.GetString("SurfaceToSurfaceVolumeResultViewModel_Header", resourceCulture);

    public static string Target_Point_Flyout_Title => ResourceManager.GetString("Target_Point_Flyout_Title", resourceCulture);

    public static string Target_Surface_Flyout_Title => ResourceManager.GetString("Target_Surface_Flyout_Title", resourceCulture);

    public static string ToPoint => ResourceManager.GetString("ToPoint", resourceCulture);

    public static string ToSurface => ResourceManager.GetString("ToSurface", resourceCulture);

    public static string ValidationRule_Not_Negative => (string)ResourceManager.GetString("ValidationRule_Not_Negative", resourceCulture);

    public static string ValidationRule_Positive => (string)ResourceManager.GetString("ValidationRule_Positive", resourceCulture);

    public static string Volume => (string)ResourceManager.GetString("Volume", resourceCulture);

    public static string VolumeAbove => ResourceManager.GetString("VolumeAbove", resourceCulture);

    public static string VolumeBelow => (string)ResourceManager.GetString("VolumeBelow", resourceCulture);

    public static string VolumeWindow_Input => ResourceManager.GetString("VolumeWindow_Input", resourceCulture);

    public static string VolumeWindow_InputSurface => (string)ResourceManager.GetString("VolumeWindow_InputSurface", resourceCulture);
}
