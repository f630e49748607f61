using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

using SelviZa.Licensing;
using CloudWorxInterface = SelviZa.CloudWorx.Interface;
using CloudWorxCyclone = SelviZa.CloudWorx.Cyclone;
using CyclonePolyline = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
  /// <summary>
  /// Scanner description exposed to the SDK, with its polar range.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]//This will create a class/coclass pair
  [ComDefaultInterface(typeof(CloudWorxInterface.ICwScanner))]//Default interface
  public class CwScanner : CloudWorxInterface.ICwScanner
  {
    private readonly string _ScannerName;
    private readonly int _Make;
    private readonly int _Model;
    private CloudWorxInterface.CwBox3D _PolarRange;

    private readonly CloudWorxCyclone.CmScanner _CycloneScanner;
    public CwScanner(CloudWorxCyclone.CmScanner scanner)
    {
      _CycloneScanner = scanner;
      _ScannerName = scanner.Name;
      _Make = scanner.Make;
      _Model = scanner.Model;
      double hfov = scanner.HorFov;
      double vfov = scanner.VerFov;
      double minn = scanner.MinDistance;
      double maxx = scanner.MaxDistance;
      double hmin, hmax;
      // Horizontal fields of view under pi are centred on zero; anything wider becomes a full turn
      // from 0 to 2*pi. For example, hfov = pi/2 gives hmin = -pi/4 and hmax = pi/4, while hfov =
      // pi gives the full 0..2*pi range.
      if (hfov < Math.PI) { hmin = -0.5 * hfov; hmax = 0.5 * hfov; }
      else { hmin = 0; hmax = 2 * Math.PI; }
      double vmin, vmax;
      // A vertical field of view under pi/2 is centred on zero. A wider one is capped at pi/2
      // upward and the remainder goes below the horizon. For example, vfov = pi gives vmax = pi/2
      // and vmin = -pi/2, and vfov = 3*pi/4 gives vmax = pi/2 and vmin = -pi/4.
      if (vfov < Math.PI / 2) { vmin = -0.5 * vfov; vmax = 0.5 * vfov; }
      else { vmax = Math.PI / 2; vmin = -1 * (vfov - vmax); }

      // The polar box packs horizontal angle into X, vertical angle into Y and distance into Z.
      // The min corner holds the lower limits and the max corner the upper ones.
      _PolarRange = new CloudWorxInterface.CwBox3D(new CloudWorxInterface.CwDouble3D(hmin, vmin, minn),
        new CloudWorxInterface.CwDouble3D(hmax, vmax, maxx));
    }

    public void SetPolarRange(double minDist, double maxDist, double horFov, double verFov)
    {
      // The rules here differ from the constructor. The test is horFov > pi, so exactly pi stays
      // on the centred branch. verFov is always split evenly around zero. The wide case also
      // ignores minDist, maxDist and verFov.
      if (horFov > Math.PI)
      {
        // A wide scanner gets a fixed full sphere: horizontal 0..2*pi, vertical -pi/2..pi/2, and
        // distance 0..1000.
        _PolarRange = new CloudWorxInterface.CwBox3D(new CloudWorxInterface.CwDouble3D(0, -Math.PI / 2, 0),
        new CloudWorxInterface.CwDouble3D(2 * Math.PI, Math.PI / 2, 1000));
      }
      else
      {
        // For example, horFov = pi/2 and verFov = pi/3 give horizontal -pi/4..pi/4 and vertical
        // -pi/6..pi/6, with the given distances unchanged.
        _PolarRange = new CloudWorxInterface.CwBox3D(new CloudWorxInterface.CwDouble3D(-horFov / 2, -verFov / 2, minDist),
        new CloudWorxInterface.CwDouble3D(horFov / 2, verFov / 2, maxDist));
      }
    }

    public string ScannerType
    {
      get { return _ScannerName; }
    }

    public int Make
    {
      get { return _Make; }
    }

    public int Model
    {
      get { return _Model; }
    }
  
    public CloudWorxInterface.CwBox3D PolarRange
    {
      get { return _PolarRange; }
    }

    public CloudWorxCyclone.Com.CmDbRef ScannerRef
    {
      // When no scanner is held, a default-constructed reference is returned instead of null, so
      // callers always receive a value.
      get { return _CycloneScanner == null ? new CloudWorxCyclone.Com.CmDbRef() : _CycloneScanner.Ref; }
    }

    public int[] GetDbRef()
    {
      return CwDbUtility.GetDbRef(ScannerRef);
    }

  }

  /// <summary>
  /// Local Iteration class for object model support
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]//This will create a class/coclass pair
  [ComDefaultInterface(typeof(CloudWorxInterface.ICwScanWorldEnumerable))]//Default interface
  public class CwScanWorldEnumerable : CloudWorxInterface.ICwScanWorldEnumerable
  {
    private readonly CwProject _Owner;

    public CwScanWorldEnumerable(CwProject owner)
    {
      _Owner = owner;
    }

    public CloudWorxInterface.ICwScanWorldEnumerator GetEnumerator()
    {
      return new CwScanWorldEnumerator(_Owner);
    }

  }

  /// <summary>
  /// Local Iteration class for object model support
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]//This will create a class/coclass pair
  [ComDefaultInterface(typeof(CloudWorxInterface.ICwScanWorldEnumerator))]//Default interface
  public class CwScanWorldEnumerator : CloudWorxInterface.ICwScanWorldEnumerator
  {
    private readonly CwProject _Owner;

    private int _Current;
    private CwScanWorldWithTransform _CurrentSW;

    private readonly CloudWorxCyclone.CmProject _CycloneProject;

    public CwScanWorldEnumerator(CwProject owner)
    {
      _Owner = owner;
      // Only Cyclone projects can be enumerated. For any other project, the enumerator yields
      // nothing: MoveNext returns false and Current returns null.
      _CycloneProject = _Owner.IsCyclone ? _Owner.CycloneProject : null;
      if (_CycloneProject == null) return;

      // Reset sets the position before the first item, so the first MoveNext lands on index 0.
      Reset();
    }

    /// <summary>
    /// Return item at current position
    /// </summary>
    public CloudWorxInterface.ICwScanWorldWithTransform Current
    {
      // Before the first MoveNext, and after MoveNext has returned false, this returns the last
      // wrapper built, or null if none was built yet.
      get { return _CycloneProject == null ? null : _CurrentSW; }
    }

    /// <summary>
    /// Advance position to the next element
    /// </summary>
    public bool MoveNext()
    {
      if (_CycloneProject == null) return false;

      // The index moves forward before the bounds test. Once the end is reached, further calls
      // keep returning false while the index goes on growing.
      _Current++;
      // The scan world count is read again on every step, so the bound follows any change in the
      // project's collection during iteration.
      if (_Current >= _CycloneProject.ScanWorlds.GetScanWorldCount()) return false;

      // Each step builds a new wrapper, so two separate enumerations hand out distinct objects for
      // the same scan world.
      _CurrentSW = new CwScanWorldWithTransform(_CycloneProject.ScanWorlds, _Current);
      return true;
    }
    /// <summary>
    /// Restart iteration
    /// </summary>
    public void Reset()
    {
      _Current = -1;
    }
  }

  /// <summary>
  /// Coclass for CwScanWorldWithTransform which pairs the default interface, CloudWorxInterface.ICwScanWorldWithTransform, with its coclass
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]//This will create a class/coclass pair
  [ComDefaultInterface(typeof(CloudWorxInterface.ICwScanWorldWithTransform))]//Default interface
  public class CwScanWorldWithTransform : CloudWorxInterface.ICwScanWorldWithTransform
  {
    #region data members
    private readonly string _Name;
    private readonly CloudWorxInterface.CwRigidTxf _Transform;

    private readonly CloudWorxCyclone.CmScanWorlds _CycloneScanWorlds;
    private readonly CloudWorxCyclone.CmScanWorld _CycloneScanWorld;
    #endregion

    public CwScanWorldWithTransform(CloudWorxCyclone.CmScanWorlds scanWorlds, int swIndex)
    {
      _CycloneScanWorlds= scanWorlds;
      // The name and transform are read once here and cached. Later changes to the Cyclone scan
      // world are not reflected in Name or Transform.
      _CycloneScanWorld = _CycloneScanWorlds.GetScanWorldPtr(swIndex);
      _Name = _CycloneScanWorld.Name;
      _Transform = CwConvert.ToCwRidigTxf(_CycloneScanWorld.Txf);
    }

    /// <summary>
    /// This overload is for callers that already hold the scan world object, so no index lookup is
    /// needed.
    /// </summary>
    public CwScanWorldWithTransform(CloudWorxCyclone.CmScanWorlds scanWorlds, CloudWorxCyclone.CmScanWorld cycloneSw)
    {
      _CycloneScanWorlds = scanWorlds;
      _CycloneScanWorld = cycloneSw;
      _Name = _CycloneScanWorld.Name;
      _Transform = CwConvert.ToCwRidigTxf(_CycloneScanWorld.Txf);
    }

    #region CloudWorx SDK interfaces
    #region IScanWorldWithTransform properties
    /// <summary>
    /// This is the name of the Scan World (As displayed in CloudWorx (eg Scan001 and Scan002).
    /// </summary>
    public string Name
    {
      get { return _Name; }
    }

    /// <summary>
    /// A Rigid Transform between this scan world (local) coordinates and project (global) coordinates.
    /// </summary>
    public CloudWorxInterface.CwRigidTxf Transform
    {
      get { return _Transform; }
    }

    /// <summary>
    /// Return the scanner of this scan world, or null if none is found
    /// </summary>
    public CloudWorxInterface.ICwScanner Scanner
    {
      get 
      {
        // A wrapper built without a collection cannot look up its scanner and reports none.
        if (_CycloneScanWorlds == null) return null;

        // A negative index means no scanner is linked to this scan world.
        int idx = _CycloneScanWorlds.FindScannerFromScanWorld(_CycloneScanWorld.Ref);
        if (idx < 0) return null;

        CloudWorxCyclone.CmScanner cycloneScanner = _CycloneScanWorlds.GetAllScannerPtr(idx);
        // Each read of this property builds a new scanner wrapper, and its polar range is computed
        // from the Cyclone field-of-view values.
        return cycloneScanner == null ? null : new CwScanner(cycloneScanner); 
      }
    }

    /// <summary>
    /// Return an enumerable over the scans of this scan world
    /// </summary>
    public CloudWorxInterface.ICwScanEnumerable Scans
    {
      get 
      {
        // Scans are looked up by this scan world's reference within the owning collection. When
        // there is no collection, this returns null instead of an empty enumerable.
        return _CycloneScanWorlds == null ? null : new CwScanEnumerable(_CycloneScanWorlds, _CycloneScanWorld.Ref); 
      }
    }
    #endregion
    #endregion

    #region non-standard exposure
    public CloudWorxCyclone.CmScanWorld CycloneScanWorld
    {
      get { return _CycloneScanWorld; }
    }

    public CloudWorxCyclone.Com.CmDbRef ScanWorldRef
    {
      // When no scan world is held, a default-constructed reference is returned instead of null.
      get { return _CycloneScanWorld == null ? new CloudWorxCyclone.Com.CmDbRef() : _CycloneScanWorld.Ref; }
    }

    public int[] GetDbRef()
    {
      // A null reference maps to a null array rather than an empty one.
      if (ScanWorldRef.IsNull) return null;

      EvraVan.S_CyDbRef dbRef = (EvraVan.S_CyDbRef)ScanWorldRef;
      return CwDbUtility.GetDbRef(ScanWorldRef);
    }
    #endregion
  }

  /// <summary>
  /// Shape factory of the CloudWorx SDK; creates geometry and appearance objects.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]//This will create a class/coclass pair
  [ComDefaultInterface(typeof(CloudWorxInterface.ICwShapeFactory))]//Default interface
  [Obfuscation(Exclude = true, ApplyToMembers = false)]//Do not obfuscate shape factory
  [LicenseProvider(typeof(AuthorizationComponent))]
  public class CwShapeFactory : CwFactory, CloudWorxInterface.ICwShapeFactory, IModuleLicensing
  {
    #region Constructor

    /// <summary>
    /// constants
    /// </summary>
    public const string ClassName = "Shape";

    #region IModuleLicensing implementation

    /// <summary>
    /// Needed for licensing
    /// </summary>
    [Browsable(false)]
    public string LicenseModuleName
    {
      // This module name is the key used when the license is checked, so changing it changes which
      // license is required.
      get { return "CWSDK"; }
    }

    #endregion

    /// <summary>
    /// Protected Overrides for identification in trace files and for passing events to the AppDomain owner
    /// </summary>
    protected override string GetName()
    {
      return ClassName;
    }
    #endregion

    

    public CwShapeFactory()
    {
      // The license context must be set before Validate is called, because Validate reads
      // LicenseManager.CurrentContext.
      LicenseManager.CurrentContext = Licensing.LicenseUtilities.License;
      // Validate throws if no valid license is granted, so a factory can only be constructed when
      // licensed. The returned license is disposed at once, since only the check matters.
      using (LicenseManager.Validate(GetType(), this))
      {
      }
    }

    /// <summary>
    /// Create a vertex geometry (a simple vertex).
    /// </summary>
    /// <param name="point">Vertex location.</param>
    /// <returns>Vertex object</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="point"/>(type: <b>CwDouble3D</b>)-Vertex location.<br/><b>Outputs are:</b><br/><b>Vertex</b> object.</remarks>
    public CloudWorxInterface.ICwVertex CreateVertex(CloudWorxInterface.CwDouble3D point)
    {
      LinearAlgebra.Point3D locPt;
      locPt = CwConvert.ToPoint3D(point);
      return new CwVertex(locPt);
    }

    /// <summary>
    /// Create a line geometry.
    /// </summary>
    /// <param name="start">Start point.</param>
    /// <param name="end">End point.</param>
    /// <returns>Line object</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="start"/>(type: <b>CwDouble3D</b>)-Start point.<br/><paramref name="end"/>(type: <b>CwDouble3D</b>)-End point.<br/><b>Outputs are:</b><br/><b>Line</b> object.</remarks>
    public CloudWorxInterface.ICwLine3d CreateLine(CloudWorxInterface.CwDouble3D start,
                                          CloudWorxInterface.CwDouble3D end)
    {
      LinearAlgebra.Point3D locPt1 = CwConvert.ToPoint3D(start);
      LinearAlgebra.Point3D locPt2 = CwConvert.ToPoint3D(end);
      return new CwLine3d(locPt1, locPt2);
    }

    /// <summary>
    /// Create a circle geometry.
    /// </summary>
    /// <param name="pose">Pose of the circle (origin and orientation).</param>
    /// <param name="radius">Radius.</param>
    /// <returns>Circle object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the circle.<br/><paramref name="radius"/>(type: <b>double</b>)-Radius.<br/><b>Outputs are:</b><br/><b>Circle</b> object.</remarks>
    public CloudWorxInterface.ICwArc3d CreateCircle(CloudWorxInterface.CwRigidTxf pose, double radius)
    {
      LinearAlgebra.Point3D origin = CwConvert.ToPoint3D(pose.Translation);
      LinearAlgebra.Quaternion rotation = CwConvert.ToQuaternion(pose.Rotation);
      // A circle is a full arc with its end angle set to 2*pi.
      const double locEndAngle = (2.0 * Math.PI);
      return new CwArc3d(origin, rotation, radius, locEndAngle);
    }

    /// <summary>
    /// Create a circle geometry defined by three points.
    /// </summary>
    /// <param name="p1">First point.</param>
    /// <param name="p2">Second point.</param>
    /// <param name="p3">Third point.</param>
    /// <returns>Circle object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="p1"/>(type: <b>CwDouble3D</b>)-First point.<br/><paramref name="p2"/>(type: <b>CwDouble3D</b>)-Second point.<br/><paramref name="p3"/>(type: <b>CwDouble3D</b>)-Third point.<br/><b>Outputs are:</b><br/><b>Circle</b> object.</remarks>
    public CloudWorxInterface.ICwArc3d CreateCircle3P(CloudWorxInterface.CwDouble3D p1,
                                             CloudWorxInterface.CwDouble3D p2,
                                             CloudWorxInterface.CwDouble3D p3)
    {
      LinearAlgebra.Point3D locPt1 = CwConvert.ToPoint3D(p1);
      LinearAlgebra.Point3D locPt2 = CwConvert.ToPoint3D(p2);
      LinearAlgebra.Point3D locPt3 = CwConvert.ToPoint3D(p3);
      // The extra true flag separates the circle form from the three-point arc overload used by
      // CreateArc3P.
      return new CwArc3d(locPt1, locPt2, locPt3, true);
    }

    /// <summary>
    /// Create an arc geometry.
    /// </summary>
    /// <param name="pose">Pose of the arc (origin and orientation).</param>
    /// <param name="radius">Radius.</param>
    /// <param name="endAngle">End angle.</param>
    /// <returns>Arc object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the arc.<br/><paramref name="radius"/>(type: <b>double</b>)-Radius.<br/><paramref name="endAngle"/>(type: <b>double</b>)-End angle.<br/><b>Outputs are:</b><br/><b>Arc</b> object.</remarks>
    public CloudWorxInterface.ICwArc3d CreateArc(CloudWorxInterface.CwRigidTxf pose, double radius, double endAngle)
    {
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(pose.Translation);
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);
      return new CwArc3d(locOrigin, locRotation, radius, endAngle);
    }

    /// <summary>
    /// Create an arc geometry defined by three points.
    /// </summary>
    /// <param name="p1">First point.</param>
    /// <param name="p2">Second point.</param>
    /// <param name="p3">Third point.</param>
    /// <returns>Arc object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="p1"/>(type: <b>CwDouble3D</b>)-First point.<br/><paramref name="p2"/>(type: <b>CwDouble3D</b>)-Second point.<br/><paramref name="p3"/>(type: <b>CwDouble3D</b>)-Third point.<br/><b>Outputs are:</b><br/><b>Arc</b> object.</remarks>
    public CloudWorxInterface.ICwArc3d CreateArc3P(CloudWorxInterface.CwDouble3D p1,
                                          CloudWorxInterface.CwDouble3D p2,
                                          CloudWorxInterface.CwDouble3D p3)
    {
      LinearAlgebra.Point3D locPt1 = CwConvert.ToPoint3D(p1);
      LinearAlgebra.Point3D locPt2 = CwConvert.ToPoint3D(p2);
      LinearAlgebra.Point3D locPt3 = CwConvert.ToPoint3D(p3);
      return new CwArc3d(locPt1, locPt2, locPt3);
    }


    /// <summary>
    /// Create an ellipse geometry.
    /// </summary>
    /// <param name="pose">Pose of the ellipse (origin and orientation).</param>
    /// <param name="radiusx">Radius in the x-direction.</param>
    /// <param name="radiusy">Radius in the y-direction.</param>
    /// <returns>Ellipse object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the arc.<br/><paramref name="radiusx"/>(type: <b>double</b>)-Radius in the x-direction.<br/><paramref name="radiusy"/>(type: <b>double</b>)-Radius in the y-direction.<br/><b>Outputs are:</b><br/><b>Ellipse</b> object.</remarks>
    public CloudWorxInterface.ICwEllipticArc3d CreateEllipse(CloudWorxInterface.CwRigidTxf pose, double radiusx, double radiusy)
    {
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(pose.Translation);
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);
      const double locEndAngle = 2.0 * Math.PI;
      // A full ellipse starts at angle 0 and sweeps 2*pi.
      return new CwEllipticArc3d(locOrigin, locRotation, radiusx, radiusy, 0, locEndAngle);
    }

    /// <summary>
    /// Create an elliptical arc geometry.
    /// </summary>
    /// <param name="pose">Pose of the elliptical arc (origin and orientation).</param>
    /// <param name="radiusx">Radius in the x-direction.</param>
    /// <param name="radiusy">Radius in the y-direction.</param>
    /// <param name="startAngle">Start angle.</param>
    /// <param name="endAngle">End angle.</param>
    /// <returns>EllipticalArc object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the elliptical arc.<br/><paramref name="radiusx"/>(type: <b>double</b>)-Radius in the x-direction.<br/><paramref name="radiusy"/>(type: <b>double</b>)-Radius in the y-direction.<br/><paramref name="startAngle"/>(type: <b>double</b>)-Start angle.<br/><paramref name="endAngle"/>(type: <b>double</b>)-End angle.<br/><b>Outputs are:</b><br/><b>EllipticalArc</b> object.</remarks>
    public CloudWorxInterface.ICwEllipticArc3d CreateEllipticArc(CloudWorxInterface.CwRigidTxf pose, double radiusx, double radiusy, double startAngle, double endAngle)
    {
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(pose.Translation);
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);
      // The constructor takes a sweep, not an end angle. For example, startAngle = pi/4 and
      // endAngle = pi give a sweep of 3*pi/4.
      return new CwEllipticArc3d(locOrigin, locRotation, radiusx, radiusy, startAngle, endAngle - startAngle);
    }

    /// <summary>
    /// Create a 3D Polyline geometry.
    /// </summary>
    /// <param name="vertexCount">Number of vertices.</param>
    /// <param name="vertices">Vertices.</param>
    /// <returns>3D Polyline object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="vertexCount"/>(type: <b>int</b>)-Number of vertices.<br/><paramref name="vertices"/>(type: <b>Array of CwDouble3D</b>)-Vertices.<br/><b>Outputs are:</b><br/><b>Polyline3d</b> object.</remarks>
    public CloudWorxInterface.ICwPolyline3d CreatePolyline(int vertexCount,
      CloudWorxInterface.CwDouble3D[] vertices)
    {
      //Convert to Cyclone Points
      CyclonePolyline.Point3D[] locPts = new CyclonePolyline.Point3D[vertexCount];
      // vertexCount, not vertices.Length, sets the size. A count larger than the array throws
      // IndexOutOfRangeException, a smaller one drops the trailing vertices, and a negative one
      // throws when the array is allocated.
      for (int i = 0; i < (int)vertexCount; i++)
      {
        locPts[i] = CwConvert.ToPoint3D(vertices[i]);
      }

      return new CwPolyline3d(locPts);
    }

    /// <summary>
    /// Create a planar polyline geometry (a polyline where all vertices are on the
    /// same plane).
    /// </summary>
    /// <param name="vertexCount">Number of vertices.</param>
    /// <param name="vertices">Vertices.</param>
    /// <returns>Planar polyline object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="vertexCount"/>(type: <b>int</b>)-Number of vertices.<br/><paramref name="vertices"/>(type: <b>Array of CwDouble3D</b>)-Vertices.<br/><b>Outputs are:</b><br/><b>PlanarPolyline</b> object.</remarks>
    public CloudWorxInterface.ICwPlanarPolyline CreatePlanarPolyline(int vertexCount,
            CloudWorxInterface.CwDouble3D[] vertices)
    {
      //Convert to Cyclone Points
      CyclonePolyline.Point3D[] locPts = new CyclonePolyline.Point3D[vertexCount];
      // vertexCount governs the copy, as in CreatePolyline. Only the first vertexCount entries of
      // vertices are used.
      for (int i = 0; i < (int)vertexCount; i++)
      {
        locPts[i] = CwConvert.ToPoint3D(vertices[i]);
      }

      return new CwPlanarPolyline(locPts);
    }

    /// <summary>
    /// Create a planar patch geometry (a polyline where all vertices are on the
    /// same plane and a closed chain of boundary vertices).
    /// </summary>
    /// <param name="vertexCount">Number of vertices.</param>
    /// <param name="vertices">Vertices.</param>
    /// <returns>Planar patch object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="vertexCount"/>(type: <b>int</b>)-Number of vertices.<br/><paramref name="vertices"/>(type: <b>Array of CwDouble3D</b>)-Vertices.<br/><b>Outputs are:</b><br/><b>PlanarPatch</b> object.</remarks>
    public CloudWorxInterface.ICwPlanarPatch CreatePatch(int vertexCount,
      CloudWorxInterface.CwDouble3D[] vertices)
    {
      //Convert to Cyclone Points
      CyclonePolyline.Point3D[] locPts = new CyclonePolyline.Point3D[vertexCount];
      // vertexCount governs the copy here too. Any surplus vertices are ignored, and too few
      // throw.
      for (int i = 0; i < (int)vertexCount; i++)
      {
        locPts[i] = CwConvert.ToPoint3D(vertices[i]);
      }

      return new CwPlanarPatch(locPts);
    }

    /// <summary>
    /// Create an extrusion geometry.
    /// </summary>
    /// <param name="patch">Cross section.</param>
    /// <param name="height">Height of the extrusion.</param>
    /// <returns>Planar polyline extrusion object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="patch"/>(type: <b>PlanarPatch</b>)-Cross section.<br/><paramref name="height"/>(type: <b>double</b>)-Height of the extrusion.<br/><b>Outputs are:</b><br/><b>PlanarPolylineExtrusion</b> object.</remarks>
    public CloudWorxInterface.ICwPlanarPolylineExtrusion CreateExtrusion(CloudWorxInterface.ICwPlanarPatch patch, double height)
    {
      //The patch must be the concrete coclass, not just the default COM interface, CloudWorxInterface.ICwPlanarPatch
      return new CwPlanarPolylineExtrusion((CwPlanarPatch)patch, height);
    }

    /// <summary>
    /// Create a rectangular box geometry.
    /// </summary>
    /// <param name="pose">Pose of the rectangular box (origin and orientation).</param>
    /// <param name="size">Size of the rectangular box.</param>
    /// <returns>Rectangular box object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the rectangular box.<br/><paramref name="size"/>(type: <b>Array of double</b>)-Size of the rectangular box.<br/><b>Outputs are:</b><br/><b>Rectangular box</b> object.</remarks>
    public CloudWorxInterface.ICwRectangularBox CreateRectangularBox(CloudWorxInterface.CwRigidTxf pose, CloudWorxInterface.CwDouble3D size)
    {
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(pose.Translation);
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);
      LinearAlgebra.Vector3D locSize = CwConvert.ToVector3D(size);
      return new CwRectangularBox(locOrigin, locRotation, locSize);
    }

    /// <summary>
    /// Create a steel shape extrusion geometry.
    /// </summary>
    /// <param name="pose">The pose of the steel shape extrusion.</param>
    /// <param name="sectionType">The section type of the extrusion. Options are "H" for H-sections, "C" for C-sections, and "L" for angle-sections.</param>
    /// <param name="height">Height of section.</param>
    /// <param name="depth">Depth of section.</param>
    /// <param name="width">Width of section.</param>
    /// <param name="flangeThickness">Thickness of the flange.</param>
    /// <param name="webThickness">Thickness of the web.</param>
    /// <returns>Steel shape extrusion.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the rectangular box.<br/><paramref name="sectionType"/>(type: <b>string</b>)-Section type.<br/><paramref name="height"/>(type: <b>double</b>)-Height of section.<br/><paramref name="depth"/>(type: <b>double</b>)-Depth of section.<br/><paramref name="width"/>(type: <b>double</b>)-Width of section.. <br/><paramref name="flangeThickness"/>(type: <b>double</b>)-Thickness of flange..<br/><paramref name="webThickness"/>(type: <b>double</b>)-Thickness of web.<br/>.<br/><b>Outputs are:</b><br/><b>Steel shape extrusion</b> object.</remarks>
    public CloudWorxInterface.ICwStdShapeExtrusion CreateSteel(CloudWorxInterface.CwRigidTxf pose, string sectionType,
      double height, double depth, double width, double flangeThickness, double webThickness)
    {
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(pose.Translation);
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);

      return new CwStdShapeExtrusion(locOrigin, locRotation, sectionType, height, depth, width, flangeThickness, webThickness);
    }

    /// <summary>
    /// Create a cylinder geometry.
    /// </summary>
    /// <param name="bottom">Point on the axis at the bottom of the cylinder.</param>
    /// <param name="top">Point on the axis at the top of the cylinder.</param>
    /// <param name="radius">Radius.</param>
    /// <returns>Cylinder object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="bottom"/>(type: <b>CwDouble3D</b>)-Point on the axis at the bottom of the cylinder.<br/><paramref name="top"/>(type: <b>CwDouble3D</b>)-Point on the axis at the top of the cylinder.<br/><paramref name="radius"/>(type: <b>double</b>)-Radius.<br/><b>Outputs are:</b><br/><b>Cylinder</b> object.</remarks>
    public CloudWorxInterface.ICwCylinder CreateCylinder(CloudWorxInterface.CwDouble3D bottom, CloudWorxInterface.CwDouble3D top,
      double radius)
    {
      LinearAlgebra.Point3D locBottom = CwConvert.ToPoint3D(bottom);
      LinearAlgebra.Point3D locTop = CwConvert.ToPoint3D(top);
      return new CwCylinder(locBottom, locTop, radius);
    }

    /// <summary>
    /// Create a cone geometry.
    /// </summary>
    /// <param name="bottom">Point on the axis at the bottom of the cone.</param>
    /// <param name="top">Point on the axis at the top of the cone.</param>
    /// <param name="radius1">Radius of the bottom base of the cone.</param>
    /// <param name="radius2">Radius of the top base of the cone.</param>
    /// <returns>Cone object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="bottom"/>(type: <b>CwDouble3D</b>)-Point on the axis at the bottom of the cone.<br/><paramref name="top"/>(type: <b>CwDouble3D</b>)-Point on the axis at the top of the cone.<br/><paramref name="radius1"/>(type: <b>double</b>)-Radius of the bottom base of the cone.<br/><paramref name="radius2"/>(type: <b>double</b>)-Radius of the top base of the cone.<br/><b>Outputs are:</b><br/><b>Cone</b> object.</remarks>
    public CloudWorxInterface.ICwCone CreateCone(CloudWorxInterface.CwDouble3D bottom, CloudWorxInterface.CwDouble3D top,
      double radius1, double radius2)
    {
      LinearAlgebra.Point3D locBottom = CwConvert.ToPoint3D(bottom);
      LinearAlgebra.Point3D locTop = CwConvert.ToPoint3D(top);
      return new CwCone(locBottom, locTop, radius1, radius2);
    }

    /// <summary>
    /// Create a reducer geometry.
    /// </summary>
    /// <param name="pose">Pose of the reducer (origin and orientation).</param>
    /// <param name="radius1">Radius of the bottom circular face.</param>
    /// <param name="radius2">Radius of the top circular face.</param>
    /// <param name="top">Point at the center of the top circular face.</param>
    /// <returns>Reducer object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the reducer.<br/><paramref name="radius1"/>(type: <b>double</b>)-Radius of the bottom base of the reducer.<br/><paramref name="radius2"/>(type: <b>double</b>)-Radius of the top base of the reducer.<br/><paramref name="top"/>(type: <b>CwDouble3D</b>)-Point on the axis at the top of the reducer.<br/><b>Outputs are:</b><br/><b>Reducer</b> object.</remarks>
    public CloudWorxInterface.ICwReducer CreateReducer(CloudWorxInterface.CwRigidTxf pose, double radius1,
      double radius2, CloudWorxInterface.CwDouble3D top)
    {
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);
      // The reducer axis is the pose's local Z axis rotated into world coordinates. The top point
      // is passed separately and is not forced onto this axis.
      LinearAlgebra.Vector3D locAxis = locRotation * LinearAlgebra.Vector3D.ZAxis;
      // The pose translation serves as the bottom centre of the reducer.
      LinearAlgebra.Point3D locBottom = CwConvert.ToPoint3D(pose.Translation);
      LinearAlgebra.Point3D locTop = CwConvert.ToPoint3D(top);
      return new CwReducer(locBottom, locTop, locAxis, radius1, radius2);
    }

    /// <summary>
    /// Create a spherical shape.
    /// </summary>
    /// <param name="center">Center of the sphere.</param>
    /// <param name="radius">Radius.</param>
    /// <returns>Sphere object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="center"/>(type: <b>CwDouble3D</b>)-Center of the sphere.<br/><paramref name="radius"/>(type: <b>double</b>)-Radius.<br/><b>Outputs are:</b><br/><b>Sphere</b> object.</remarks>
    public CloudWorxInterface.ICwSphere CreateSphere(CloudWorxInterface.CwDouble3D center, double radius)
    {
      LinearAlgebra.Point3D locCenter = CwConvert.ToPoint3D(center);
      return new CwSphere(locCenter, radius);
    }

    /// <summary>
    /// Create a torus shape.
    /// </summary>
    /// <param name="pose">Pose of the torus.</param>
    /// <param name="minorRadius">Minor radius.</param>
    /// <param name="majorRadius">Major radius.</param>
    /// <param name="miterCount">Number of miters.</param>
    /// <returns>Torus object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the torus.<br/><paramref name="minorRadius"/>(type: <b>double</b>)-Minor radius.<br/><paramref name="majorRadius"/>(type: <b>double</b>)-Major radius.<br/><paramref name="miterCount"/>(type: <b>int</b>)-Number of miters.<br/><b>Outputs are:</b><br/><b>Torus</b> object.</remarks>
    public CloudWorxInterface.ICwTorus CreateTorus(CloudWorxInterface.CwRigidTxf pose, double minorRadius, double majorRadius, int miterCount)
    {
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(pose.Translation);
      return new CwTorus(locOrigin, locRotation, minorRadius, majorRadius, miterCount);
    }

    /// <summary>
    /// Create an elbow shape.
    /// </summary>
    /// <param name="pose">Pose of the elbow.</param>
    /// <param name="minorRadius">Minor radius.</param>
    /// <param name="majorRadius">Major radius.</param>
    /// <param name="endAngle">End angle.</param>
    /// <param name="miterCount">Number of miters.</param>
    /// <returns>Elbow object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="pose"/>(type: <b>CwRigidTxf</b>)-Pose of the elbow.<br/><paramref name="minorRadius"/>(type: <b>double</b>)-Minor radius.<br/><paramref name="majorRadius"/>(type: <b>double</b>)-Major radius.<br/><paramref name="endAngle"/>(type: <b>double</b>)-End angle.<br/><paramref name="miterCount"/>(type: <b>int</b>)-Number of miters.<br/><b>Outputs are:</b><br/><b>Elbow</b> object.</remarks>
    public CloudWorxInterface.ICwElbow CreateElbow(CloudWorxInterface.CwRigidTxf pose, double minorRadius, double majorRadius,
                  double endAngle, int miterCount)
    {
      LinearAlgebra.Quaternion locRotation = CwConvert.ToQuaternion(pose.Rotation);
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(pose.Translation);
      return new CwElbow(locOrigin, locRotation, minorRadius, majorRadius, endAngle, miterCount);
    }

    /// <summary>
    /// Create a standard elbow shape.
    /// </summary>
    /// <param name="start">The start of the elbow.</param>
    /// <param name="end">The end of the elbow.</param>
    /// <param name="normal">Normal to the elbow profile at the starting point.</param>
    /// <param name="minorRadius">Radius.</param>
    /// <param name="bendRatio">Ratio of the bend versus the minor radius.</param>
    /// <returns>Standard Elbow object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="start"/>(type: <b>CwDouble3D</b>)-Start of the elbow.<br/><paramref name="end"/>(type: <b>CwDouble3D</b>)-End of the elbow.<br/><paramref name="normal"/>(type: <b>CwDouble3D</b>)-Normal to the elbow profile.<br/><paramref name="minorRadius"/>(type: <b>double</b>)-Minor radius.<br/><paramref name="bendRatio"/>(type: <b>double</b>)-Ratio of the bend.<br/><b>Outputs are:</b><br/><b>StandardElbow</b> object.</remarks>
    public CloudWorxInterface.ICwElbow CreateStandardElbow(CloudWorxInterface.CwDouble3D start, CloudWorxInterface.CwDouble3D end, 
      CloudWorxInterface.CwDouble3D normal, double minorRadius, double bendRatio)
    {
      LinearAlgebra.Point3D locStart = CwConvert.ToPoint3D(start);
      LinearAlgebra.Point3D locEnd = CwConvert.ToPoint3D(end);
      LinearAlgebra.Vector3D locNormal = CwConvert.ToVector3D(normal);
      // The same CwElbow type is built from endpoints and a bend ratio here, instead of from a
      // pose and an end angle.
      return new CwElbow(locStart, locEnd, locNormal, minorRadius, bendRatio);
    }
    /// <summary>
    /// Create a flange shape.
    /// </summary>
    /// <param name="bottom">Point on the axis at the bottom of the cylinder.</param>
    /// <param name="top">Point on the axis at the top of the cylinder.</param>
    /// <param name="radius">Radius.</param>
    /// <param name="flangeRadius">Flange radius.</param>
    /// <param name="flangeThickness">Thickness of the flange.</param>
    /// <returns>Flange object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="bottom"/>(type: <b>CwDouble3D</b>)-Point on the axis at the bottom of the cylinder.<br/><paramref name="top"/>(type: <b>CwDouble3D</b>)-Point on the axis at the top of the cylinder.<br/><paramref name="radius"/>(type: <b>double</b>)-Radius.<br/><paramref name="flangeRadius"/>(type: <b>double</b>)-Flange radius.<br/><paramref name="flangeThickness"/>(type: <b>double</b>)-Thickness of the flange.<br/><b>Outputs are:</b><br/><b>Flange</b> object.</remarks>
    public CloudWorxInterface.ICwFlange CreateFlange(CloudWorxInterface.CwDouble3D bottom, CloudWorxInterface.CwDouble3D top,
      double radius, double flangeRadius, double flangeThickness)
    {
      LinearAlgebra.Point3D locBottom = CwConvert.ToPoint3D(bottom);
      LinearAlgebra.Point3D locTop = CwConvert.ToPoint3D(top);
      return new CwFlange(locBottom, locTop, radius, flangeRadius, flangeThickness);
    }

    /// <summary>
    /// Create a Tee shape.
    /// </summary>
    /// <param name="start">Start of the tee.</param>
    /// <param name="end">End of the tee.</param>
    /// <param name="branch">Branch of the tee.</param>
    /// <param name="radius">Radius.</param>
    /// <param name="branchRadius">Branch radius.</param>
    /// <returns>Tee object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="start"/>(type: <b>CwDouble3D</b>)-Start of the tee.<br/><paramref name="end"/>(type: <b>CwDouble3D</b>)-End of the tee.<br/><paramref name="branch"/>(type: <b>CwDouble3D</b>)-Branch of the tee.<br/><paramref name="radius"/>(type: <b>double</b>)-Radius.<br/><paramref name="branchRadius"/>(type: <b>double</b>)-Branch radius.<br/><b>Outputs are:</b><br/><b>Tee</b> object.</remarks>
    public CloudWorxInterface.ICwTee CreateTee(CloudWorxInterface.CwDouble3D start, CloudWorxInterface.CwDouble3D end,
      CloudWorxInterface.CwDouble3D branch, double radius, double branchRadius)
    {
      LinearAlgebra.Point3D locStart = CwConvert.ToPoint3D(start);
      LinearAlgebra.Point3D locEnd = CwConvert.ToPoint3D(end);
      LinearAlgebra.Point3D locBranch = CwConvert.ToPoint3D(branch);
      return new CwTee(locStart, locEnd, locBranch, radius, branchRadius);
    }

    /// <summary>
    /// Create a plane geometry.
    /// </summary>
    /// <param name="origin">Point the plane passes through.</param>
    /// <param name="normal">Normal to the plane.</param>
    /// <returns>Plane object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="origin"/>(type: <b>CwDouble3D</b>)-Point the plane passes through.<br/><paramref name="normal"/>(type: <b>CwDouble3D</b>)-Normal to the plane.<br/><b>Outputs are:</b><br/><b>Plane</b> object.</remarks>
    public CloudWorxInterface.ICwPlane CreatePlane(CloudWorxInterface.CwDouble3D origin, CloudWorxInterface.CwDouble3D normal)
    {
      LinearAlgebra.Vector3D locNormal = CwConvert.ToVector3D(normal);
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(origin);
      // CwPlane takes the normal first and the origin second, the reverse of this method's
      // parameter order.
      return new CwPlane(locNormal, locOrigin);
    }

    /// <summary>
    /// Create an appearance object.
    /// </summary>
    /// <param name="diffuse">Diffuse color.</param>
    /// <param name="transparency">Transparency, a value between 0 and 1. </param>
    /// <returns>Appearance object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="diffuse"/>(type: <b>CwRGBA</b>)-Diffuse color.<br/><paramref name="transparency"/>(type: <b>float</b>)-Transparency, a value between 0 and 1.<br/><b>Outputs are:</b><br/><b>Appearance</b> object.</remarks>
    public CloudWorxInterface.ICwAppearance CreateAppearance(CloudWorxInterface.CwRGBA diffuse, float transparency)
    {
      return new CwAppearance(diffuse, transparency);
    }

    /// <summary>
    /// Create a plane geometry using the desired basis.
    /// </summary>
    /// <param name="origin">Point the plane passes through.</param>
    /// <param name="normal">1st basis vector, which is normal to the plane.</param>
    /// <param name="firstOrt">2nd basis vector. Use coordinate system for ref.</param>
    /// <returns>Plane object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="origin"/>(type: <b>CwDouble3D</b>)-Point the plane passes through.<br/><paramref name="normal"/>(type: <b>CwDouble3D</b>)-Normal to the plane.<br/><paramref name="firstOrt"/>(type: <b>CwDouble3D</b>)-Second basis vector.<br/><b>Outputs are:</b><br/><b>Plane</b> object.</remarks>
    public CloudWorxInterface.ICwPlaneWithBasis  CreatePlaneWithBasis (CloudWorxInterface.CwDouble3D origin, CloudWorxInterface.CwDouble3D normal,
     CloudWorxInterface.CwDouble3D firstOrt)
    {
      LinearAlgebra.Vector3D locNormal = CwConvert.ToVector3D(normal);
      LinearAlgebra.Point3D locOrigin = CwConvert.ToPoint3D(origin);
      LinearAlgebra.Vector3D locFirstOrt = CwConvert.ToVector3D(firstOrt);

      // CwPlaneWithBasis takes the origin first, unlike CwPlane.
      return new CwPlaneWithBasis(locOrigin, locNormal, locFirstOrt);
    }

    /// <summary>
    /// Create a planar patch with specified local coordinate system.
    /// </summary>
    /// <param name="vertexCount">Number of vertices.</param>
    /// <param name="vertices">Vertices.</param>
    /// <param name="origin">Origin of the local coordinate frame.</param>
    /// <param name="rotation">Orientation of the local coordinate frame.</param>
    /// <returns>Planar patch object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="vertexCount"/>(type: <b>int</b>)-Number of vertices.<br/><paramref name="vertices"/>(type: <b>Array of CwDouble2D</b>)-Vertices.<br/><paramref name="origin"/>(type: <b>Array of CwDouble3D</b>)-Origin of the local coordinate frame.<br/><paramref name="rotation"/>(type: <b>Array of CwQuat4D</b>)-Orientation of the local coordinate frame.<br/><b>Outputs are:</b><br/><b>PlanarPatch</b> object.</remarks>
    public CloudWorxInterface.ICwPlanarPatch CreatePatchEx(int vertexCount,
      CloudWorxInterface.CwDouble2D[] vertices, CloudWorxInterface.CwDouble3D origin, CloudWorxInterface.CwQuat4D rotation)
    {
      //Convert to Cyclone Points
      CyclonePolyline.Point2D[] locPts = new CyclonePolyline.Point2D[vertexCount];
      // vertexCount governs the copy of the 2D vertices, which lie in the local frame given by
      // origin and rotation.
      for (int i = 0; i < vertexCount; i++)
      {
        locPts[i] = CwConvert.ToPoint2D(vertices[i]);
      }

      return new CwPlanarPatch(locPts, CwConvert.ToPoint3D(origin), CwConvert.ToQuaternion(rotation));
    }

    /// <summary>
    /// Create an extrusion geometry directed along the normal of the plane of the
    /// patch with the specified direction..
    /// </summary>
    /// <param name="patch">Cross section.</param>
    /// <param name="height">Height of the extrusion.</param>
    /// <param name="direction">Specific direction of extrusion.</param>
    /// <returns>Planar polyline extrusion object.</returns>
    /// <remarks><b>Inputs are:</b><br/><paramref name="patch"/>(type: <b>PlanarPatch</b>)-Cross section.<br/><paramref name="height"/>(type: <b>double</b>)-Height of the extrusion.<br/><paramref name="direction"/>(type: <b>Array of CwDouble3D</b>)-Specific direction of extrusion.<br/><b>Outputs are:</b><br/><b>PlanarPolylineExtrusion</b> object.</remarks>
    public CloudWorxInterface.ICwPlanarPolylineExtrusion CreateExtrusionEx(CloudWorxInterface.ICwPlanarPatch patch, double height, CloudWorxInterface.CwDouble3D direction)
    {
      // The cast throws InvalidCastException if the patch is not a CwPlanarPatch, for example an
      // ICwPlanarPatch implemented outside this library.
      return new CwPlanarPolylineExtrusion((CwPlanarPatch)patch, height, CwConvert.ToVector3D(direction));
    }
  }
}
