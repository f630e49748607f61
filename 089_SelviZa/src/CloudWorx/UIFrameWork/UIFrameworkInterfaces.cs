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

		SelviZa.CloudWorx.UIFramework.Interface.Delegates.OnNewViewAction NewViewActionCallback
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
