/*
 * Gives integer class identifiers to the Cyclone object kinds as public constants, and keeps a
 * lookup from a subset of them to interface strings taken from IID. The static constructor fills
 * that lookup once, and IIDof is the only reader, returning an empty string for any identifier
 * without an entry. Several class identifiers share one interface string, so the lookup can't be
 * inverted to recover a single class identifier. The constants are compile-time values, so reading
 * them doesn't run the static constructor, while calling IIDof does.
 */
using System.Collections.Generic;

namespace SelviZa.CloudWorx.Cyclone.Com
{
	/// <summary>
	/// Stores Cyclone CLSIDs.  The interface IIDs are not required for DMS because these objects are constructed 
	/// by DMS and the association of the CLSID and IID is implied.
	/// </summary>
	public class Clsid
	{
		//Custom
		public const int Custom = 201;

		//State containers
		public const int DbBase = 2;
		/// <summary>
		/// From here the values rise strictly through the list, with gaps such as 8, 11 and 16 left
		/// unused; apart from Custom placed above, only MAX repeats another constant's value.
		/// </summary>
		public const int DbWrapper = 3;
		public const int DbComponent = 4;
		public const int DbObj = 5;
		public const int DbComponentRef = 6;
		public const int DbObjRef = 7;
		public const int HierRefSet = 9;
		public const int SimpleObj = 10;
		public const int ScannerInfo = 12;
		public const int TopLevelContainer = 13;
		public const int Annotation = 14;
		public const int ParameterSet = 15;
		public const int TagnameTable = 17;
		public const int DbRoot = 19;
		public const int Project = 20;
		public const int ScanWorld = 29;
		public const int ModelSpace = 30;
		public const int ModelSpaceView = 31;
		/// <summary>
		/// Registration is assigned twice in the static constructor, both times to IID.ICyDbObj;
		/// the indexer replaces an existing entry instead of throwing as Dictionary.Add would, so
		/// the repeat leaves the lookup unchanged.
		/// </summary>
		public const int Registration = 32;
		public const int MasterVersionTable = 33;
		public const int VersionTable = 40;
		public const int Account = 42;
		public const int UserAccount = 43;
		public const int GroupAccount = 44;
		public const int AccountManager = 45;
		public const int StrAnnotation = 46;
		public const int IntAnnotation = 47;
		public const int FltAnnotation = 48;
		public const int DblAnnotation = 49;
		public const int InternalDocumentAnnotation = 50;
		public const int ExternalDocumentAnnotation = 51;
		public const int AssociationAnnotation = 52;
		public const int LabelAnnotation = 53;
		public const int CheckoutAnnotation = 54;
		/// <summary>
		/// DbAuxComponent shares IID.ICyDbComponent with DbComponent and ScanParams, so IIDof
		/// returns the same string for 4, 57 and 108.
		/// </summary>
		public const int DbAuxComponent = 57;
		public const int GeometricObj = 58;
		public const int Surface = 59;
		public const int Cylinder = 60;
		public const int Space3d = 61;
		/// <summary>
		/// PointSet (62) and the four identifiers CyDbPointBase, CyDbPointSet, CyDbPointBasePce and
		/// CyDbPointSetPce (295, 300, 338, 342) all map to IID.ICyPointSet.
		/// </summary>
		public const int PointSet = 62;
		public const int PointSetBasic = 63;
		public const int PointSetBasicGridded = 64;
		public const int CircularArc3d = 68;
		public const int Curve2d = 69;
		public const int Curve3d = 70;
		public const int Disk = 71;
		public const int Ellipticarc3d = 72;
		public const int PolarSurface = 73;
		public const int PolyLine2d = 74;
		public const int Sphere = 75;
		public const int Torus = 76;
		public const int PointSubset = 77;
		public const int PointSubsetGridded = 78;
		public const int Layer = 79;
		public const int Elbow = 81;
		public const int PlanarPolyLine3d = 82;
		public const int PlanarPatch = 83;
		public const int PlanarPolyLineExtrusion = 84;
		public const int CappableSurface = 85;
		public const int SphericalShell = 86;
		public const int Image = 87;
		public const int ImageData = 88;
		public const int XyAnnotation = 89;
		public const int XyzAnnotation = 90;
		public const int LayerManager = 91;
		public const int LineCurve3d = 92;
		public const int GeometricGroup = 93;
		public const int Vertex3d = 94;
		public const int Triangulation3d = 95;
		public const int Constraint = 96;
		public const int PointSetnonComposite = 97;
		public const int PointSetComposite = 98;
		public const int PointSetBasicUnordered = 99;
		public const int PointSubsetUnordered = 100;
		public const int Param = 101;
		public const int DblParam = 102;
		public const int Vec3DblParam = 103;
		public const int QuaternionParam = 104;
		public const int AppearanceParam = 105;
		public const int IntParam = 106;
		public const int Scan = 107;
		public const int ScanParams = 108;
		public const int ScanParamsImageTarget = 109;
		public const int ScanParams3dPointTarget = 111;
		public const int ServerInfo = 112;
		public const int DbInfo = 113;
		public const int ListParam = 114;
		public const int FitQuality = 115;
		public const int Cone = 116;
		public const int EllipticCap = 117;
		public const int Directory = 118;
		public const int CrossDbRef = 119;
		public const int Reducer = 120;
		public const int Pnt3DblParam = 121;
		public const int HemiSphere = 123;
		public const int PolyLineCurve3d = 124;
		public const int Measurement = 125;
		public const int Space3dRoot = 126;
		public const int Space3dOctree = 127;
		public const int Space3dElement = 128;
		public const int Valve = 131;
		public const int Flange = 133;
		public const int CubicFitSplineCurve2d = 135;
		public const int NurbsCurve2d = 136;
		public const int CubicFitSplineCurve3d = 137;
		public const int NurbsCurve3d = 138;
		public const int NurbsSurface = 139;
		public const int ExclusionVolume = 140;
		public const int AnnotationViewManager = 141;
		public const int ScanViewMgr = 144;
		public const int ColorMgr = 145;
		public const int MaterialMgr = 146;
		public const int LightMgr = 147;
		public const int MeasurementMgr = 148;
		public const int CutPlane = 149;
		public const int CutPlaneMgr = 150;
		public const int StdProfile2d = 151;
		public const int StdProfileExtrusion = 152;
		public const int StrParam = 153;
		public const int PointLightSource = 154;
		public const int SpotLightSource = 155;
		public const int LightSourceMgr = 156;
		public const int Contour = 157;
		public const int CameraMarker = 158;
		public const int InfoMarker = 159;
		public const int MarkersMgr = 161;
		public const int MarkersViewMgr = 162;
		public const int DrawingPlane3d = 163;
		public const int DrawingPlane3dMgr = 164;
		public const int DbSecurityRecord = 165;
		/// <summary>
		/// The DArray identifiers aren't contiguous: 178 is unused, 180 and 181 belong to RedLine
		/// entries, and DArrayShort (182) and DArrayUShort (203) come later; of all of them only
		/// DArrayChar has a lookup entry.
		/// </summary>
		public const int DArrayStorage = 166;
		public const int DArrayChar = 167;
		public const int DArrayInt = 168;
		public const int DArrayFlt = 169;
		public const int DArrayDbl = 170;
		public const int DArrayPnt2Dbl = 171;
		public const int DArrayVec2Dbl = 172;
		public const int DArrayVec2Flt = 173;
		public const int DArrayPnt3Dbl = 174;
		public const int DArrayVec3Dbl = 175;
		public const int DArrayPnt3Flt = 176;
		public const int DArrayVec3Flt = 177;
		public const int DArrayVec2Int = 179;
		public const int RedLine = 180;
		public const int RedLineMgr = 181;
		public const int DArrayShort = 182;
		public const int PointBlock = 183;
		public const int ColorParam = 184;
		public const int PointIdxBlock = 185;
		public const int PointBlockFlat = 186;
		public const int PointIdxBlockSubset = 187;
		public const int PointIntensityBlock = 188;
		public const int PointColorBlock = 189;
		public const int PointNormalBlock = 190;
		public const int PointIntensityBlockShort = 191;
		public const int PointColorBlockInt = 192;
		public const int PointNormalBlockInt = 193;
		public const int UtilityObj = 194;
		public const int ImageVertex2d = 195;
		public const int Pnt2DblParam = 196;
		public const int SelectableObj = 197;
		public const int CoordSysMgr = 198;
		public const int ViewpointMgr = 199;
		public const int StdPlanarPolyline3d = 200;
		public const int ImageVerticesMgr = 202;
		public const int DArrayUShort = 203;
		public const int ScannerObj = 204;
		public const int ViewBox = 205;
		public const int PointSetTxd = 206;
		public const int PointSetSurrogate = 207;
		public const int PointSetReindexedDecimated = 208;
		public const int PointSetReindexed = 209;
		public const int PointSetMgr = 210;
		public const int DMatrixDbl = 211;
		public const int DMatrixPnt3Dbl = 212;
		public const int PointRvsIdxBlock = 213;
		public const int PointRvsIdxBlockPRLE = 214;
		public const int PointBlockCompressed = 215;
		public const int PointBlockCompressedBSpan = 216;
		public const int PointBlockCompressedLossless = 217;
		public const int PointIntensityBlockCompressed = 218;
		public const int PointIntensityBlockCompressedZlib = 219;
		public const int PointNormalBlockCompressed = 220;
		public const int PointNormalBlockCompressedZlib = 221;
		public const int PointColorBlockCompressed = 222;
		public const int PointColorBlockCompressedZlib = 223;
		public const int PointNormalBlockCompressedBSpan = 224;
		public const int PointIntensityBlockCompressedBSpan = 225;
		public const int PointSetOrgData = 226;
		public const int PointSetOrgDataOctRec1 = 227;
		public const int ObjMgr = 228;
		public const int RectangularBox = 229;
		public const int TriMesh = 230;
		public const int TriMeshData = 231;
		public const int MeshDelta = 232;
		public const int MeshDeltaAddFace = 233;
		public const int MeshDeltaDeleteFace = 234;
		public const int MeshDeltaMoveVertex = 235;
		public const int MeshDeltaModifyFaceColor = 236;
		public const int MeshDeltaModifyVertexColor = 237;
		public const int MeshDeltaModifyVertexIntensity = 238;
		public const int TriMeshLod = 239;
		public const int ControlSpace = 240;
		public const int StringList = 241;
		public const int AnnotationItemCustomKey = 242;
		public const int ContourObj = 244;
		public const int ContourPlane = 246;
		public const int PointCompressionStats = 247;
		public const int LayoutMgr = 248;
		public const int MeshDeltaBlock = 249;
		public const int CloudConstraint = 250;
		public const int Polyline3d = 251;
		public const int ObjPrefs = 252;
		public const int ShapeC = 253;
		public const int ShapeI = 254;
		public const int ShapeL = 255;
		public const int ShapeRect = 256;
		public const int ShapeT = 257;
		public const int Vec2DblParam = 258;
		public const int VecDblParam = 259;
		public const int CameraModel = 260;
		public const int ExtViewRefMgr = 261;
		public const int ExtViewRef = 262;
		public const int SessionUtils = 263;
		/// <summary>
		/// Despite the ICy prefix these four are class identifiers like the rest, valued 264 to
		/// 267, and none of them has a lookup entry, so IIDof returns an empty string for each.
		/// </summary>
		public const int ICyOpContext = 264;
		public const int ICyTransaction = 265;
		public const int ICyPointCloudUtils = 266;
		public const int ICyToolkitMgr = 267;
		public const int ConnectionPoint = 268;
		public const int StationCoordinateSystem = 269;
		public const int StationCoordinateSystemSimple = 270;
		public const int StationCoordinateSystemObjPath = 271;
		public const int MultiImage = 272;
		public const int PointBlockOctree = 273;
		public const int PointIdxBlockOctree = 275;
		public const int PipeBranch = 276;
		public const int TempContainer = 277;
		public const int PointSetCompositeSpatial = 278;
		public const int PointSetCompositeSpatialBase = 279;
		public const int PointSetCompositeSpatialSubset = 280;
		public const int KdAuxBlock = 281;
		public const int KdAuxBlockFlat = 282;
		public const int DbRefArrayAuxBlock = 283;
		public const int PointSetCompositeSpatialMelange = 284;
		public const int RoadAlignment = 285;
		public const int RoadSection = 286;
		public const int RoadSectionMgr = 287;
		public const int PointSetBasicCanOct = 289;
		public const int PointSetBasicCanOctTxfReo = 290;
		public const int PointSubsetCanOct = 291;
		public const int PointIdxBlockSubsetOctree = 292;
		public const int PointSetSurrogateComposite = 293;
		public const int LimitBoxMgr = 294;
		public const int CyDbPointBase = 295;
		public const int CyDbPointBaseOctree = 297;
		public const int CyDbPointBaseOctreeBlock = 298;
		public const int CyDbPointInfo = 299;
		public const int CyDbPointSet = 300;
		public const int CyDbPointSetInfo = 303;
		public const int CyDbPointBaseDataBlock = 305;
		public const int CyDbPointSetGroup = 306;
		public const int ExportOptions = 307;
		public const int RefStrings = 308;
		public const int ScannerDiagnostics = 309;
		public const int PointBlockFlatOctree = 310;
		public const int PointShortIdxBlock = 318;
		public const int TargetAnnotation = 319;
		public const int UInt64Param = 320;
		public const int PointBlockDblFlat = 321;
		public const int PointBlockDblFlatOctree = 322;
		public const int CyDbPsSet = 323;
		/// <summary>
		/// Values jump from 323 to 338 here; no constant in this class names an identifier in that
		/// range.
		/// </summary>
		public const int CyDbPointBasePce = 338; 
		public const int KeyPlan = 341;
		public const int CyDbPointSetPce = 342;
		public const int PointedCone = 343;
		public const int CyDbPceRefGroup = 345;
		public const int CyDbPceExtension = 346;
		/// <summary>
		/// Station is the largest identifier and maps to IID.ICyProject, the same string as Project
		/// (20).
		/// </summary>
		public const int Station = 347;
		/// <summary>
		/// MAX equals Station's value, so it is the inclusive upper end of the range rather than
		/// one past it; adding a higher identifier leaves MAX unchanged unless it is raised as
		/// well.
		/// </summary>
		public const int MAX = 347;

