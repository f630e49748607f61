/*
 * Holds string constants with the prefixes gcls, gnam and gprm, plus one two-element array of cap
 * names, so code using these values gets one spelling for each. gcls values are capitalized words
 * such as Cylinder, and gnam values are mostly lower camel case such as radius. Nothing here runs
 * logic: the static class only holds values, and each constant is compiled into the code that
 * reads it. Most values match their identifier's suffix, but several differ in wording or letter
 * case, so it is the value, not the identifier, that must agree with any text compared against it.
 */
using System.Reflection;

namespace SelviZa.Coexchange
{
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public static class CoeNames
	{
		public const string gcls = "";
		/// <summary>
		/// Because these are public const fields, callers compile the string into their own code;
		/// changing a value here reaches other assemblies only after they are rebuilt.
		/// </summary>
		public const string gclsAnnotationDbl = "DblAnnotation";
		public const string gclsAnnotationFlt = "FltAnnotation";
		public const string gclsAnnotationInt = "IntAnnotation";
		public const string gclsAnnotations = "Annotations";
		public const string gclsAnnotationStr = "StrAnnotation";
		public const string gclsAppearance = "Appearance";
		public const string gclsBSplineCurve3d = "BSplineCurve3d";
		public const string gclsCamera = "Camera";
		public const string gclsCircularArc3d = "CircularArc3d";
		public const string gclsCone = "Cone";
		/// <summary>
		/// Cone, Cone1 and Cone2 are three distinct values, so a comparison against one never
		/// matches the others.
		/// </summary>
		public const string gclsCone1 = "Cone1";
		public const string gclsCone2 = "Cone2";
		public const string gclsConstraint = "Constraint";
		public const string gclsCoordSysMgr = "CoordSysMgr";
		public const string gclsCycloneInfo = "CycloneInfo";
		public const string gclsCycloneParam = "CycloneParam";
		public const string gclsCylinder = "Cylinder";
		public const string gclsElbow = "Elbow";
		public const string gclsEllipticArc3d = "EllipticArc3d";
		public const string gclsExclusionVolume = "ExclusionVolume";
		public const string gclsExtrude = "Extrude";
		public const string gclsFlange = "Flange";
		public const string gclsFlatCap = "FlatCap";
		public const string gclsGeometricGroup = "GeometricGroup";
		public const string gclsHeader = "Header";
		public const string gclsHemiSphericCap = "HemiSphericCap";
		public const string gclsImage = "Image";
		public const string gclsImageVerticesMgr = "ImageVerticesMgr";
		public const string gclsImpImageVertex2d = "ImpImageVertex2d";
		public const string gclsLayer = "Layer";
		public const string gclsLayerMgr = "LayerMgr";
		public const string gclsLightMgr = "LightMgr";
		public const string gclsLightSourceMgr = "LightSourceMgr";
		public const string gclsLine3d = "Line3d";
		public const string gclsModelSpace = "ModelSpace";
		public const string gclsModelSpaceView = "ModelSpaceView";
		public const string gclsNoname = "Noname";
		public const string gclsPlanarPatch = "PlanarPatch";
		public const string gclsPlanarPolyline3d = "PlanarPolyline3d";
		public const string gclsPlanarPolylineExtrusion = "PlanarPolylineExtrusion";
		public const string gclsPointLightSource = "PointLightSource";
		public const string gclsPointSetBasicGridded = "PointSetBasicGridded";
		/// <summary>
		/// The value spells SubSet with a capital S, so an ordinal comparison with a
		/// PointSubsetGridded spelling fails.
		/// </summary>
		public const string gclsPointSubSetGridded = "PointSubSetGridded";
		public const string gclsPolyline3d = "Polyline3d";
		public const string gclsProject = "Project";
		public const string gclsRectangle = "Rectangle";
		public const string gclsRectangularBox = "RectangularBox";
		public const string gclsReducer = "Reducer";
		public const string gclsRegistration = "Registration";
		public const string gclsRevolve = "Revolve";
		public const string gclsScan = "Scan";
		public const string gclsScanWorld = "ScanWorld";
		public const string gclsSemiEllipticCap = "SemiEllipticCap";
		public const string gclsSphere = "Sphere";
		public const string gclsSpotLightSource = "SpotLightSource";
		public const string gclsSquare = "Square";
		/// <summary>
		/// The value is StdShape rather than the identifier's wording, and the next constant's
		/// value is StdShapeExtrusion; only these values can match.
		/// </summary>
		public const string gclsStdPlanarPolyline3d = "StdShape";
		public const string gclsStdProfileExtrusion = "StdShapeExtrusion";
		public const string gclsSteel = "Steel";
		public const string gclsSteelAngle = "SteelAngle";
		public const string gclsSteelBar = "SteelBar";
		public const string gclsSteelChannel = "SteelChannel";
		public const string gclsSteelRectangularTube = "SteelRectangularTube";
		public const string gclsSteelTee = "SteelTee";
		public const string gclsSteelWideFlange = "SteelWideFlange";
		public const string gclsTee = "Tee";
		public const string gclsTorus = "Torus";
		/// <summary>
		/// The value is the full word Transformation, not the shorter Transform in the identifier.
		/// </summary>
		public const string gclsTransform = "Transformation";
		public const string gclsTriangulation3d = "Triangulation3d";
		public const string gclsValve = "Valve";
		public const string gclsVertex3d = "Vertex3d";
		public const string gclsViewpointMgr = "ViewpointMgr";
		public const string gnam = "";
		public const string gnamAmbientColor = "ambientColor";
		public const string gnamAnnotations = "annotations";
		public const string gnamAppearance = "appearance";
		public const string gnamAunits = "aunits";
		public const string gnamConeRadius = "coneRadius";
		public const string gnamCurrentLayerIdx = "currentLayerIdx";
		public const string gnamCurveType = "curveType";
		public const string gnamCycloneInfo = "cycloneInfo";
		public const string gnamCycloneParam = "cycloneParam";
		public const string gnamDepth = "depth";
		public const string gnamDiffuseColor = "diffuseColor";
		public const string gnamDirection = "direction";
		public const string gnamEmissiveColor = "emissiveColor";
		public const string gnamEndAngle = "endAngle";
		public const string gnamEndPoint = "endPoint";
		public const string gnamEndVec = "endVec";
		public const string gnamFitPoints = "fitPoints";
		public const string gnamFlangeThickness = "flangeThickness";
		public const string gnamGuid = "guid";
		/// <summary>
		/// The three handwheel values use a lower-case w (handwheelOffset), unlike the HandWheel
		/// spelling of the identifiers; exact case matters under ordinal comparison.
		/// </summary>
		public const string gnamHandWheelOffset = "handwheelOffset";
		public const string gnamHandWheelRadius = "handwheelRadius";
		public const string gnamHandWheelThickness = "handwheelThickness";
		public const string gnamHeight = "height";
		public const string gnamHiddenClasses = "hiddenClasses";
		public const string gnamHoleVertices = "holeVertices";
		public const string gnamHoleVertexEndIndices = "holeVertexEndIndices";
		public const string gnamKnots = "knots";
		public const string gnamLayerMgr = "layerMgr";
		public const string gnamLayerOverrides = "layerOverrides";
		/// <summary>
		/// gnamLayers holds layerList, not layers.
		/// </summary>
		public const string gnamLayers = "layerList";
		public const string gnamLength = "length";
		public const string gnamLightSourceMgr = "lightSourceMgr";
		public const string gnamLineWeight = "lineWeight";
		public const string gnamLunits = "lunits";
		public const string gnamMajorRadius = "majorRadius";
		public const string gnamMinorRadius = "minorRadius";
		public const string gnamMiterCount = "miterCount";
		public const string gnamModelSpaceViewList = "modelSpaceViewList";
		public const string gnamName = "name";
		/// <summary>
		/// gnamName and gnamNAME differ only in case (name and Name): under ordinal comparison they
		/// are separate keys, and under case-insensitive comparison they collide.
		/// </summary>
		public const string gnamNAME = "Name";
		/// <summary>
		/// Note, and Text below, start with a capital letter, unlike most gnam values.
		/// </summary>
		public const string gnamNote = "Note";
		public const string gnamObjectList = "objectList";
		public const string gnamOrder = "order";
		public const string gnamPeriodic = "periodic";
		public const string gnamPoles = "poles";
		public const string gnamPose = "pose";
		public const string gnamPosition = "position";
		public const string gnamRadius = "radius";
		/// <summary>
		/// radius0 and radius1 are numbered from zero, as are cap0 and cap1 in gnamCap at the end
		/// of the class.
		/// </summary>
		public const string gnamRadius0 = "radius0";
		public const string gnamRadius1 = "radius1";
		public const string gnamRadiusX = "radiusX";
		public const string gnamRadiusY = "radiusY";
		public const string gnamRational = "rational";
		public const string gnamRef = "ref";
		public const string gnamRootLocation = "rootLocation";
		public const string gnamRotation = "rotation";
		public const string gnamScale = "scale";
		public const string gnamSectionType = "sectionType";
		public const string gnamShininess = "shininess";
		public const string gnamSpecularColor = "specularColor";
		public const string gnamStartAngle = "startAngle";
		public const string gnamStartPoint = "startPoint";
		public const string gnamStartVec = "startVec";
		public const string gnamStemLength = "stemLength";
		public const string gnamStemThickness = "stemThickness";
		public const string gnamText = "Text";
		public const string gnamThickness = "thickness";
		public const string gnamTo = "to";
		public const string gnamTranslation = "translation";
		public const string gnamTransparency = "transparency";
		public const string gnamValue = "value";
		public const string gnamValveLength = "valveLength";
		public const string gnamVersion = "version";
		public const string gnamVertices = "vertices";
		public const string gnamVisible = "visible";
		public const string gnamWebThickness = "webThickness";
		public const string gnamWeights = "weights";
		public const string gnamWidth = "width";
		//Coordinate system manager
		public const string gclsCoordSysList = "CoordSysList";
		public const string gclsViewpointList = "ViewpointList";
		public const string gnamAspectRatio = "aspectRatio";
		/// <summary>
		/// Several gcls and gnam pairs differ only in the case of their first letter, such as
		/// CoordSysList and coordSysList here or LayerMgr and layerMgr above; picking the wrong
		/// prefix yields a value that matches only under case-insensitive comparison.
		/// </summary>
		public const string gnamCoordSysList = "coordSysList";
		public const string gnamCoordSysMgr = "coordSysMgr";
		/// <summary>
		/// The three gprmCs values are bracketed forms, and the three gnamCs values below are
		/// upper-case forms wrapped in underscores.
		/// </summary>
		public const string gprmCsDefault = "<Default>";
		public const string gprmCsNone = "<None>";
		public const string gprmCsUnsaved = "<Unsaved CS>"; // Unsaved coordinate system.
		/// <summary>
		/// The suffixes Default, None and Unsaved pair these with the gprmCs values above, but the
		/// strings differ, so text written with one set never equals the other.
		/// </summary>
		public const string gnamCsDefault = "_DEFAULT_";
		public const string gnamCsNone = "_NONE_";
		public const string gnamCsUnsaved = "_UNSAVED CS_";
		public const string gnamCurrCoordSys = "currCoordSys";
		public const string gnamCurrViewpoint = "currViewpoint";
		public const string gnamDefCoordSys = "defCoordSys";
		//Viewpoint
		public const string gnamFarClipPlane = "farClipPlane";
		public const string gnamFocusDistance = "focusDistance";
		public const string gnamHorizontalFOV = "horizontalFOV";
		public const string gnamIsOrthographic = "isOrthographic";
		public const string gnamNearClipPlane = "nearClipPlane";
		public const string gnamOrthographicScale = "orthographicScale";
		//Viewpoint manager
		public const string gnamScreenHeight = "screenHeight";
		public const string gnamScreenWidth = "screenWidth";
		public const string gnamUpVec = "upVec";
		public const string gnamUpVecUse = "upVecUse";
		public const string gnamUserSetClipPlanes = "userSetClipPlanes";
		public const string gnamVerticalFOV = "verticalFOV";
		public const string gnamViewpointList = "viewpointList";
		public const string gnamViewpointMgr = "viewpointMgr";
		//ContourObj
		public const string gclsContourObj = "ContourObj";
		//CycloneGraphicsParam
		public const string gclsCycloneGraphicsParam = "CycloneGraphicsParam";
		//Pointset
		public const string gclsPointset = "Pointset";
		//Trimesh
		public const string gclsTriMesh = "TriMesh";
		/// <summary>
		/// This group holds plain names (points, normals, intensities, colors) alongside separate
		/// list forms (pointList, normalList and so on); each pair has two distinct values.
		/// </summary>
		public const string gnamVertexCount = "vertexCount";
		public const string gnamFaceCount = "faceCount";
		public const string gnamPoints = "points";
		public const string gnamNormals = "normals";
		public const string gnamIntensities = "intensities";
		public const string gnamColors = "colors";
		public const string gnamPointList = "pointList";
		public const string gnamNormalList = "normalList";
		public const string gnamIntensityList = "intensityList";
		public const string gnamColorList = "colorList";
		public const string gnamIndexList = "indexList";
		public const string gnamIntensityMapType = "intensityMapType";
		public const string gnamIntensityMapMask = "intensityMapMask";
		public const string gnamMinIntensity = "minIntensity";
		public const string gnamMaxIntensity = "maxIntensity";
		public const string gnamMinMappedValue = "minMappedValue";
		public const string gnamMaxMappedValue = "maxMappedValue";
		public const string gnamNumColorSpaceBins = "numColorSpaceBins";
		public const string gnamStartColorSpaceValue = "startColorSpaceValue";
		public const string gnamEndColorSpaceValue = "endColorSpaceValue";
		public const string gnamComponentFlags = "componentFlags";
		public const string gnamTriStripIndices = "triStripIndices";
		public const string gnamTriStripLens = "triStripLens";
		public const string gnamFaceColorList = "faceColorList";
		public const string gnamSetSize = "setSize";
		public const string gnamIsGridded = "isGridded";
		public const string gnamRows = "rows";
		public const string gnamColumns = "columns";
		public const string gnamIndices = "indices";
		public const string gnamContourVertices = "contourVertices";
		public const string gnamPolylineStartIndices = "polylineStartIndices";
		public const string gnamPlaneStartIndices = "planeStartIndices";
		public const string gnamMajorInterval = "majorInterval";
		public const string gnamNumMinorIntervals = "numMinorIntervals";
		public const string gnamStartPlaneIdx = "startPlaneIdx";
		public const string gnamEndPlaneIdx = "endPlaneIdx";
		public const string gnamElevationPositions = "elevationPositions";
		public const string gnamElevationVectors = "elevationVectors";
		public const string gnamElevationPosCounts = "elevationPosCounts";
		public const string gnamCycloneGraphicsParam = "cycloneGraphicsParam";
		public const string gnamMajorContourWeight = "majorContourWeight";
		public const string gnamMinorContourWeight = "minorContourWeight";
		public const string gnamElevationUnit = "elevationUnit";
		public const string gnamElevationColor = "elevationColor";
		public const string gnamElevationSize = "elevationSize";
		public const string gnamElevationCtrl = "elevationCtrl";
		//Reducer
		public const string gclsReducingElbow = "ReducingElbow";
		public const string gnamMinorRadius1 = "minorRadius1";
		/// <summary>
		/// gnamNominalSize holds nominalSize0 to pair with gnamNominalSize1, while gnamMinorRadius1
		/// just above pairs with the unsuffixed minorRadius from the main list.
		/// </summary>
		public const string gnamNominalSize = "nominalSize0";
		public const string gnamNominalSize1 = "nominalSize1";
		public const string gnamApplication = "application";
		public const string gnamSource = "source";
		/// <summary>
		/// These four values are entirely lower case (flangeradius, branchheight), unlike the
		/// camel-cased flangeThickness, so camel-cased text won't match them under exact
		/// comparison.
		/// </summary>
		public const string gnamFlangeRadius = "flangeradius";
		public const string gnamFlangeHeight = "flangeheight";
		public const string gnamBranchRadius = "branchradius";
		public const string gnamBranchHeight = "branchheight";
		public const string gnamType = "type";

		/// <summary>
		/// This is the only member that isn't a constant: a static field whose initializer builds a
		/// two-element array. Index 0 gives cap0 and index 1 gives cap1; any other index throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string[] gnamCap = new string[2] {"cap0", "cap1"};
    }
}
