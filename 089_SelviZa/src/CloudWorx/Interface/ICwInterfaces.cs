/*
 * Declares the COM-visible contract for a point-cloud and geometry API. It covers dual interfaces
 * for sessions, factories, views, cameras, storage browsing, scan worlds, shapes and a
 * caller-implemented callback sink, plus the enums they exchange. Callers get factories from a
 * session by string key, then work on the objects those factories return. Collections are walked
 * through paired enumerable and enumerator interfaces rather than arrays. Each type carries a
 * fixed Guid, so its COM identity stays stable. Changing a Guid, reordering members of a dual
 * interface or renumbering an enum breaks compiled clients.
 */
namespace SelviZa.CloudWorx.Interface
{
	using System;
	using System.Reflection;
	using System.Security.Permissions;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Typed enumerator over scans with the same MoveNext, Current and Reset shape as IEnumerator,
	/// without implementing it, so COM clients get ICwScan directly instead of object.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70575-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwScanEnumerator
	{
		ICwScan Current { get; }
		bool MoveNext();
		void Reset();
	}

	/// <summary>
	/// GetEnumerator returns a type that has MoveNext and Current, so C# foreach works over this
	/// interface by pattern even though it does not implement IEnumerable.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70565-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwScanWorldEnumerable
	{
		ICwScanWorldEnumerator GetEnumerator();
	}

