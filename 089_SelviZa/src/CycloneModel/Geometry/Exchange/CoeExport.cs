/*
 * Turns in-memory geometric objects into records in a COE or COF file through a native writer
 * handle. The constructor opens the writer, and the Scale, Rotation and Translation setters
 * rebuild an inverse transform. AddEntity applies that transform to a clone when needed, then
 * dispatches on the object's runtime type to a per-shape builder. Each builder creates a named
 * object, attaches parameters (leaving out those that equal a default) and passes it to
 * AddCoecObject, which writes it and records its file position and level. Close writes summary
 * objects that refer to those positions and then closes the writer; AddUcs only collects entries
 * for that summary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.Coexchange;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry.Exchange
{
	/// <summary>
	/// Allows export to coe or cof file format.
	/// </summary>
	[global::System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = true)]
	public class CoeExport : CoeDisposable, ICoeExport
	{
		#region Static Methods

		/// <summary>
		/// Runs CoeInit once, before the first instance is created or any static member is used, so
		/// every writer opened by the constructor is opened after library initialization.
		/// </summary>
		static CoeExport()
		{
			// Hint: Needs to have static initialization here. Inline initialization might cause deadlock due to C++ global object construction (per crt).
			uint[] intArray = { 0x00000000u, 0x00000000u };
			CoeUtils.CoeInit("", "", intArray);
		}

		#endregion Static Methods

		#region Fields

		/// <summary>
		/// User coordinate systems keyed by name, filled by AddUcs. They are written only by
		/// WriteFullSummary, so they reach .coe files only.
		/// </summary>
		Dictionary<string, RigidTransformation> _UcsList;

		/// <summary>
		/// Maps the file position of each written entity to its level. The keys become the
		/// "objectList" of the header, layer and model space summaries. Summary objects pass level
		/// -1 and are left out, so only entities appear in these lists.
		/// </summary>
		private readonly Dictionary<uint, int> _CoePositionToLevel = new Dictionary<uint, int>();
		private bool _Disposed;
		/// <summary>
		/// Native writer handle. Zero means the open failed or Close has already run; in that state
		/// AddEntity returns -1 and Close does nothing.
		/// </summary>
		private IntPtr _CoeWriter = IntPtr.Zero;

		private double _Scale = 1.0;
		private Quaternion _Rotation = new Quaternion();
		private Vector3D _Translation = Vector3D.ZeroVector;
		/// <summary>
		/// Inverse of the export scale, rotation and translation, applied to clones in AddEntity.
		/// It is read only when _NeedTransform is true, and only UpdateTransform sets that flag, so
		/// it is always rebuilt before use.
		/// </summary>
		private CmTransform _Transform = new CmTransform();
		private bool _NeedTransform;
		/// <summary>
		/// True only for the .coe extension. It selects the full summary (layers, views, coordinate
		/// systems) over the header-only summary.
		/// </summary>
		private bool _FullCoe = false;
		private bool _ColorOverride = false;
		// Keep track if any error occurs, so that we can stop right away
		private bool _failedWrite = false;

		#endregion // Fields

		#region Construction

		/// <summary>
		/// Creates an instance of the CoeExport class.
		/// </summary>
		public CoeExport(string fileName, bool colorOver = false)
		{
			// The comparison ignores case, so "plant.COE" selects the full format. "plant.cof", or
			// a name with no extension, gets the header-only summary.
			_FullCoe = 0 == string.Compare(Path.GetExtension(fileName), ".coe", true);
			_ColorOverride = colorOver;
			_UcsList = new Dictionary<string, RigidTransformation>();
			// A failed open only prints a message and does not throw. The zero handle then makes
			// AddEntity return -1 for every element.
			_CoeWriter = CoeUtils.CoewOpen(fileName);

			if (_CoeWriter == IntPtr.Zero)
				CoePrint.printf("Failed to open file [{0}] for writing.\n", fileName);
		}
		#endregion Construction

		#region Public Properties and Methods

		/// <summary>
		/// Gets the uniform scale transformation to be applied to the geometry exported.
		/// </summary>
		public double Scale
		{
			get
			{
				return _Scale;
			}
			set
			{
				_Scale = value;
				// Every setter rebuilds _Transform and _NeedTransform at once, so entities added
				// after the change use the new values and entities added before it keep the old
				// ones.
				UpdateTransform();
			}
		}

		/// <summary>
		/// Gets the translation to be applied to the geometry exported.
		/// </summary>
		public Vector3D Translation
		{
			get
			{
				return _Translation;
			}
			set
			{
				_Translation = value;
				UpdateTransform();
			}
		}

		/// <summary>
		/// Get the rotation to be applied to the geometry exported.
		/// </summary>
		public Quaternion Rotation
		{
			get
			{
				return _Rotation;
			}
			set
			{
				_Rotation = new Quaternion(value);
				UpdateTransform();
			}
		}

		private void UpdateTransform()
		{
			// Combines the inverse of each part: the reciprocal of the scale, the negated rotation
			// and the negated translation. With Scale set to 2, the scale factor passed here is
			// 0.5.
			_Transform = new CmTransform(1.0 / _Scale) * new CmTransform(-_Rotation) * new CmTransform(-_Translation);
			
			// False only when all three parts are neutral. AddEntity then writes the element
			// itself, and the full summary may leave out the model space view.
			_NeedTransform = !(_Scale == 1.0 && _Rotation.IsIdentity && _Translation.IsZeroLength);
		}

		/// <summary>
		/// Adds an entity to the current layer.
		/// </summary>
		/// <param name="element">The element to add.</param>
		/// <returns>The index of the new entity.</returns>
		public int AddEntity(CmGeometricObj element)
		{
			// No writer is open, so nothing is recorded and -1 signals that the element was not
			// written.
			if(_CoeWriter == IntPtr.Zero)
			   return -1;

			if (_NeedTransform)
			{
				// The clone is transformed so the caller's element keeps its coordinates.
				CmGeometricObj clone = element.Clone();

				clone.TransformBy(_Transform);

				return InternalAddEntity(clone);
			}
			else
			{
				return InternalAddEntity(element);
			}
		}

		/// <summary>
		/// Adds a user coordinate system definition.
		/// </summary>
		/// <param name="name">The name of the coordinate system to be added.</param>
		/// <param name="offset">The translation.</param>
		/// <param name="rotation">The rotation of the coordinate system.</param>
		public int AddUcs(string name, Vector3D offset, Quaternion rotation)
		{
			// A repeated name replaces the earlier entry. Nothing is written here; the entries are
			// emitted only by WriteFullSummary during Close, and the return value is always 0.
			_UcsList[name] = new RigidTransformation(offset, rotation);

			return 0;
		}

		/// <summary>
		/// Finishes the export to the file.
		/// </summary>
		/// <remarks>
		/// Should always be called before the CoeExport object is disposed.
		/// </remarks>
		public void Close()
		{
			// Close is idempotent, because the handle is zeroed below and a second call finds
			// nothing to close.
			if (_CoeWriter != IntPtr.Zero)
			{
				// The finally block closes the writer even when a summary write throws, for
				// example after an earlier failed write set _failedWrite.
				try
				{
				if (_FullCoe)
					WriteFullSummary();
				else
					WriteSummary();
				}
				finally
				{
				CoeUtils.CoewClose(ref _CoeWriter);
				_CoeWriter = IntPtr.Zero;
				}
			}
		}

		protected override void Dispose(bool isDisposing)
		{
			// Setting the flag before Close makes any later Dispose call return at once. Only the
			// disposing path calls Close; the finalizer path writes no summary.
			if (_Disposed)
				return;

			_Disposed = true;

			if (isDisposing)
			{
				Close();
			}
		}

		#endregion Public Properties and Methods

		#region Private Methods

		private void WriteSummary()
		{
			// Objects created through CreateAndTrack are tied to this transaction's using scope,
			// and the header is written inside that scope.
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				IntPtr objHeader = objGroup.CreateAndTrack(IntPtr.Zero, "Header");
				//
				CoeUtils.CoeoAddParam(objHeader, CoeUtils.CoepCreateFromUintArray("objectList", _CoePositionToLevel.Keys));
				//
				AddCoecObject(objHeader, null, -1);
			}
		}

		/// <summary>
		/// Objects are written in dependency order, because each reference is a file position
		/// returned by an earlier AddCoecObject call. The layer comes before the layer manager, the
		/// layer manager and coordinate system manager come before the view, the view comes before
		/// the model space, and the model space comes before the header that stores its position as
		/// rootLocation.
		/// </summary>
		private void WriteFullSummary()
		{
			List<uint> layers = new List<uint>();

			using (CoeTransaction objGroup = new CoeTransaction())
			{
				//There is only one layer: "0"
				for (int l = 0; l < 1; ++l)
				{
					IntPtr objLayer = objGroup.CreateAndTrack(IntPtr.Zero, "Layer");

					CoeUtils.CoeoAddParam(objLayer, CoeUtils.CoepCreateFromString("name", "0"));
					CoeUtils.CoeoAddParam(objLayer, CoeUtils.CoepCreateFromUintArray("objectList", _CoePositionToLevel.Keys));

					uint layerPosition = (uint)AddCoecObject(objLayer, null, -1);
					layers.Add(layerPosition);
				}

				IntPtr objLayerManager = objGroup.CreateAndTrack(IntPtr.Zero, "LayerMgr");
				{
					CoeUtils.CoeoAddParam(objLayerManager, CoeUtils.CoepCreateFromUintArray("layerList", layers));
					// Index 0 selects the first and only entry in layerList.
					CoeUtils.CoeoAddParam(objLayerManager, CoeUtils.CoepCreateFromUint("currentLayerIdx", 0u));
				}

				uint coePositionOfLayerMgr = (uint)AddCoecObject(objLayerManager, null, -1);

				// Stays 0 when there are no UCS entries; the view then never refers to it, because
				// the check below tests the same count.
				uint coePositionOfCoordSysMgr = 0;

				if (_UcsList.Count > 0)
				{
					IntPtr objCoordSysMgr = objGroup.CreateAndTrack(IntPtr.Zero, "CoordSysMgr");

					 // This list is created outside the transaction. Its only link to the output
					 // is as the "coordSysList" parameter attached below.
					 IntPtr coordSysList = CoeUtils.CoeoCreateNamed("CoordSysList");

					foreach (KeyValuePair<string, RigidTransformation> kvp in _UcsList)
					{
						string name = kvp.Key;
						RigidTransformation trans = kvp.Value;

						// Each UCS becomes a "Transformation" parameter named after the UCS.
						// Passing 0.0 as the scale leaves out any scale entry.
						IntPtr value = CoepCreateFromTRANS(name, trans.Rotation, (Point3D)trans.Translation, 0.0);

						CoeUtils.CoeoAddParam(coordSysList, value);
					}

					CoeUtils.CoeoAddParam(objCoordSysMgr, CoeUtils.CoepCreateFromCoecObject("coordSysList", coordSysList));
					
					coePositionOfCoordSysMgr = (uint)AddCoecObject(objCoordSysMgr, null, -1);
				}

				List<uint> views = new List<uint>();

				// A view is written only when at least one of color override, export transform or
				// UCS list is in use. With none of them, views stays empty and the model space
				// gets no modelSpaceViewList.
				if ((!_ColorOverride) && (!_NeedTransform) && _UcsList.Count == 0)
				{
				// no views present
				}
				else
				{			
					IntPtr objModelSPaceView = objGroup.CreateAndTrack(IntPtr.Zero, "ModelSpaceView");
					CoeUtils.CoeoAddParam(objModelSPaceView, CoeUtils.CoepCreateFromString("name", "ModelSpace(CoeSDK) View 1"));
					
					if(_UcsList.Count > 0)
						CoeUtils.CoeoAddParam(objModelSPaceView, CoeUtils.CoepCreateFromUint("coordSysMgr", coePositionOfCoordSysMgr));

					// The view's up vector is fixed to +Z.
					double[] upVec = new double[3] { 0, 0, 1 };

					CoeUtils.CoeoAddParam(objModelSPaceView, CoeUtils.CoepCreateFromDoubleArray("upVec", upVec, (uint)upVec.Length));
					CoeUtils.CoeoAddParam(objModelSPaceView, CoeUtils.CoepCreateFromInt("upVecUse", 1));
					if (_ColorOverride)
					{
						IntPtr objGraphicalRepParams = CoeUtils.CoeoCreateNamed("GraphicalRepParams");

						CoeUtils.CoeoAddParam(objGraphicalRepParams, CoeUtils.CoepCreateFromInt("viewAsState", 0));
						CoeUtils.CoeoAddParam(objGraphicalRepParams, CoeUtils.CoepCreateFromInt("viewAsMask", 0));
						CoeUtils.CoeoAddParam(objGraphicalRepParams, CoeUtils.CoepCreateFromUchar("colorMapMode", 3));
						CoeUtils.CoeoAddParam(objModelSPaceView, CoeUtils.CoepCreateFromCoecObject("globalColorMapParams", objGraphicalRepParams));
						CoeUtils.CoeoAddParam(objModelSPaceView, CoeUtils.CoepCreateFromInt("useGlobalColorMap", 1));
					}
					if (_NeedTransform)
					{
						// The view records the forward Rotation and Translation, while the
						// entities were written through the inverse held in _Transform. Scale is
						// not recorded, since 0.0 omits it.
						var value = CoepCreateFromTRANS("currCoordSys", this.Rotation, (Point3D)this.Translation, 0.0);

						// Zero comes back when the rotation is identity and the translation is
						// near zero, for example when only Scale was changed. The view then has no
						// currCoordSys.
						if (value != IntPtr.Zero)
						{
							CoeUtils.CoeoAddParam(objModelSPaceView, value);
						}
					}

					uint viewPosition = (uint)AddCoecObject(objModelSPaceView, null, -1);
					views.Add(viewPosition);
				}

				IntPtr objModelSpace = objGroup.CreateAndTrack(IntPtr.Zero, "ModelSpace");
				{
					CoeUtils.CoeoAddParam(objModelSpace, CoeUtils.CoepCreateFromString("name", "ModelSpace(CoeSDK)"));
					CoeUtils.CoeoAddParam(objModelSpace, CoeUtils.CoepCreateFromUintArray("objectList", _CoePositionToLevel.Keys));
					CoeUtils.CoeoAddParam(objModelSpace, CoeUtils.CoepCreateFromUint("layerMgr", coePositionOfLayerMgr));
					if (views.Count > 0)
					{
						CoeUtils.CoeoAddParam(objModelSpace, CoeUtils.CoepCreateFromUintArray("modelSpaceViewList", views.ToArray(), (uint)views.Count));
					}
				}

				// This position is what the header stores as rootLocation.
				uint rootLocation = (uint)AddCoecObject(objModelSpace, null, -1);

				IntPtr objHeader = objGroup.CreateAndTrack(IntPtr.Zero, "Header");
				{
					CoeUtils.CoeoAddParam(objHeader, CoeUtils.CoepCreateFromUint("rootLocation", rootLocation));
					CoeUtils.CoeoAddParam(objHeader, CoeUtils.CoepCreateFromUint("version", 1u));
					CoeUtils.CoeoAddParam(objHeader, CoeUtils.CoepCreateFromString("application", "CoeSDK"));
				}

				AddCoecObject(objHeader, null, -1);
			}
		}

		/// <summary>
		/// Writes one prepared object and returns the file position it was written at. For an
		/// entity, the diffuse color is attached first as an "appearance" sub-object. A
		/// non-negative level records the position for the summary lists. Any failure throws, and
		/// so does every call after it.
		/// </summary>
		private int AddCoecObject(IntPtr cfObject, CmGeometricObj element, int level)
		{
			if (_failedWrite)
			{
				throw new Exception("Already failed to write to COE file.");
			}
			if (element != null)
			{
				// Only red, green and blue are written; any alpha in the appearance color is not
				// part of the three-byte array.
				byte[] clr = {
									element.Appearance.DiffusionColor.r,
									element.Appearance.DiffusionColor.g,
									element.Appearance.DiffusionColor.b 
								};

				var Appearance = CoeUtils.CoeoCreateNamed("Appearance");
				
				CoeUtils.CoeoAddParam(Appearance, CoeUtils.CoepCreateFromUcharArray("diffuseColor", clr, 3));
				CoeUtils.CoeoAddParam(cfObject, CoeUtils.CoepCreateFromCoecObject("appearance", Appearance));
			}

			#region get coe position for summary table

			uint position;

			// The position is queried before the write, so it is the position this object is
			// written at.
			CoeUtils.CoewNextObjectPosition(_CoeWriter, out position);

			if (0 <= level)
				_CoePositionToLevel[position] = level;

			#endregion

			// A result code of 0 means the write failed.
			int writeResultCode = CoeUtils.CoewWriteObject(_CoeWriter, cfObject);
			if (writeResultCode == 0)
			{
				// Setting the flag before throwing makes every later export call, including
				// Close's summary, stop at the check at entry.
				_failedWrite = true;

				CoePrint.printf("Failed to read from COE file.\n");
				CoePrint.printf("Have you called CoeUtils.CoeInit with proper key?\n");
				CoePrint.printf("Otherwise the COE file may be corrupt.\n");
				
				// stop export right away (calling code can catch this and do some cleanup)
				throw new Exception("Failed to write to COE file.");
			}

			return (int)position;
		}

		/// <summary>
		/// The first matching type test wins, so an object whose type derives from one tested
		/// earlier is exported as that earlier type. A null element returns -1, and types with no
		/// dedicated branch fall back to a bounding box.
		/// </summary>
		private int InternalAddEntity(CmGeometricObj element)
		{
			// Each Add method receives this zero handle and replaces it with the object it creates
			// through CreateAndTrack.
			IntPtr cfObject = IntPtr.Zero;

			if (element == null)
				return -1;

			else if (element is CmArc3d)
			{
				return AddArc(cfObject, (CmArc3d)element);
			}
			else if (element is CmEllipticArc3d)
			{
				return AddEllipse(cfObject, (CmEllipticArc3d)element);
			}
			else if (element is CmLine3d)
			{
				return AddLine3d(cfObject, (CmLine3d)element);
			}
			else if (element is CmPlanarPolyline)
			{
				return AddPlanarPolyline(cfObject, (CmPlanarPolyline)element);
			}
			else if (element is CmPolyline3d)
			{
				return AddPolyline3d(cfObject, (CmPolyline3d)element);
			}
			else if (element is CmVertex)
			{
				return AddVertex3d(cfObject, (CmVertex)element);
			}
			else if (element is CmCone)
			{
				return AddCone(cfObject, (CmCone)element);
			}
			else if (element is CmCylinder)
			{
				return AddCylinder(cfObject, (CmCylinder)element);
			}
			else if (element is CmElbow)
			{
				return AddElbow(cfObject, (CmElbow)element);
			}
			else if (element is CmFlange)
			{
				return AddFlange(cfObject, (CmFlange)element);
			}
			else if (element is CmReducer)
			{
				return AddReducer(cfObject, (CmReducer)element);
			}
			else if (element is CmTee)
			{
				return AddTee(cfObject, (CmTee)element);
			}
			else if (element is CmValve)
			{
				return AddValve(cfObject, (CmValve)element);
			}
			else if (element is CmPlanarPolylineExtrusion)
			{
				return AddPlanarPolylineExtrusion(cfObject, (CmPlanarPolylineExtrusion)element);
			}
			else if (element is CmPlanarPatch)
			{
				return AddPlanarPatch(cfObject, (CmPlanarPatch)element);
			}
			else if (element is CmRectangularBox)
			{
				return AddRectangularBox(cfObject, (CmRectangularBox)element);
			}
			else if (element is CmSphere)
			{
				return AddSphere(cfObject, (CmSphere)element);
			}
			else if (element is CmStdShapeExtrusion)
			{
				return AddStdShapeExtrusion(cfObject, (CmStdShapeExtrusion)element);
			}
			else if (element is CmTorus)
			{
				return AddTorus(cfObject, (CmTorus)element);
			}
			else if (element is CmTriangularMesh)
			{
				return AddTriMesh(cfObject, (CmTriangularMesh)element);
			}
			else
			{
				return AddUnknownElement(cfObject, element);
			}
		}

		private int AddArc(IntPtr cfObject, CmArc3d element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				// The arc's start is fixed at angle 0 and its end at SweepAngle, so a sweep of 1.2
				// is written as 0 to 1.2. Any other start orientation comes only from the pose
				// rotation.
				cfObject = objGroup.CreateAndTrack(cfObject, "CircularArc3d");

				// The pose is left out when the rotation is identity and the center lies within
				// tolerance of the origin, because CoepCreateFromTRANS then returns zero.
				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Center, 0.0));
				
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius", element.Radius));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("startAngle", 0.0));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("endAngle", element.SweepAngle));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddEllipse(IntPtr cfObject, CmEllipticArc3d element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "EllipticArc3d");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Center, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radiusX", element.RadiusX));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radiusY", element.RadiusY));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("startAngle", element.StartAngle));
				// The end angle is absolute: a StartAngle of 0.5 with a SweepAngle of 1.0 gives an
				// endAngle of 1.5.
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("endAngle", element.StartAngle + element.SweepAngle));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddLine3d(IntPtr cfObject, CmLine3d element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Line3d");

				CoeoParamUPDATE(cfObject, null, CoepCreateFromPNT("startPoint", element.StartPoint));
				CoeoParamUPDATE(cfObject, null, CoepCreateFromPNT("endPoint", element.EndPoint));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddPlanarPolyline(IntPtr cfObject, CmPlanarPolyline element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				// A planar polyline is written as a general Polyline3d, built from its 3D point
				// list.
				cfObject = objGroup.CreateAndTrack(cfObject, "Polyline3d");

				// A VertexCount of 0 yields a zero parameter, so the polyline is written with no
				// "vertices" entry.
				CoeoParamUPDATE(cfObject, null, CoepCreateFromPNTS("vertices", element.Point3DList, element.VertexCount));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddPolyline3d(IntPtr cfObject, CmPolyline3d element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Polyline3d");

				CoeoParamUPDATE(cfObject, null, CoepCreateFromPNTS("vertices", element.VertexList, element.VertexCount));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddVertex3d(IntPtr cfObject, CmVertex element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Vertex3d");

				CoeoParamUPDATE(cfObject, null, CoepCreateFromPNT("position", element.Vertex));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddCone(IntPtr cfObject, CmCone element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Cone");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				// Radius1 and Radius2 map to the file's zero-based names radius0 and radius1.
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius0", element.Radius1));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius1", element.Radius2));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", element.Height));

				AppendCaps(cfObject, element);

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddCylinder(IntPtr cfObject, CmCylinder element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Cylinder");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius", element.Radius));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", element.Height));

				AppendCaps(cfObject, element);

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddElbow(IntPtr cfObject, CmElbow element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				// The same builder serves both elbow kinds; the runtime type chooses the object
				// name, and the reducing kind gets the extra radius below.
				if (element is CmReducingElbow)
					cfObject = objGroup.CreateAndTrack(cfObject, "ReducingElbow");
				else
					cfObject = objGroup.CreateAndTrack(cfObject, "Elbow");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("majorRadius", element.MajorRadius));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("minorRadius", element.MinorRadius));

				if (element is CmReducingElbow)
					CoeoParamUPDATE(cfObject, "minorRadius1", CoepCreateFromDBL("minorRadius1", ((CmReducingElbow)element).MinorRadius2, element.MinorRadius));

				// A start angle of 0 equals its default, so this parameter is never written.
				CoeoParamUPDATE(cfObject, "startAngle", CoepCreateFromDBL("startAngle", 0.0, 0.0));
				// The end angle is left out when the sweep is a quarter turn (pi/2) within
				// tolerance.
				CoeoParamUPDATE(cfObject, "endAngle", CoepCreateFromDBL("endAngle", element.SweepAngle, 1.5707963267948966));

				// The miter count is cast to short and left out when it is 0.
				CoeoParamUPDATE(cfObject, "miterCount", CoepCreateFromSHORT("miterCount", (short)element.MiterCount, 0));

				AppendCaps(cfObject, element);

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddFlange(IntPtr cfObject, CmFlange element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Flange");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius", element.Radius));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", element.Height));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("flangeradius", element.FlangeRadius));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("flangeheight", element.FlangeHeight));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromInt("type", (int)element.Type));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddReducer(IntPtr cfObject, CmReducer element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Reducer");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius0", element.Radius1));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius1", element.Radius2));
				// The height is the distance from Origin to Top rather than a stored height.
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", (element.Top - element.Origin).Length));

				Transform n1 = new Transform(element.Rotation, (Vector3D)element.Origin, 1.0);
				// Maps the Origin-to-Top vector into the reducer's own frame and normalizes it.
				// The "direction" entry is left out when the result matches +Z within tolerance,
				// meaning the reducer is straight along its local axis.
				Vector3D diff1 = n1.Inverse.ApplyTo(element.Top - element.Origin).UnitVector();
				
				CoeoParamUPDATE(cfObject, "direction", CoepCreateFromVEC("direction", diff1, Vector3D.ZAxis));

				AppendCaps(cfObject, element);

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddTee(IntPtr cfObject, CmTee element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Tee");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius", element.Radius));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", element.Height));
								
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("branchradius", element.BranchRadius));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("branchheight", element.BranchHeight));

				AppendCaps(cfObject, element);

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddValve(IntPtr cfObject, CmValve element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Valve");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("coneRadius", element.ConeRadius));
				
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("valveLength", element.ValveLength));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("stemLength", element.StemLength));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("handwheelRadius", element.HandWheelRadius));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("handwheelOffset", element.HandWheelOffset));

				AppendCaps(cfObject, element);

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddPlanarPolylineExtrusion(IntPtr cfObject, CmPlanarPolylineExtrusion element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "PlanarPolylineExtrusion");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoepCreateFromPNTS2("vertices", element.Point2DList, element.VertexCount));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", element.Height));
				// The extrusion direction is written only when it differs from +Z.
				CoeoParamUPDATE(cfObject, null, CoepCreateFromVEC("direction", element.Direction, Vector3D.ZAxis));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddPlanarPatch(IntPtr cfObject, CmPlanarPatch element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "PlanarPatch");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoepCreateFromPNTS2("vertices", element.Point2DList, element.VertexCount));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddStdShapeExtrusion(IntPtr cfObject, CmStdShapeExtrusion element)
		{
			string secType;
			// Any section type without its own case, including RoundBar, is written as "SteelBar".
			switch (element.SectionType)
			{
				case CmStdShapeExtrusion.SteelShape.WideFlange:
					secType = "SteelWideFlange";
					break;
				case CmStdShapeExtrusion.SteelShape.Tee:
					secType = "SteelTee";
					break;
				case CmStdShapeExtrusion.SteelShape.Channel:
					secType = "SteelChannel";
					break;
				case CmStdShapeExtrusion.SteelShape.RectangularTube:
					secType = "SteelRectangularTube";
					break;
				case CmStdShapeExtrusion.SteelShape.Angle:
					secType = "SteelAngle";
					break;
				default:
					secType = "SteelBar";
					break;
			}

			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "StdShapeExtrusion");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("length", element.Height));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromString("sectionType", secType));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("depth", element.Depth));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("width", element.Width));

				// A round bar is described by depth and width alone; every other section also gets
				// its flange and web thickness.
				if (element.SectionType != CmStdShapeExtrusion.SteelShape.RoundBar)
				{
					CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("flangeThickness", element.FlangeThickness));
					CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("webThickness", element.WebThickness));
				}

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddRectangularBox(IntPtr cfObject, CmRectangularBox element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "RectangularBox");

				// Moves the origin back by half the height along the box's Z axis. An origin of
				// (0,0,5) with height 4 and ZAxis (0,0,1) becomes (0,0,3).
				Point3D adjustedOrigin = element.Origin - 0.5 * element.Height * element.ZAxis;
			   
				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, adjustedOrigin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("depth", element.Depth));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("width", element.Width));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", element.Height));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddSphere(IntPtr cfObject, CmSphere element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Sphere");

				// A null rotation adds no rotation entry, so only the center is written as the
				// sphere's pose.
				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", null, element.Origin, 0.0));
				
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("radius", element.Radius));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddTorus(IntPtr cfObject, CmTorus element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "Torus");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("majorRadius", element.MajorRadius));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("minorRadius", element.MinorRadius));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		private int AddTriMesh(IntPtr cfObject, CmTriangularMesh element)
		{
			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "TriMesh");

				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", element.Rotation, element.Origin, 0.0));

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromInt("vertexCount", element.VertexCount));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromInt("faceCount", element.FaceCount));


				Point3DFloat[] points = element.Vertices;

				// Vertices are flattened as x, y, z triples, so two vertices make an array of 6
				// floats.
				float[] valuesPoints = new float[points.Length * 3];

				for (int i = 0, j = 0; i < points.Length; i++)
				{
					Point3DFloat p = points[i];

					valuesPoints[j++] = p.X;
					valuesPoints[j++] = p.Y;
					valuesPoints[j++] = p.Z;
				}

				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromFloatArray("vertices", valuesPoints));

				if (element.Colors != null)
				{
					RGBA[] clrs = element.Colors;

					// Per-vertex colors are flattened as r, g, b triples, and alpha is not
					// written.
					byte[] valuesClrs = new byte[clrs.Length * 3];

					for (int i = 0, j = 0; i < clrs.Length; i++)
					{
						RGBA clr = clrs[i];

						valuesClrs[j++] = clr.r;
						valuesClrs[j++] = clr.g;
						valuesClrs[j++] = clr.b;
					}

					CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromUcharArray("colors", valuesClrs, (uint)valuesClrs.Length));
				}

				if (element.Normals != null)
				{
					Vector3DFloat[] nmls = element.Normals;

					float[] valuesNmls = new float[nmls.Length * 3];

					for (int i = 0, j = 0; i < nmls.Length; i++)
					{
						Vector3DFloat nml = nmls[i];

						valuesNmls[j++] = nml.X;
						valuesNmls[j++] = nml.Y;
						valuesNmls[j++] = nml.Z;
					}

					CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromFloatArray("normals", valuesNmls, (uint)valuesNmls.Length));
				}

				List<int> indices = new List<int>(element.TriStripIndexes.Length);

				// Strip indices are always written; strip lengths are added only when present.
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromIntArray("triStripIndices", element.TriStripIndexes));
				if (element.TriStripLens != null)
					CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromIntArray("triStripLens", element.TriStripLens));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		/// <summary>
		/// Writes an object of unhandled type as the box returned by GetRangeBox. The box keeps the
		/// element's own level and color. When no range box is available, nothing is written and -1
		/// is returned.
		/// </summary>
		private int AddUnknownElement(IntPtr cfObject, CmGeometricObj element)
		{
			CmRectangularBox boundingBox;
			if (!element.GetRangeBox(out boundingBox))
				return -1;

			Point3D origin = boundingBox.Origin;
			Vector3D size = boundingBox.Size;
			Quaternion rotation = boundingBox.Rotation;

			using (CoeTransaction objGroup = new CoeTransaction())
			{
				cfObject = objGroup.CreateAndTrack(cfObject, "RectangularBox");

				// Unlike AddRectangularBox, the box origin is used without any half-height shift.
				CoeoParamUPDATE(cfObject, "pose", CoepCreateFromTRANS("pose", rotation, origin, 0.0));

				// Size X, Y and Z map to depth, width and height.
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("depth", size.X));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("width", size.Y));
				CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromDouble("height", size.Z));

				return AddCoecObject(cfObject, element, element.Level);
			}
		}

		/// <summary>
		/// Covers both ends of a cappable surface: Cap0 is written under gnamCap[0] and Cap1 under
		/// gnamCap[1]. A cap type other than the three listed adds no parameter.
		/// </summary>
		private static void AppendCaps(IntPtr cfObject, CmCappableSurface element)
		{
			for (int i = 0; i < 2; ++i)
			{
				IntPtr cap;
				switch (i == 0 ? element.Cap0 : element.Cap1)
				{
					case CmCappableSurface.CapType.Disc:
						cap = CoeUtils.CoeoCreateNamed("FlatCap");
						CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromCoecObject(CoeNames.gnamCap[i], cap));
						break;
					case CmCappableSurface.CapType.Hemispheric:
						cap = CoeUtils.CoeoCreateNamed("HemiSphericCap");
						CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromCoecObject(CoeNames.gnamCap[i], cap));
						break;
					case CmCappableSurface.CapType.SemiElliptic:
						cap = CoeUtils.CoeoCreateNamed("SemiEllipticCap");
						CoeoParamUPDATE(cfObject, null, CoeUtils.CoepCreateFromCoecObject(CoeNames.gnamCap[i], cap));
						break;
				}
			}
		}

		private static void CoeoParamUPDATE(IntPtr pObj, string param, IntPtr pParam)
		{
			// A zero parameter, named or not, such as an identity "pose", is skipped and never
			// passed to CoeoAddParam.
			if (pParam == IntPtr.Zero)
				return;

			CoeUtils.CoeoAddParam(pObj, pParam);
		}

		/// <summary>
		/// Builds a "Transformation" object that holds only the non-neutral parts. The rotation is
		/// written as axis x, y, z plus angle, and the translation only when its squared length
		/// exceeds the tolerance. The scale is written only when it is neither 0 nor 1. With
		/// identity rotation, origin (0,0,0) and scale 0.0, nothing is added, so zero is returned.
		/// </summary>
		private static unsafe IntPtr CoepCreateFromTRANS(string name, Quaternion rotation, Point3D origin, double scale)
		{
			bool usable = false;

			IntPtr value = CoeUtils.CoeoCreateNamed("Transformation");

			if (rotation != null && !rotation.IsIdentity)
			{
				Vector3D rotAxis = rotation.Axis;
				double rotAngle = rotation.Angle;

				double[] rotValues = new double[] { rotAxis.X, rotAxis.Y, rotAxis.Z, rotAngle };

				CoeUtils.CoeoAddParam(value, CoeUtils.CoepCreateFromDoubleArray("rotation", rotValues));
				usable = true;
			}

			Vector3D vecOrg = (Vector3D)origin;
			if (vecOrg.LengthSquared > Tolerances.LengthSquared)
			{
				double[] posState = { origin.X, origin.Y, origin.Z };

				CoeUtils.CoeoAddParam(value, CoeUtils.CoepCreateFromDoubleArray("translation", posState));
				usable = true;
			}

			if (scale != 0.0 && scale != 1.0)
			{
				double[] scale3d = { scale, scale, scale };

				CoeUtils.CoeoAddParam(value, CoeUtils.CoepCreateFromDoubleArray("scale", scale3d));
				usable = true;
			}

			IntPtr param;
			if (usable)
			{
				param = CoeUtils.CoepCreateFromCoecObject(name, value);
			}
			else
			{
				// The unused object is released and zero is returned, so the caller skips the
				// parameter.
				CoeUtils.CoeoUnRef(ref value);
				param = IntPtr.Zero;
			}

			return param;
		}

		/// <summary>
		/// This and the following typed helpers return zero when the value equals the default, so
		/// CoeoParamUPDATE leaves the parameter out. For example, a miter count of 0 against a
		/// default of 0 is never written.
		/// </summary>
		private static IntPtr CoepCreateFromBOOL(string name, int value, int defValue)
		{
			if (defValue == value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromBool(name, value);
		}

		private static IntPtr CoepCreateFromCHAR(string name, char value, char defValue)
		{
			if (defValue == value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromChar(name, value);
		}

		private static IntPtr CoepCreateFromUCHAR(string name, byte value, byte defValue)
		{
			if (defValue == value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromUchar(name, value);
		}

		private static IntPtr CoepCreateFromSHORT(string name, short value, short defValue)
		{
			if (defValue == (short)value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromShort(name, value);
		}

		private static IntPtr CoepCreateFromUSHORT(string name, ushort value, ushort defValue)
		{
			if (defValue == (ushort)value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromUshort(name, value);
		}

		private static IntPtr CoepCreateFromINT(string name, int value, int defValue)
		{
			if (defValue == value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromInt(name, value);
		}

		private static IntPtr CoepCreateFromUINT(string name, uint value, uint defValue)
		{
			if (defValue == value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromUint(name, value);
		}

		private static IntPtr CoepCreateFromLONG(string name, int value, int defValue)
		{
			if (defValue == value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromLong(name, value);
		}

		private static IntPtr CoepCreateFromULONG(string name, uint value, uint defValue)
		{
			if (defValue == value)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromUlong(name, value);
		}

		private static IntPtr CoepCreateFromFLOAT(string name, float value, float defValue)
		{
			// Floating-point values count as default when they lie within Tolerances.Length of it,
			// rather than being exactly equal.
			if (Math.Abs(defValue - value) < Tolerances.Length)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromFloat(name, value);
		}

		private static IntPtr CoepCreateFromDBL(string name, double value, double defValue)
		{
			if (Math.Abs(defValue - value) < Tolerances.Length)
				return IntPtr.Zero;

			return CoeUtils.CoepCreateFromDouble(name, value);
		}

		private static IntPtr CoepCreateFromPNT(string name, Point3D point, Point3D? defValue = null)
		{
			// With no default given, the point is always written.
			if (defValue.HasValue && point.EqualsWithinAbsoluteTolerance(defValue.Value))
				return IntPtr.Zero;

			double[] values = new double[] { point.X, point.Y, point.Z };
			return CoeUtils.CoepCreateFromDoubleArray(name, values);
		}

		private static IntPtr CoepCreateFromVEC(string name, Vector3D point, Vector3D? defValue = null)
		{
			if (defValue.HasValue && point.EqualsWithinAbsoluteTolerance(defValue.Value))
				return IntPtr.Zero;

			double[] values = new double[] { point.X, point.Y, point.Z };
			return CoeUtils.CoepCreateFromDoubleArray(name, values);
		}

		/// <summary>
		/// Reads at most numPoints points from the sequence and stops once the array is full. If
		/// the sequence is shorter, the remaining slots stay 0.0; numPoints 2 gives 6 doubles.
		/// </summary>
		private static IntPtr CoepCreateFromPNTS(string name, IEnumerable<Point3D> points, int numPoints)
		{
			if (numPoints == 0)
				return IntPtr.Zero;

			int storageSize = numPoints * 3;

			double[] values = new double[storageSize];

			int count = 0;

			foreach (Point3D each in points)
			{
				values[count++] = each.X;
				values[count++] = each.Y;
				values[count++] = each.Z;

				if (count == storageSize)
					break;
			}

			return CoeUtils.CoepCreateFromDoubleArray(name, values);
		}

		private static IntPtr CoepCreateFromPNTS2(string name, IEnumerable<Point2D> points, int numPoints)
		{
			if (numPoints == 0)
				return IntPtr.Zero;

			// Two values per point: numPoints 3 gives 6 doubles in x, y order.
			int storageSize = numPoints * 2;

			double[] values = new double[storageSize];

			int count = 0;

			foreach (Point2D each in points)
			{
				values[count++] = each.X;
				values[count++] = each.Y;

				if (count == storageSize)
					break;
			}

			return CoeUtils.CoepCreateFromDoubleArray(name, values);
		}

		#endregion

		#region Nested Types

		/// <summary>
		/// Pairs the offset and rotation of one user coordinate system, as stored by AddUcs and
		/// read back by WriteFullSummary.
		/// </summary>
		private class RigidTransformation
		{
			public Vector3D Translation;
			public Quaternion Rotation;

			public RigidTransformation(Vector3D offset, Quaternion rotation)
			{
				Translation = offset;
				Rotation = (Quaternion)rotation.Clone();
			}

			/// <summary>
			/// True only when the translation has zero length and the rotation is identity.
			/// </summary>
			public bool IsIdent()
			{
				if (!Translation.IsZeroLength)
					return false;

				if (!Rotation.IsIdentity)
					return false;

				return true;
			}
		}

		#endregion Nested Types
	}
}
