/*
 * Opens a Cyclone COE file through the native CoeUtils bindings and turns its contents into model
 * geometry and named coordinate systems. Entities walks the header's object list lazily. Each
 * object ID goes through ProcessEntity, which picks a reader delegate from ReaderEntries by the
 * object's type name, adds cap types and appearance, and applies the Scale, Translation and
 * Rotation transform. Geometric groups call back into ProcessEntity for their members, and
 * _ObjectsInProgress stops an object from being read inside itself. The CoepGet* helpers read
 * typed parameters with defaults and status codes, and the Process* readers rely on them for
 * missing values. The reader handle opened in the constructor must stay open while Entities is
 * being enumerated, and Close or Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SelviZa.Coexchange;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities.Native;
using Point3D = SelviZa.LinearAlgebra.Point3D;
using Vector3D = SelviZa.LinearAlgebra.Vector3D;

namespace SelviZa.CycloneModel.Geometry.Exchange
{
    /// <summary>
    /// Represent functions related to reading from a Cyclone (.COE) file.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class CoeImport : CoeDisposable, ICoeImport
    {
        #region Private Fields

        /// <summary>
        /// Status codes compared against the int results of the CoeUtils calls and returned by the
        /// CoepGet* helpers below; only these two values are tested.
        /// </summary>
        private const int StatusFailed = 0;
        private const int StatusOkay = 1;

        /// <summary>
        /// Type tags compared with the value CoepGetType reports for a parameter; the helpers
        /// dispatch on them to pick the matching typed getter.
        /// </summary>
        private const int TypeBool = 1;
        private const int TypeChar = 2;
        private const int TypeUChar = 3;
        private const int TypeShort = 4;
        private const int TypeUShort = 5;
        private const int TypeInt = 6;
        private const int TypeUInt = 7;
        private const int TypeLong = 8;
        private const int TypeULong = 9;
        private const int TypeFloat = 10;
        private const int TypeDouble = 11;
        private const int TypeFloatArray = 23;
        private const int TypeDoubleArray = 24;

        /// <summary>
        /// Set on the first Dispose call so later calls return at once and Close runs at most once
        /// through Dispose.
        /// </summary>
        private bool _Disposed;

        /// <summary>
        /// Runs once, before any instance constructor or static member of CoeImport, so CoeInit
        /// always precedes the CoerOpen call in the constructor.
        /// </summary>
        static CoeImport()
        {
            uint[] coeKey = new uint[2]
                {0x00000000, 0x00000000};
            // The read-failure message in ProcessEntityList points back to this call, since reads
            // depend on the library having been initialised with the proper key.
            CoeUtils.CoeInit("", "", coeKey);
        }

        // points to COE file being read
        private IntPtr _CoeReader = IntPtr.Zero;

        // scaling and coordinate transformation
        private double _Scale = 1.0;
        /// <summary>
        /// Together with _Scale and _Translation, this feeds UpdateTransform; _Transform is rebuilt
        /// only through the property setters, so assigning these fields directly would leave it
        /// stale.
        /// </summary>
        private Quaternion _Rotation = new Quaternion();
        private Vector3D _Translation = Vector3D.ZeroVector;
        /// <summary>
        /// Applied to every geometric object that ProcessEntity returns; coordinate systems do not
        /// use it.
        /// </summary>
        private CmTransform _Transform = new CmTransform();
        #endregion Private Fields

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the CoeImport class, which represents a COE file to read.
        /// </summary>
        public CoeImport(string fileName)
        {
            // The reader map is filled before the file is opened so it is ready whether or not the
            // open succeeds; ProcessEntity fails every lookup while it is empty.
            InitializeReaderMap();

            // On failure the handle stays IntPtr.Zero and no exception is thrown; ReadEntities and
            // ReadCoordinateSystems then return empty results instead of reading.
            _CoeReader = CoeUtils.CoerOpen(fileName);

            if (_CoeReader == IntPtr.Zero)
                CoePrint.printf("Failed to open file [{0}]\n", fileName);
        }

        #endregion Constructors and Destructor

        #region Overriden Methods

        // Free up the memory
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            // The guard makes repeated Dispose calls harmless.
            if (_Disposed)
                return;

            _Disposed = true;

            // Only an explicit dispose closes the native reader; the isDisposing == false path
            // does not call Close.
            if (isDisposing)
            {
                Close();
            }
        }
        #endregion Overriden Methods

        private void UpdateTransform()
        {
            // Combines the three settings into one transform so each entity needs only a single
            // TransformBy call; the multiplication order fixes how scale, translation and rotation
            // are composed.
            _Transform = new CmTransform(_Scale) * new CmTransform(_Translation) * new CmTransform(_Rotation);
        }

        #region Public properties
        /// <summary>
        /// Get or set the coordinate scale factor.
        /// </summary>
        public double Scale
        {
            get { return _Scale; }
            set
            {
                _Scale = value;
                // Each setter rebuilds the transform, so changing a setting affects only entities
                // read after the change.
                UpdateTransform();
            }
        }

        /// <summary>
        /// Get or set the coordinate translation vector.
        /// </summary>
        public Vector3D Translation
        {
            get { return _Translation; }
            set
            {
                _Translation = value;
                UpdateTransform();
            }
        }

        /// <summary>
        /// Get or set the coordinate rotation factor.
        /// </summary>
        public Quaternion Rotation
        {
            get { return _Rotation; }
            set
            {
                // Stores a Quaternion constructed from value instead of the passed instance.
                _Rotation = new Quaternion(value);
                UpdateTransform();
            }
        }

        /// <summary>
        /// Read model element in .COE file
        /// </summary>
        public IEnumerable<CmGeometricObj> Entities
        {
            // Each access reads the file again; the sequence is produced lazily, so objects are
            // read from _CoeReader during enumeration rather than when the property is read.
            get { return ReadEntities(); }
        }

        /// <summary>
        /// Read coordinate system in .COE file
        /// </summary>
        public IEnumerable<CoeNamedCoordinateSystems> CoordinateSystems
        {
            // Builds a fresh list on each access.
            get { return ReadCoordinateSystems(); }
        }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Closes the instance of the COE file stream.
        /// </summary>
        public void Close()
        {
            // CoerClose receives the handle by reference, and the field is then set to zero, so a
            // second Close or a later Dispose does nothing.
            if (_CoeReader != IntPtr.Zero)
            {
                CoeUtils.CoerClose(ref _CoeReader);
                _CoeReader = IntPtr.Zero;
            }
        }
        #endregion Public methods

        /// <summary>
        /// Builds the list in a fixed order: a &lt;None&gt; placeholder, the &lt;Default&gt; system
        /// from ModelSpace, every entry in each CoordSysMgr object's coordSysList, and finally an
        /// &lt;Unsaved CS&gt; entry when the current system matches none of them. Only _Scale is
        /// applied to the origins; Translation and Rotation are not.
        /// </summary>
        private IEnumerable<CoeNamedCoordinateSystems> ReadCoordinateSystems()
        {
            List<CoeNamedCoordinateSystems> coordinateSystems = new List<CoeNamedCoordinateSystems>();
            if (_CoeReader == IntPtr.Zero)
                return coordinateSystems;

            // The <None> entry is always first, so even a file without a ModelSpace object yields
            // a list of one.
            CoeNamedCoordinateSystems currentCoordinateSystem = new CoeNamedCoordinateSystems();
            currentCoordinateSystem.Name = "_NONE_";
            currentCoordinateSystem.Alias = "<None>";
            currentCoordinateSystem.IsCurrent = false;
            currentCoordinateSystem.Rotation = new Quaternion();
            currentCoordinateSystem.Translation = Vector3D.ZeroVector;
            coordinateSystems.Add(currentCoordinateSystem);

            // get the Model Space view
            IntPtr pView = CoeUtils.CoerReadNamedObject(_CoeReader, "ModelSpace", 0);
            // Without ModelSpace, the method returns before reading CoordSysMgr or ModelSpaceView,
            // so only the <None> entry comes back.
            if (pView == IntPtr.Zero)
                return coordinateSystems;   // OK, no model space yet

            // get the default coordinate system
            IntPtr pObj;
            // The defCoordSys parameter holds a nested object, and its pose gives the default
            // system's origin and rotation.
            int rc = CoeUtils.CoepGetCoecObject(CoeUtils.CoeoGetNamedParam(pView, "defCoordSys", 0), out pObj);
            Point3D origin;
            Quaternion rotation;
            if (rc == StatusOkay && pObj != IntPtr.Zero)
            {
                CoepGetTRANS(pObj, out origin, out rotation);
                // Origins are scaled here so that every entry, and the current-system comparison
                // further down, share the same units.
                origin *= _Scale;

                currentCoordinateSystem = new CoeNamedCoordinateSystems();
                currentCoordinateSystem.Name = "_DEFAULT_";
                currentCoordinateSystem.Alias = "<Default>";
                currentCoordinateSystem.IsCurrent = false;
                currentCoordinateSystem.Rotation = new Quaternion(rotation);
                currentCoordinateSystem.Translation = (Vector3D) origin;
                coordinateSystems.Add(currentCoordinateSystem);
            }
            // The ModelSpace object is released once its defCoordSys has been read.
            CoeUtils.CoeoUnRef(ref pView);

            // get the "coordSysList"
            uint nCount;
            // There can be several CoordSysMgr objects, and each one's coordSysList is walked in
            // turn, so entries from all of them are added in order.
            rc = CoeUtils.CoerGetNamedObjectCount(_CoeReader, "CoordSysMgr", out nCount);
            if (rc == StatusOkay && nCount > 0)
            {
                for (uint i = 0; i < nCount; ++i)
                {
                    // An object that cannot be read is skipped without affecting the others.
                    IntPtr pView2 = CoeUtils.CoerReadNamedObject(_CoeReader, "CoordSysMgr", i);
                    if (pView2 == IntPtr.Zero)
                        continue;

                    IntPtr pList;
                    rc = CoeUtils.CoepGetCoecObject(
                        CoeUtils.CoeoGetNamedParam(pView2, "coordSysList", 0), out pList);
                    uint nParam;
                    // If the coordSysList object cannot be obtained, nParam is forced to 0 so the
                    // inner loop does not run.
                    if (rc == StatusOkay)
                        CoeUtils.CoeoGetParamCount(pList, out nParam);
                    else
                        nParam = 0;

                    for (uint j = 0; j < nParam; ++j)
                    {
                        // Each parameter's name serves as both Name and Alias of the resulting
                        // entry; parameters that do not hold an object are skipped.
                        IntPtr pParam = CoeUtils.CoeoGetParam(pList, j);
                        string paraName = CoeUtils.CoepGetName(pParam);
                        rc = CoeUtils.CoepGetCoecObject(pParam, out pObj);
                        if (rc != StatusOkay || pObj == IntPtr.Zero)
                            continue;

                        CoepGetTRANS(pObj, out origin, out rotation);
                        origin *= _Scale;

                        currentCoordinateSystem = new CoeNamedCoordinateSystems();
                        currentCoordinateSystem.Name = paraName;
                        currentCoordinateSystem.Alias = paraName;
                        currentCoordinateSystem.IsCurrent = false;
                        currentCoordinateSystem.Rotation = new Quaternion(rotation);
                        currentCoordinateSystem.Translation = (Vector3D) origin;
                        coordinateSystems.Add(currentCoordinateSystem);
                    }

                    CoeUtils.CoeoUnRef(ref pView2);
                }
            }

            // get the "currCoordSys"
            IntPtr pSpaceView = CoeUtils.CoerReadNamedObject(_CoeReader, "ModelSpaceView", 0);
            // ModelSpaceView's currCoordSys marks which system is active; without that object no
            // entry is flagged as current and no <Unsaved CS> is added.
            if (pSpaceView != IntPtr.Zero)
            {
                rc = CoeUtils.CoepGetCoecObject(
                    CoeUtils.CoeoGetNamedParam(pSpaceView, "currCoordSys", 0), out pObj);
                Point3D currentOrigin;
                currentOrigin = default(Point3D);
                Quaternion currentRotation = new Quaternion();
                // If currCoordSys cannot be read, the default origin and a new Quaternion are
                // compared instead.
                if (rc == StatusOkay && pObj != IntPtr.Zero) 
                    CoepGetTRANS(pObj, out currentOrigin, out currentRotation);
                // The current origin is scaled just like the stored entries, so an unscaled origin
                // would fail to match any of them whenever Scale is not 1.
                currentOrigin *= _Scale;

                // Uses exact == on both rotation and translation. Every matching entry gets
                // IsCurrent, so duplicates can all be flagged, and foundIndex keeps the last
                // match.
                int foundIndex = -1;
                // make sure we have "UNSAVED CS"
                for (int i = 0; i < coordinateSystems.Count; i++)
                    if (currentRotation == coordinateSystems[i].Rotation &&
                        (Vector3D)currentOrigin == coordinateSystems[i].Translation)
                    {
                        coordinateSystems[i].IsCurrent = true;
                        foundIndex = i;
                    }
                // When nothing matches, the active system is added as a separate entry, flagged
                // current, at the end of the list.
                if (foundIndex < 0)
                {
                    currentCoordinateSystem = new CoeNamedCoordinateSystems();
                    currentCoordinateSystem.Name = "_UNSAVED CS_";
                    currentCoordinateSystem.Alias = "<Unsaved CS>";
                    currentCoordinateSystem.IsCurrent = true;
                    currentCoordinateSystem.Rotation = new Quaternion(currentRotation);
                    currentCoordinateSystem.Translation = (Vector3D) currentOrigin;
                    coordinateSystems.Add(currentCoordinateSystem);
                }

                CoeUtils.CoeoUnRef(ref pSpaceView);
            }

            return coordinateSystems;
        }

        /// <summary>
        /// Finds the top-level object list, either through the header's rootLocation index or
        /// directly on the header, and hands it to the lazy ProcessEntityList. Missing header or
        /// list gives an empty result.
        /// </summary>
        private IEnumerable<CmGeometricObj> ReadEntities()
        {
            List<CmGeometricObj> entities = new List<CmGeometricObj>();
            if (_CoeReader == IntPtr.Zero)
                return entities;

            // Object 0 of the named "Header" objects is used; a missing header is logged and
            // yields no entities.
            var pHeader = CoeUtils.CoerReadNamedObject(_CoeReader, "Header", 0);
            if (pHeader == IntPtr.Zero)
            {
                CoePrint.printf("Error reading header object.\n");
                return entities;
            }

            // The presence of rootLocation decides where objectList lives; its value is an object
            // index, not an object.
            var pGroup = CoeUtils.CoeoGetNamedParam(pHeader, "rootLocation", 0);
            uint[] objectList;
            if (pGroup != IntPtr.Zero)
            {
                // if the scan world uses the "root location" parameter,
                // get the object list from the group
                uint rootIndex;
                // rootIndex addresses the object that carries objectList; it is released once the
                // list has been copied into the managed array.
                CoeUtils.CoepGetUint(pGroup, out rootIndex);
                var pAllScan = CoeUtils.CoerReadObject(_CoeReader, rootIndex);
                CoeUtils.CoepGetUintArray(CoeUtils.CoeoGetNamedParam(pAllScan, "objectList", 0),
                    out objectList);
                CoeUtils.CoeoUnRef(ref pAllScan);
            }
            else
            {

                // scan world is directly at the end of the header
                // get the object list directly from there
                CoeUtils.CoepGetUintArray(CoeUtils.CoeoGetNamedParam(pHeader, "objectList", 0),
                    out objectList);
            }

            CoeUtils.CoeoUnRef(ref pHeader);
            // Both branches can leave objectList null when the parameter is missing, and that case
            // returns the empty list.
            if (objectList == null)
                // nothing to do here
                return entities;

            // ProcessEntityList is an iterator, so nothing is read here; reading happens as the
            // caller enumerates, and any exception it throws surfaces during that enumeration.
            return ProcessEntityList(objectList);
        }

        /// <summary>
        /// Reads each top-level object ID in order and yields either the single geometric object
        /// or, for groups, every element of the returned collection. A top-level object that cannot
        /// be read at all aborts the enumeration with an exception, while objects that fail in
        /// processing are just skipped.
        /// </summary>
        private IEnumerable<CmGeometricObj> ProcessEntityList(IEnumerable<uint> objectList)
        {
            foreach (uint objectID in objectList)
            {
                // A new transaction per object; it is disposed at the end of each iteration,
                // including after a yield once the consumer moves on.
                using (var transaction = new CoeTransaction())
                {
                    var pObj = transaction.ReadAndTrack(_CoeReader, objectID);
                    // Unlike per-object processing failures, an unreadable top-level object stops
                    // the whole import, because the messages suggest an uninitialised library or a
                    // corrupt file.
                    if (pObj == IntPtr.Zero)
                    {
                        CoePrint.printf("Failed to read from COE file.\n");
                        CoePrint.printf("Have you called CoeUtils.CoeInit with proper key?\n");
                        CoePrint.printf("Otherwise the COE file may be corrupt.\n");
                        throw new Exception("Failed to read from COE file.");
                    }
                    // Null covers unsupported types, skipped types, self-references and failed
                    // readers; results that are neither geometric objects nor collections, such as
                    // the int from ProcessTriMesh, pass through and are simply not yielded.
                    var entity = ProcessEntity(pObj, objectID);
                    if (entity == null)
                    {
                        continue;
                    }
                    // Both checks run, so a result that is a geometric object and also enumerable
                    // would be yielded once as itself and then once per element.
                    if (entity is CmGeometricObj)
                    {
                        var geom = (CmGeometricObj) entity;
                        yield return geom;
                    }
                    // Group results are lists whose elements ProcessEntity has already transformed
                    // one by one, so they are yielded unchanged.
                    if (entity is IEnumerable<CmGeometricObj>)
                    {
                        foreach (CmGeometricObj element in (IEnumerable<CmGeometricObj>) entity)
                        {
                            yield return element;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Dispatches one object to its reader by type name and turns a skip (string result), an
        /// exception or a self-reference into null. For a geometric object it also reads the
        /// appearance color and applies _Transform. Caps are set before the transform, from the
        /// same native object.
        /// </summary>
        private object ProcessEntity(IntPtr pObj, uint objectID)
        {

            // Each COE file objects has a type (object name)
            string objectName = CoeUtils.CoeoGetName(pObj);

            CoeObjectReader objectReader;
            // Lookup is by exact key; names missing from ReaderEntries are logged with their ID
            // and dropped.
            if (!ReaderEntries.TryGetValue(objectName, out objectReader))
            {
                CoePrint.printf("COE object [{0}] at position {1} not supported.", objectName, objectID);
                return null;
            }

            // an object that is still being read must not be read again from within itself
            if (!_ObjectsInProgress.Add(objectID))
            {
                CoePrint.printf("COE object [{0}] at position {1} refers to itself.", objectName, objectID);
                return null;
            }

            // The ID stays in _ObjectsInProgress only while its reader runs, so a group that
            // contains itself directly or through nested groups is cut at the repeated ID.
            object result;
            try
            {
                result = objectReader(pObj);
                // Only readers that create a CmCappableSurface get their cap parameters read;
                // HandleCaps also ignores a null cast.
                if (result is CmCappableSurface)
                    HandleCaps(pObj, result as CmCappableSurface);
            }
            catch (Exception e)
            {
                CoePrint.printf("Exception in CoeImport.ProcessEntity.\n{0}", e);
                result = null;
            }
            finally
            {
                // Removal in finally keeps the set correct after an exception, so the same ID can
                // still be read later as a sibling or at top level.
                _ObjectsInProgress.Remove(objectID);
            }
            if (result == null)
                CoePrint.printf("COE object [{0}] at position {1} failed in processing.", objectName, objectID);
            // ProcessSkipObject and ProcessNotSupported return the type name; it is turned into
            // null here, after the failure message was skipped because the result was not null.
            if (result is string)
            {
                return null;
            }
            // append layer and appearance
            if (result is CmGeometricObj)
            {
                // Lists returned for groups are not transformed here, because each of their
                // members already went through this step in its own ProcessEntity call, so
                // transforming the list would apply _Transform twice.
                ProcessAppearance((CmGeometricObj)result, pObj);
                ((CmGeometricObj)result).TransformBy(_Transform);
            }
            return result;
        }

        /// <summary>
        /// Every reader takes the native object pointer and returns a geometric object, a
        /// collection of them, a string for skipped types, or null for failure.
        /// </summary>
        private delegate object CoeObjectReader(IntPtr pObj);

        /// <summary>
        /// Keys are the COE object type names as returned by CoeoGetName; lookups are
        /// case-sensitive, which is why both "PointSet" and "Pointset" are registered.
        /// </summary>
        private readonly SortedDictionary<string, CoeObjectReader> ReaderEntries =
            new SortedDictionary<string, CoeObjectReader>();

        // IDs of the objects currently being read, from the outermost group inwards
        private readonly HashSet<uint> _ObjectsInProgress = new HashSet<uint>();

        /// <summary>
        /// Clear makes the call repeatable. Entries pointing to ProcessSkipObject are recognised
        /// but produce nothing. ProcessGeometricGroup is the only instance method in the map,
        /// because it needs _CoeReader to read members.
        /// </summary>
        private void InitializeReaderMap()
        {
            ReaderEntries.Clear();
            ReaderEntries["BSplineCurve3d"] = ProcessSkipObject;
            ReaderEntries["CircularArc3d"] = ProcessArc3d;
            ReaderEntries["Cone"] = ProcessCone;
            ReaderEntries["Contour"] = ProcessSkipObject; // not supported
            ReaderEntries["ContourObj"] = ProcessSkipObject; // not supported
            ReaderEntries["CubicFitSplineCurve3d"] = ProcessSkipObject;
            ReaderEntries["Cylinder"] = ProcessCylinder;
            ReaderEntries["Elbow"] = ProcessElbow;
            ReaderEntries["EllipticArc3d"] = ProcessEllipticArc3d;
            ReaderEntries["ExclusionVolume"] = ProcessExclusionVolume;
            ReaderEntries["Flange"] = ProcessPipeFlange;
            ReaderEntries["GeometricGroup"] = ProcessGeometricGroup;
            ReaderEntries["Line3d"] = ProcessLine3d;
            // Both line type names share one reader, since both keep their ends in startPoint and
            // endPoint.
            ReaderEntries["LineCurve3d"] = ProcessLine3d;
            ReaderEntries["PipeBranch"] = ProcessSkipObject; // not supported
            ReaderEntries["PlanarPatch"] = ProcessPlanarPatch;
            ReaderEntries["PlanarPolyline3d"] = ProcessPlanarPolyline3d;
            ReaderEntries["PlanarPolylineExtrusion"] = ProcessPlanarPolylineExtrusion;
            ReaderEntries["PointSet"] = ProcessPointSet;
            ReaderEntries["Pointset"] = ProcessPointSet;
            ReaderEntries["Polyline3d"] = ProcessPolyline3d;
            ReaderEntries["PolylineCurve3d"] = ProcessPolyline3d;
            ReaderEntries["RectangularBox"] = ProcessRectangularBox;
            ReaderEntries["Reducer"] = ProcessReducer;
            ReaderEntries["ReducingElbow"] = ProcessReducingElbow;
            ReaderEntries["Sphere"] = ProcessSphere;
            ReaderEntries["StdShape"] = ProcessSteelShape;
            ReaderEntries["StdShapeExtrusion"] = ProcessSteelSection;
            ReaderEntries["SteelAngle"] = ProcessSteelAngle;
            ReaderEntries["SteelBar"] = ProcessSteelBar;
            ReaderEntries["SteelChannel"] = ProcessSteelChannel;
            ReaderEntries["SteelRectangularTube"] = ProcessSteelRectangularTube;
            ReaderEntries["SteelTee"] = ProcessSteelTee;
            ReaderEntries["SteelWideFlange"] = ProcessSteelWideFlange;
            ReaderEntries["Tee"] = ProcessPipeTee;
            ReaderEntries["Torus"] = ProcessTorus;
            ReaderEntries["TriMesh"] = ProcessTriMesh;
            ReaderEntries["Valve"] = ProcessValve;
            ReaderEntries["Vertex3d"] = ProcessVertex3d;
        }

        /// <summary>
        /// Returns the type name instead of null, so ProcessEntity drops the object quietly without
        /// the "failed in processing" message.
        /// </summary>
        private static object ProcessNotSupported(IntPtr pObj)
        {
            string objectName = CoeUtils.CoeoGetName(pObj);
            CoePrint.printf("COE object [{0}] is not supported.\n", objectName);
            return objectName;
        }

        /// <summary>
        /// Same contract as ProcessNotSupported, with a different log line; the string result marks
        /// the object as intentionally skipped.
        /// </summary>
        private static object ProcessSkipObject(IntPtr pObj)
        {
            string objectName = CoeUtils.CoeoGetName(pObj);
            CoePrint.printf("COE object [{0}] skipped.\n", objectName);
            return objectName;
        }

        /// <summary>
        /// Copies the appearance object's diffuseColor onto the element only when the read succeeds
        /// and holds exactly three bytes; otherwise the element's appearance is left unchanged.
        /// </summary>
        private static void ProcessAppearance(CmGeometricObj element, IntPtr pObj)
        {
            IntPtr pParam = CoeUtils.CoeoGetNamedParam(pObj, "appearance", 0);
            IntPtr pObj2; // appearance object
            int rc = CoeUtils.CoepGetCoecObject(pParam, out pObj2);
            if (rc == StatusOkay)
            {
                byte[] color;
                rc = CoeUtils.CoepGetUcharArray(CoeUtils.CoeoGetNamedParam(pObj2, "diffuseColor", 0), out color);
                // A color array of any other length is ignored rather than padded or truncated.
                if (rc == StatusOkay && color.Length == 3)
                {
                    element.Appearance.DiffusionColor = new RGBA(color, 0);
                }
            }
        }

        /// <summary>
        /// Checks the two cap slots named by CoeNames.gnamCap[0] and [1] and maps the cap object's
        /// type name onto Cap0 or Cap1. Missing slots and unrecognised cap type names leave that
        /// cap at whatever the entity already had.
        /// </summary>
        private static void HandleCaps(IntPtr pObj, CmCappableSurface entity)
        {
            if (entity == null) return;
            // j selects both the parameter name and the target property: 0 sets Cap0, 1 sets Cap1.
            for (int j = 0; j < 2; j++)
            {
                IntPtr pParam = CoeUtils.CoeoGetNamedParam(pObj, CoeNames.gnamCap[j], 0);
                if (pParam == IntPtr.Zero)
                {
                    continue;
                }
                IntPtr capPointer;
                CoeUtils.CoepGetCoecObject(pParam, out capPointer);
                if (capPointer == IntPtr.Zero)
                {
                    continue;
                }

                // Matching uses an exact, culture-sensitive comparison of the cap object's type
                // name.
                string capType = CoeUtils.CoeoGetName(capPointer);
                if (string.Compare(capType, "SemiEllipticCap") == 0)
                {
                    if (j == 0)
                        entity.Cap0 = CmCappableSurface.CapType.SemiElliptic;
                    else
                        entity.Cap1 = CmCappableSurface.CapType.SemiElliptic;
                }
                else if (string.Compare(capType, "FlatCap") == 0)
                {
                    if (j == 0)
                        entity.Cap0 = CmCappableSurface.CapType.Disc;
                    else
                        entity.Cap1 = CmCappableSurface.CapType.Disc;
                }
                else if (string.Compare(capType, "HemiSphericCap") == 0)
                {
                    if (j == 0)
                        entity.Cap0 = CmCappableSurface.CapType.Hemispheric;
                    else
                        entity.Cap1 = CmCappableSurface.CapType.Hemispheric;
                }
            }
        }

        #region Node entity reading functions

        /// <summary>
        /// A Vertex3d carrying a single Text or Note annotation is a text node and yields null,
        /// which ProcessEntity logs as a failure; other vertices become a CmVertex.
        /// </summary>
        private static object ProcessVertex3d(IntPtr pObj)
        {
            // check if it is a text node
            string textString;
            if (IsTextObject(pObj, out textString))
            {
                CoePrint.printf("Text nodes will not be imported.");
                return null;
            }
 
            Point3D point3d;
            // With a null default, a missing or malformed position falls back to Point3D.Origin.
            CoepGetPNT3(CoeUtils.CoeoGetNamedParam(pObj, "position", 0), out point3d, null);
            return new CmVertex(point3d);
        }

        /// <summary>
        /// Both endpoints fall back to the origin when missing, so a line with neither stored
        /// becomes a zero-length line at the origin.
        /// </summary>
        private static object ProcessLine3d(IntPtr pObj)
        {
            Point3D point1;
            CoepGetPNT3(CoeUtils.CoeoGetNamedParam(pObj, "startPoint", 0), out point1, null);
            Point3D point2;
            CoepGetPNT3(CoeUtils.CoeoGetNamedParam(pObj, "endPoint", 0), out point2, null);
            return new CmLine3d(point1, point2);
        }

        /// <summary>
        /// The arc's center and orientation come from its pose; only radius and endAngle are read,
        /// and no start angle.
        /// </summary>
        private static object ProcessArc3d(IntPtr pObj)
        {
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double radius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius", 0), out radius);
            double endAngle;
            // Without an endAngle the arc spans 2π, a full circle.
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "endAngle", 0), out endAngle, Math.PI * 2.0);
            return new CmArc3d(origin, rotation, radius, endAngle);
        }

        /// <summary>
        /// Reads an elliptic arc and turns the start/end pair into a start angle plus a
        /// non-negative sweep.
        /// </summary>
        private static object ProcessEllipticArc3d(IntPtr pObj)
        {
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double radiusX;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radiusX", 0), out radiusX);
            double radiusY;
            // radiusY defaults to radiusX, so an arc with only radiusX is circular.
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "radiusY", 0), out radiusY, radiusX);
            double startAngle;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "startAngle", 0), out startAngle, 0);
            double endAngle;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "endAngle", 0), out endAngle, Math.PI * 2.0);

            // keep the angle range positive
            double sweepAngle = endAngle - startAngle;
            // Adds 2π until the sweep is non-negative; for example start 5 and end 1 give -4,
            // which becomes about 2.283. Sweeps above 2π are kept as they are.
            while (sweepAngle < 0)
                sweepAngle += Math.PI*2;
            return new CmEllipticArc3d(origin, rotation, radiusX, radiusY, startAngle, sweepAngle);
        }

        /// <summary>
        /// Two points become a CmLine3d and three or more a CmPolyline3d; fewer than two yield
        /// null.
        /// </summary>
        private static object ProcessPolyline3d(IntPtr pObj)
        {
            Point3D[] vertexList;
            CoepGetPNTS3(CoeUtils.CoeoGetNamedParam(pObj, "vertices", 0), out vertexList);
            // A missing or malformed vertex list leaves vertexList null, so Length throws and
            // ProcessEntity's catch turns the object into a logged failure.
            int nPoints = vertexList.Length;
            if (nPoints < 2)
                return null;

            if (nPoints == 2)
                return new CmLine3d(vertexList[0], vertexList[1]);

            return new CmPolyline3d(vertexList);
        }

        /// <summary>
        /// Vertices are 2D, in the plane given by the object's pose, which is passed along with
        /// them.
        /// </summary>
        private static object ProcessPlanarPolyline3d(IntPtr pObj)
        {
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            Point2D[] vertexList;
            CoepGetPNTS2(CoeUtils.CoeoGetNamedParam(pObj, "vertices", 0), out vertexList);
            return new CmPlanarPolyline(vertexList, origin, rotation);
        }

        /// <summary>
        /// Same inputs as ProcessPlanarPolyline3d but builds a patch;
        /// ProcessPlanarPolylineExtrusion reuses this method for its base.
        /// </summary>
        private static object ProcessPlanarPatch(IntPtr pObj)
        {
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            Point2D[] vertexList;
            CoepGetPNTS2(CoeUtils.CoeoGetNamedParam(pObj, "vertices", 0), out vertexList);
            return new CmPlanarPatch(vertexList, origin, rotation);
        }

        /// <summary>
        /// The stored pose origin lies at the base of the box, and it is moved up half the height
        /// along the rotated Z axis to get the center.
        /// </summary>
        private static object ProcessRectangularBox(IntPtr pObj)
        {
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double width;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "width", 0), out width);
            double height;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0), out height);
            double depth;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "depth", 0), out depth);
            // Example: origin (0,0,0), identity rotation and height 2 give center (0,0,1).
            Point3D center = origin + 0.5 * height * (rotation * Vector3D.ZAxis);
            return new CmRectangularBox(center, rotation, new Vector3D(depth, width, height));
        }

        /// <summary>
        /// Reads height and direction first, then reuses ProcessPlanarPatch on the same object for
        /// the base pose and vertices.
        /// </summary>
        private static object ProcessPlanarPolylineExtrusion(IntPtr pObj)
        {
            double height;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0), out height);
            Vector3D direction;
            // Direction falls back to the Z axis when missing.
            CoepGetVEC3(CoeUtils.CoeoGetNamedParam(pObj, "direction", 0), out direction, Vector3D.ZAxis);
            var patch = ProcessPlanarPatch(pObj) as CmPlanarPatch;
            if (patch == null)
                return null;

            return new CmPlanarPolylineExtrusion(patch, height, direction);
        }

        /// <summary>
        /// Each typed steel reader passes its own type name as the section type, while
        /// StdShapeExtrusion objects carry theirs in a sectionType parameter.
        /// </summary>
        private static object ProcessSteelAngle(IntPtr pObj)
        {
            return ProcessSteelSection(pObj, "SteelAngle");
        }

        private static object ProcessSteelBar(IntPtr pObj)
        {
            return ProcessSteelSection(pObj, "SteelBar");
        }

        private static object ProcessSteelChannel(IntPtr pObj)
        {
            return ProcessSteelSection(pObj, "SteelChannel");
        }

        private static object ProcessSteelRectangularTube(IntPtr pObj)
        {
            return ProcessSteelSection(pObj, "SteelRectangularTube");
        }

        private static object ProcessSteelTee(IntPtr pObj)
        {
            return ProcessSteelSection(pObj, "SteelTee");
        }

        private static object ProcessSteelWideFlange(IntPtr pObj)
        {
            return ProcessSteelSection(pObj, "SteelWideFlange");
        }

        /// <summary>
        /// The section type comes from the object's own sectionType string and is then handled
        /// exactly like the typed steel objects.
        /// </summary>
        private static object ProcessSteelSection(IntPtr pObj)
        {
            string sectionType;
            CoeUtils.CoepGetString(CoeUtils.CoeoGetNamedParam(pObj, "sectionType", 0), out sectionType);
            return ProcessSteelSection(pObj, sectionType);
        }

        /// <summary>
        /// Builds a straight steel member from pose, depth, width and length; flange and web
        /// thickness are read for every shape except Bar.
        /// </summary>
        private static object ProcessSteelSection(IntPtr pObj, string sectionType)
        {
            Point3D center;
            Quaternion rotation;
            CoepGetTRANS(pObj, out center, out rotation);
            double flangeThickness = 0, webThickness = 0;
            double depth;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "depth", 0), out depth);
            double width;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "width", 0), out width);
            CmStdShapeExtrusion.SteelShape shape = CmStdShapeExtrusion.SteelShapeFromName(sectionType);
            // For a Bar, both thickness values stay 0.
            if (shape != CmStdShapeExtrusion.SteelShape.Bar)
            {
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "flangeThickness", 0),
                    out flangeThickness);
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "webThickness", 0), out webThickness);
            }
            double length;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "length", 0), out length);
            return new CmStdShapeExtrusion(center, rotation, sectionType, length, depth, width,
                flangeThickness, webThickness);
        }

        /// <summary>
        /// Reads the same profile parameters as ProcessSteelSection but has no length, and returns
        /// a flat CmPlanarPolyline profile instead of an extrusion.
        /// </summary>
        private static object ProcessSteelShape(IntPtr pObj)
        {
            string sectionType;
            CoeUtils.CoepGetString(CoeUtils.CoeoGetNamedParam(pObj, "sectionType", 0), out sectionType);
            Point3D center;
            Quaternion rotation;
            CoepGetTRANS(pObj, out center, out rotation);
            double flangeThickness = 0, webThickness = 0;
            double depth;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "depth", 0), out depth);
            double width;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "width", 0), out width);
            CmStdShapeExtrusion.SteelShape shape = CmStdShapeExtrusion.SteelShapeFromName(sectionType);
            if (shape != CmStdShapeExtrusion.SteelShape.Bar)
            {
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "flangeThickness", 0),
                    out flangeThickness);
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "webThickness", 0), out webThickness);
            }
            return new CmPlanarPolyline(center, rotation, sectionType, depth, width, flangeThickness, webThickness);
        }

        /// <summary>
        /// The pose origin is the start of the axis, and the axis runs along the rotated Z
        /// direction.
        /// </summary>
        private static object ProcessCylinder(IntPtr pObj)
        {
            Point3D origin; // start point and axis direction
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double radius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius", 0), out radius);
            double height;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0), out height);
            // Example: origin (1,0,0), identity rotation and height 3 give endPoint (1,0,3).
            Point3D endPoint = origin + height*(rotation*Vector3D.ZAxis);
            return new CmCylinder(origin, endPoint, radius);
        }

        /// <summary>
        /// Like the cylinder, but with separate radii at the start (radius0) and the end (radius1).
        /// </summary>
        private static object ProcessCone(IntPtr pObj)
        {
            Point3D origin; // start point and axis direction
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double radius0;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius0", 0), out radius0);
            double radius1;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius1", 0), out radius1);
            double height;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0), out height);
            Point3D endPoint = origin + height * (rotation * Vector3D.ZAxis);
            return new CmCone(origin, endPoint, radius0, radius1);
        }

        /// <summary>
        /// Unlike the cone, the axis follows a stored direction in the local frame, and the rotated
        /// Z axis is passed separately as xAxisAlignment.
        /// </summary>
        private static object ProcessReducer(IntPtr pObj)
        {
            Point3D origin; // start point and axis direction
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double radius0;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius0", 0), out radius0);
            double radius1;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius1", 0), out radius1);
            double height;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0), out height);
            Vector3D direction;
            // Direction defaults to Z; a direction with a zero Z component is rejected on the next
            // line.
            CoepGetVEC3(CoeUtils.CoeoGetNamedParam(pObj, "direction", 0), out direction, Vector3D.ZAxis);
            if (direction.Z == 0)
                return null; // to be consistent with the creation methods
            Point3D endPoint = origin + height * (rotation * direction);
            // The rotated local Z axis serves as the alignment vector even when the axis itself
            // uses another direction.
            Vector3D xAxisAlignment = rotation * Vector3D.ZAxis;
            return new CmReducer(origin, endPoint, xAxisAlignment, radius0, radius1);
        }

        /// <summary>
        /// Only the pose origin is used; the rotation is read but has no effect on a sphere.
        /// </summary>
        private static object ProcessSphere(IntPtr pObj)
        {
            Point3D center;
            Quaternion rotation;
            CoepGetTRANS(pObj, out center, out rotation);
            double radius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius", 0), out radius);
            return new CmSphere(center, radius);
        }

        /// <summary>
        /// Builds a torus from its pose, the two radii and an optional miter count (default 0).
        /// </summary>
        private static object ProcessTorus(IntPtr pObj)
        {
            Point3D center;
            Quaternion rotation;
            CoepGetTRANS(pObj, out center, out rotation);
            double majorRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "majorRadius", 0), out majorRadius);
            double minorRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "minorRadius", 0), out minorRadius);
            // Keeps the tube narrower than the ring; for example major 10 and minor 12 give minor
            // 9.9.
            if (minorRadius >= majorRadius) minorRadius = 0.99 * majorRadius;
            int miterCount;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "miterCount", 0), out miterCount, 0);
            return new CmTorus(center, rotation, minorRadius, majorRadius, miterCount);
        }

        /// <summary>
        /// Elbow: a torus segment from its pose, radii, sweep angle and miter count, with the same
        /// radius clamp as ProcessTorus.
        /// </summary>
        private static object ProcessElbow(IntPtr pObj)
        {
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double majorRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "majorRadius", 0), out majorRadius);
            double minorRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "minorRadius", 0), out minorRadius);
            if (minorRadius >= majorRadius) minorRadius = 0.99*majorRadius;
            double endAngle;
            // Without an endAngle the elbow sweeps π/2; negative angles are raised by 2π, so -π/2
            // becomes 3π/2.
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "endAngle", 0), out endAngle, 0.5*Math.PI);
            while (endAngle < 0)
                endAngle += Math.PI*2;
            int miterCount;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "miterCount", 0), out miterCount, 0);
            // Counts below -1 are made positive, -1 is kept, and anything above 63 becomes 0. The
            // check order means -100 becomes 100 and then 0.
            if (miterCount < -1)
                miterCount = -miterCount;
            if (miterCount > 63)
                miterCount = 0;
            return new CmElbow(origin, rotation, minorRadius, majorRadius, endAngle, miterCount);
        }

        /// <summary>
        /// Same as ProcessElbow with a second tube radius for the far end.
        /// </summary>
        private static object ProcessReducingElbow(IntPtr pObj)
        {
            Point3D origin; // start point and axis direction
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double majorRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "majorRadius", 0), out majorRadius);
            double minorRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "minorRadius", 0), out minorRadius);
            double minorRadius1;
            // minorRadius1 defaults to the raw minorRadius read above, before either radius is
            // clamped; both are then clamped to 0.99 × majorRadius on their own.
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "minorRadius1", 0), out minorRadius1, minorRadius);
            if (minorRadius >= majorRadius) minorRadius = 0.99*majorRadius;
            if (minorRadius1 >= majorRadius) minorRadius1 = 0.99*majorRadius;
            double endAngle;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "endAngle", 0), out endAngle, 0.5*Math.PI);
            while (endAngle < 0)
                endAngle += Math.PI*2;
            int miterCount;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "miterCount", 0), out miterCount, 0);
            if (miterCount < -1)
                miterCount = -miterCount;
            if (miterCount > 63)
                miterCount = 0;
            return new CmReducingElbow(origin, rotation, minorRadius, minorRadius1, majorRadius, endAngle, miterCount);
        }

        /// <summary>
        /// Builds a valve from its pose: the body lies along the local Z axis centered on the
        /// origin, and the stem points along the local Y axis.
        /// </summary>
        private static object ProcessValve(IntPtr pObj)
        {
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double coneRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "coneRadius", 0),
                out coneRadius);
            double valveLength;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "valveLength", 0),
                out valveLength);
            double stemLength;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "stemLength", 0),
                out stemLength);
            double handwheelRadius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "handwheelRadius", 0),
                out handwheelRadius);
            double handwheelOffset;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "handwheelOffset", 0),
                out handwheelOffset);
            double stemThickness, handwheelThickness;
            IntPtr pParam = CoeUtils.CoeoGetNamedParam(pObj, "cycloneParam", 0);
            // Thicknesses come from a nested cycloneParam object when present; otherwise both are
            // derived from coneRadius.
            if (pParam != IntPtr.Zero)
            {
                IntPtr pObj2;
                CoeUtils.CoepGetCoecObject(pParam, out pObj2);
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj2, 
                    "stemThickness", 0), out stemThickness);
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj2, 
                    "handwheelThickness", 0), out handwheelThickness);
            }
            else
            {
                // Example: coneRadius 0.5 gives a stem and handwheel thickness of 0.05.
                stemThickness = coneRadius/10;
                handwheelThickness = coneRadius/10;
            }
            // valveCenter and valveEnd lie half the valve length on either side of the origin; for
            // valveLength 2 they sit one unit below and above it along local Z.
            Point3D valveCenter = origin - 0.5*valveLength*(rotation*Vector3D.ZAxis);
            Point3D valveEnd = origin + 0.5*valveLength*(rotation*Vector3D.ZAxis);
            // The stem end lies stemLength along the rotated Y axis, perpendicular to the body.
            Point3D stemEnd = origin + stemLength*(rotation*Vector3D.YAxis);
            return new CmValve(valveCenter, valveEnd, stemEnd, coneRadius, stemLength, handwheelRadius,
                handwheelOffset, stemThickness, handwheelThickness);
        }

        /// <summary>
        /// The type parameter selects how pipe and flange dimensions are read and completed;
        /// negative types yield null, and every value above 1 takes the last branch.
        /// </summary>
        private static object ProcessPipeFlange(IntPtr pObj)
        {
            Point3D origin; // start point and axis direction
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            int type;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "type", 0), out type, 0);
            if (type < 0)
                return null; // to be consistent with the creation methods

            double radius;
            double height;
            double flangeRadius;
            double flangeHeight;
            // Type 0 stores a single radius and height, used for both the pipe and the flange.
            if (type == 0)
            {
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius", 0),
                    out radius);
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0),
                    out height);
                flangeRadius = radius;
                flangeHeight = height;
            }
            else if (type == 1)
            {
                // Type 1: all four values default to 0, and afterwards each pipe/flange pair is
                // set to its larger value; for example radius 2 and flangeradius 3 both become 3.
                CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "radius", 0), out radius, 0.0);
                CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "height", 0), out height, 0.0);
                CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "flangeradius", 0), out flangeRadius, 0.0);
                CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "flangeheight", 0), out flangeHeight, 0.0);
                radius = flangeRadius = Math.Max(radius, flangeRadius);
                height = flangeHeight = Math.Max(height, flangeHeight);
            }
            else // type == 2
            {
                // Type 2 and above: flange values default to the pipe values, missing pipe values
                // are derived, and inconsistent combinations are rejected.
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius", 0),
                    out radius);
                CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0),
                    out height);
                CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "flangeradius", 0),
                    out flangeRadius, radius);
                CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "flangeheight", 0),
                    out flangeHeight, height);

                // supply missing values
                if (radius == 0.0)
                    radius = flangeRadius*0.75;
                // Keeps the total height above the flange height: with flangeHeight 1, a height of
                // 0 or 1 becomes 1.001. A missing radius becomes 3/4 of the flange radius, so
                // flangeRadius 4 gives 3.
                if (height == 0.0 || height == flangeHeight)
                    height = flangeHeight*1.001;

                // sanity check
                if (flangeHeight > height)
                    return null;
                if (flangeRadius < radius)
                    return null;
            }
            // The flange axis ends height along the rotated Z axis from the pose origin.
            Point3D endPoint = origin + height * (rotation * Vector3D.ZAxis);
            return new CmFlange(origin, endPoint, radius, flangeRadius, flangeHeight);
        }

        /// <summary>
        /// Reads a tee and rejects branch sizes that do not fit the run pipe, allowing 0.1%
        /// tolerance in each check.
        /// </summary>
        private static object ProcessPipeTee(IntPtr pObj)
        {
            Point3D origin; // start point and axis direction
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            double radius;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "radius", 0), out radius);
            double height;
            CoeUtils.CoepGetDouble(CoeUtils.CoeoGetNamedParam(pObj, "height", 0), out height);
            double branchRadius;
            // branchRadius defaults to the run radius, and branchHeight to radius + branchRadius.
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "branchradius", 0), out branchRadius, radius);
            double branchHeight;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "branchheight", 0), out branchHeight,
                radius + branchRadius);
            // Requires branchRadius ≤ radius·1.001, branchRadius ≤ height·1.001/2 and branchHeight
            // ≥ radius/1.001. Example: radius 1 and height 1.5 with the default branch radius 1
            // fail the second check (1 > 0.75075).
            if (branchRadius > radius * 1.001)
                return null; // to be consistent with the creation methods
            if (branchRadius > height * 1.001 / 2)
                return null; // to be consistent with the creation methods
            if (branchHeight < radius / 1.001)
                return null; // to be consistent with the creation methods
            return new CmTee(origin, rotation, radius, branchRadius, height, branchHeight);
        }

        /// <summary>
        /// Returns a flat list of the group's members; nested groups are flattened into it by
        /// ReadGeometricGroup.
        /// </summary>
        private object ProcessGeometricGroup(IntPtr pObj)
        {
            List<CmGeometricObj> entities = new List<CmGeometricObj>(32);
            ReadGeometricGroup(pObj, entities);
            return entities;
        }

        /// <summary>
        /// Reads every member ID through ProcessEntity, so members get their appearance and
        /// transform there, and cycles are cut by the _ObjectsInProgress check. Member lists are
        /// appended element by element, which flattens nested groups.
        /// </summary>
        private void ReadGeometricGroup(IntPtr pGroup, ICollection<CmGeometricObj> entities)
        {
            uint[] objectList;
            CoeUtils.CoepGetUintArray(CoeUtils.CoeoGetNamedParam(pGroup, "objectList", 0), out objectList);
            // A group with no or an empty objectList contributes nothing.
            if (objectList == null || objectList.Length == 0)
                return;

            foreach (var objectId in objectList)
            {
                // Each member gets its own transaction, disposed at the end of the iteration.
                using (var trans = new CoeTransaction())
                {
                    IntPtr pEnt = trans.ReadAndTrack(_CoeReader, objectId);
                    var graphics = ProcessEntity(pEnt, objectId);
                    if (graphics == null)
                        continue;
                    // Failed or skipped members come back as null and are left out, while the rest
                    // of the group is still read.
                    if (graphics is CmGeometricObj)
                    {
                        var entity = (CmGeometricObj) graphics;
                        entities.Add(entity);
                    }
                    // Collections returned by nested groups are appended element by element, which
                    // flattens the hierarchy.
                    if (graphics is IEnumerable<CmGeometricObj>)
                    {
                        foreach (CmGeometricObj geomEnt in (IEnumerable<CmGeometricObj>) graphics)
                            entities.Add(geomEnt);
                    }
                }
            }
                
        }

        /// <summary>
        /// The exclusion volume becomes a box at the pose origin with size given by the thickness
        /// vector; unlike ProcessRectangularBox, the origin is not shifted.
        /// </summary>
        private static object ProcessExclusionVolume(IntPtr pObj)
        {
            // volume extents
            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            Vector3D thickness;
            // With no default, a missing or unreadable thickness leaves the Z-axis fallback from
            // CoepGetVEC3, so only an explicitly zero vector is rejected next.
            CoepGetVEC3(CoeUtils.CoeoGetNamedParam(pObj, "thickness", 0), out thickness, default(Vector3D?));
            if (thickness.IsZeroLength)
                return null;

            // the exclusion volume is on the xy-plane
            return new CmRectangularBox(origin, rotation, thickness);
        }

        /// <summary>
        /// Converts HSV, each component on a 0..1 scale, to 8-bit RGB by the standard six-sector
        /// formula.
        /// </summary>
        private static RGBA ConvertHsvToRgb(double h, double s, double v)
        {
            double r, g, b;
            // Zero saturation is a gray of level v whatever the hue.
            if (s == 0)
            {
                r = g = b = v;
            }
            else
            {
                // Hues outside [0,1) are replaced by 0 (red), which keeps hstep within 0..5.
                if (h < 0)
                    h = 0;
                if (h >= 1.0)
                    h = 0;

                // Example with s = v = 1 and h = 0.5: h becomes 3, hstep 3 and f 0, so p = 0 and q
                // = 1, giving r = 0, g = 1, b = 1 (cyan).
                h *= 6.0;
                int hstep = (int) h;
                double f = (h - hstep);
                double p = v*(1.0 - s);
                double q = v*(1.0 - s*f);
                double t = v*(1.0 - s*(1.0 - f));
                switch (hstep)
                {
                    case 0:
                        r = v;
                        g = t;
                        b = p;
                        break;
                    case 1:
                        r = q;
                        g = v;
                        b = p;
                        break;
                    case 2:
                        r = p;
                        g = v;
                        b = t;
                        break;
                    case 3:
                        r = p;
                        g = q;
                        b = v;
                        break;
                    case 4:
                        r = t;
                        g = p;
                        b = v;
                        break;
                    case 5:
                        r = v;
                        g = p;
                        b = q;
                        break;
                    default:
                        r = g = b = 0;
                        break;
                }
            }
            // Components are truncated, not rounded, so 0.999 maps to 254.
            return new RGBA((int)(r * 255), (int)(g * 255), (int)(b * 255));
        }

        /// <summary>
        /// The mapped range is given on the 0..1 scale that ConvertIntensityToRgb gets. When it is
        /// not a proper range (minimum not below maximum), the range of the intensities is used
        /// instead: the stored minimum and maximum intensity when they form a range, else those
        /// of the first vertexCount intensities.
        /// </summary>
        private static void VerifyIntensityMappingRange(double minIntensity, double maxIntensity, short[] intensities,
            int vertexCount, ref double minMappedValue, ref double maxMappedValue)
        {
            // A usable stored range is kept as it is.
            if (minMappedValue < maxMappedValue)
                return;
            double low = minIntensity, high = maxIntensity;
            // Scans only the first vertexCount values. With no values, low stays above high, so
            // the mapped range is left unchanged.
            if (!(low < high) && intensities != null)
            {
                low = double.MaxValue;
                high = double.MinValue;
                for (int i = 0; i < vertexCount && i < intensities.Length; i++)
                {
                    low = Math.Min(low, intensities[i]);
                    high = Math.Max(high, intensities[i]);
                }
            }
            // Intensities are shorts, and (32768 + x) / 65535 maps -32768 to 0 and 32767 to 1, the
            // same scale ProcessTriMesh uses per vertex.
            if (low < high)
            {
                minMappedValue = (32768.0 + low) / 65535.0;
                maxMappedValue = (32768.0 + high) / 65535.0;
            }
        }

        /// <summary>
        /// Normalises an intensity into the given range and maps it onto hues 0 to 0.667. Example:
        /// the middle of the range gives h ≈ 0.3335, sector 2, and the color (0,255,0).
        /// </summary>
        private static RGBA ConvertIntensityToRgb(double intensity, double minIts, double maxIts)
        {
            double value;
            // An empty range (max == min) skips the division and only offsets by the minimum,
            // which avoids dividing by zero.
            if (maxIts == minIts)
                value = intensity - minIts;
            else
                value = (intensity - minIts) / (maxIts - minIts);

            // rainbow color scheme
            double h = 0.667 * value; // 240 -> 0
            return ConvertHsvToRgb(h, 1, 1);
        }

        /// <summary>
        /// Builds a triangle mesh from flat float arrays of positions and optional normals,
        /// intensities or colors, plus triangle-strip indices and lengths. Rejections return 1
        /// instead of null, so ProcessEntity neither logs a failure nor yields anything.
        /// </summary>
        private static object ProcessTriMesh(IntPtr pObj)
        {
            int vertexCount;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "vertexCount", 0), out vertexCount, 0);
            int faceCount;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "faceCount", 0), out faceCount, 0);
            // The stored counts are checked first; the vertex count is then replaced by the real
            // length of the vertex array.
            if (vertexCount < 3 || faceCount < 1)
                return 1; // to be consistent with the creation methods

            float[] vertices;
            int rc = CoeUtils.CoepGetFloatArray(CoeUtils.CoeoGetNamedParam(pObj, "vertices", 0),
                out vertices);
            if (rc != StatusOkay)
                return 1; // to be consistent with the creation methods
            // Example: 30 floats give 10 vertices, whatever vertexCount said.
            int allVertexCount = (int) (vertices.Length/3);
            if (vertexCount != allVertexCount)
                vertexCount = allVertexCount;

            float[] normals;
            rc = CoeUtils.CoepGetFloatArray(CoeUtils.CoeoGetNamedParam(pObj, "normals", 0), out normals);
            int normalCount = rc == StatusFailed ? 0 : (int) (normals.Length/3);
            // Each optional per-vertex array must either be missing or match the vertex count
            // exactly; a length mismatch rejects the whole mesh.
            if (normalCount > 0 && normalCount != vertexCount)
                return 1; // to be consistent with the creation methods

            short[] intensities;
            rc = CoeUtils.CoepGetShortArray(CoeUtils.CoeoGetNamedParam(pObj, "intensities", 0),
                out intensities);
            int itsCount = rc == StatusFailed ? 0 : intensities.Length;
            if (itsCount > 0 && itsCount != vertexCount)
                return 1; // to be consistent with the creation methods

            byte[] binColors;
            rc = CoeUtils.CoepGetUcharArray(CoeUtils.CoeoGetNamedParam(pObj, "colors", 0), out binColors);
            int colorCount = rc == StatusFailed ? 0 : (int) (binColors.Length/3);
            if (colorCount > 0 && colorCount != vertexCount)
                return 1; // to be consistent with the creation methods

            int[] indexList;
            CoeUtils.CoepGetIntArray(CoeUtils.CoeoGetNamedParam(pObj, "triStripIndices", 0), out indexList);
            int indexCount = rc == StatusFailed ? 0 : indexList.Length;
            int[] lengthList;
            rc = CoeUtils.CoepGetIntArray(CoeUtils.CoeoGetNamedParam(pObj, "triStripLens", 0),
                out lengthList);
            int lengthCount = rc == StatusFailed ? 0 : lengthList.Length;

            int intensityMapType;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "intensityMapType", 0), out intensityMapType, 1);
            int intensityMapMask;
            CoepGetINT(CoeUtils.CoeoGetNamedParam(pObj, "intensityMapMask", 0), out intensityMapMask, 2);
            double minIntensity;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "minIntensity", 0), out minIntensity, 0);
            double maxIntensity;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "maxIntensity", 0), out maxIntensity, 0);
            double minMappedValue;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "minMappedValue", 0), out minMappedValue, 0);
            double maxMappedValue;
            CoepGetDBL(CoeUtils.CoeoGetNamedParam(pObj, "maxMappedValue", 0), out maxMappedValue, 0);
            // handle invalid color map range
            VerifyIntensityMappingRange(minIntensity, maxIntensity, intensities, vertexCount, ref minMappedValue,
                ref maxMappedValue);

            Point3D origin;
            Quaternion rotation;
            CoepGetTRANS(pObj, out origin, out rotation);
            // Vertex positions are rotated by the pose here, while the origin is handed to the
            // mesh separately.
            Point3DFloat[] vertexList = new Point3DFloat[vertexCount];
            for (int i = 0; i < vertexCount; ++i)
            {
                int offset = i*3;
                vertexList[i] = (Point3DFloat) (rotation*new Point3D(vertices[offset], vertices[offset + 1],
                    vertices[offset + 2]));
            }
            RGBA[] colorList = null;
            // Intensities take priority over stored colors when both are present.
            if (itsCount > 0)
            {
                colorList = new RGBA[vertexCount];
                for (int j = 0; j < vertexCount; ++j)
                {
                    // Each short intensity is brought to the 0..1 scale before coloring against
                    // the mapped range from VerifyIntensityMappingRange.
                    double threshold = (32768.0 + intensities[j])/65535.0;
                    colorList[j] = ConvertIntensityToRgb(threshold, minMappedValue, maxMappedValue);
                }
            }
            else if (colorCount > 0)
            {
                // Stored colors are three bytes per vertex in red, green, blue order.
                colorList = new RGBA[vertexCount];
                for (int m = 0; m < vertexCount; m++)
                {
                    int i = m * 3;
                    colorList[m] = new RGBA((int) binColors[i], (int) binColors[i + 1], (int) binColors[i + 2]);
                }
            }
            Vector3DFloat[] normalList = null;
            // Normals get the same rotation as the vertices so they stay consistent with the
            // rotated positions.
            if (normalCount > 0)
            {
                normalList = new Vector3DFloat[vertexCount];
                for (int m = 0; m < vertexCount; ++m)
                {
                    int i = m * 3;
                    normalList[m] = (Vector3DFloat) (rotation*new Vector3D(normals[i], normals[i + 1], normals[i + 2]));
                }
            }
            return new CmTriangularMesh(origin, vertexList, colorList, normalList,
                indexList, lengthList);
        }

        /// <summary>
        /// Point sets are registered but always produce null, so each one is logged as failed and
        /// dropped.
        /// </summary>
        private static object ProcessPointSet(IntPtr pObj)
        {
            return null;
        }

        /// <summary>
        /// Reads the pose sub-object: rotation from a four-double array, and origin from its
        /// translation. It returns failed only when there is no pose, and a missing rotation or
        /// translation keeps its default.
        /// </summary>
        private static int CoepGetTRANS(IntPtr pObj, out Point3D origin, out Quaternion rotation)
        {
            origin = Point3D.Origin;
            rotation = new Quaternion();
            IntPtr pParam1 = CoeUtils.CoeoGetNamedParam(pObj, "pose", 0);
            if (pParam1 == IntPtr.Zero)
                return StatusFailed;

            IntPtr pObj2;
            CoeUtils.CoepGetCoecObject(pParam1, out pObj2);
            // Parameters are looked up on the pose object, not on the entity itself.
            pParam1 = CoeUtils.CoeoGetNamedParam(pObj2, "rotation", 0);
            if (pParam1 != IntPtr.Zero)
            {
                double[] rotationAxis;
                // The quaternion is built from a vector of the first three values and the fourth
                // value.
                if (CoeUtils.CoepGetDoubleArray(pParam1, out rotationAxis) == StatusOkay)
                    rotation = new Quaternion(new Vector3D(rotationAxis[0], rotationAxis[1], rotationAxis[2]),
                        rotationAxis[3]);
            }

            // The translation uses a null default, so a malformed value leaves the origin.
            pParam1 = CoeUtils.CoeoGetNamedParam(pObj2, "translation", 0);
            if (pParam1 != IntPtr.Zero)
                CoepGetPNT3(pParam1, out origin, null);
            return StatusOkay;
        }

        /// <summary>
        /// Looks for a name under "name" or "Name"; failing that, falls back to the annotations
        /// object, taking its "Name" entry or else its first entry, and reads that entry's "value"
        /// string.
        /// </summary>
        private static int CoeoGetPNAME(IntPtr pObj, out string pVal, string defValue)
        {
            IntPtr pParam = CoeUtils.CoeoGetNamedParam(pObj, "name", 0);
            if (pParam == IntPtr.Zero)
                pParam = CoeUtils.CoeoGetNamedParam(pObj, "Name", 0);

            // With a non-null defValue a missing name parameter succeeds with the default, so the
            // annotation fallback runs only when no default is given or the string read fails.
            int rc = CoepGetSTR(pParam, out pVal, defValue);
            if (rc == StatusFailed)
            {
                // Look  for annotations if there is no "name" parameter
                pParam = CoeUtils.CoeoGetNamedParam(pObj, "annotations", 0);

                if (pParam == IntPtr.Zero)
                    return rc;

                IntPtr pObject;
                CoeUtils.CoepGetCoecObject(pParam, out pObject);
                uint nParam;
                CoeUtils.CoeoGetParamCount(pObject, out nParam);

                if (nParam == 0u)
                    return rc;

                // global navigation system objects use "Name" even the value should be "description"
                // this is not a bug in our code but a design issue in the CY2 COE file export.
                // so don't change the following code order!
                pParam = CoeUtils.CoeoGetNamedParam(pObject, "Name", 0);

                // When no "Name" annotation exists, the first annotation of any name is used.
                if (pParam == IntPtr.Zero)
                    pParam = CoeUtils.CoeoGetParam(pObject, 0);

                if (pParam == IntPtr.Zero)
                    return rc;

                IntPtr valuePointer;
                CoeUtils.CoepGetCoecObject(pParam, out valuePointer);
                // The annotation's text sits in the "value" parameter of the annotation object.
                rc = CoepGetSTR(CoeUtils.CoeoGetNamedParam(valuePointer, "value", 0), out pVal, defValue);
            }

            return rc;
        }

        /// <summary>
        /// Reads any integer-like parameter into an int by its type tag. A missing parameter gives
        /// defValue with success, while an unknown type gives 0, not the default, with failure.
        /// </summary>
        private static int CoepGetINT(IntPtr pParam, out int pVal, int defValue)
        {
            if (pParam == IntPtr.Zero)
            {
                pVal = defValue;
                return StatusOkay;
            }

            int tid;
            CoeUtils.CoepGetType(pParam, out tid);

            switch (tid)
            {
                case TypeBool:
                    int pValBool;
                    int valResult1 = CoeUtils.CoepGetBool(pParam, out pValBool);
                    pVal = pValBool;
                    return valResult1;
                case TypeChar:
                    char pValChar;
                    int valResult2 = CoeUtils.CoepGetChar(pParam, out pValChar);
                    pVal = pValChar;
                    return valResult2;
                case TypeUChar:
                    byte pValByte;
                    int valResult3 = CoeUtils.CoepGetUchar(pParam, out pValByte);
                    pVal = pValByte;
                    return valResult3;
                case TypeShort:
                    short pValShort;
                    int valResult4 = CoeUtils.CoepGetShort(pParam, out pValShort);
                    pVal = pValShort;
                    return valResult4;
                case TypeUShort:
                    ushort pValUShort;
                    int valResult5 = CoeUtils.CoepGetUshort(pParam, out pValUShort);
                    pVal = pValUShort;
                    return valResult5;
                case TypeInt:
                    int pValInt;
                    int valResult6 = CoeUtils.CoepGetInt(pParam, out pValInt);
                    pVal = pValInt;
                    return valResult6;
                case TypeUInt:
                    uint pValUInt;
                    int valResult7 = CoeUtils.CoepGetUint(pParam, out pValUInt);
                    // Unsigned values are cast to int, so in an unchecked context 4294967295
                    // becomes -1.
                    pVal = (int) pValUInt;
                    return valResult7;
                case TypeLong:
                    int pValInt2;
                    int valResult8 = CoeUtils.CoepGetLong(pParam, out pValInt2);
                    pVal = pValInt2;
                    return valResult8;
                case TypeULong:
                    uint pValUInt2;
                    int valResult9 = CoeUtils.CoepGetUlong(pParam, out pValUInt2);
                    pVal = (int) pValUInt2;
                    return valResult9;
                default:
                    CoePrint.printf(
                        "INT-Incompatible type {0} in reading parameter {1}\n",
                        tid, CoeUtils.CoepGetName(pParam));
                    // Unlike CoepGetDBL, an incompatible type yields 0 rather than defValue.
                    pVal = 0;
                    return StatusFailed;
            }
        }

        /// <summary>
        /// Reads float or double parameters into a double; a missing parameter gives defValue with
        /// success, and an incompatible type gives defValue with failure.
        /// </summary>
        private static int CoepGetDBL(IntPtr pParam, out double pVal, double defValue)
        {
            if (pParam == IntPtr.Zero)
            {
                pVal = defValue;
                return StatusOkay;
            }

            int tid;
            CoeUtils.CoepGetType(pParam, out tid);

            float pValFloat;
            switch (tid)
            {
                case TypeFloat:
                    int valResult1 = CoeUtils.CoepGetFloat(pParam, out pValFloat);
                    pVal = pValFloat;
                    return valResult1;
                case TypeDouble:
                    double pValDouble;
                    int valResult2 = CoeUtils.CoepGetDouble(pParam, out pValDouble);
                    pVal = pValDouble;
                    return valResult2;
                default:
                    CoePrint.printf(
                        "DBL-Incompatible type {0} in reading parameter {1}\n",
                        tid, CoeUtils.CoepGetName(pParam));
                    pVal = defValue;
                    return StatusFailed;
            }
        }

        /// <summary>
        /// Reads a three-double vector. pVal is set to the default, or the Z axis when none is
        /// given, before any check, so every failure path leaves that value.
        /// </summary>
        private static int CoepGetVEC3(IntPtr pParam, out Vector3D pVal, Vector3D? defValue)
        {
            // A missing parameter counts as success only when a default was supplied.
            pVal = defValue.HasValue ? defValue.Value : Vector3D.ZAxis;
            if (pParam == IntPtr.Zero)
                return defValue.HasValue ? StatusOkay : StatusFailed;

            int tid;
            CoeUtils.CoepGetType(pParam, out tid);
            // Only double arrays are accepted for vectors, whereas points also accept float
            // arrays.
            if (tid != TypeDoubleArray)
            {
                CoePrint.printf(
                    "VEC-Incompatible type {0} in reading parameter {1}\n", tid, CoeUtils.CoepGetName(pParam));
                return StatusFailed;
            }


            double[] pValDoubleArray;
            int valResult1 = CoeUtils.CoepGetDoubleArray(pParam, out pValDoubleArray);
            // Arrays of any length other than 3 are rejected and keep the preset pVal.
            if (valResult1 != StatusOkay || pValDoubleArray.Length != 3)
            {
                CoePrint.printf("Double array length is not 3 in reading parameter {0}\n",
                    CoeUtils.CoepGetName(pParam));
                return StatusFailed;
            }
            pVal = new Vector3D(pValDoubleArray[0], pValDoubleArray[1], pValDoubleArray[2]);
            return pValDoubleArray.Length > 3 ? StatusFailed : StatusOkay;
        }

        /// <summary>
        /// Reads a point from a three-element float or double array. Missing or malformed values
        /// fall back to defValue or the origin, and missing succeeds only when a default was given.
        /// </summary>
        private static int CoepGetPNT3(IntPtr pParam, out Point3D pVal, Point3D? defValue)
        {
            if (pParam == IntPtr.Zero)
            {
                pVal = defValue.HasValue ? defValue.Value : Point3D.Origin;
                return defValue.HasValue ? StatusOkay : StatusFailed;
            }

            int tid;
            CoeUtils.CoepGetType(pParam, out tid);
            // Float and double arrays are both accepted and widened to double coordinates.
            switch (tid)
            {
                case TypeFloatArray:
                    float[] pValFloatArray;
                    int valResult1 = CoeUtils.CoepGetFloatArray(pParam, out pValFloatArray);
                    if (valResult1 != StatusOkay || pValFloatArray.Length != 3)
                    {
                        CoePrint.printf(
                            "Float array length is not 3 in reading parameter {0}\n", CoeUtils.CoepGetName(pParam));
                        pVal = defValue.HasValue ? defValue.Value : Point3D.Origin;
                        return StatusFailed;
                    }
                    pVal = new Point3D(pValFloatArray[0], pValFloatArray[1], pValFloatArray[2]);
                    return pValFloatArray.Length > 3 ? StatusFailed : StatusOkay;
                case TypeDoubleArray:
                    double[] pValDoubleArray;
                    int valResult2 = CoeUtils.CoepGetDoubleArray(pParam, out pValDoubleArray);
                    if (valResult2 != StatusOkay || pValDoubleArray.Length != 3)
                    {
                        CoePrint.printf(
                            "Double array length is not 3 in reading parameter {0}\n", CoeUtils.CoepGetName(pParam));
                        pVal = defValue.HasValue ? defValue.Value : Point3D.Origin;
                        return StatusFailed;
                    }
                    pVal = new Point3D(pValDoubleArray[0], pValDoubleArray[1], pValDoubleArray[2]);
                    return pValDoubleArray.Length > 3 ? StatusFailed : StatusOkay;
            }
            CoePrint.printf(
                "PNT-Incompatible type {0} in reading parameter {1}\n", tid, CoeUtils.CoepGetName(pParam));
            pVal = defValue.HasValue ? defValue.Value : Point3D.Origin;
            return StatusFailed;
        }

        /// <summary>
        /// Reads a flat float or double array as consecutive xyz triples. Any failure leaves pVal
        /// null, and a missing parameter counts as failure.
        /// </summary>
        private static int CoepGetPNTS3(IntPtr pParam, out Point3D[] pVal)
        {
            pVal = null;
            if (pParam == IntPtr.Zero)
                return StatusFailed; // vertextList is mandatory

            int tid;
            CoeUtils.CoepGetType(pParam, out tid);
            switch (tid)
            {
                case TypeFloatArray:
                    float[] pValFloatArray;
                    int valResult1 = CoeUtils.CoepGetFloatArray(pParam, out pValFloatArray);
                    // A length that is not a multiple of 3 rejects the whole list; an empty array
                    // passes and yields no points.
                    if (valResult1 != StatusOkay || pValFloatArray.Length%3 != 0)
                    {
                        CoePrint.printf(
                            "Float array length is not 3 times in reading parameter {0}\n",
                            CoeUtils.CoepGetName(pParam));
                        return StatusFailed;
                    }
                    // Example: 9 values give 3 points, with point i taken from elements 3i, 3i+1
                    // and 3i+2.
                    int nPoints1 = pValFloatArray.Length/3;
                    pVal = new Point3D[nPoints1];
                    for (int i = 0, j = 0; i < nPoints1; i++, j += 3)
                        pVal[i] = new Point3D(pValFloatArray[j], pValFloatArray[j + 1], pValFloatArray[j + 2]);
                    return StatusOkay;
                case TypeDoubleArray:
                    double[] pValDoubleArray;
                    int valResult2 = CoeUtils.CoepGetDoubleArray(pParam, out pValDoubleArray);
                    if (valResult2 != StatusOkay || pValDoubleArray.Length%3 != 0)
                    {
                        CoePrint.printf(
                            "Double array length is not 3 times in reading parameter {0}\n",
                            CoeUtils.CoepGetName(pParam));
                        return StatusFailed;
                    }
                    int nPoints2 = pValDoubleArray.Length/3;
                    pVal = new Point3D[nPoints2];
                    for (int i = 0, j = 0; i < nPoints2; i++, j += 3)
                        pVal[i] = new Point3D(pValDoubleArray[j], pValDoubleArray[j + 1], pValDoubleArray[j + 2]);
                    return StatusOkay;
            }
            CoePrint.printf(
                "PNT-Incompatible type in reading parameter {0}\n", CoeUtils.CoepGetName(pParam));
            return StatusFailed;
        }

        /// <summary>
        /// The 2D counterpart of CoepGetPNTS3: consecutive xy pairs, null on any failure.
        /// </summary>
        private static int CoepGetPNTS2(IntPtr pParam, out Point2D[] pVal)
        {
            pVal = null;
            if (pParam == IntPtr.Zero)
                return StatusFailed; // vertextList is mandatory

            int tid;
            CoeUtils.CoepGetType(pParam, out tid);
            switch (tid)
            {
                case TypeFloatArray:
                    {
                    float[] pValFloatArray;
                    int valResult1 = CoeUtils.CoepGetFloatArray(pParam, out pValFloatArray);
                    // An odd length rejects the list; for example 6 values give 3 points.
                    if (valResult1 != StatusOkay || pValFloatArray.Length % 2 != 0)
                    {
                        CoePrint.printf(
                            "Float array length is not 2 times in reading parameter {0}\n",
                            CoeUtils.CoepGetName(pParam));
                        return StatusFailed;
                    }
                        int nPoints1 = pValFloatArray.Length / 2;
                    pVal = new Point2D[nPoints1];
                    for (int i = 0, j = 0; i < nPoints1; i++, j += 2)
                        pVal[i] = new Point2D(pValFloatArray[j], pValFloatArray[j + 1]);
                    return StatusOkay;
                }

                case TypeDoubleArray:
                    {
                    double[] pValDoubleArray;
                    int valResult2 = CoeUtils.CoepGetDoubleArray(pParam, out pValDoubleArray);
                    if (valResult2 != StatusOkay || pValDoubleArray.Length % 2 != 0)
                    {
                        CoePrint.printf(
                            "Double array length is not 2 times in reading parameter {0}\n",
                            CoeUtils.CoepGetName(pParam));
                        return StatusFailed;
                    }
                        int nPoints2 = pValDoubleArray.Length / 2;
                    pVal = new Point2D[nPoints2];
                    for (int i = 0, j = 0; i < nPoints2; i++, j += 2)
                        pVal[i] = new Point2D(pValDoubleArray[j], pValDoubleArray[j + 1]);
                    return StatusOkay;
                }
            }
            CoePrint.printf(
                "PNT-Incompatible type in reading parameter {0}\n", CoeUtils.CoepGetName(pParam));
            return StatusFailed;
        }

        /// <summary>
        /// A missing parameter succeeds only when a non-null default is supplied, which lets
        /// callers pass null to detect absence.
        /// </summary>
        private static int CoepGetSTR(IntPtr pParam, out string pVal, string defValue)
        {
            if (pParam == IntPtr.Zero)
            {
                pVal = defValue;
                return defValue == null ? StatusFailed : StatusOkay;
            }
            return CoeUtils.CoepGetString(pParam, out pVal);
        }

        /// <summary>
        /// Treats a Vertex3d as text only when its annotations object holds exactly one parameter,
        /// named "Text" or "Note", whose object has a readable "value" string.
        /// </summary>
        private static bool IsTextObject(IntPtr pObj, out string textString)
        {
            textString = null;
            if (String.Compare(CoeUtils.CoeoGetName(pObj), "Vertex3d") != 0)
                return false;

            IntPtr pParam = CoeUtils.CoeoGetNamedParam(pObj, "annotations", 0);
            if (pParam == IntPtr.Zero)
                return false;

            IntPtr pObj2;
            CoeUtils.CoepGetCoecObject(pParam, out pObj2);
            uint nParam;
            CoeUtils.CoeoGetParamCount(pObj2, out nParam);
            // Annotations with more than one parameter are never treated as text.
            if (nParam != 1)
                return false;

            pParam = CoeUtils.CoeoGetNamedParam(pObj2, "Text", 0);
            if (pParam == IntPtr.Zero)
                pParam = CoeUtils.CoeoGetNamedParam(pObj2, "Note", 0);

            if (pParam == IntPtr.Zero)
                return false;

            IntPtr pObj3;
            CoeUtils.CoepGetCoecObject(pParam, out pObj3);
            // The null default makes a missing value parameter count as not text.
            int rc = CoepGetSTR(CoeUtils.CoeoGetNamedParam(pObj3, "value", 0), out textString, null);
            return rc == StatusOkay;
        }

        #endregion

    }
}