	/// <summary>
	/// Same enumerator shape as ICwScanEnumerator, but each element pairs a scan world with its
	/// transform.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70569-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwScanWorldEnumerator
	{
		/// <summary>
		/// The element type is the one ICwTruSpaceSetup.TruSpaceOpen accepts, so an enumerated
		/// entry can be opened directly.
		/// </summary>
		ICwScanWorldWithTransform Current { get; }
		bool MoveNext();
		void Reset();
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb7056d-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwScanWorldWithTransform
	{
		string Name { get; }
		CwRigidTxf Transform { get; }
		ICwScanner Scanner { get; }
		ICwScanEnumerable Scans { get; }
		/// <summary>
		/// Returns the same int[] form that ICwStorageBrowser.GetNode takes, so a reference read
		/// here can be resolved to a node there.
		/// </summary>
		int[] GetDbRef();
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70581-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwScanner
	{
		string ScannerType { get; }
		CwBox3D PolarRange { get; }
		int[] GetDbRef();
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70441-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwSlice : ICwClipping
	{
		CwDouble3D Normal { get; }
		double MinDistance { get; }
		double MaxDistance { get; }
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb704f9-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwSphere : ICwSurface
	{
		double Radius { get; }
	}

	/// <summary>
	/// Dimension properties match, by name and order, the parameters of ICwShapeFactory.CreateSteel
	/// after the section type.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb704e5-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwStdShapeExtrusion : ICwSurface
	{
		string SectionType { get; }
		double Height { get; }
		double Depth { get; }
		double Width { get; }
		double FlangeThickness { get; }
		double WebThickness { get; }
	}

	/// <summary>
	/// The contract has both Dispose from IDisposable and an explicit Shutdown. Factories are
	/// reached only through GetFactoryCreator with a string key.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb704a9-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwSession : IDisposable
	{
		ICwFactoryCreator GetFactoryCreator(string p_key);
		void Shutdown();
	}

	/// <summary>
	/// Builds geometry from plain value types such as points, poses and radii. Several shapes come
	/// in a pose-based form and a point-based form, for example CreateArc with a pose, radius and
	/// end angle versus CreateArc3P through three points.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb704b1-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwShapeFactory : ICwFactory
	{
		ICwVertex CreateVertex(CwDouble3D p_point);
		ICwLine3d CreateLine(CwDouble3D p_start, CwDouble3D p_end);
		ICwArc3d CreateCircle(CwRigidTxf p_pose, double p_radius);
		ICwArc3d CreateCircle3P(CwDouble3D p1, CwDouble3D p2, CwDouble3D p3);
		ICwArc3d CreateArc(CwRigidTxf p_pose, double p_radius, double p_endAngle);
		ICwArc3d CreateArc3P(CwDouble3D p1, CwDouble3D p2, CwDouble3D p3);
		ICwEllipticArc3d CreateEllipse(CwRigidTxf p_pose, double p_radiusx, double p_radiusy);
		ICwEllipticArc3d CreateEllipticArc(CwRigidTxf p_pose, double p_radiusx, double p_radiusy, double p_startAngle, double p_endAngle);
		ICwPolyline3d CreatePolyline(int p_vertexCount, CwDouble3D[] p_vertices);
		ICwPlanarPolyline CreatePlanarPolyline(int p_vertexCount, CwDouble3D[] p_vertices);
		ICwPlanarPatch CreatePatch(int p_vertexCount, CwDouble3D[] p_vertices);
		/// <summary>
		/// Takes an ICwPlanarPatch, so a patch must first be made with CreatePatch or CreatePatchEx
		/// before it can be extruded.
		/// </summary>
		ICwPlanarPolylineExtrusion CreateExtrusion(ICwPlanarPatch p_patch, double p_height);
		ICwRectangularBox CreateRectangularBox(CwRigidTxf p_pose, CwDouble3D p_size);
		ICwStdShapeExtrusion CreateSteel(CwRigidTxf p_pose, string p_sectionType, double p_height, double p_depth, double p_width, double p_flangeThickness, double p_webThickness);
		ICwCylinder CreateCylinder(CwDouble3D p_bottom, CwDouble3D p_top, double p_radius);
		ICwCone CreateCone(CwDouble3D p_bottom, CwDouble3D p_top, double p_radius1, double p_radius2);
		ICwReducer CreateReducer(CwRigidTxf p_pose, double p_radius1, double p_radius2, CwDouble3D p_top);
		ICwSphere CreateSphere(CwDouble3D p_center, double p_radius);
		ICwTorus CreateTorus(CwRigidTxf p_pose, double p_minorRadius, double p_majorRadius, int p_miterCount);
		ICwElbow CreateElbow(CwRigidTxf p_pose, double p_minorRadius, double p_majorRadius, double p_endAngle, int p_miterCount);
		ICwElbow CreateStandardElbow(CwDouble3D p_start, CwDouble3D p_end, CwDouble3D p_normal, double p_minorRadius, double p_bendRatio);
		ICwFlange CreateFlange(CwDouble3D p_bottom, CwDouble3D p_top, double p_radius, double p_flangeRadius, double p_flangeThickness);
		ICwTee CreateTee(CwDouble3D p_start, CwDouble3D p_end, CwDouble3D p_branch, double p_radius, double p_branchRadius);
		ICwPlane CreatePlane(CwDouble3D p_origin, CwDouble3D p_normal);
		ICwAppearance CreateAppearance(CwRGBA p_diffuse, float p_transparency);
		ICwPlaneWithBasis CreatePlaneWithBasis(CwDouble3D p_origin, CwDouble3D p_normal, CwDouble3D p_firstOrt);
		/// <summary>
		/// Unlike CreatePatch, the vertices here are two-dimensional and are placed in space by a
		/// separate origin and quaternion rotation.
		/// </summary>
		ICwPlanarPatch CreatePatchEx(int vertexCount, CwDouble2D[] vertices, CwDouble3D origin, CwQuat4D rotation);
		/// <summary>
		/// Adds an explicit direction where CreateExtrusion takes only a height.
		/// </summary>
		ICwPlanarPolylineExtrusion CreateExtrusionEx(ICwPlanarPatch patch, double height, CwDouble3D direction);
	}

	/// <summary>
	/// Gives three ways to reach a node: browsing filtered by NodeType values, lookup by the int[]
	/// reference that GetDbRef members return, or lookup by connection string.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70559-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwStorageBrowser
	{
		ICwNodeEnumerable BrowseSource(NodeType[] p_visibleNodes);
		ICwNode GetNode(int[] dbRef);
		ICwNode GetNodeFromConnectionString(string p_connectionString);
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70555-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwStorageBrowserFactory : ICwFactory
	{
		/// <summary>
		/// One browser is created per source string.
		/// </summary>
		ICwStorageBrowser CreateBrowser(string p_source);
	}

	/// <summary>
	/// Shared base for solid shapes, giving each a pose and an origin in addition to
	/// ICwGeometricObj.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb704d5-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwSurface : ICwGeometricObj
	{
		CwRigidTxf Pose { get; }
		CwDouble3D Origin { get; }
	}

	/// <summary>
	/// Inherits both cap handling and a pose. ICwShapeFactory.CreateTee builds one from three
	/// points, while ICwShapeFactoryEx.CreateTee builds one from a pose and explicit heights.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70511-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwTee : ICwCappable, ICwSurface
	{
		double Radius { get; }
		double Height { get; }
		double BranchRadius { get; }
		double BranchHeight { get; }
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb704fd-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwTorus : ICwSurface
	{
		double MajorRadius { get; }
		double MinorRadius { get; }
		/// <summary>
		/// Matches the int miter count passed to CreateTorus and CreateElbow.
		/// </summary>
		int MiterCount { get; }
	}

	/// <summary>
	/// Exposes mesh data one element at a time through indexed methods with separate counts, while
	/// ICwShapeFactoryEx.CreateTriangularMesh takes the same data as whole arrays.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70665-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwTriangularMesh : ICwSurface
	{
		//vertex
		int VertexCount { get; }
		CwDouble3D Vertex(int p_index);

		//color
		CwRGBA Color(int p_index);

		//normal
		CwDouble3D Normal(int p_index);

		//table flags
		bool HasColorTable { get; }
		bool HasNormalTable { get; }
		
		//primitives
		int FaceCount { get; }
		/// <summary>
		/// Faces are stored as triangle strips: one flat index list plus a list of strip lengths,
		/// matching the triStripIndx and triStripLens arrays of CreateTriangularMesh. Under the
		/// usual strip rule, a strip of n indices yields n−2 triangles, so a strip of 5 yields 3.
		/// </summary>
		int TriStripIndexCount { get; }
		int TriStripIndex(int p_index);

		int TriStripLenCount { get; }
		int TriStripLen(int p_index);
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb7047d-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwTruSpaceFactory : ICwFactory
	{
		ICwTruSpaceSetup CreateTruSpaceSetup(ICwProject p_project);
	}

	/// <summary>
	/// Holds open and close pairs for a scan world and for a key plan, a callback registration and
	/// coordinate conversions. It is disposable like the session.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb7045d-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwTruSpaceSetup : IDisposable
	{
		void RegisterCallback(ICwTruSpaceSink p_sink);

		/// <summary>
		/// Scan worlds are found around a point within a range. They come back with their
		/// transforms, which is the form TruSpaceOpen accepts.
		/// </summary>
		ICwScanWorldEnumerable EnumerateScanWorlds(CwDouble3D p_point, double p_range);

		void TruSpaceOpen(ICwScanWorldWithTransform p_iScanWorld);
		void TruSpaceClose();
		bool IsOpen { get; }
		bool IsVisible { get; set; }
		bool IsSync { get; set; }

		ICwNodeEnumerable EnumerateKeyPlans();
		void KeyPlanOpen(ICwNode p_keyPlanNode);
		void KeyPlanClose();

		int PeekAndProcess();

		/// <summary>
		/// Positions, direction vectors and scalar lengths each have their own conversion.
		/// </summary>
		CwDouble3D PointFromTruSpace(CwDouble3D p_point);
		CwDouble3D VectorFromTruSpace(CwDouble3D p_vector);
		double LengthFromTruSpace(double p_length);
	}

	/// <summary>
	/// Implemented by the caller and passed to RegisterCallback. The explicit DispIds 1 to 6 let
	/// late-bound IDispatch callers invoke these methods by number, so the numbers must stay fixed
	/// even if methods are renamed or reordered.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70461-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwTruSpaceSink
	{
		[DispId(1)]
		void OnPoint(CwDouble3D p_point);
		[DispId(2)]
		void OnPickPoint(CwDouble3D p_point, CwDouble3D p_cameraPoint, double p_pickTolerance);
		[DispId(3)]
		void OnPickEnd();
		[DispId(4)]
		void OnCameraChange(CwDouble3D p_cameraPoint, CwDouble3D p_target, CwDouble3D p_upDir, double p_fov);
		[DispId(5)]
		void OnLimitBox(CwDouble3D p_center, double p_size);
		/// <summary>
		/// The only callback that returns a value, giving a bool back to its caller.
		/// </summary>
		[DispId(6)]
		bool OnMessage(string p_message);
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70549-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwUcs
	{
		string Name { get; }
		CwRigidTxf Pose { get; }
		CwDouble3D Origin { get; }
		CwDouble3D XAxis { get; }
		CwDouble3D YAxis { get; }
		CwDouble3D ZAxis { get; }
	}

	/// <summary>
	/// Current is an int, not an ICwUcs, so the entry itself is read through the int indexer,
	/// bounded by Count.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70545-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwUcsManager
	{
		int Count { get; }
		int Current { get; }
		ICwUcs this[int p_index] { get; }
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70579-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwUnifiedPointCloudEnumerable
	{
		ICwUnifiedPointCloudEnumerator GetEnumerator();
	}

	/// <summary>
	/// Same enumerator shape as the others in this file, yielding ICwPointCloud elements.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb7057d-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwUnifiedPointCloudEnumerator
	{
		ICwPointCloud Current { get; }
		bool MoveNext();
		void Reset();
	}

	/// <summary>
	/// Dimension property names match the matching parameters of ICwShapeFactoryEx.CreateValve.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70509-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwValve : ICwCappable, ICwSurface
	{
		double ConeRadius { get; }
		double ValveLength { get; }
		double StemLength { get; }
		double HandWheelRadius { get; }
		double HandWheelOffset { get; }
		double StemThickness { get; }
		double HandWheelThickness { get; }
	}

	/// <summary>
	/// Derives from ICwCurve3d, so a single point can be passed wherever a curve is accepted.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb704bd-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwVertex : ICwCurve3d
	{
		CwDouble3D Position { get; }
	}

	/// <summary>
	/// Disposable. Settings, camera and fence are settable, so each can be swapped on a live view.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70521-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwView : IDisposable
	{
		ICwViewSettings ViewSettings { get; set; }
		ICwViewCamera ViewCamera { get; set; }
		ICwFence ViewFence { get; set; }

		void SetWorldToNdcTransform(double[] p_world2View);
		ICwRenderer CreateRenderer(string p_name); 

		/// <summary>
		/// Picking works in pixel coordinates with an aperture, with a separate variant for picking
		/// on surfaces.
		/// </summary>
		ICwPointRecord PickPoint(int p_x, int p_y, int p_aperture);
		ICwPointRecord PickPointOnSurface(int p_x, int p_y, int p_aperture);
		ICwPointEnumerable QueryPointsInFence(ICwFence p_fence);
		ICwPointEnumerable QueryPointsAll();
		void ForceRegenerate();

		ICwPickRay CreatePickRay(int p_x, int p_y, int p_aperture);

		/// <summary>
		/// Declared as a bracketing pair around view changes.
		/// </summary>
		void BeginViewChange();
		void EndViewChange();
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70479-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwViewCamera : ICwCamera
	{
		/// <summary>
		/// Width and Height can be set one at a time, or together through SetViewport.
		/// </summary>
		int Width
		{
			set;
			get;
		}

		int Height
		{
			set;
			get;
		}

		double AspectRatio
		{
			get;
		}

		ScalingPolicy ScalePolicy
		{
			set;
			get;
		}
		
		CwDouble2D ImageSize { get; }

		void SetViewport(int p_width, int p_height);

		/// <summary>
		/// Obsolete only produces a compile warning for C# callers. The member must stay in place,
		/// because removing it would shift the dual-interface slots of every later member.
		/// </summary>
		[Obsolete("Deprecated function. Use SetImageCorners/NearClip/FarClip instead.")]
		void SetViewingArea(CwDouble3D p_point, CwDouble3D p_size);

		[Obsolete("Deprecated function. Use GetImageCorners/NearClip/FarClip instead.")]
		bool GetViewingArea(out CwDouble3D p_point, out CwDouble3D p_size);
		void SetImageCorners(CwDouble2D p_ll, CwDouble2D p_ur);
		bool GetImageCorners(out CwDouble2D p_ll, out CwDouble2D p_ur);


		/// <summary>
		/// Both report success through the bool and return the converted coordinates through out
		/// parameters.
		/// </summary>
		bool UnprojectPoint(int p_x, int p_y, out CwDouble3D p_point);
		bool ProjectPoint(CwDouble3D p_point, out int p_x, out int p_y);
		ICwPickRay CreatePickRay(int p_x, int p_y, int p_aperture);
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb7051d-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwViewFactory : ICwFactory
	{
		ICwView CreateView(ICwProject p_project);
		ICwViewCamera CreateViewCamera();
		/// <summary>
		/// p_rowMajor tells how the two flat double arrays are read: row by row when true, column
		/// by column when false.
		/// </summary>
		ICwViewCamera CreateViewCameraUsingTransforms(int p_width, int p_height, double[] p_world2CameraMatrix, double[] p_projectionMatrix, bool p_rowMajor);
	}

	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70529-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwViewSettings
	{
		int DensityControlLevel
		{
			set;
			get;
		}

		double MinimumSpacing
		{
			set;
			get;
		}

		bool UseColorMappingOverride
		{
			set;
			get;
		}

		/// <summary>
		/// Paired with UseColorMappingOverride, which is a separate bool from the mapping object
		/// itself.
		/// </summary>
		ICwColorMapping ColorMappingOverride
		{
			set;
			get;
		}

		int DisplayLimit
		{
			set;
			get;
		}

		int DynamicDisplayLimit
		{
			set;
			get;
		}
	}

	/// <summary>
	/// ByWidth is 0, so an uninitialized ScalingPolicy reads as ByWidth.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705ed-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum ScalingPolicy
	{
		ByWidth = 0,
		ByHeight = 1,
		ByMinimal = 2,
		ByBoth = 3,
	}

	/// <summary>
	/// Adds operations on existing geometry, such as binary save and load, caps, explode,
	/// transform, levels and clone, along with further creators.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705d1-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICwShapeFactoryEx : ICwFactory
	{
		// CwGeometry协议
		ICwGeometricObj[] LoadFromBinary(byte[] p_buffer);
		byte[] SaveAsBinary(ICwGeometricObj[] p_geometries);

		// ICwCappable
		void ModifyCappable(ICwCappable p_cappable, RoundCapType p_cap0, RoundCapType p_cap1);

		// ICwGeometricObj
		ICwGeometricObj[] Explode(ICwGeometricObj p_geometry);
		/// <summary>
		/// Scale is a separate argument from the rigid transform.
		/// </summary>
		void TransformBy(ICwGeometricObj p_geometry, CwRigidTxf p_transform, double p_scale);
		void SetLevel(ICwGeometricObj p_geometry, int p_level);
		int GetLevel(ICwGeometricObj p_geometry);
		ICwGeometricObj Clone(ICwGeometricObj p_geometry);

		// ICwShapeFactoryEx
		ICwPlanarPatch CreatePatch(CwRigidTxf p_pose, int p_vertexCount, CwDouble2D[] p_vertices);
		ICwPlanarPolyline CreatePlanarPolyline(CwRigidTxf p_pose, int p_vertexCount, CwDouble2D[] p_vertices);
		ICwPlanarPolyline CreateStdShape(CwRigidTxf p_pose, string p_sectionType, double p_depth, double p_width, double p_flangeThickness, double p_webThickness);
		ICwReducingElbow CreateReducingElbow(CwRigidTxf p_pose, double p_minorRadius, double p_minorRadius2, double p_majorRadius, double p_endAngle, int p_miterCount);
		ICwValve CreateValve(CwDouble3D p_start, CwDouble3D p_end, CwDouble3D p_stem, double p_radius, double p_stemLength, double p_handWheelRadius, double p_handWheelOffset, double p_stemThickness, double p_handWheelThickness);
		ICwTee CreateTee(CwRigidTxf p_pose, double p_radius, double p_branchRadius, double p_height, double p_branchHeight);
		ICwPointRecord CreatePointRecord(bool hasPick, CwDouble3D point, double intensity, CwRGBA color, CwDouble3D normal);
		/// <summary>
		/// Unlike LoadFromBinary and SaveAsBinary, these report success as a bool, return data
		/// through out parameters and carry an int id array alongside the geometries.
		/// </summary>
		bool LoadFromBinary2(byte[] buffer, out ICwGeometricObj[] rGeometries, out int[] rGeomIds);
		bool SaveAsBinary2(ICwGeometricObj[] geometries, int[] geomIds, out byte[] rBuffer);
		ICwRectangularBox Minimize(CwDouble3D[] points);
		ICwTriangularMesh CreateTriangularMesh(CwDouble3D[] vertices, CwRGBA[] colors, CwDouble3D[] normals, int[] triStripIndx, int[] triStripLens);
	}

	/// <summary>
	/// NotStarted is 0, so a default ProgressState reads as not started.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705f9-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum ProgressState
	{
		NotStarted = 0,
		Running = 1,
		Done = 2,
		Canceled = 3,
		Failed = 4
	}

	/// <summary>
	/// Values start at 1, so default(PatchResultShape), which is 0, matches no named member.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705fd-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum PatchResultShape
	{
		ConvexHull = 1,
		Rectangle = 2,
	}

	/// <summary>
	/// Values start at 1, leaving 0 unnamed, and 17 to 19 are unused between Station and Directory.
	/// Arrays of these values filter BrowseSource.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70605-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum NodeType
	{
		TopLevelContainer = 1,
		CrossDbRef = 2,
		ServerInfo = 3,
		DbRoot = 4,
		DbInfo = 5,
		Project = 6,
		ScanWorld = 7,
		ModelSpace = 8,
		ModelSpaceView = 9,
		Registration = 10,
		Image = 11,
		MultiImage = 12,
		ScannerInfo = 13,
		Scan = 14,
		ControlSpace = 15,
		Station = 16,

		// Directory/Generic File Nodes
		// to browse external files and directories.
		Directory = 20,
		File = 21,

		KeyPlan = 22,
	}

	/// <summary>
	/// Each member is a distinct bit and can be combined with |. For example, Point | Color is
	/// 0x05, and all four together are 0x0F.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb705e1-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	[System.Flags]
	public enum PropertyMask : int
	{
		Point = 0x01,
		Intensity = 0x02,
		Color = 0x04,
		Normal = 0x08,
	};

	/// <summary>
	/// Passed to ModifyCappable twice, once for each end of a cappable shape.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[Guid("7bb70601-7017-318f-e297-557e6b3b577a")]
	[ComVisible(true)]
	public enum RoundCapType
	{
		None = 0,
		Flat = 1,
		Hemispheric = 2,
		SemiElliptic = 3
	}
}
