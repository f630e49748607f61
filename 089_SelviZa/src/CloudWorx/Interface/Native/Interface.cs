using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.CloudWorx.UIControls;
using SelviZa.CloudWorx.UIFrameWork.Geometry;
using SelviZa.CloudWorx.UIFramework;
using SelviZa.CloudWorx.UIFramework.Interface;
using SelviZa.CloudWorx.UIFramework.Tools;
using SelviZa.CloudWorx.Utils;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.CycloneModel.GeomFacet;
using SelviZa.CycloneModel.Geometry.Exchange;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.Licensing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using XPTable.Models;

namespace SelviZa.CloudWorx.Interface.Native {
	/// <summary>
	/// Excluded from renaming because COM clients bind to these names and the GUID. Changing a
	/// member signature or the GUID breaks existing callers.
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[GuidAttribute("7bb705c1-7017-318f-e297-557e6b3b577a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface ICwRenderAsBitmapEx {
		/// <summary>
		/// The caller owns both buffers and must size them for the bitmap the implementation
		/// writes. Width and height come back through the out parameters, so the caller needs the
		/// expected size before the call. The depth buffer holds one float per pixel.
		/// </summary>
		unsafe bool GetBitmap2(int p_quick,out int p_bitmapWidth,out int p_bitmapHeight,byte* p_bitmapData,float* p_depthData);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[GuidAttribute("7bb705c5-7017-318f-e297-557e6b3b577a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface ICwRenderPointsEx {
		/// <summary>
		/// Fills at most p_maxSize entries in each buffer. p_points holds three doubles per point,
		/// so it needs room for 3 * p_maxSize values; for example, p_maxSize 1000 needs 3000
		/// doubles and 1000 colours. The return value is the number of entries written in this
		/// batch.
		/// </summary>
		unsafe int MoveNextBatch(int p_maxSize,double* p_points,CwRGBA* p_colors);
		/// <summary>
		/// Works like MoveNextBatch, and also reports through the out parameters where a
		/// level-of-detail change falls inside the batch.
		/// </summary>
		unsafe int MoveNextBatch2(int p_maxSize,double* p_points,CwRGBA* p_colors,out int p_lodChangeIndex,out int p_lodChangeCount);
		/// <summary>
		/// Writes at most p_maxSize counts into p_lods and returns how many were written.
		/// </summary>
		unsafe int GetLodCounts2(int p_maxSize,int* p_lods);
	}
}

namespace SelviZa.CloudWorx.UIControls {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuClashManagerAction {
		void DisplayCluster(List<ICwCluster> cluster);
		void FocusClusterCB(ICwCluster cluster);
		/// <summary>
		/// clashResult is valid only when the method returns true.
		/// </summary>
		bool ProcessClash(ICwProject cwProject,out ICwClashResult clashResult);

		void PostProcessClash();
		void OnClose();
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuControl {
		void CloseControl();
		void UpdateCwControl();
	}
}

namespace SelviZa.CloudWorx.UIFrameWork.Geometry {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwGeometricObjInfo {
		int EntityId
		{
			get;
		}
		CwBox3D BBox
		{
			get;
		}
		ICwGeometricObj Entity
		{
			get;
		}
		ICwTesselationSet LodSet
		{
			get;
		}

		IEnumerable<ICwTesselation> GetLods(ICwViewCamera camera,TessellationType flags);
		/// <summary>
		/// x, y and aperture are screen coordinates in pixels. hitPoint is meaningful only when the
		/// method returns true.
		/// </summary>
		bool HitTest(ICwViewCamera camera,TessellationType flags,int x,int y,int aperture,out Point3D hitPoint);
		void ToStream(Stream stream);
		/// <summary>
		/// Writes using the given stream format version. The overload without a version writes the
		/// implementation's default format.
		/// </summary>
		void ToStream(Stream stream,int version);
	}
}

namespace SelviZa.CloudWorx.UIFramework {
	/// <summary>
	/// Success is 0, so code that checks for a zero result treats only Success as success.
	/// </summary>
	public enum CommandParseResult {
		Success,
		NullCommand,
		InvalidCommand,
		Exception,
		Busy,
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ILog {
		void StartLog();
		void StartConsole(bool shown);

		void Debug(object message);
		void DebugFormat(string format,params object[] args);

		void Error(object message);
		void ErrorFormat(string format,params object[] args);

		void Fatal(object message);
		void FatalFormat(string format,params object[] args);

		void Info(object message);
		void InfoFormat(string format,params object[] args);

		void Warn(object message);
		void WarnFormat(string format,params object[] args);
	}

	public interface IRenderingControl:SelviZa.CloudWorx.UIFramework.Interface.ICuDrawGraphics {
		ICuRenderingViewport Viewport
		{
			get;
		}
		ICuViewportCamera ViewCamera
		{
			get;
		}
		double[] WorldToNdcTransform
		{
			get;
		}
		double[] ModelViewTransform
		{
			get;
		}
		double[] ProjectionTransform
		{
			get;
		}
		ICuRenderingModel ViewModel
		{
			get;
		}
		int Width
		{
			get;
		}
		int Height
		{
			get;
		}
		Cursor Cursor
		{
			get;
			set;
		}

		bool InitializeGraphics();
		void DrawScene();

		void InvalidateView();
		void StatusText(string message);
		void StatusPanelText(int panelIndex,string message);

		IRenderingControlContainer RenderingControlContainer
		{
			get;
			set;
		}

		void BeginFrame();
		void EndFrame();
	}

	public interface IRenderingControlContainer {
		bool AddControl(Control control,int panelIndex);
		bool AddControl(IRenderingControlContainer control,int panelIndex);

		Control GetControl(int index);
		IRenderingControlContainer GetChildContainer(int index);
		int RemoveControls(Control control);

		IRenderingControlContainer ParentContainer
		{
			get;
			set;
		}

		void SuspendLayout();

		void ResumeLayout();

		string ContainerName
		{
			get;
		}

		Control InnerSplitterControl
		{
			get;
		}

		Control GetFirstLeafControl();
	}

	public interface ISidePanelOutput {
		void Append(string content);
		void AppendLine(string content);
		void ShowString(string content);
	}
}

namespace SelviZa.CloudWorx.UIFramework.Interface {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuApplication {
		ICwProgressUpdaterSink ProgressMeter
		{
			get;
		}

		ICuConsole Console
		{
			get;
		}

		ICuController Controller
		{
			get;
		}

		ICuCommandParser CommandParser
		{
			get;
		}

		ICuDocument Document
		{
			get;
			set;
		}

		ICuRenderingModel ActiveModel
		{
			get;
		}

		ICuRenderingViewport ActiveViewport
		{
			get;
		}

		SelviZa.CloudWorx.UIFramework.Delegates.OnNewViewAction NewViewActionCallback
		{
			set;
		}

		void RegisterCommand(string command,Delegates.CommandExecutor func);
		void PostCommand(string command);
		void Run();
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuCommandParser {
		ICuApplication Application
		{
			get;
		}
		void PostCommand(string command);
		bool IsScripting
		{
			get;
		}
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuConsole {
		/// <summary>
		/// Returns false when no string was obtained; outString should then be ignored.
		/// </summary>
		bool GetString(string promptString,out string outString);
		/// <summary>
		/// outEnum holds the chosen value of enumType as an int, and is valid only when the method
		/// returns true.
		/// </summary>
		bool GetEnum(string promptString,Type enumType,out int outEnum);

		bool IsWaitingForInput
		{
			get;
		}

		void Print(string content,bool breakLine);

		void AppendInformation(string content,params object[] args);

		void ShowInformation(string content,params object[] args);
		void AddAutoCompleteCmd(string cmd);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuController {
		UIFramework.Tools.ViewTool DefaultTool
		{
			get;
		}

		UIFramework.Tools.ViewTool CurrentTool
		{
			get;
		}

		void Activate(UIFramework.Tools.ViewTool tool,bool isDefault);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuDocument {
		ICwProject ProjectData
		{
			get;
		}

		CwBox3D PointRange
		{
			get;
		}

		bool ProjectOpened
		{
			get;
		}

		bool OpenProject();
		bool SaveProject();
		bool SaveProjectAs();

		bool ImportModelSpaceView();
		bool ImportMultiStation();

		bool VerifyClose();
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuDrawGraphics {
		void SetDepthTest(bool enable);

		void DrawPoint(ref Point3D point,ref CwRGBA color);
		/// <summary>
		/// The caller guarantees that both pointers reference at least numPoint elements.
		/// </summary>
		unsafe void DrawPoints(Int32 numPoint,Point3D* points,CwRGBA* colors);
		void DrawPoint(Point3D point,CwRGBA color,int pointSize);
		void DrawPoints(IList<Point3D> points,CwRGBA color,int pointSize);

		void DrawLine(Point3D startPoint,Point3D endPoint,System.Drawing.Color color);
		void DrawLineEx(Point3D startPoint,Point3D endPoint,System.Drawing.Color color,bool dashed);
		void DrawLines(Point3D[] points,System.Drawing.Color color,bool dashed);
		/// <summary>
		/// stride is passed through to the implementation together with the point array. closed
		/// asks for the last point to be joined back to the first.
		/// </summary>
		void DrawPolyline(Point3D[] boundingPoints,System.Drawing.Color color,bool closed,int stride);
		void DrawTessellation(ICwTesselation tesselation,ICwAppearance appearance,bool wireFrame);



		/// <summary>
		/// The arrays must hold enough data for imageWidth × ImageHeight in the given bitmapFormat,
		/// plus one depth value per pixel.
		/// </summary>
		void DrawBitmapWithDepth(Int32 imageWidth,Int32 ImageHeight,Byte[] bitmapData,Single[] depthData,BitmapFormat bitmapFormat);

		void EnableDepthTest(bool bTest);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuPointRecord {
		bool HasPoint
		{
			get;
		}

		Point3D Point
		{
			get;
		}

		Point2D ViewPoint
		{
			get;
		}

		ICuRenderingViewport Viewport
		{
			get;
		}

		ICwPointRecord CwPickRecord
		{
			get;
		}

	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuRenderable {
		void Draw(ICuRenderingViewport viewport,bool dynamic,bool surfaceOnly);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuRenderingModel {
		ICuDocument Document
		{
			get;
		}
		IList<ICuRenderingViewport> Viewports
		{
			get;
		}
		ICuRenderingViewport ActiveViewport
		{
			get;
		}

		void InvalidateViews();

		ICuControl FindControl(string name);

		void AddControl(string name,ICuControl control);

		void RemoveControl(string name);

		void CloseAllControls();

		ICuRenderable FindRenderable(string name);

		void AddRenderable(string name,ICuRenderable renderable);

		void RemoveRenderable(string name);

		void RemoveAllRenderables();

		ICwGeometricObjInfo FindNamedGeometry(string name);

		void AddNamedGeometry(string name,ICwGeometricObjInfo control);

		void RemoveNamedGeometry(string name);

		void RemoveAllNamedGeometries();

		bool VerifyClose();
		bool OpenProject();
		bool SaveProject();
		bool SaveAsProjectAs();

		bool ImportModelSpaceView();
		bool ImportMultiStation();

		bool CloseModelSpaceView();

		CwBox3D PointRange
		{
			get;
		}

	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuRenderingViewport {
		ICuViewAction ViewAction
		{
			get;
		}

		ICuRenderingModel Model
		{
			get;
		}

		ICuDrawGraphics RenderingControl
		{
			get;
		}

		ICuViewportCamera ViewCamera
		{
			get;
		}

		double[] WorldToNdcTransform
		{
			get;
		}

		double[] ModelViewTransform
		{
			get;
		}

		double[] ProjectionTransform
		{
			get;
		}

		void Invalidate();

		void FitInView();
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuViewAction {
		void OnViewInitialUpdate();
		void OnViewClose();

		int OnViewportDraw(bool preDraw,bool dynamic);
		void OnViewForceRegenerate();

		/// <summary>
		/// result is meaningful only when the method returns true.
		/// </summary>
		bool Pick(int x,int y,int aperture,out ICuPointRecord result);
		bool PickOnSurface(int x,int y,int aperture,out ICuPointRecord result);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuViewportCamera {
		Quaternion CameraRotation
		{
			get;
			set;
		}

		double AspectRatio
		{
			get;
		}

		Point3D Origin
		{
			get;
			set;
		}

		Point3D Target
		{
			get;
		}

		double FocalLength
		{
			get;
			set;
		}

		double FieldOfView
		{
			get;
			set;
		}

		bool IsOrtho
		{
			get;
			set;
		}

		Vector3D UpVector
		{
			get;
		}

		Vector2D ImageSize
		{
			get;
		}

		Vector3D ViewDir
		{
			get;
		}

		Vector3D XDir
		{
			get;
		}

		bool HasNearClip
		{
			get;
			set;
		}

		bool HasFarClip
		{
			get;
			set;
		}

		double NearClip
		{
			get;
			set;
		}

		double FarClip
		{
			get;
			set;
		}

		int Width
		{
			get;
			set;
		}

		int Height
		{
			get;
			set;
		}

		CloudWorx.GeomUtils.Matrix4x4 World2Camera
		{
			get;
		}

		CloudWorx.GeomUtils.Matrix4x4 Camera2Ndc
		{
			get;
		}
		CloudWorx.GeomUtils.Matrix4x4 Ndc2Screen
		{
			get;
		}
		CloudWorx.GeomUtils.Matrix4x4 World2Screen
		{
			get;
		}
		CloudWorx.GeomUtils.Matrix4x4 Screen2Camera
		{
			get;
		}

		Point3D WorldToCamera(Point3D point);
		Point3D WorldToScreen(Point3D point);
		Point3D ScreenToWorld(int sx,int sy);
		Point3D ScreenToCamera(int sx,int sy);
		Point3D ScreenToPlane(int sx,int sy,Point3D planeOrigin,Vector3D planeNormal);
		/// <summary>
		/// normal is passed by reference and may be updated by the implementation.
		/// </summary>
		Point3D ScreenToWorkPlane(int sx,int sy,ref Vector3D normal);

		double GetErrorToPixel(double dist);
		double GetDistOnImagePlaneByPixel(int pixels);

		void SetViewpoint(Point3D eye,Point3D target,Vector3D up,double fieldOfView);
		void SetRotation(Vector3D direction,Vector3D up);

		void SetObjectRange(CwBox3D range);
		void SetStandardRotation(StandardViews name);
		void PickViewpoint(Vector2D pick);
		void ScaleAtEye(double scale);
		void ScaleAtEye(Vector2D from,Vector2D to);
		void ScaleAtTarget(double scale);
		void ScaleAtTarget(Vector2D from,Vector2D to);
		void ScaleAtPoint(double scale,Vector2D fixedPoint);
		void ScaleAtPoint(Vector2D from,Vector2D to,Vector2D fixedPoint);
		void RotateAroundTarget(Vector2D from,Vector2D to,Vector3D up,bool keepUpright);
		void RotateAroundEye(Vector2D from,Vector2D to,Vector3D up,bool keepUpright);
		void PanView(Vector2D from,Vector2D to);
		void Retarget(Point3D target);
		/// <summary>
		/// paddingFraction is a fraction of the box, used to leave margin around it.
		/// </summary>
		void ViewBox(CwBox3D box,double paddingFraction);

	}

	/// <summary>
	/// Top is pinned to 0, and the other views follow in declaration order. Reordering them changes
	/// any stored or passed integer values.
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public enum StandardViews {
		Top = 0,
		Bottom,
		Left,
		Right,
		Front,
		Back,
		Isometric,
		RightIsometric
	}
}

namespace SelviZa.CloudWorx.UIFramework.Tools {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuTool {
		bool Enough
		{
			get;
		}

		void Apply(SelviZa.CloudWorx.UIFramework.Interface.ICuRenderingViewport viewport);

		void Reset();

		bool SupportDrag
		{
			get;
		}

		void Draw(SelviZa.CloudWorx.UIFramework.Interface.ICuRenderingViewport viewport);
	}

	/// <summary>
	/// Internal to this assembly, so it is not part of the shared contract.
	/// </summary>
	enum ParameterType {
		Bool,
		Integer,
		Double,
		Text,
		Point3D,
		Color,
		Enum
	}

	/// <summary>
	/// MaxTool is the last entry, so inserting a value before it shifts the numbers of everything
	/// after the insertion point.
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public enum ViewManipulationType {
		None,
		ZoomIn,
		ZoomOut,
		Cyclone,
		Zoom,
		ZoomFieldOfView,
		ZoomWindow,
		Pan,
		Focus,
		Rotate,
		RotateHead,
		PickPoint,
		MultiPickPoint,
		MouseModelPick,
		MaxTool
	}
}

namespace SelviZa.CloudWorx.Utils {
	/// <summary>
	/// A COM-visible dual interface. The GUID and member order form the binary contract with native
	/// callers.
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[GuidAttribute("7bb705a9-7017-318f-e297-557e6b3b577a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface ICwStorageUtils {
		ICwNode CreateShortcut(ICwNode p_node);
		ICwNode CreateModelspaceView(ICwNode p_node);
		void Rename(ICwNode p_node,String p_name);
	}
}

namespace SelviZa.CycloneModel.Core {
	public interface ICmClipTool {
		bool Contains(Point3D point);
		int Intersects(CmBbox3d box);
	}

	public interface ICmClipping:ICmClipTool {
		bool IsPlanar
		{
			get;
		}

		String Name
		{
			get;
		}

		ICollection<CmPlane> GetPlanes();
	}
}

namespace SelviZa.CycloneModel.GeomAlgUtils {
	/// <summary>
	/// The numeric values are fixed and may be compared or stored as integers. The
	/// insufficient-information result is -1, so it is not part of the 0..2
	/// outside/overlapping/inside ordering.
	/// </summary>
	public enum KdIntersectionResult {
		IMP_IS_OUTSIDE = 0,
		IMP_IS_OVERLAPPING = 1,
		IMP_IS_INSIDE = 2,
		IMP_INSUFFICIENT_INFO_FOR_INTERSECTION = -1,
	}

	/// <summary>
	/// Stored as a byte to keep each node small.
	/// </summary>
	public enum KdNodeType : byte {
		NONTERMINAL,
		TERMINAL,
	}

}

namespace SelviZa.CycloneModel.GeomFacet {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public enum HitObjectType {
		NONE,
		POINT,
		VERTEX,
		EDGE,
		CIRCLE,
		PLANE,
		CYLINDER,
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwHitInfo {
		HitObjectType ObjectType
		{
			get;
		}
		Point3D PointOn
		{
			get;
		}
		Point3D PointRef
		{
			get;
		}
		Vector3D Direction
		{
			get;
		}
		bool HasHit
		{
			get;
		}
		bool HasDirection
		{
			get;
		}
	}
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwLineTesselation:ICwPointTesselation,ICwTesselation {
		int LineCount
		{
			get;
		}

		IEnumerable<CwLineSegment> GetLines();
		IList<CwLineSegment> LineSegments
		{
			get;
		}
		IList<CwLineStrip> LineStrips
		{
			get;
		}
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwPointTesselation:ICwTesselation {
		int PointCount
		{
			get;
		}

		IEnumerable<int> GetPoints();
		IList<int> Points
		{
			get;
		}
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwTesselation {
		int EntityId
		{
			get;
		}
		double ApproximationError
		{
			get;
		}
		CmBbox3d BBox
		{
			get;
		}
		int VertexCount
		{
			get;
		}

		Point3D GetVertex(int index);
		bool HitTest(CmPickCone pickCone,out Point3D hitPoint);
		bool HitTest(CmPickCone pickCone,ref ICwHitInfo hit);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwTesselationSet {
		CmBbox3d BBox
		{
			get;
		}

		IEnumerable<ICwTesselation> Tesselations
		{
			get;
		}

		IEnumerable<ICwTesselation> GetLodsMatching(TessellationType flags,double pixelError);
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICwTriTesselation:ICwLineTesselation,ICwPointTesselation,ICwTesselation {
		SelviZa.LinearAlgebra.Vector3DFloat GetNormal(int index);

		bool HasNormal
		{
			get;
		}
		bool HasColor
		{
			get;
		}

		SelviZa.CycloneModel.Geometry.RGBA GetColor(int index);

		int FaceCount
		{
			get;
		}

		IEnumerable<CwTriFace> GetFaces();
		IList<CwTriFace> Faces
		{
			get;
		}
		IList<CwTriStrip> TriStrips
		{
			get;
		}

		bool OneSided
		{
			get;
		}
	}

	/// <summary>
	/// A bit-flag enum. All is Lines | Surfaces (0x03), and Default (0) sets no bits, so a test
	/// such as (flags &amp; Lines) != 0 is false for Default.
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	[Flags]
	public enum TessellationType {
		Default = 0x00,
		Lines = 0x01,
		Surfaces = 0x02,
		All = Lines | Surfaces
	}
}

namespace SelviZa.CycloneModel.Geometry.Exchange {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICoeExport:IDisposable {
		double Scale
		{
			get;
			set;
		}
		Vector3D Translation
		{
			get;
			set;
		}
		Quaternion Rotation
		{
			get;
			set;
		}

		/// <summary>
		/// Returns an Int32 identifier for the added entity.
		/// </summary>
		Int32 AddEntity(CmGeometricObj element);
		Int32 AddUcs(string name,Vector3D offset,Quaternion rotation);

		void Close();
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICoeImport {
		double Scale
		{
			get;
			set;
		}
		Vector3D Translation
		{
			get;
			set;
		}
		Quaternion Rotation
		{
			get;
			set;
		}

		IEnumerable<CmGeometricObj> Entities
		{
			get;
		}
		IEnumerable<CoeNamedCoordinateSystems> CoordinateSystems
		{
			get;
		}

		void Close();
	}
}

namespace SelviZa.Exceptions {
	public interface ILGException {
		string DebugDetail
		{
			get;
			set;
		}
		string MachineLocalDetail
		{
			get;
			set;
		}

		void Log();
	}

	public interface ILogger {
		/// <summary>
		/// stackTrace is passed separately from the exception, so a trace captured elsewhere can be
		/// logged alongside it.
		/// </summary>
		void LogException(Exception exception,LGExceptionLogging.LogReason reason,string stackTrace);
	}
}

namespace SelviZa.Licensing {
	/// <summary>
	/// Kept out of renaming so the license module name can be found by reflection.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true)]
	public interface IModuleLicensing {
		string LicenseModuleName
		{
			get;
		}
	}

	/// <summary>
	/// P/Invoke signatures for the strong-name entry points exported by mscoree.dll. Buffers
	/// returned through out IntPtr parameters are allocated by the runtime and must be released
	/// with StrongNameFreeBuffer once copied; on a false return, StrongNameErrorInfo gives the
	/// HRESULT of the failure.
	/// </summary>
	internal static class NativeMethods {
		[DllImport("mscoree.dll",EntryPoint="StrongNameErrorInfo")]
		public static extern int StrongNameErrorInfo();

		[DllImport("mscoree.dll",EntryPoint="StrongNameFreeBuffer")]
		public static extern void StrongNameFreeBuffer(IntPtr pbMemory);

		/// <summary>
		/// Extracts the public key from a key container (by name) or from a key pair blob.
		/// SizeParamIndex=2 tells the marshaller that cbKeyBlob holds the array length, so the two
		/// must agree. The returned blob must be freed with StrongNameFreeBuffer.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameGetPublicKey")]
		public static extern bool StrongNameGetPublicKey(
			[MarshalAs(UnmanagedType.LPWStr)] string wszKeyContainer,
			[MarshalAs(UnmanagedType.LPArray,SizeParamIndex=2)] byte[] pbKeyBlob,
			[MarshalAs(UnmanagedType.U4)] int cbKeyBlob,
			out IntPtr ppbPublicKeyBlob,
			[MarshalAs(UnmanagedType.U4)] out int pcbPublicKeyBlob);

		/// <summary>
		/// Removes a named key container. A false return means the call failed, and
		/// StrongNameErrorInfo gives the reason.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameKeyDelete")]
		public static extern bool StrongNameKeyDelete([MarshalAs(UnmanagedType.LPWStr)] string wszKeyContainer);

		/// <summary>
		/// Reads the strong-name token and public key from the assembly file at wszFilePath. Both
		/// returned pointers refer to runtime-allocated memory, and each needs its own
		/// StrongNameFreeBuffer call after its bytes are copied out.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameTokenFromAssemblyEx")]
		public static extern bool StrongNameTokenFromAssemblyEx(
			[MarshalAs(UnmanagedType.LPWStr)] string wszFilePath,
			out IntPtr ppbStrongNameToken,
			[MarshalAs(UnmanagedType.U4)] out int pcbStrongNameToken,
			out IntPtr ppbPublicKeyBlob,
			[MarshalAs(UnmanagedType.U4)] out int pcbPublicKeyBlob);

		/// <summary>
		/// Computes the token for a public key blob. SizeParamIndex=1 ties the array to
		/// cbPublicKeyBlob, and the returned token buffer must be freed with StrongNameFreeBuffer.
		/// </summary>
		[DllImport("mscoree.dll",EntryPoint="StrongNameTokenFromPublicKey")]
		public static extern bool StrongNameTokenFromPublicKey(
			[In][MarshalAs(UnmanagedType.LPArray,SizeParamIndex=1)] byte[] pbPublicKeyBlob,
			int cbPublicKeyBlob,
			out IntPtr ppbStrongNameToken,
			[MarshalAs(UnmanagedType.U4)] out int pcbStrongNameToken);
	}
}