		/// <summary>
		/// Keyed by class identifier and valued by interface string. It is written only in the
		/// static constructor and read only by IIDof, so after type initialization it is only read.
		/// It holds 40 distinct keys.
		/// </summary>
		static readonly Dictionary<int, string> _ClsIdToIIDMap;
		/// <summary>
		/// The runtime runs this once, before the first call to IIDof; an expression such as
		/// Clsid.Scan is compiled to its literal value and doesn't trigger it.
		/// </summary>
		static Clsid()
		{
			// The argument only sets the starting capacity, here InternalDocumentAnnotation's
			// value of 50; that exceeds the 40 distinct keys added below, so the dictionary
			// doesn't grow while it is being filled.
			_ClsIdToIIDMap = new Dictionary<int, string>(InternalDocumentAnnotation);
			_ClsIdToIIDMap[DbComponent]				= IID.ICyDbComponent;
			_ClsIdToIIDMap[DbObj]					= IID.ICyDbObj;
			_ClsIdToIIDMap[Annotation]				= IID.ICyAnnotation;
			_ClsIdToIIDMap[DbRoot]					= IID.ICyDbRoot;
			_ClsIdToIIDMap[Project]					= IID.ICyProject;
			_ClsIdToIIDMap[ScanWorld]				= IID.ICyScanWorld;
			_ClsIdToIIDMap[ModelSpace]				= IID.ICyModelSpace;
			_ClsIdToIIDMap[ModelSpaceView]			= IID.ICyModelSpaceView;
			_ClsIdToIIDMap[Registration]			= IID.ICyDbObj;
			_ClsIdToIIDMap[DbAuxComponent]			= IID.ICyDbComponent;
			_ClsIdToIIDMap[GeometricObj]			= IID.ICyGeometricObj;
			_ClsIdToIIDMap[PointSet]				= IID.ICyPointSet;
			_ClsIdToIIDMap[CyDbPointSet]			= IID.ICyPointSet;
			_ClsIdToIIDMap[CyDbPointBase]			= IID.ICyPointSet;
			_ClsIdToIIDMap[CyDbPointSetPce]			= IID.ICyPointSet;
			_ClsIdToIIDMap[CyDbPointBasePce]		= IID.ICyPointSet;
			_ClsIdToIIDMap[Layer]					= IID.ICyLayer;
			_ClsIdToIIDMap[LayerManager]			= IID.ICyLayerMgr;
			_ClsIdToIIDMap[Param]					= IID.ICyParam;
			_ClsIdToIIDMap[Scan]					= IID.ICyScan;
			_ClsIdToIIDMap[ScanParams]				= IID.ICyDbComponent;
			_ClsIdToIIDMap[ScanViewMgr]				= IID.ICyScanViewMgr;
			_ClsIdToIIDMap[CutPlane]				= IID.ICyCutPlane;
			_ClsIdToIIDMap[CutPlaneMgr]				= IID.ICyCutPlaneMgr;
			_ClsIdToIIDMap[LimitBoxMgr]				= IID.ICyLimitBoxMgr;
			_ClsIdToIIDMap[DArrayChar]				= IID.ICyDArrayChar;
			_ClsIdToIIDMap[UtilityObj]				= IID.ICyUtilityObj;
			_ClsIdToIIDMap[SelectableObj]			= IID.ICySelectableObj;
			_ClsIdToIIDMap[CoordSysMgr]				= IID.ICyCoordSysMgr;
			_ClsIdToIIDMap[ScannerObj]				= IID.ICyScannerObj;
			_ClsIdToIIDMap[ViewBox]					= IID.ICyViewBox;
			_ClsIdToIIDMap[ControlSpace]			= IID.ICyControlSpace;
			// PointSetMgr, Registration and ServerInfo all share IID.ICyDbObj with nothing else
			// distinguishing them in the lookup.
			_ClsIdToIIDMap[PointSetMgr]				= IID.ICyDbObj;
			_ClsIdToIIDMap[ExtViewRefMgr]			= IID.ICyExtViewRefMgr;
			_ClsIdToIIDMap[ExtViewRef]				= IID.ICyExtViewRef;
			_ClsIdToIIDMap[DbBase]					= IID.ICyDbBase;
			_ClsIdToIIDMap[CrossDbRef]				= IID.ICyCrossDbRef;
			_ClsIdToIIDMap[DbInfo]					= IID.ICyDbInfo;
			_ClsIdToIIDMap[ServerInfo]				= IID.ICyDbObj;
			// Repeats the entry already made for Registration above with the same value; the
			// indexer overwrites it, so no exception is raised.
			_ClsIdToIIDMap[Registration]			= IID.ICyDbObj;
			_ClsIdToIIDMap[Station]					= IID.ICyProject;
		}
		/// <summary>
		/// Looks the identifier up with TryGetValue and returns the mapped string, or an empty
		/// string when there is no entry, so unknown, negative or out-of-range input never throws.
		/// For example, IIDof(Clsid.Registration) finds key 32 and returns IID.ICyDbObj, while
		/// IIDof(Clsid.Custom) finds no key 201 and returns an empty string.
		/// </summary>
		public static string IIDof(int clsid)
		{
			string iid;
			return _ClsIdToIIDMap.TryGetValue(clsid, out iid)? iid : "";
		}
	}
}
