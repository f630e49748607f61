using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using System.Reflection;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.CoClass;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using System.IO;
using System.Windows.Forms;
using SelviZa.Licensing;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// COM-callable object for creating other COM-callable objects
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwFactoryCreator))]
    public class CwFactoryCreator : ICwFactoryCreator
    {
        /// <summary>
        /// Static, so every construction replaces the key used by all instances, including ones
        /// created earlier.
        /// </summary>
        private static string _Key;

        /// <summary>
        /// Constructs the creator with the licensee key.
        /// </summary>
        public CwFactoryCreator(string key)
        {
            _Key = key;
        }

		/// <summary>
		/// Decodes the licensee key.
		/// </summary>
		/// <returns></returns>
		private static string DecodeKey()
		{
			//if we pass a trial key...

			if (string.Compare(_Key, 0, "MgAy", 0, 4) == 0)
			{
				//get the bytes of string
				byte[] key = Convert.FromBase64String(_Key);

				for (int k = key.Length - 1; k > 0; k--)
					key[k] ^= key[k - 1];

				for (int k = 0; k < key.Length; k++)
					key[k] ^= (byte)k;

				StringBuilder temp = new StringBuilder(key.Length);
				for (int k = 0; k < key.Length; k++)
				{
					temp.Append((char)key[k]);
				}
				return temp.ToString();
			}
			else
			{
				//get the bytes of string
				byte[] key = Convert.FromBase64String(_Key);
				int length = key.Length;

				//first, flip the bits of each ith byte with the (i-1)th byte(adjacent)
				for (int k = length - 1; k > 0; k--)
					key[k] ^= key[k - 1];

				//now XOR each byte with the length
				for (int k = 0; k < length; k++)
					key[k] ^= (byte)length;

				//finally, XOR each byte of the first half with the byte at the mirrored position
				int HalfLength = length / 2;
				for (int k = 0; k < HalfLength; k++)
				{
					key[k] ^= key[length - k - 1];
				}
				StringBuilder temp = new StringBuilder(key.Length);
				for (int k = 0; k < length; k++)
				{
					temp.Append((char)key[k]);
				}
				return temp.ToString();
			}
		}

		private static bool BypassKey()
		{
			if (DateTime.Today < new DateTime(2010, 3, 1))
			{
				//If we hit something that might be a problem, lets check to see if it's a trial licence.

				string decryptedKey = DecodeKey();
				return decryptedKey.Contains("AlrinorCwTrial09");
			}
			return false;
		}

        private static bool SupportFactory(string name)
        {
            if (name == "Clash")
                return LicenseUtilities.SupportsModule("CWCLH");
            if (name == "Clipping")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "ColorMap")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "Fitting")
                return LicenseUtilities.SupportsModule("CWFIT");
            if (name == "Project")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "Shape")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "ShapeEx")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "StorageBrowser")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "TruSpace")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "View")
                return LicenseUtilities.SupportsModule("CWSDK");
            if (name == "SmartPick")
                return LicenseUtilities.SupportsModule("CWSDK");
            return false;
        }

        /// <summary>
        /// Create the factory requested.
        /// </summary>
        /// <param name="name">Factory name</param>
        /// <returns></returns>
        public ICwFactory GetFactory(string name)
        {
            // The key is validated before the factory name is looked at, so a bad key fails even
            // for an unknown name.
            try
            {
                //  throws exception on validation failure
                LicenseUtilities.ValidateLicenseeKey(_Key);
            }
            catch (System.Exception)
            {
                CwLog.WriteLine("Invalid licensee key.");
                // The validation exception is rethrown unchanged, after logging, so callers see
                // the original failure.
                throw;
            }

            //  factory of the requested type must be licensed
            if (!SupportFactory(name))
            {
                CwLog.WriteLine("No license for factory [{0}].", name);
                throw new SelviZa.Exceptions.LicensingException(StringTable.FactoryNotSupportedFormat());
            }

            CwLog.WriteLine("Creating factory [{0}].", name);

            // These names must stay in step with SupportFactory. A name added only there passes
            // the licence check and then falls through to the invalid-name error below.
            if (name == "Clash")
                return new CwClashFactory();
            if (name == "Clipping")
                return new CwClippingFactory();
            if (name == "ColorMap")
                return new CwColorMappingFactory();
            if (name == "Fitting")
                return new CwFittingFactory();
            if (name == "Project")
                return new CwProjectFactory();
            if (name == "Shape")
                return new CwShapeFactory();
            if (name == "ShapeEx")
                return new CwShapeFactoryEx();
            if (name == "StorageBrowser")
                return new CwStorageBrowserFactory();
            if (name == "TruSpace")
                return new CwTruSpaceFactory();
            if (name == "View")
                return new CwViewFactory();
            if (name == "SmartPick")
            {
                // The SmartPick assembly is expected next to this assembly, not on the probing
                // path.
                string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
                string dir = Path.GetDirectoryName(location);
                dir = Path.Combine(dir, "SelviZa.SmartPick.dll");
                try
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(dir);
                    // The lookup uses the type name without a namespace. If no such type exists,
                    // GetType returns null and CreateInstance throws, which the final catch logs
                    // and rethrows.
                    Type type = assembly.GetType("CwSmartPickFactory");
                    return (ICwFactory)Activator.CreateInstance(type);
                }
                catch (System.IO.FileNotFoundException)
                {
                    CwLog.WriteLine("Missing assembly {0}", dir);
                    throw;
                }
                catch (System.IO.FileLoadException)
                {
                    CwLog.WriteLine("Failed to load assembly {0}", dir);
                    throw;
                }
                catch
                {
                    CwLog.WriteLine("Failed to load CwSmartPickFactory from assembly {0}", dir);
                    throw;
                }
            }
            // Reached only when a name is licensed in SupportFactory but has no branch above.
            CwLog.WriteLine("Invalid factory name [{0}].", name);
            throw SelviZa.Exceptions.SyroNo<ArgumentException>.ConstructFromResource(StringTable.InvalidFactoryName);
        }
    }



    /// <summary>
    /// COM-callable Fence object to pass to clip region factory to create clip region
    /// It holds a Camera object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwFence))]
    public class CwFence : CwClipping, ICwCircularFence
    {
        /// <summary>
        /// Fence type
        /// </summary>
        [Flags]
        public enum FenceType
        {
            Polygon = 0,
            Rectangle = 1,
            Circle = 2
        };
        /// <summary>
        /// Name used to identify the object in the database
        /// </summary>
        public const string TheName = "CwFence";
        /// <summary>
        /// Fence type
        /// </summary>
        private FenceType _FenceType = FenceType.Polygon;
        /// <summary>
        /// Camera information
        /// </summary>
        private CwCamera _Camera = null;
        /// <summary>
        /// List of vertices
        /// </summary>
        private List<Point3D> _Vertices = null;
        /// <summary>
        /// Is vertices convex?
        /// </summary>
        private bool _IsConvex = false;
        /// <summary>
        /// Circle fence center
        /// </summary>
        private Point3D _Center;
        /// <summary>
        /// Circle fence radius
        /// </summary>
        private double _Radius = 0;

        /// <summary>
        /// Get whether the fence is planar.
        /// </summary>
        public override bool IsPlanar
        {
            get
            {
                // Rectangles and circles are always built as convex outlines. A polygon is planar
                // only if the convexity test passed.
                if (_FenceType == FenceType.Rectangle)
                    return true;
                else if (_FenceType == FenceType.Circle)
                    return true;
                else if (_FenceType == FenceType.Polygon)
                    return _IsConvex;
                return false;
            }
        }


        public override System.Collections.Generic.ICollection<ICwPlane> GetPlanes()
        {
            List<ICwPlane> planes = new List<ICwPlane>();
            // An empty fence gives no planes at all, not even the near or far clip planes.
            IList<Point3D> vertices = GetConvexPoints();
            if (vertices.Count == 0)
                return planes;
            Point3D cameraOrigin = _Camera.GetOrigin();
            Vector3D viewDir = _Camera.GetViewDir();
            if (_Camera.IsOrthographic == true)
            {
                // make a plane parallel to the camera direction for each side
                for (int pointCnt = vertices.Count, index = 0;
                    index < pointCnt; index++)
                {
                    // Wraps the last vertex back to the first, so the outline is closed.
                    int next = (index + 1) % pointCnt;
                    // make a plane of the 2 points and a 3rd point along the view dir
                    Vector3D normalDir = vertices[next] - vertices[index];
                    // The edge crossed with the view direction gives a normal lying across the
                    // view, so each side plane runs parallel to the viewing direction. Which way
                    // it faces depends on the counter-clockwise order set in SetPolygon.
                    normalDir = normalDir.Cross(viewDir);
                    Vector3D normalUnitDir = normalDir.UnitVector();
                    planes.Add(new CwPlane(normalUnitDir, vertices[index]));
                }
            }
            else
            {
                // make a plane from the camera origin and edges of the fence
                for (int pointCnt = vertices.Count, index = 0;
                    index < pointCnt; index++)
                {
                    int next = (index + 1) % pointCnt;
                    // Perspective side planes pass through the eye and one edge. The points are
                    // passed as next then current to match the counter-clockwise winding.
                    planes.Add(new CwPlane(cameraOrigin, vertices[next], vertices[index]));
                }
            }
            if (_Camera.HasNearClip)
                planes.Add(new CwPlane(viewDir, cameraOrigin + _Camera.NearClip * viewDir));
            if (_Camera.HasFarClip)
                planes.Add(new CwPlane(-viewDir, cameraOrigin + _Camera.FarClip * viewDir));
            return planes;
            
        }
        /// <summary>
        /// constructs a fence clip
        /// </summary>
        public CwFence()
        {
            Name = DefNameFence;
            _FenceType = FenceType.Polygon;
            _Camera = new CwCamera();
            _Vertices = new List<Point3D>();
            _IsConvex = false;
        }

        /// <summary>
        /// Constructs a fence clip
        /// </summary>
        /// <param name="camera">[in] camera</param>
        /// <param name="points">[in] points</param>
        /// <param name="fenceType">[in] fence type</param>
        public CwFence(ICwCamera camera, ICollection<Point3D> points,
            FenceType fenceType)
        {
            Name = DefNamePolygonFence;
            // The fence type must be set before SetPolygon, which reads it to decide whether to
            // run the convexity test.
            _FenceType = fenceType;
            // The camera must also exist first, because SetPolygon projects the points through it.
            _Camera = new CwCamera(camera);
            SetPolygon(points);
        }

        /// <summary>
        /// Constructs a circular fence clip
        /// </summary>
        /// <param name="camera">[in] camera</param>
        /// <param name="points">[in] points</param>
        /// <param name="center">[in] center</param>
        /// <param name="radius">[in] radius</param>
        public CwFence(ICwCamera camera, ICollection<Point3D> points,
            Point3D center, double radius)
        {
            Name = DefNameCircularFence;
            _FenceType = FenceType.Circle;
            _Camera = new CwCamera(camera);
            SetPolygon(points);
            // The center and radius are stored as given. They are not checked against the supplied
            // points.
            _Center = center;
            _Radius = radius;
        }

        /// <summary>
        /// Constructs a circular fence clip that takes a center and a radius as input
        /// </summary>
        /// <param name="camera">[in] camera</param>
        /// <param name="center">[in] The center of the fence</param>
        /// <param name="radius">[in] The radius of the circle</param>
        public CwFence(ICwCamera camera, Point3D center, double radius)
        {
            Name = DefNameCircularFence;
            _FenceType = FenceType.Circle;
            _Camera = new CwCamera(camera);
            SetPolygon(center, radius);
        }

        /// <summary>
        /// Use the center and a radius of a circle to build a set of vertices
        /// for creating a circular fence
        /// </summary>
        /// <param name="center">[in] The center fof the circle</param>
        /// <param name="radius">[in] The radius of the circle</param>
        private void SetPolygon(Point3D center, double radius)
        {
            // The circle is built in camera space, so it lies in the plane facing the camera at
            // the center's depth.
            CmTransform world2CamTrans = _Camera.World2CameraTransform;
            CmTransform cam2World = world2CamTrans.Inverse();
            Point3D centerInCam = world2CamTrans * center;

            List<Point3D> points = new List<Point3D>();
            // 24 vertices give a 15-degree step. For example, i = 6 gives theta = 90 degrees, the
            // point radius units along camera Y from the center.
            int numPoints = 24;
            for (int i = 0; i < numPoints; i++)
            {
                double theta = 2.0 * Math.PI * i / (double)numPoints;
                points.Add(cam2World *
                    new Point3D(centerInCam.X + radius * Math.Cos(theta),
                                centerInCam.Y + radius * Math.Sin(theta),
                                centerInCam.Z));
            }


            // then just use the exsiting SetPolygon function to verify and set
            // the convexity for us.
            SetPolygon(points);

            // now set the center and the radius
            _Center = center;
            _Radius = radius;
        }

        /// <summary>
        /// Sets the polygon.
        /// Reverses the vertices if they are not CCW.
        /// </summary>
        /// <param name="points">[in] points</param>
        private void SetPolygon(ICollection<Point3D> points)
        {
            // checking and fixing point order
            _Vertices = new List<Point3D>(points.Count);
            // The winding is judged in normalized device coordinates, so it is the on-screen order
            // that is normalized to counter-clockwise.
            if (IsCCW(points))
            {
                foreach (Point3D point in points)
                    _Vertices.Add(point);
            }
            else
            {
                // reverse points
                foreach (Point3D point in points)
                    _Vertices.Insert(0, point);
            }

            // Only free-drawn polygons can be concave. Other shapes are generated convex.
            if (_FenceType == FenceType.Polygon)   // VerifyConvex to adjust for mis-drawn polygon
                VerifyConvex();
            else
                _IsConvex = true;
        }

        /// <summary>
        /// Returns whether the fence is winded CCW. Vertices must be in NDC.
        /// </summary>
        /// <param name="points">[in] points</param>
        /// <returns>True if the winding order is CounterClockWise</returns>
        private bool IsCCW(ICollection<Point3D> points)
        {
            int pointCnt = points.Count;
            // With fewer than 3 points there is no area, so the order is kept as given.
            if (pointCnt < 3)
                return true;

            List<Point3D> ndcPoints = new List<Point3D>(pointCnt + 1);
            CmTransform world2NdcTransform = _Camera.World2NdcTransform;
            foreach (Point3D pt in points)
            {
                ndcPoints.Add(world2NdcTransform * pt);
            }
            // Repeating the first point closes the loop, so the last edge is summed without a
            // modulo.
            ndcPoints.Add(ndcPoints[0]);

            double area = 0;
            for (int i = 0; i < pointCnt; i++)
            {
                // Each term is (x2 - x1)(y2 + y1), and the sum is minus twice the signed area. For
                // example, the square (0,0), (1,0), (1,1), (0,1) sums to -2, which is
                // counter-clockwise.
                area += (ndcPoints[i + 1].X - ndcPoints[i].X) *
                        (ndcPoints[i + 1].Y + ndcPoints[i].Y);
            }
            return area < 0;
        }

        /// <summary>
        /// Verifies the convex test.
        /// </summary>
        private void VerifyConvex()
        {
            // This runs after the reordering, so the convexity test sees the counter-clockwise
            // vertices.
            CmCamera cmCamera = _Camera.BuildCamera();
            CloudWorx.Cyclone.CmHideRegion hideRegion =
                new CloudWorx.Cyclone.CmHideRegion(cmCamera,
                    false, 0, _Vertices);
            _IsConvex = hideRegion.Fence.IsConvex;
        }

        /// <summary>
        /// Returns a list of points defining a convex face(s) of the fence in world coordinates.
        /// </summary>
        /// <returns></returns>
        private IList<Point3D> GetConvexPoints()
        {
            // Returns the stored list itself, not a copy.
            if (_IsConvex == true)
            {
                // ASSUME: if not convex, only 1 concave loop
                return _Vertices;
            }
            else
            {
                // figure out which ones are convex
                CmCamera cmCamera = _Camera.BuildCamera();

                CloudWorx.Cyclone.CmHideRegion hideRegion =
                    new CloudWorx.Cyclone.CmHideRegion(cmCamera,
                                                        false,
                                                        0,
                                                        _Vertices);
                IList<int> indexList;
                // The returned indices refer to _Vertices, so they are valid only for the current
                // vertex list.
                hideRegion.Fence.GetConvexPolygonIndices(out indexList);
                List<Point3D> vertices = new List<Point3D>();
                foreach (int index in indexList)
                    vertices.Add(_Vertices[index]);
                return vertices;
            }
        }

        #region CwDbObject

        /// <summary>
        /// To identify the CW object from database
        /// </summary>
        public override string DbName
        {
            get { return TheName; }
        }

        /// <summary>
        /// Reads from stream.
        /// </summary>
        /// <param name="stream">[in] The stream.</param>
        public override void ReadFromStream(System.IO.Stream stream)
        {
            base.ReadFromStream(stream);
            System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
            {
                // The read order must mirror WriteToStream: type, camera, vertex count, vertices,
                // then the circle data.
                _FenceType = (FenceType)br.ReadInt32();
                // The camera is read straight from the stream, between reads made through the
                // reader.
                _Camera = (CwCamera)CwDbObject.FromStream(stream);
                int numVertices = br.ReadInt32();
                List<Point3D> vertices = new List<Point3D>(numVertices);
                for (int i = 0; i < numVertices; i++)
                    vertices.Add(CwDbUtility.ReadPoint3D(br));

                // Convexity is not stored in the stream. It is recomputed here, which needs
                // _FenceType and _Camera already read.
                SetPolygon(vertices);

                // Center and radius are present in the stream only for circles.
                if (_FenceType == FenceType.Circle)
                {
                    _Center = CwDbUtility.ReadPoint3D(br);
                    _Radius = br.ReadDouble();
                }
            }
        }

        /// <summary>
        /// Writes to stream.
        /// </summary>
        /// <param name="stream">[in] The stream.</param>
        public override void WriteToStream(System.IO.Stream stream)
        {
            base.WriteToStream(stream);
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            {
                // Any change to this order must be matched in ReadFromStream.
                writer.Write((int)_FenceType);
                CwDbObject.ToStream(stream, _Camera);
                writer.Write(_Vertices.Count);
                for (int i = 0; i < _Vertices.Count; i++)
                    CwDbUtility.WritePoint3D(writer, _Vertices[i]);

                if (_FenceType == FenceType.Circle)
                {
                    CwDbUtility.WritePoint3D(writer, _Center);
                    writer.Write(_Radius);
                }
                writer.Flush();
            }
        }

        #endregion CwDbObject

        #region ICwFence Members

        /// <summary>
        /// Gets camera.
        /// </summary>
        /// <returns>camera</returns>
        public ICwCamera GetCamera()
        {
            return _Camera;
        }

        /// <summary>
        /// Gets vertex count.
        /// </summary>
        public int VertexCount
        {
            get { return _Vertices.Count; }
        }

        /// <summary>
        /// Gets a vertex.
        /// </summary>
        /// <param name="index">[in] index</param>
        /// <returns>vertex</returns>
        public CwDouble3D Vertex(int index)
        {
            return CwConvert.TOCW(_Vertices[index]);
        }

        /// <summary>
        /// Gets a list of vertices.
        /// </summary>
        public List<Point3D> Vertices
        {
            get
            {
                // Returns the live list. Edits made through it do not redo the winding or
                // convexity checks.
                return _Vertices;
            }
        }
        #endregion

        /// <summary>
        /// Returns whether the fence is a rectangle, polygon or a circle
        /// </summary>
        public FenceType Type
        {
            get { return _FenceType; }
        }

        /// <summary>
        /// Returns the circle fence's center
        /// </summary>
        public CwDouble3D Center
        {
            get { return CwConvert.TOCW(_Center); }
        }

        /// <summary>
        /// returns the circle fence's radius
        /// </summary>
        public double Radius
        {
            get { return _Radius; }
        }
    }

    /// <summary>
    /// Abstract class for CwFindCylinder and CwFindPlane.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwFindFromSeed))]
    public abstract class CwFindFromSeed : CwExecutableTool, ICwFindFromSeed
    {
        /// <summary>
        /// project, null if !IsCyclone
        /// </summary>
        private readonly CwProject _Owner;
        public CwProject Owner
        {
            get { return _Owner; }
        }

        /// <summary>
        /// List of seed points
        /// </summary>
        private readonly List<Point3D> _SeedPoints;
        public List<Point3D> SeedPoints
        {
            get { return _SeedPoints; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected CwFindFromSeed(CwProject owner)
        {
            _Owner = owner;
            _SeedPoints = new List<Point3D>();
        }

        #region ICwFindFromSeed Members

        /// <summary>
        /// Sets the seed points.
        /// </summary>
        /// <param name="seed">[in] seed</param>
        public void SetSeedPoint(CwDouble3D seed)
        {
            // Each call replaces any earlier seeds rather than adding to them.
            _SeedPoints.Clear();
            _SeedPoints.Add(CwConvert.ToPoint3D(seed));
        }

        /// <summary>
        /// Sets the seed points.
        /// </summary>
        /// <param name="seeds">[in] seeds</param>
        public void SetSeedPoints(CwDouble3D[] seeds)
        {
            _SeedPoints.Clear();
            for (int i = 0; i < seeds.Length; i++)
                _SeedPoints.Add(CwConvert.ToPoint3D(seeds[i]));
        }

        /// <summary>
        /// Gets/sets MaxRMSError.
        /// </summary>
        public double MaxRMSError
        {
            get
            {
                return _MaxRMSError;
            }
            set
            {
                _MaxRMSError = value;
            }
        }
        private double _MaxRMSError;

        /// <summary>
        /// Executes and monitor the progress.
        /// </summary>
        /// <returns>Progress monitor</returns>
        public ICwProgressMonitor ExecuteAndMonitor()
        {
            CwProgressMonitor progressMonitor = new CwProgressMonitor(this);
            return progressMonitor;
        }

        /// <summary>
        ///  Find the surface.
        /// </summary>
        /// <returns>Fit result</returns>
        public ICwFitResult Execute()
        {
            return ExecuteTool(null) as ICwFitResult;
        }

        #endregion
    }

    /// <summary>
    /// Implementation of ICwFindCylinder.
    /// </summary>
    public class CwFindCylinder : CwFindFromSeed
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CwFindCylinder(CwProject owner) : base(owner) {}

        public override object ExecuteTool(Interface.ICwProgressUpdaterSink progressCb)
        {
            if (Owner.IsCyclone)
            {
                CmFittingTools tools = new CmFittingTools(Owner.CycloneProject);
                SelviZa.CycloneModel.Geometry.CmCylinder cylinder;
                // On success the result quality is the requested MaxRMSError, not a measured
                // value.
                if (tools.FindCylinder(null, SeedPoints, MaxRMSError, out cylinder))
                {
                    CwCylinder result = new CwCylinder(cylinder);
                    return new CwFitResult(result, MaxRMSError);
                }
                // A failed search returns an empty result rather than throwing.
                return new CwFitResult();
            }
            throw new System.NotImplementedException();
        }
    }

    /// <summary>
    /// Implementation of ICwFindPlane.
    /// </summary>
    public class CwFindPlane : CwFindFromSeed
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CwFindPlane(CwProject owner) : base(owner) { }

        public override object ExecuteTool(Interface.ICwProgressUpdaterSink progressCb)
        {
            if (Owner.IsCyclone)
            {
                CmFittingTools tools = new CmFittingTools(Owner.CycloneProject);

                Vector3D normal;
                IList<Point3D> vertices;
                IList<int> connectivityList;
                double fitQuality;
                if (tools.FindPatch(null, SeedPoints, MaxRMSError, 1, // convex hull
                    out normal, out vertices, out connectivityList, out fitQuality))
                {
                    CwPlanarPatch result = new CwPlanarPatch(vertices);
                    return new CwFitResult(result, fitQuality);
                }
                return new CwFitResult();
            }
            throw new System.NotImplementedException();
        }
    }

    /// <summary>
    /// COM-callable FindPatch object for finding patches
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwFindPatch))]
    public class CwFindPatch : CwFindFromSeed, ICwFindPatch
    {
        /// <summary>
        /// Constructs default FindPatch object
        /// </summary>
        public CwFindPatch(CwProject owner) : base(owner) {}

        private PatchResultShape _ResultShape;
        public PatchResultShape ResultShape
        {
            set { _ResultShape = value; }
        }

        public override object ExecuteTool(Interface.ICwProgressUpdaterSink progressCb)
        {
            if (Owner.IsCyclone)
            {
                CmFittingTools tools = new CmFittingTools(Owner.CycloneProject);
                // ConvexHull maps to 0 and every other shape maps to 1.
                int resultShape = (_ResultShape == PatchResultShape.ConvexHull) ? 0 : 1;

                Vector3D normal;
                IList<Point3D> vertices;
                IList<int> connectivityList;
                double fitQuality;
                if (tools.FindPatch(null, SeedPoints, MaxRMSError, resultShape,
                    out normal, out vertices, out connectivityList, out fitQuality))
                {
                    CwPlanarPatch result = new CwPlanarPatch(vertices);
                    return new CwFitResult(result, fitQuality);
                }
                return new CwFitResult();
            }
            throw new System.NotImplementedException();
        }
    }

    /// <summary>
    /// Abstract class for CwFitCylinder and CwFitPlane.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwFitFromPoints))]
    public abstract class CwFitFromPoints : CwExecutableTool, ICwFitFromPoints
    {
        /// <summary>
        /// project, null if !IsCyclone
        /// </summary>
        private readonly CwProject _Owner;
        public CwProject Owner
        {
            get { return _Owner; }
        }

        /// <summary>
        /// Point enumerable
        /// </summary>
        private ICwPointEnumerable _PointEnums = null;

        /// <summary>
        /// List of points
        /// </summary>
        private IEnumerable<CwDouble3D> _Points = null;

        private double _MaxRMSError = 0.0;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected CwFitFromPoints(CwProject owner)
        {
            _Owner = owner;
        }

        public void GetPoints(IList<Point3D> points)
        {
            // Points from both sources are appended, enumerable first. The caller's list is not
            // cleared.
            if (_PointEnums != null)
            {
                foreach (CwDouble3D p in _PointEnums)
                    points.Add(CwConvert.ToPoint3D(p));
            }
            if (_Points != null)
            {
                foreach (CwDouble3D p in _Points)
                    points.Add(CwConvert.ToPoint3D(p));
            }
        }

        #region ICwFitFromPoints Members

        /// <summary>
        ///  Sets the point enumerable.
        /// </summary>
        /// <param name="iPointEnumerable">[in] point enums</param>
        public void SetPoints(ICwPointEnumerable iPointEnumerable)
        {
            _PointEnums = iPointEnumerable;
        }

        /// <summary>
        /// Sets the list of points.
        /// </summary>
        /// <param name="p_points">[in] list of points</param>
        public void SetPointList(CwDouble3D[] p_points)
        {
            // The array is copied, so later changes to it by the caller are not seen.
            _Points = new List<CwDouble3D>(p_points);
        }

        /// <summary>
        /// Gets/sets MaxRMSError.
        /// </summary>
        public double MaxRMSError
        {
            get { return _MaxRMSError; }
            set { _MaxRMSError = value; }
        }

        /// <summary>
        /// Executes and monitor the progress.
        /// </summary>
        /// <returns>Progress monitor</returns>
        public ICwProgressMonitor ExecuteAndMonitor()
        {
            CwProgressMonitor progressMonitor = new CwProgressMonitor(this);
            return progressMonitor;
        }

        /// <summary>
        ///  Fit the surface.
        /// </summary>
        /// <returns>FitResult</returns>
        public ICwFitResult Execute()
        {
            return ExecuteTool(null) as ICwFitResult;
        }

        #endregion
    }

    /// <summary>
    /// Calls into Cyclone to fit a cylinderical surface on a set of given points.
    /// </summary>
    public class CwFitCylinder : CwFitFromPoints
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CwFitCylinder(CwProject owner) : base(owner) {}
        /// <summary>
        /// This is to encapsulate all the calls into Cyclone.
        /// </summary>
        /// <returns>Fit result</returns>
        public override object ExecuteTool(Interface.ICwProgressUpdaterSink progressCb)
        {
            if (Owner.IsCyclone)
            {
                // 4000 is only the starting capacity. Any number of points is accepted.
                List<Point3D> points = new List<Point3D>(4000);
                GetPoints(points);

                CmFittingTools tools = new CmFittingTools(Owner.CycloneProject);
                SelviZa.CycloneModel.Geometry.CmCylinder cylinder;
                double quality;
                if (tools.FitCylinder(points, out cylinder, out quality))
                {
                    CwCylinder result = new CwCylinder(cylinder);
                    // The quality records the number of points that were actually fitted.
                    CwFitQuality fitQuality = new CwFitQuality(true, quality, points.Count);
                    return new CwFitResult(result, fitQuality);
                }
                return new CwFitResult();
            }
            throw new System.NotImplementedException();
        }
    }

    /// <summary>
    /// Implementation of ICwFitPlane.
    /// </summary>
    public class CwFitPlane : CwFitFromPoints
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CwFitPlane(CwProject owner) : base(owner) {}

        public override object ExecuteTool(Interface.ICwProgressUpdaterSink progressCb)
        {
            if (Owner.IsCyclone)
            {
                List<Point3D> points = new List<Point3D>(4000);
                GetPoints(points);

                CmFittingTools tools = new CmFittingTools(Owner.CycloneProject);

                Vector3D normal;
                IList<Point3D> vertices;
                IList<int> connectivityList;
                double quality;
                if (tools.FitPatch(points, 1 /*convex hull*/,
                    out normal, out vertices, out connectivityList, out quality))
                {
                    CwPlanarPatch result = new CwPlanarPatch(vertices);
                    CwFitQuality fitQuality = new CwFitQuality(true, quality, points.Count);
                    return new CwFitResult(result, fitQuality);
                }
                return new CwFitResult();
            }
            throw new System.NotImplementedException();
        }
    }

    /// <summary>
    /// COM-callable FitPatch object for making patches
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwFitPatch))]
    public class CwFitPatch : CwFitFromPoints, ICwFitPatch
    {
        private PatchResultShape _ResultShape;
        public PatchResultShape ResultShape
        {
            get { return _ResultShape; }
            set { _ResultShape = value; }
        }

        /// <summary>
        /// Constructs default FitPatch object
        /// </summary>
        public CwFitPatch(CwProject owner) : base(owner) {}

        public override object ExecuteTool(Interface.ICwProgressUpdaterSink progressCb)
        {
            if (Owner.IsCyclone)
            {
                List<Point3D> points = new List<Point3D>(4000);
                GetPoints(points);

                CmFittingTools tools = new CmFittingTools(Owner.CycloneProject);
                // Same mapping as CwFindPatch: ConvexHull maps to 0 and every other shape maps to
                // 1.
                int resultShape = (_ResultShape == PatchResultShape.ConvexHull) ? 0 : 1;

                Vector3D normal;
                IList<Point3D> vertices;
                IList<int> connectivityList;
                double quality;
                if (tools.FitPatch(points, resultShape,
                    out normal, out vertices, out connectivityList, out quality))
                {
                    CwPlanarPatch result = new CwPlanarPatch(vertices);
                    CwFitQuality fitQuality = new CwFitQuality(true, quality, points.Count);
                    return new CwFitResult(result, fitQuality);
                }
                return new CwFitResult();
            }
            throw new System.NotImplementedException();
        }
    }
}
