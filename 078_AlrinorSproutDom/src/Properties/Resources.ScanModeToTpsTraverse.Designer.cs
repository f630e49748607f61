namespace Alrinor.Sprout.Dom.Properties {
    public partial class Resources {
        
        public static string ScanMode_StopAndGo => (string)GetResourceString(GetResourceManager(), GetResourceObject(143248), resourceCulture);
        
        public static string ScanMode_Undefined => (string)GetResourceString(GetResourceManager(), GetResourceObject(143288), resourceCulture);
        
        public static string ScanParameters => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(143328), resourceCulture);
        
        public static string ScanRate_Adaptive => (string)GetResourceString(ResourceManager, GetResourceObject(143360), resourceCulture);
        
        public static string ScanRate_Full => (string)GetResourceString(GetResourceManager(), GetResourceObject(143398), resourceCulture);
        
        public static string ScanRate_Invalid => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(143428), resourceCulture);
        
        public static string ScanRate_Low => (string)GetResourceString(GetResourceManager(), GetResourceObject(143464), resourceCulture);
        
        public static string ScanRate_Middle => (string)GetResourceString(GetResourceManager(), GetResourceObject(143492), resourceCulture);
        
        public static string ScanRate_Undefined => (string)GetResourceString(GetResourceManager(), GetResourceObject(143526), resourceCulture);
        
        public static string SegmentKind_Arc => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(143566), resourceCulture);
        
        public static string SegmentKind_BlossEntry => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(143600), resourceCulture);
        
        public static string SegmentKind_BlossExit => (string)GetResourceString(ResourceManager, GetResourceObject(143648), resourceCulture);
        
        public static string SegmentKind_BlossPartialEntry => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(143694), resourceCulture);
        
        public static string SegmentKind_BlossPartialExit => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(143756), resourceCulture);
        
        public static string SegmentKind_ClothoidEntry => (string)GetResourceString(ResourceManager, GetResourceObject(143816), resourceCulture);
        
        public static string SegmentKind_ClothoidExit => (string)GetResourceString(ResourceManager, GetResourceObject(143870), resourceCulture);
        
        public static string SegmentKind_ClothoidPartialEntry => (string)GetResourceString(ResourceManager, GetResourceObject(143922), resourceCulture);
        
        public static string SegmentKind_ClothoidPartialExit => (string)GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(143990), resourceCulture);
        
        public static string SegmentKind_CubicParabolaEntry => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(144056), resourceCulture);
        
        public static string SegmentKind_CubicParabolaExit => (string)GetResourceString(GetResourceManager(), GetResourceObject(144120), resourceCulture);
        
        public static string SegmentKind_CubicParabolaPartialEntry => (string)GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(144182), resourceCulture);
        
        public static string SegmentKind_CubicParabolaPartialExit => (string)GetResourceString(GetResourceManager(), GetResourceObject(144260), resourceCulture);
        
        public static string SegmentKind_LineSegment => ((System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetKey(144336), resourceCulture);
        
        public static string SegmentKind_LineSegmentStrip => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(144386), resourceCulture);
        
        public static string SegmentKind_QuadraticParabola => (string)GetResourceString(GetResourceManager(), GetResourceObject(144446), resourceCulture);
        
        public static string SegmentKind_Undefined => (string)GetResourceString(GetResourceManager(), GetResourceObject(144508), resourceCulture);
        
        public static string SegmentKind_WestRailEntry => ((System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetKey(144554), resourceCulture);
        
        public static string SegmentKind_WestRailExit => (string)GetResourceString(GetResourceManager(), GetResourceObject(144608), resourceCulture);
        
        public static string SegmentKind_WestRailPartialEntry => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(144660), resourceCulture);
        
        public static string SegmentKind_WestRailPartialExit => ResourceManager.GetString((string)GetResourceObject(144728), resourceCulture);
        
        public static string Setup => (string)GetResourceString(GetResourceManager(), GetResourceObject(46108), resourceCulture);
        
        public static string SetupCalculationOptions_Height => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(144794), resourceCulture);
        
        public static string SetupCalculationOptions_None => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(144858), resourceCulture);
        
        public static string SetupCalculationOptions_Orientation => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(144918), resourceCulture);
        
        public static string SetupCalculationOptions_Position => (string)GetResourceString(GetResourceManager(), GetResourceObject(144992), resourceCulture);
        
        public static string SetupCalculationOptions_Scale => (string)GetResourceString(GetResourceManager(), GetResourceObject(145060), resourceCulture);
        
        public static string SetupStyle => (string)GetResourceString(GetResourceManager(), GetResourceObject(9442), resourceCulture);
        
        public static string ShiftAndRotateSetup => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(145122), resourceCulture);
        
        public static string SideOfAlignment_Left => ResourceManager.GetString((string)GetResourceObject(145164), resourceCulture);
        
        public static string SideOfAlignment_Right => (string)GetResourceString(GetResourceManager(), GetResourceObject(145208), resourceCulture);
        
        public static string SideOfAlignment_Undefined => (string)GetResourceString(GetResourceManager(), GetResourceObject(145254), resourceCulture);
        
        public static string SkiAsciiFileKind_Baselines => (string)GetResourceString(ResourceManager, GetResourceObject(145308), resourceCulture);
        
        public static string SkiAsciiFileKind_Points => ResourceManager.GetString((string)GetResourceObject(145364), resourceCulture);
        
        public static string Solid => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(145414), resourceCulture);
        
        public static string SolutionKind_Automatic => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(145428), resourceCulture);
        
        public static string SolutionKind_IonoFree => (string)GetResourceString(GetResourceManager(), GetResourceObject(145476), resourceCulture);
        
        public static string SolutionKind_Raw => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(145522), resourceCulture);
        
        public static string SolutionKind_Unknown => (string)GetResourceString(ResourceManager, GetResourceObject(145558), resourceCulture);
        
        public static string SolutionType_FixedAndSystemUsed => (string)GetResourceString(GetResourceManager(), GetResourceObject(145602), resourceCulture);
        
        public static string Spline => (string)GetResourceString(GetResourceManager(), GetResourceObject(145668), resourceCulture);
        
        public static string StandardDeviation => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(23304), resourceCulture);
        
        public static string StandardDeviationUsage_Individual => ((System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetKey(145684), resourceCulture);
        
        public static string StandardDeviationUsage_UseDefaults => (string)GetResourceString(GetResourceManager(), GetResourceObject(145754), resourceCulture);
        
        public static string StationEquation => ((System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetKey(145826), resourceCulture);
        
        public static string StereoPair_CheckPoint => (string)GetResourceString(GetResourceManager(), GetResourceObject(145860), resourceCulture);
        
        public static string StereoPair_GroundControlPoint => (string)GetResourceString(GetResourceManager(), GetResourceObject(145906), resourceCulture);
        
        public static string StereoPair_None => (string)GetResourceString(ResourceManager, GetResourceObject(145968), resourceCulture);
        
        public static string StorageReference => (string)GetResourceString(ResourceManager, GetResourceObject(146002), resourceCulture);
        
        public static string StringableCode_Area => ((System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetKey(146038), resourceCulture);
        
        public static string StringableCode_Line => (string)GetResourceString(GetResourceManager(), GetResourceObject(146080), resourceCulture);
        
        public static string StringableCode_None => (string)GetResourceString(GetResourceManager(), GetResourceObject(146122), resourceCulture);
        
        public static string Surface => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(25146), resourceCulture);
        
        public static string SurfaceColorMode_SingleColor => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(146164), resourceCulture);
        
        public static string SurfaceColorMode_Texture => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(146224), resourceCulture);
        
        public static string SurfaceColorMode_Undefined => (string)GetResourceString(GetResourceManager(), GetResourceObject(146276), resourceCulture);
        
        public static string SurfaceElement => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(146332), resourceCulture);
        
        public static string SurfaceGradeKind_Left => (string)GetResourceString(GetResourceManager(), GetResourceObject(146364), resourceCulture);
        
        public static string SurfaceGradeKind_Right => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(146410), resourceCulture);
        
        public static string SurfaceGradeKind_Undefined => ((System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetKey(146458), resourceCulture);
        
        public static string SurfaceReference => (string)GetResourceString(GetResourceManager(), GetResourceObject(146514), resourceCulture);
        
        public static string Symbol => (string)GetResourceString(ResourceManager, GetResourceObject(146550), resourceCulture);
        
        public static string TdsCodingSourceKind_Description => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(146566), resourceCulture);
        
        public static string TdsCodingSourceKind_FeatureCode => (string)GetResourceString(GetResourceManager(), GetResourceObject(146632), resourceCulture);
        
        public static string TdsCodingSourceKind_Undefined => (string)GetResourceString(GetResourceManager(), GetResourceObject(146698), resourceCulture);
        
        public static string TechnicalPoint => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(9410), resourceCulture);
        
        public static string TerrestrialParameter => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(41186), resourceCulture);
        
        public static string TiffCompressionKind_JPG => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(146760), resourceCulture);
        
        public static string TiffCompressionKind_Lzw => (string)GetResourceString(GetResourceManager(), GetResourceObject(146810), resourceCulture);
        
        public static string TiffCompressionKind_None => (string)GetResourceString(ResourceManager, GetResourceObject(146860), resourceCulture);
        
        public static string TinMesh => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(146912), resourceCulture);
        
        public static string TPSCalibration => (string)GetResourceString(GetResourceManager(), GetResourceObject(146930), resourceCulture);
        
        public static string TPSCorrection => (string)GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(146962), resourceCulture);
        
        public static string TPSInstrumentInfo => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(146992), resourceCulture);
        
        public static string TPSInstrumentMeasurement => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(147030), resourceCulture);
        
        public static string TPSInstrumentSetup => (string)GetResourceString(GetResourceManager(), GetResourceObject(147082), resourceCulture);
        
        public static string TPSMeasurement => (string)GetResourceString(GetResourceManager(), GetResourceObject(147122), resourceCulture);
        
        public static string TPSReducedMeasurement => (string)GetResourceString(GetResourceManager(), GetResourceObject(147154), resourceCulture);
        
        public static string TPSReflector => (string)GetResourceString(ResourceManager, GetResourceObject(147200), resourceCulture);
        
        public static string TPSSetsOfAngles => (string)GetResourceString(GetResourceManager(), GetResourceObject(147228), resourceCulture);
        
        public static string TPSSetsOfAnglesApplication => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(147262), resourceCulture);
        
        public static string TPSSetsOfAnglesMethod_All => (string)GetResourceString(GetResourceManager(), GetResourceObject(147318), resourceCulture);
        
        public static string TPSSetsOfAnglesMethod_WihoutSkippedPoints => (string)GetResourceString(ResourceManager, GetResourceObject(147372), resourceCulture);
        
        public static string TPSSetsOfAnglesMethod_WithoutIncompleteSets => (string)GetResourceString(ResourceManager, ResourceKeys.KeyLookup.GetKey(147458), resourceCulture);
        
        public static string TPSSetsOfAnglesObservation => ((System.Resources.ResourceManager)(GetResourceManager())).GetString(ResourceKeys.KeyLookup.GetKey(147548), resourceCulture);
        
        public static string TPSSetsOfAnglesParameter => (string)GetResourceString(GetResourceManager(), GetResourceObject(147604), resourceCulture);
        
        public static string TPSSetsOfAnglesTarget => (string)GetResourceString(GetResourceManager(), GetResourceObject(147656), resourceCulture);
        
        public static string TPSSetupApplication => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(147702), resourceCulture);
        
        public static string TPSSetupMethod_HeightTransfer => (string)GetResourceString(GetResourceManager(), GetResourceObject(147744), resourceCulture);
        
        public static string TPSSetupMethod_KnownBacksight => (string)GetResourceString(ResourceManager, GetResourceObject(147806), resourceCulture);
        
        public static string TPSSetupMethod_LocalResection => (string)GetResourceString(ResourceManager, GetResourceObject(147868), resourceCulture);
        
        public static string TPSSetupMethod_MultipleBacksights => (string)GetResourceString(GetResourceManager(), GetResourceObject(147930), resourceCulture);
        
        public static string TPSSetupMethod_OrientToObject => (string)GetResourceString(GetResourceManager(), GetResourceObject(148000), resourceCulture);
        
        public static string TPSSetupMethod_Resection => (string)GetResourceString(GetResourceManager(), GetResourceObject(148062), resourceCulture);
        
        public static string TPSSetupMethod_ResectionHelmert => (string)GetResourceString(GetResourceManager(), GetResourceObject(148114), resourceCulture);
        
        public static string TPSSetupMethod_SetOrientation => (string)GetResourceString(ResourceManager, GetResourceObject(148180), resourceCulture);
        
        public static string TPSSetupMethod_Unknown => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(148242), resourceCulture);
        
        public static string TPSSetupObservation => (string)GetResourceString(ResourceManager, GetResourceObject(148290), resourceCulture);
        
        public static string TPSTarget => (string)GetResourceString(ResourceManager, GetResourceObject(148332), resourceCulture);
        
        public static string TPSTraverseAdjustmentMethod_CompassRule => (string)GetResourceString(GetResourceManager(), GetResourceObject(148354), resourceCulture);
        
        public static string TPSTraverseAdjustmentMethod_CrandallRule => (string)GetResourceString(GetResourceManager(), GetResourceObject(148436), resourceCulture);
        
        public static string TPSTraverseAdjustmentMethod_Helmert2D => (string)GetResourceString(GetResourceManager(), GetResourceObject(148520), resourceCulture);
        
        public static string TPSTraverseAdjustmentMethod_LeastSquares => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(148598), resourceCulture);
        
        public static string TPSTraverseAdjustmentMethod_None => (string)GetResourceString(ResourceManager, GetResourceObject(148682), resourceCulture);
        
        public static string TPSTraverseAdjustmentMethod_TransitRule => (string)GetResourceString(GetResourceManager(), GetResourceObject(148750), resourceCulture);
        
        public static string TPSTraverseAdjustmentMethod_Undefined => (string)GetResourceString(GetResourceManager(), GetResourceObject(148832), resourceCulture);
        
        public static string TPSTraverseApplication => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(148910), resourceCulture);
        
        public static string TPSTraverseBalanceMethod_ByDistance => ResourceManager.GetString((string)GetResourceObject(148958), resourceCulture);
        
        public static string TPSTraverseBalanceMethod_Equally => (string)GetResourceString(GetResourceManager(), ResourceKeys.KeyLookup.GetKey(149032), resourceCulture);
        
        public static string TPSTraverseBalanceMethod_LeastSquares => (string)GetResourceString(GetResourceManager(), GetResourceObject(149100), resourceCulture);
        
        public static string TPSTraverseBalanceMethod_NoAngleDistribution => ((System.Resources.ResourceManager)(GetResourceManager())).GetString((string)GetResourceObject(149178), resourceCulture);
    }
}
