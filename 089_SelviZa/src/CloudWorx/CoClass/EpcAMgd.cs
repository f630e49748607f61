using System;
using System.IO;
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass
{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public static class CwLog
  {
    static CwLog()
    {
      // The static constructor runs once, on first use of CwLog, so this line is logged a single
      // time per process.
      CmLog.WriteLine("EpcA SDK API logging joined in from {0}.", typeof(CwLog).FullName);
    }

    public static void WriteLine(string format, params object[] args)
    {
      CmLog.WriteLine(format, args);
    }
  }
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>Base class for database class for CloudWorxLib.dll
	/// </summary>
	public abstract partial class CwDbObject : ICloneable
	{
		#region Static and declared variables
		/// <summary>Map of Db Name to class.</summary>
		private static readonly System.Collections.Generic.Dictionary<string, Type>
			_NameToClassMap;
		#endregion Static and declared variables
		#region Constructors

		/// <summary>Static constructor</summary>
		static CwDbObject()
		{
			// Capacity 100 is an initial size only; registering more names still works.
			_NameToClassMap = new System.Collections.Generic.Dictionary<string, Type>(100);
			AddType("CwCamera", typeof(CwCamera));
			AddType("CwCircularFence", typeof(CwCircularFence));
			AddType("CwClippingGroup", typeof(CwClippingGroup));
			AddType("CwClippingManager", typeof(CwClippingManager));
			AddType("CwClipPlanes", typeof(CwClipPlanes));
			AddType("CwDistanceMapping", typeof(CwDistanceMapping));
			AddType("CwElevationMapping", typeof(CwElevationMapping));
			AddType("CwFence", typeof(CwFence));
			AddType("CwHalfSpace", typeof(CwHalfSpace));
			AddType("CwIntensityMapping", typeof(CwIntensityMapping));
			AddType("CwLayer", typeof(CwLayer));
			AddType("CwLayerManager", typeof(CwLayerManager));
			AddType("CwLimitBox", typeof(CwLimitBox));
			AddType("CwPickRay", typeof(CwPickRay));
			AddType("CwPlane", typeof(CwPlane));
			AddType("CwPlaneWithBasis", typeof(CwPlaneWithBasis));
			AddType("CwPointSource", typeof(CwPointSource));
			AddType("CwPointSourceManager", typeof(CwPointSourceManager));
			AddType("CwPreferences", typeof(CwPreferences));
			AddType("CwProject", typeof(CwProject));
			AddType("CwSlice", typeof(CwSlice));
			AddType("CwUcs", typeof(CwUcs));
			AddType("CwUcsManager", typeof(CwUcsManager));
			AddType("CwViewCamera", typeof(CwViewCamera));
			AddType("CwViewSettings", typeof(CwViewSettings));

			// Appearance classes
			AddType("CwDemolishVolume", typeof(CwDemolishVolume));
			AddType("CwDemolishManager", typeof(CwDemolishManager));

			// Geometry classes
			AddType("CwAppearance", typeof(CwAppearance));
			AddType("CwArc3d", typeof(CwArc3d));
			AddType("CwCone", typeof(CwCone));
			AddType("CwCylinder", typeof(CwCylinder));
			AddType("CwElbow", typeof(CwElbow));
			AddType("CwEllipticArc3d", typeof(CwEllipticArc3d));
			AddType("CwFlange", typeof(CwFlange));
			AddType("CwLine3d", typeof(CwLine3d));
			AddType("CwPlanarPatch", typeof(CwPlanarPatch));
			AddType("CwPlanarPolyline", typeof(CwPlanarPolyline));
			AddType("CwPlanarPolylineExtrusion", typeof(CwPlanarPolylineExtrusion));
			AddType("CwPolyline3d", typeof(CwPolyline3d));
			AddType("CwRectangularBox", typeof(CwRectangularBox));
			AddType("CwReducer", typeof(CwReducer));
			AddType("CwReducingElbow", typeof(CwReducingElbow));
			AddType("CwSphere", typeof(CwSphere));
			AddType("CwStdShapeExtrusion", typeof(CwStdShapeExtrusion));
			AddType("CwTee", typeof(CwTee));
			AddType("CwTorus", typeof(CwTorus));
			AddType("CwValve", typeof(CwValve));
			AddType("CwVertex", typeof(CwVertex));
			AddType("CwTriangularMesh", typeof(CwTriangularMesh));
		}

		#endregion Constructors

		#region Public properties

		/// <summary>Gets the DB name for CwDbObject derivations.</summary>
		public abstract string DbName { get; }

		#endregion Public properties

		#region Public methods

		/// <summary>Entry point for writing to a stream.</summary>
		/// <param name="stream"></param>
		/// <param name="entity"></param>
		public static void ToStream(System.IO.Stream stream, CwDbObject entity)
		{
			using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				// The DB name is written ahead of the body so that FromStream can choose the
				// class. It must equal a key passed to AddType, which is why each class returns
				// its TheName constant.
				writer.Write(entity.DbName);
				entity.WriteToStream(stream);
			}
		}

		/// <summary>Entry point for reading from a stream.</summary>
		/// <param name="stream">Stream to read.</param>
		/// <param name="args">Optional arguments for constructor for this class.</param>
		public static CwDbObject FromStream(System.IO.Stream stream, params object[] args)
		{
			using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				// This name selects the concrete type through the map, and the object then reads
				// its own body from the same stream.
				string clsName = reader.ReadString();
				CwDbObject value = CreateObject(clsName, args);
				// ReadFromStream runs on an instance built by CreateObject, which for the geometry
				// classes is the constructor that leaves _Geometry null until the body is read.
				value.ReadFromStream(stream);

				return value;
			}
		}

		#region ICloneable Members

		/// <summary>Create a clone.</summary>
		/// <returns>Clone of this instance.</returns>
		public virtual object Clone()
		{
			// The most we can do.
			return this.MemberwiseClone();
		}

		#endregion ICloneable Members

		#endregion Public methods

		#region Abstract methods

		/// <summary>Write to the specified stream.</summary>
		/// <param name="stream">Stream to write to.</param>
		public abstract void WriteToStream(System.IO.Stream stream);

		/// <summary>Read from the specified stream.</summary>
		/// <param name="stream">Stream to read from.</param>
		public abstract void ReadFromStream(System.IO.Stream stream);

		#endregion Abstract methods
		#region Protected methods

		/// <summary>Add DB name/class to the class' map.</summary>
		/// <param name="name">DB name used internally.</param>
		/// <param name="type">class</param>
		protected static void AddType(string name, Type type)
		{
			// The indexer assignment is used, so registering a name twice replaces the earlier
			// type instead of throwing.
			_NameToClassMap[name] = type;
		}

		/// <summary>Create object given class name and optional constructor arguments.</summary>
		/// <param name="className">Actual name of class.</param>
		/// <param name="args">Optional constructor arguments.</param>
		/// <returns>Created currently derived instance.</returns>
		private static CwDbObject CreateObject(string className, params object[] args)
		{
			Type type;
			CwDbObject db = null;

			// An unknown name skips construction and ends in the ArgumentException below.
			if (_NameToClassMap.TryGetValue(className, out type))
			{
				try
				{
					// args must match a public constructor of the registered type. With no args,
					// the parameterless constructor is used.
					object obj = Activator.CreateInstance(type, args);
					// A registered type that is not a CwDbObject yields null here rather than an
					// exception.
					db = obj as CwDbObject;
					return db;
				}
				catch (Exception e)
				{
					// A constructor failure is logged with its details and then falls through to
					// the same ArgumentException as an unknown name.
					CwLog.WriteLine("Failed to create instance from {0}: reason may follow.\n{1}", className, e.ToString());
				}
			}

			throw new ArgumentException(StringTable.InvalidClassNameFormat());
		}
		#endregion Protected methods
	}
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// A surface specification (COM-visible).
	/// </summary>
	/// <rmk>
	/// Needs to be derived by concrete surface specifications.
	/// </rmk>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(CloudWorx.Interface.ICwSurface))]
	public abstract class CwSurface : CwGeometricObj, CloudWorx.Interface.ICwSurface
	{
		#region Private methods

		/// <summary>
		/// Get the geometry (Cyclone) object.
		/// </summary>
		CycloneModel.Geometry.CmSurface Geometry
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast requires _Geometry to hold a CmSurface. After the parameterless
				// constructor it is null, so members that use it fail until Set or ReadFromStream
				// has run.
				return (CycloneModel.Geometry.CmSurface)_Geometry;
			}
		}

		#endregion Private methods

		#region Public members

		/// <summary>
		/// Get or set the frame rotation.
		/// </summary>
		public LinearAlgebra.Quaternion FrameRotation
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new quaternion is built on both get and set.
				return new LinearAlgebra.Quaternion(Geometry.Rotation);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				Geometry.Rotation = new LinearAlgebra.Quaternion(value);
			}
		}

		/// <summary>
		/// Get or set the frame's origin.
		/// </summary>
		public LinearAlgebra.Point3D FrameOrigin
		{
			get
			{
				return Geometry.Origin;
			}
			set
			{
				Geometry.Origin = value;
			}
		}

		/// <summary>
		/// Determine if this instance support clipping.
		/// </summary>
		/// <returns>True if supported; otherwise, false.</returns>
		public virtual bool SupportClipping()
		{
			return Geometry.SupportClipping();
		}

		/// <summary>
		/// Gets this instance's clipping behavior.
		/// </summary>
		/// <returns>The clipping implementation.</returns>
		/// <remarks>
		/// Returns null if geometry doesn't implement ICmClipping.
		/// </remarks>
		public virtual CloudWorx.Interface.ICwClipping GetClipping()
		{
			CycloneModel.Core.ICmClipping clipping = Geometry.GetClipping();

			// A null result means the geometry exposes no clipping.
			if (clipping == null)
				return null;

			else if (clipping is CycloneModel.Core.CmRangeBox)
			{
				CycloneModel.Core.CmRangeBox liveRangeBox = (CycloneModel.Core.CmRangeBox)clipping;
				// A new CwLimitBox is built from the live box's rotation, centre, size and name
				// each time this is called.
				CwLimitBox limitBox = new CwLimitBox(liveRangeBox.Rotation, liveRangeBox.Center, liveRangeBox.Size);
				limitBox.Name = liveRangeBox.Name;

				return limitBox;
			}

			else if (clipping is CloudWorx.Cyclone.CmLimitBox)
			{
				CloudWorx.Cyclone.CmLimitBox liveLimitBox = (CloudWorx.Cyclone.CmLimitBox)clipping;
				CwLimitBox limitBox = new CwLimitBox(liveLimitBox.Rotation, liveLimitBox.Center, liveLimitBox.Size);
				limitBox.Name = liveLimitBox.Name;

				return limitBox;
			}
			else if (clipping is CloudWorx.Cyclone.CmCutPlane)
			{
				CloudWorx.Cyclone.CmCutPlane cutPlane = (CloudWorx.Cyclone.CmCutPlane)clipping;

				// A half-space keeps only the plane. Any other state is treated as a slab of the
				// plane's thickness centred on it.
				if (cutPlane.ClipState == CmCutPlane.State.HalfSpace)
				{
					CwHalfSpace halfSpace = new CwHalfSpace(
						cutPlane.Plane.Normal,
						cutPlane.Plane.PlaneOrigin
						);
					halfSpace.Name = cutPlane.Name;
					return halfSpace;
				}
				else
				{
					// The slab is reported as two distances along the normal. For example, a
					// distance of 5 and a thickness of 2 give bounds of 4 and 6.
					double dist0 = cutPlane.Plane.DistanceToOrigin;
					double dist1 = dist0 - cutPlane.Thickness/2.0;
					double dist2 = dist0 + cutPlane.Thickness/2.0;

					CwSlice slice = new CwSlice(
						cutPlane.Plane.Normal,
						dist1,
						dist2
						);
					slice.Name = cutPlane.Name;

					return slice;
				}
			}
			else if (clipping is CycloneModel.Core.CmPickCone)
			{
				CycloneModel.Core.CmPickCone pc = (CycloneModel.Core.CmPickCone)clipping;
				CwPickRay pickRay = new CwPickRay(
					pc.PickOrigin,
					pc.PickRay,
					pc.Error,
					pc.IsCone,
					pc.NearDistance,
					pc.FarDistance
					);

				return pickRay;
			}

			else return new CwClipPlanes(clipping);
		}

		/// <summary>
		/// Get the geometry pose.
		/// </summary>
		public CloudWorx.Interface.CwRigidTxf Pose
		{
			get
			{
				// The pose is rebuilt from the geometry's current origin and rotation on each
				// read.
				return new CloudWorx.Interface.CwRigidTxf(
					CwConvert.TOCW(
						Geometry.Origin
					),
					CwConvert.TOCW(
						Geometry.Rotation
					));
			}
		}

		/// <summary>
		/// Get the origin.
		/// </summary>
		public CloudWorx.Interface.CwDouble3D Origin
		{
			get
			{
				return CwConvert.TOCW(
					Geometry.Origin
					);
			}
		}

		#endregion Public members
	}
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// A tee surface specification (COM-visible).
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(CloudWorx.Interface.ICwTee))]
	public class CwTee : CwCappable, CloudWorx.Interface.ICwTee
	{
		#region Static and declared variables

		/// <summary>
		/// This instance's DB Name.
		/// </summary>
		public const string TheName = "CwTee";

		#endregion Static and declared variables
		#region Private methods

		/// <summary>
		/// Get the geometry (Cyclone) object.
		/// </summary>
		CycloneModel.Geometry.CmTee Geometry
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes _Geometry is a CmTee, which every constructor and Set of this
				// class ensures, except the parameterless constructor, which leaves it null.
				return (CycloneModel.Geometry.CmTee)_Geometry;
			}
		}

		#endregion Private methods
		#region Constructors

		/// <summary>
		/// Normal constructor.
		/// </summary>
		public CwTee()
		{
			// The parameterless constructor exists for CreateObject. The geometry stays null until
			// ReadFromStream calls Set.
			this._Geometry = null;
		}

		/// <summary>
		/// Copy-constructor from an instance of a Cyclone tee.
		/// </summary>
		/// <param name="cmTee">Copy-constructor parameter.</param>
		public CwTee(CycloneModel.Geometry.CmTee cmTee)
		{
			// A new CmTee is built from the given one rather than holding the caller's instance.
			this._Geometry = new CycloneModel.Geometry.CmTee(cmTee);
		}

		/// <summary>
		/// Specialized constructor that defines attributes.
		/// </summary>
		/// <param name="origin">Origin of primary pipe.</param>
		/// <param name="rotation">Rotation of primary pipe.</param>
		/// <param name="radius">Radius of primary pipe.</param>
		/// <param name="branchRadius">Radius of branch pipe.</param>
		/// <param name="height">Height of primary pipe.</param>
		/// <param name="branchHeight">Height of branch pipe.</param>
		/// <rmk>
		/// Origin is centered at the intersection
		/// through both ends of the primary pipe with its branch.  The primary, as such, has
		/// symmetric length about the pipe's Z-axis relative to the specified origin.
		/// </rmk>
		public CwTee(
			LinearAlgebra.Point3D origin,
			LinearAlgebra.Quaternion rotation,
			double radius,
			double branchRadius,
			double height,
			double branchHeight
			)
		{
			Set(origin, rotation, radius, branchRadius, height, branchHeight);
		}

		/// <summary>
		/// Specialized constructor that defines geometry.
		/// </summary>
		/// <param name="start">Point where the branch starts.</param>
		/// <param name="end">Point where the primary ends.</param>
		/// <param name="branch">Point where the branch ends.</param>
		/// <param name="radius">Radius of the primary.</param>
		/// <param name="branchRadius">Radius of the branch.</param>
		/// <rmk>
		/// Follows constructors from Cyclone tee class for conformity.
		/// </rmk>
		public CwTee(
			LinearAlgebra.Point3D start,
			LinearAlgebra.Point3D end,
			LinearAlgebra.Point3D branch,
			double radius,
			double branchRadius
			)
		{
			Set(start, end, branch, radius, branchRadius);
		}

		/// <summary>
		/// Setter that defines attributes.
		/// </summary>
		/// <param name="origin">Origin of primary pipe.</param>
		/// <param name="rotation">Rotation of primary pipe.</param>
		/// <param name="radius">Radius of primary pipe.</param>
		/// <param name="branchRadius">Radius of branch pipe.</param>
		/// <param name="height">Height of primary pipe.</param>
		/// <param name="branchHeight">Height of branch pipe.</param>
		private void Set(
			LinearAlgebra.Point3D origin,
			LinearAlgebra.Quaternion rotation,
			double radius,
			double branchRadius,
			double height,
			double branchHeight
			)
		{
			_Geometry = new CycloneModel.Geometry.CmTee(
				origin,
				rotation,
				radius,
				branchRadius,
				height,
				branchHeight
				);
		}

		/// <summary>
		/// Setter that defines geometry.
		/// </summary>
		/// <param name="start">Point where the branch starts.</param>
		/// <param name="end">Point where the primary ends.</param>
		/// <param name="branch">Point where the branch ends.</param>
		/// <param name="radius">Radius of the primary.</param>
		/// <param name="branchRadius">Radius of the branch.</param>
		/// <rmk>
		/// Follows constructors from Cyclone tee class for conformity.
		/// </rmk>
		private void Set(
			LinearAlgebra.Point3D start,
			LinearAlgebra.Point3D end,
			LinearAlgebra.Point3D branch,
			double radius,
			double branchRadius
			)
		{
			_Geometry = new CycloneModel.Geometry.CmTee(
				start,
				end,
				branch,
				radius,
				branchRadius
				);
		}

		#endregion Constructors
		#region Public members

		/// <summary>
		/// Primary pipe's radius.
		/// </summary>
		public double Radius
		{
			get
			{
				return Geometry.Radius;
			}
		}

		/// <summary>
		/// Primary pipe's height.
		/// </summary>
		public double Height
		{
			get
			{
				return Geometry.Height;
			}
		}

		/// <summary>
		/// Branch pipe's radius.
		/// </summary>
		public double BranchRadius
		{
			get
			{
				return Geometry.BranchRadius;
			}
		}

		/// <summary>
		/// Branch pipe's height.
		/// </summary>
		public double BranchHeight
		{
			get
			{
				return Geometry.BranchHeight;
			}
		}

		#endregion Public members
		#region CwDbObject Members

		/// <summary>
		/// Gets the DB name of this instance.
		/// </summary>
		public override string DbName
		{
			get { return TheName; }
		}

		/// <summary>
		/// Read this surface from the given stream.
		/// </summary>
		/// <param name="stream">Stream to read from.</param>
		/// <rmk>
		///  Reads in this format at the present time. 
		///  1)Pipe Rotation 
		///  2) Pipe Origin
		///  3) Primary pipe radius
		///  4) Primary pipe height
		///  5) Branch pipe radius
		///  6) Branch pipe height
		///  7) Cap 0 round cap type
		///  8) Cap 1 round cap type
		///  9) Appearance
		/// </rmk>
		public override void ReadFromStream(System.IO.Stream stream)
		{
			using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				CloudWorx.Interface.CwRigidTxf	txf			= CwDbUtility.ReadRigidTxf(reader);
				LinearAlgebra.Point3D			origin		= CwConvert.ToPoint3D(txf.Translation);
				LinearAlgebra.Quaternion		rotation	= CwConvert.ToQuaternion(txf.Rotation);
				double							radius		= reader.ReadDouble();
				double							height		= reader.ReadDouble();
				double							branchRadius= reader.ReadDouble();
				double							branchHeight= reader.ReadDouble();

				// The stream order is radius, height, branchRadius, branchHeight, but Set takes
				// radius, branchRadius, height, branchHeight. The arguments are reordered here to
				// match the signature.
				Set(origin, rotation, radius, branchRadius, height, branchHeight);

				// Caps are stored as Int32 values of RoundCapType, after the four doubles, in the
				// same order WriteToStream writes them.
				Cap0 = (CloudWorx.Interface.RoundCapType)reader.ReadInt32();
				Cap1 = (CloudWorx.Interface.RoundCapType)reader.ReadInt32();
				// FromStream reads a DB name first, so Appearance must have been written through
				// ToStream and "CwAppearance" must stay registered in the name map.
				Appearance = (CwAppearance)CwDbObject.FromStream(stream);
			}
		}

		/// <summary>
		/// Write this instance to the given stream.
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		/// <rmk>
		/// Writes in the same order as reading.
		/// </rmk>
		public override void WriteToStream(System.IO.Stream stream)
		{
			using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				CwDbUtility.WriteRigidTxf(writer, Pose);
				// The field order here must match ReadFromStream exactly, since the binary format
				// has no field tags.
				writer.Write(Radius);
				writer.Write(Height);
				writer.Write(BranchRadius);
				writer.Write(BranchHeight);
				writer.Write((int)Cap0);
				writer.Write((int)Cap1);
				CwDbObject.ToStream(stream, Appearance);
			}
		}
		#endregion CwDbObject Members
	}
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// A torus surface specification (COM-visible).
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(CloudWorx.Interface.ICwTorus))]
	public class CwTorus : CwSurface, CloudWorx.Interface.ICwTorus
	{
		#region Static and declared variables

		/// <summary>
		/// This instance's DB Name.
		/// </summary>
		public const string TheName = "CwTorus";

		#endregion Static and declared variables
		#region Private methods

		/// <summary>
		/// Get the geometry (Cyclone) object.
		/// </summary>
		CycloneModel.Geometry.CmTorus Geometry
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes _Geometry is a CmTorus; it is null after the parameterless
				// constructor.
				return (CycloneModel.Geometry.CmTorus)_Geometry;
			}
		}

		#endregion Private methods
		#region Constructors

		/// <summary>
		/// Normal constructor.
		/// </summary>
		public CwTorus()
		{
			// The geometry stays null until ReadFromStream calls Set.
			this._Geometry = null;
		}

		/// <summary>
		/// Construct from a Cyclone torus.
		/// </summary>
		/// <param name="cmTorus">The Cyclone parameter.</param>
		public CwTorus(CycloneModel.Geometry.CmTorus cmTorus)
		{
			// A new CmTorus is built from the given one.
			this._Geometry = new CycloneModel.Geometry.CmTorus(cmTorus);
		}

		/// <summary>
		/// Constructor that defines attributes.
		/// </summary>
		/// <param name="origin">Geometry's origin.</param>
		/// <param name="rotation">Geometry's rotation.</param>
		/// <param name="minorRadius">Minor radius.</param>
		/// <param name="majorRadius">Major radius.</param>
		/// <param name="miterCount">Number of divisions.</param>
		public CwTorus(
			LinearAlgebra.Point3D origin,
			LinearAlgebra.Quaternion rotation,
			double minorRadius,
			double majorRadius,
			int miterCount
			)
		{
			Set(origin, rotation, minorRadius, majorRadius, miterCount);
		}

		/// <summary>
		/// Setter that defines attributes.
		/// </summary>
		/// <param name="origin">Geometry's origin.</param>
		/// <param name="rotation">Geometry's rotation.</param>
		/// <param name="minorRadius">Minor radius.</param>
		/// <param name="majorRadius">Major radius.</param>
		/// <param name="miterCount">Number of divisions.</param>
		private void Set(
			LinearAlgebra.Point3D origin,
			LinearAlgebra.Quaternion rotation,
			double minorRadius,
			double majorRadius,
			int miterCount
			)
		{
			_Geometry = new CycloneModel.Geometry.CmTorus(
				origin,
				rotation,
				minorRadius,
				majorRadius,
				miterCount
				);
		}

		#endregion Constructors
		#region Public members

		/// <summary>
		/// Torus's major radius.
		/// </summary>
		public double MajorRadius
		{
			get
			{
				return Geometry.MajorRadius;
			}
		}

		/// <summary>
		/// Torus's minor radius.
		/// </summary>
		public double MinorRadius
		{
			get
			{
				return Geometry.MinorRadius;
			}
		}

		/// <summary>
		/// Torus's miter count.
		/// </summary>
		public int MiterCount
		{
			get
			{
				return Geometry.MiterCount;
			}
		}
		#endregion Public members
		#region CwDbObject Members

		/// <summary>
		/// Gets the DB name of this instance.
		/// </summary>
		public override string DbName
		{
			get { return TheName; }
		}

		/// <summary>
		/// Read this surface from the given stream.
		/// </summary>
		/// <param name="stream">Stream to read from.</param>
		/// <rmk>
		///  Reads in this format at the present time. 
		///  1)Torus Rotation 
		///  2) Torus Origin
		///  3) Torus major radius
		///  4) Torus minor radius
		///  5) Torus miter count
		///  6) Appearance
		/// </rmk>
		public override void ReadFromStream(System.IO.Stream stream)
		{
			using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				CloudWorx.Interface.CwRigidTxf	txf			= CwDbUtility.ReadRigidTxf(reader);
				LinearAlgebra.Point3D			origin		= CwConvert.ToPoint3D(txf.Translation);
				LinearAlgebra.Quaternion		rotation	= CwConvert.ToQuaternion(txf.Rotation);
				// Major radius precedes minor radius in the stream, while Set takes minor first,
				// so the two values are swapped into place here.
				double							majorRadius	= reader.ReadDouble();
				double							minorRadius	= reader.ReadDouble();
				// Miter count is an Int32, not a double, so it occupies 4 bytes in the stream.
				int								miterCount	= reader.ReadInt32();

				Set(origin, rotation, minorRadius, majorRadius, miterCount);

				Appearance = (CwAppearance)CwDbObject.FromStream(stream);
			}
		}

		/// <summary>
		/// Write this instance to the given stream.
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		/// <rmk>
		/// Writes in the same order as reading.
		/// </rmk>
		public override void WriteToStream(System.IO.Stream stream)
		{
			using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				CwDbUtility.WriteRigidTxf(writer, Pose);
				// Major radius is written before minor radius to match the read order.
				writer.Write(MajorRadius);
				writer.Write(MinorRadius);
				writer.Write(MiterCount);
				CwDbObject.ToStream(stream, Appearance);
			}
		}
		#endregion CwDbObject Members
	}
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
  /// A (compacted) TriangularMesh surface specification (COM-visible).
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(CloudWorx.Interface.ICwTriangularMesh))]
	public class CwTriangularMesh : CwSurface, CloudWorx.Interface.ICwTriangularMesh
	{
		#region Static and declared variables

		/// <summary>
		/// This instance's DB Name.
		/// </summary>
		public const string TheName = "CwTriangularMesh";

		#endregion Static and declared variables
		#region Private methods

		/// <summary>
		/// Get the geometry (Cyclone) object.
		/// </summary>
		CycloneModel.Geometry.CmTriangularMesh Geometry
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes _Geometry is a CmTriangularMesh; it is null after the
				// parameterless constructor.
				return (CycloneModel.Geometry.CmTriangularMesh)_Geometry;
			}
		}

		#endregion Private methods
		#region Constructors

		/// <summary>
		/// Normal constructor.
		/// </summary>
		public CwTriangularMesh()
		{
			// The geometry stays null until ReadFromStream calls Set.
			this._Geometry = null;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="cmMesh">Object to copy.</param>
		public CwTriangularMesh(CycloneModel.Geometry.CmTriangularMesh cmMesh)
		{
			// A new CmTriangularMesh is built from the given one.
			this._Geometry = new CycloneModel.Geometry.CmTriangularMesh(cmMesh);
		}

		/// <summary>
		/// Constructor that defines attributes.
		/// </summary>
		/// <param name="origin">Origin of the mesh.</param>
		/// <param name="points">All the vertices of the mesh.</param>
		/// <param name="colors">Color table.  May be null.</param>
		/// <param name="normals">Normal table.  May be null.</param>
		/// <param name="triStripInds">Triangle strip vertex indices.</param>
		/// <param name="triStripLens">Triangle strip lengths.</param>
		public CwTriangularMesh(
			LinearAlgebra.Point3D origin,
			System.Collections.Generic.IList<LinearAlgebra.Point3DFloat> points,
			System.Collections.Generic.IList<CycloneModel.Geometry.RGBA> colors,
			System.Collections.Generic.IList<LinearAlgebra.Vector3DFloat> normals,
			System.Collections.Generic.IList<int> triStripInds,
			System.Collections.Generic.IList<int> triStripLens
			)
		{
			Set(
				origin,
				points,
				colors,
				normals,
				triStripInds,
				triStripLens
				);
		}

		/// <summary>
		/// Setter that defines attributes.
		/// </summary>
		/// <param name="origin">Origin of the mesh.</param>
		/// <param name="points">All the vertices of the mesh.</param>
		/// <param name="colors">Color table.  May be null.</param>
		/// <param name="normals">Normal table.  May be null.</param>
		/// <param name="triStripInds">Triangle strip vertex indices.</param>
		/// <param name="triStripLens">Triangle strip lengths.</param>
		private void Set(
			LinearAlgebra.Point3D origin,
			System.Collections.Generic.IList<LinearAlgebra.Point3DFloat> points,
			System.Collections.Generic.IList<CycloneModel.Geometry.RGBA> colors,
			System.Collections.Generic.IList<LinearAlgebra.Vector3DFloat> normals,
			System.Collections.Generic.IList<int> triStripInds,
			System.Collections.Generic.IList<int> triStripLens
			)
		{
			_Geometry = new CycloneModel.Geometry.CmTriangularMesh(
				origin,
				points,
				colors,
				normals,
				triStripInds,
				triStripLens
				);
		}

		#endregion Constructors
		#region Public members

		/// <summary>
		/// Get the number of vertices of this mesh.
		/// </summary>
		public int VertexCount
		{
			get
			{
				return Geometry.VertexCount;
			}
		}

		/// <summary>
		/// Get the specified vertex.
		/// </summary>
		/// <param name="index">Index of the vertex.</param>
		/// <returns>Transformed vertex into CloudWorx coordinates.</returns>
		public CloudWorx.Interface.CwDouble3D Vertex(int index)
		{
			return CwConvert.TOCW(
				Geometry.Vertex(index)
				);
		}

		/// <summary>
		/// Get the specified vertex's color.
		/// </summary>
		/// <param name="index">Index of the vertex.</param>
		/// <returns>Color of the vertex.</returns>
		/// <seealso cref="HasColorTable"/>
		public CloudWorx.Interface.CwRGBA Color(int index)
		{
			// Colors is indexed directly, so callers should check HasColorTable first; a mesh
			// without colors has a null table.
			return CwConvert.ToCwRGBA(
				Geometry.Colors[index]
				);
		}

		/// <summary>
		/// Get the specified vertex's normal.
		/// </summary>
		/// <param name="index">Index of the vertex.</param>
		/// <returns>Normal of the vertex.</returns>
		/// <seealso cref="HasNormalTable"/>
		public CloudWorx.Interface.CwDouble3D Normal(int index)
		{
			// A normal is only meaningful when HasNormalTable is true.
			return CwConvert.TOCW(
				Geometry.Normal(index)
				);
		}

		/// <summary>
		/// True if this instance has a color table; otherwise, false.
		/// </summary>
		public bool HasColorTable
		{
			get
			{
				return Geometry.Colors != null;
			}
		}

		/// <summary>
		/// True if this instance has a normal table; otherwise, false.
		/// </summary>
		public bool HasNormalTable
		{
			get
			{
				return Geometry.Normals != null;
			}
		}

		/// <summary>
		/// Get the number of faces in this mesh.
		/// </summary>
		public int FaceCount
		{
			get
			{
				return Geometry.FaceCount;
			}
		}

		/// <summary>
		/// Get the number of triangle strip indexes.
		/// </summary>
		public int TriStripIndexCount
		{
			get
			{
				return Geometry.TriStripIndexes.Length;
			}
		}

		/// <summary>
		/// Get the specified strip index.
		/// </summary>
		/// <param name="index">Index into the strip index array.</param>
		/// <returns>Strip index at specified index.</returns>
		public int TriStripIndex(int index)
		{
			return Geometry.TriStripIndexes[index];
		}

		/// <summary>
		/// Get the number of triangle lengths.
		/// </summary>
		public int TriStripLenCount
		{
			get
			{
				// A null lengths table reports as 0 instead of throwing.
				return Geometry.TriStripLens == null ? 0
					: Geometry.TriStripLens.Length;
			}
		}

		/// <summary>
		/// Get the specified strip length.
		/// </summary>
		/// <param name="index">Index into the strip length array.</param>
		/// <returns>Strip length at specified index.</returns>
		public int TriStripLen(int index)
		{
			// This is indexed without a null check, so TriStripLenCount should be consulted first.
			return Geometry.TriStripLens[index];
		}

		#endregion Public members
		#region CwDbObject Members

		/// <summary>
		/// Gets the DB name of this instance.
		/// </summary>
		public override string DbName
		{
			get { return TheName; }
		}

		/// <summary>
		/// Read this surface from the given stream.
		/// </summary>
		/// <param name="stream">Stream to read from.</param>
		/// <rmk>
		///  Reads in this format at the present time. 
		/// 1) TriMesh Rotation
		/// 2) TriMesh Origin
		/// 3) number of points
		/// 4) points (float3)
		/// 5) number of colors
		/// 6) color (packed RGBA)
		/// 7) number of normals
		/// 8) normals (float3)
		/// 9) number of tristrip indexes
		/// 10) tristrip indexes
		/// 11) number of tristrip lengths
		/// 12) tristrip lengths
		/// 13) Appearance
		/// </rmk>
		public override void ReadFromStream(System.IO.Stream stream)
		{
			using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				CloudWorx.Interface.CwRigidTxf			txf			= CwDbUtility.ReadRigidTxf(reader);
				LinearAlgebra.Point3D					origin		= CwConvert.ToPoint3D(txf.Translation);
				// sizeof(float) is only a lower bound per point, so the check rejects counts that
				// clearly cannot fit but does not prove the whole point block is present.
				int										ptcount		= ReadCount(reader, sizeof(float));
				System.Collections.Generic.List<LinearAlgebra.Point3DFloat>		points		= new System.Collections.Generic.List<LinearAlgebra.Point3DFloat>();
				for (int i=0; i<ptcount; ++i)
					points.Add(CwDbUtility.ReadPoint3DFloat(reader));
				int										colorCount	= ReadCount(reader, sizeof(int));
				System.Collections.Generic.List<CycloneModel.Geometry.RGBA>	colors		= null;
				// A zero count leaves colors null rather than an empty list, so HasColorTable
				// reads false after a round trip. The writer writes 0 for a null table, which
				// keeps the two sides symmetric.
				if (colorCount > 0)
				{
					colors = new System.Collections.Generic.List<CycloneModel.Geometry.RGBA>();
					for (int i=0; i<colorCount; ++i)
						colors.Add(new CycloneModel.Geometry.RGBA(reader.ReadInt32()));
				}
				// The same rule applies as for colors: zero normals gives a null table, and
				// HasNormalTable is then false.
				int										normalCount	= ReadCount(reader, sizeof(float));
				System.Collections.Generic.List<LinearAlgebra.Vector3DFloat>		normals		= null;
				if (normalCount > 0)
				{
					normals = new System.Collections.Generic.List<LinearAlgebra.Vector3DFloat>();
					for (int i=0; i<normalCount; ++i)
						normals.Add(CwDbUtility.ReadVector3DFloat(reader));
				}
				int										indexCount		= ReadCount(reader, sizeof(int));
				// Strip indexes always become a list, even when empty, unlike colors, normals and
				// lengths.
				System.Collections.Generic.List<int>				triStripInds	= new System.Collections.Generic.List<int>();
				for (int i=0; i<indexCount; ++i)
					triStripInds.Add(reader.ReadInt32());
				// Zero lengths gives a null list, which TriStripLenCount reports as 0.
				int										lengthCount		= ReadCount(reader, sizeof(int));
				System.Collections.Generic.List<int>				triStripLens	= null;
				if (lengthCount>0)
				{
					triStripLens = new System.Collections.Generic.List<int>();
					for (int i=0; i<lengthCount; ++i)
						triStripLens.Add(reader.ReadInt32());
				}

				// The mesh is rebuilt from the stream data through the same Set used by the
				// attribute constructor. Rotation from the transform is not passed on; only its
				// translation is used as origin.
				Set(
					origin,
					points,
					colors,
					normals,
					triStripInds,
					triStripLens
					);

				// Appearance comes last and carries its own DB-name prefix, so it must follow the
				// strip lengths exactly as WriteToStream emits them.
				Appearance = (CwAppearance)CwDbObject.FromStream(stream);
			}
		}

		/// <summary>
		/// Read an element count and check it against the remaining stream data.
		/// </summary>
		/// <param name="reader">Reader to read from.</param>
		/// <param name="elementSize">Minimum number of bytes per element.</param>
		/// <returns>The element count.</returns>
		private static int ReadCount(System.IO.BinaryReader reader, int elementSize)
		{
			// The count is read before its elements, so a corrupt or truncated stream fails here
			// with InvalidDataException rather than in a long read loop.
			int count = reader.ReadInt32();
			System.IO.Stream s = reader.BaseStream;
			// The product is taken in long so a huge count cannot wrap around. For example,
			// 1,000,000,000 × 4 bytes is 4,000,000,000, which is past int.MaxValue. Only seekable
			// streams get the length check; on other streams only a negative count is rejected.
			if (count < 0 || (s.CanSeek && (long)count * elementSize > s.Length - s.Position))
				throw new System.IO.InvalidDataException("Invalid element count in stream.");
			return count;
		}

		/// <summary>
		/// Write this instance to the given stream.
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		/// <rmk>
		/// Writes in the same order as reading.
		/// </rmk>
		public override void WriteToStream(System.IO.Stream stream)
		{
			using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				CwDbUtility.WriteRigidTxf(writer, Pose);
				int								ptcount		= VertexCount;
				writer.Write(ptcount);
				for (int i=0; i<ptcount; ++i)
					CwDbUtility.WritePoint3DFloat(writer, Geometry.Vertices[i]);
				// A null table is written as count 0, which the reader turns back into null.
				int								colorCount	= Geometry.Colors == null ? 0 : Geometry.Colors.Length;
				writer.Write(colorCount);
				for (int i=0; i<colorCount; ++i)
					writer.Write(Geometry.Colors[i].AsInt32());
				int								normalCount	= Geometry.Normals == null ? 0 : Geometry.Normals.Length;
				writer.Write(normalCount);
				for (int i=0; i<normalCount; ++i)
					CwDbUtility.WriteVector3DFloat(writer, Geometry.Normals[i]);
				int								indexCount	= Geometry.TriStripIndexes.Length;
				writer.Write(indexCount);
				for (int i=0; i<indexCount; ++i)
					writer.Write(Geometry.TriStripIndexes[i]);
				// TriStripLens may be null, so its count is guarded; TriStripIndexes is assumed
				// present.
				int								lengthCount	= Geometry.TriStripLens == null ? 0 : Geometry.TriStripLens.Length;
				writer.Write(lengthCount);
				for (int i=0; i<lengthCount; ++i)
					writer.Write(Geometry.TriStripLens[i]);
				CwDbObject.ToStream(stream, Appearance);
			}
		}
		#endregion CwDbObject Members
	}
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>Factory methods class (COM-visible).</summary>
	[System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = true)]
	[System.ComponentModel.LicenseProvider(typeof(SelviZa.Licensing.AuthorizationComponent))]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(CloudWorx.Interface.ICwTruSpaceFactory))]
	public class CwTruSpaceFactory : CwFactory, CloudWorx.Interface.ICwTruSpaceFactory, Licensing.IModuleLicensing
	{
		#region Static and declared variables

		/// <summary>
		/// Name for Factory Method.
		/// </summary>
		public const string ClassName = "TruSpace";

		#endregion Static and declared variables
		#region IModuleLicensing Members

		/// <summary>
		/// Get this module's license name.
		/// </summary>
		public string LicenseModuleName
		{
			get
			{
				return "CWSDK";
			}
		}

		#endregion IModuleLicensing Members

		#region CwFactory implementation

		/// <summary>
		/// This implementation returns the name of the factory instance.
		/// </summary>
		/// <returns>Name of this factory.</returns>
		protected override string GetName()
		{
			return ClassName;
		}

		#endregion CwFactory implementation

		#region Constructors

		/// <summary>Normal constructor</summary>
		public CwTruSpaceFactory()
		{
			// The license context must be set before Validate, since Validate uses the current
			// context. Validate throws if the module is not licensed, so the factory is never
			// constructed without a license.
			System.ComponentModel.LicenseManager.CurrentContext = Licensing.LicenseUtilities.License;
			// The returned license is disposed at once; only the validation side effect is wanted.
			using (System.ComponentModel.LicenseManager.Validate(this.GetType(), this))
			{
				// do nothing: validation does what is needed
			}
		}
		#endregion Constructors

		#region ICwTruSpaceFactory Members
		/// <summary>
		/// Create a setup object for tru-space interaction.
		/// </summary>
		/// <param name="project">Project for the setup.</param>
		/// <returns>An instance if successful; otherwise, raises an exception.</returns>
		public CloudWorx.Interface.ICwTruSpaceSetup CreateTruSpaceSetup(CloudWorx.Interface.ICwProject project)
		{
			// The project must be the concrete CwProject; any other ICwProject implementation
			// causes an InvalidCastException.
			return new CwTruSpaceSetup((CwProject)project);
		}
		#endregion
	}
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>Setup for TruSpace operations (COM-visible).</summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComDefaultInterface(typeof(CloudWorx.Interface.ICwTruSpaceSetup))]
	public class CwTruSpaceSetup : Cyclone.Com.CmDisposable, CloudWorx.Interface.ICwTruSpaceSetup
	{
		#region Declared variables
		/// <summary>Owning project.</summary>
		private readonly CwProject _Owner;

		/// <summary>Truspace setup.</summary>
		private Cyclone.CmTruSpaceSetup _TruSetup;

		/// <summary>Truspace callback.</summary>
		private CwTruSpaceSink _TruSink;

		/// <summary>Flag to indicate disposal done.</summary>
		private bool _Disposed;
		#endregion Declared variables

		#region Public properties
		/// <summary>Gets the owner.</summary>
		public CwProject Owner { get { return _Owner; } }

		/// <summary>Gets the truspace setup instance.</summary>
		public Cyclone.CmTruSpaceSetup CycloneSetup { get { return _TruSetup; } protected set { _TruSetup = value; } }
		#endregion Public properties

		/// <summary>Derived instances should override this method to dispose of any managed objects.</summary>
		protected override void Dispose(bool isDisposing)
		{
			// Only do this once...
			if (_Disposed)
				return;
			// Whichever thread gets here first gets it.
			_Disposed = true;
			// Release any managed objects.
			if (isDisposing)
			{
				// Only the managed setup is released, and only on an explicit Dispose, not when
				// called from finalization. The field is nulled so a later call does not dispose
				// it again.
				if (_TruSetup != null)
				{
					_TruSetup.Dispose();
					_TruSetup = null;
				}
			}
		}

		#region Constructors
		/// <summary>Normal constructor.</summary>
		public CwTruSpaceSetup(CwProject owner)
		{
			_Owner = owner;
			// owner must be non-null, since its CycloneProject is read immediately.
			_TruSetup = new Cyclone.CmTruSpaceSetup(_Owner.CycloneProject);
		}
		#endregion Constructors
		#region Methods
		/// <summary>Truspace viewer callback interface.</summary>
		/// <param name="sink">Reference to callback interface.</param>
		public void RegisterCallback(CloudWorx.Interface.ICwTruSpaceSink sink)
		{
			if (sink != null)
			{
				// The wrapper is kept in a field as well as handed to the setup, so both hold the
				// same instance.
				_TruSink = new CwTruSpaceSink(sink);
				_TruSetup.TruSpaceCallback = _TruSink;
			}
			else
			{
				// Passing null unregisters the callback on the setup as well.
				_TruSink = null;
				_TruSetup.TruSpaceCallback = null;
			}
		}

		/// <summary>Get the TruSpace neighbors enumerable.</summary>
		/// <param name="point">Point of interest.</param>
		/// <param name="range">Range of interest.</param>
		/// <returns>Enumerable of all neighboring scanworlds in TruSpace from the range.</returns>
		public CloudWorx.Interface.ICwScanWorldEnumerable EnumerateScanWorlds(CloudWorx.Interface.CwDouble3D point, double range)
		{
			return new CwNeighborScanWorldEnumerable(this, CwConvert.ToPoint3D(point), range);
		}

		/// <summary>Open up TruSpace viewer to this scanworld.</summary>
		/// <param name="iScanWorld">Scanworld to open in viewer.</param>
		/// <remarks>Thread-blocking call.</remarks>
		public void TruSpaceOpen(CloudWorx.Interface.ICwScanWorldWithTransform iScanWorld)
		{
			// The scanworld must be the concrete CwScanWorldWithTransform, otherwise the cast
			// throws.
			_TruSetup.OpenBubbleViewer(((CwScanWorldWithTransform)iScanWorld).CycloneScanWorld);
		}

		/// <summary>Close open TruSpace viewer.</summary>
		/// <remarks>Ignored if no viewer is open.</remarks>
		public void TruSpaceClose()
		{
			_TruSetup.CloseBubbleViewer();
		}
		/// <summary>Flag indicating whether TruSpace is open.</summary>
		public bool IsOpen { get { return _TruSetup.IsOpen; } }
		/// <summary>Flag to control visibility of TruSpace.</summary>
		public bool IsVisible { get { return _TruSetup.IsVisible; } set { _TruSetup.IsVisible = value; } }
		/// <summary>Flag to control TruSpace synchronization with TruView.</summary>
		public bool IsSync { get { return _TruSetup.IsSync; } set { _TruSetup.IsSync = value; } }

		/// <summary>Get the enumerator of key plans.</summary>
		/// <returns>Key-plan enumerable.</returns>
		public CloudWorx.Interface.ICwNodeEnumerable EnumerateKeyPlans()
		{
			return new CwKeyPlanNodeEnumerable(this);
		}

		/// <summary>Open up key plan viewer to this node.</summary>
		/// <param name="keyPlanNode">Key plan node.</param>
		/// <remarks>Thread-blocking call.</remarks>
		public void KeyPlanOpen(CloudWorx.Interface.ICwNode keyPlanNode)
		{
			// The node must derive from CwNodeBase to supply its database reference.
			Cyclone.Com.CmDbRef db = ((CwNodeBase)keyPlanNode).NodeRef;
			_TruSetup.OpenKeyPlanViewer(db);
		}

		/// <summary>Close open key plan viewer.</summary>
		/// <remarks>Ignored if no viewer is open.</remarks>
		public void KeyPlanClose()
		{
			_TruSetup.CloseKeyPlanViewer();
		}
		/// <summary>
		/// This method introduces a sniffing mechanism for a CWSDK client to serve a responsive
		/// application while a TruSpace of TruView viewer is open.
		/// </summary>
		/// <returns>The next incoming event after the sniff if any exists; otherwise, return 0.</returns>
		public int PeekAndProcess()
		{
			return _TruSetup.PeekAndProcess();
		}

		/// <summary>Transform a point from TruSpace to master CloudWorx model.</summary>
		/// <param name="point">Point to transform.</param>
		/// <returns>Point transformed into master model.</returns>
		public CloudWorx.Interface.CwDouble3D PointFromTruSpace(CloudWorx.Interface.CwDouble3D point)
		{
			// A point is converted to Point3D so that the point overload of ScanWorld2Master is
			// chosen.
			return CwConvert.TOCW(_TruSetup.ScanWorld2Master(CwConvert.ToPoint3D(point)));
		}

		/// <summary>Transform a vector from TruSpace to master CloudWorx model.</summary>
		/// <param name="vector">Vector to transform.</param>
		/// <returns>Vector transformed into master model.</returns>
		public CloudWorx.Interface.CwDouble3D VectorFromTruSpace(CloudWorx.Interface.CwDouble3D vector)
		{
			// The vector is converted to Vector3D so that the vector overload is chosen rather
			// than the point one.
			return CwConvert.TOCW(_TruSetup.ScanWorld2Master(CwConvert.ToVector3D(vector)));
		}

		/// <summary>Length transform from TruSpace to master CloudWorx model.</summary>
		/// <param name="length">Length to transform.</param>
		/// <returns>Length transformed into master CloudWorx object.</returns>
		public double LengthFromTruSpace(double length)
		{
			// Lengths use the scalar overload and are passed through as doubles.
			return _TruSetup.ScanWorld2Master(length);
		}
		#endregion Methods
	}
}

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>Neighbor scanworld enumerable (COM-visible).</summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(CloudWorx.Interface.ICwScanWorldEnumerable))]
	class CwNeighborScanWorldEnumerable : CloudWorx.Interface.ICwScanWorldEnumerable
	{
		#region Declared variables
		private readonly CwTruSpaceSetup _Owner;
		private readonly LinearAlgebra.Point3D _PointOfInterest;
		private readonly double _Range;
		#endregion Declared variables

		#region Constructors
		/// <summary>Normal constructor.</summary>
		public CwNeighborScanWorldEnumerable(CwTruSpaceSetup owner, LinearAlgebra.Point3D point, double range)
		{
			_Owner = owner;
			_PointOfInterest = point;
			_Range = range;
		}
		#endregion Constructors

		#region ICwScanWorldEnumerable Members
		public CloudWorx.Interface.ICwScanWorldEnumerator GetEnumerator()
		{
			// Each call returns a new enumerator over the same point and range, so separate
			// enumerations do not share position.
			return new CwNeighborScanWorldEnumerator(_Owner, _PointOfInterest, _Range);
		}
		#endregion ICwScanWorldEnumerable Members
	}
}
