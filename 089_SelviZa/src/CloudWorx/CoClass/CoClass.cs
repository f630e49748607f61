/*
 * Wraps point-cloud model objects in COM-visible classes. The classes are a plane with an
 * orthonormal basis that can be written to and read from a stream, point enumerators that read
 * from an in-memory list or from a Cyclone query traverser, a progress sink that forwards calls,
 * and the block-change and visual-block enumeration used for rendering. CwRenderPointBlocks gets
 * its block id lists from the project's LodManager for its view. GetVisualBlocks then wraps a
 * PointVisualBlockEnumeratorForBlock in CwPointVisualBlockEnumerable and
 * CwPointVisualBlockEnumerator. Each Current call there refills a single reused
 * CwPointVisualBlock. The query enumerators build a Cyclone constraint and traverser only for
 * Cyclone projects. Without a traverser, Current and MoveNext throw, while Reset and the metadata
 * members return defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;
using Point3D = SelviZa.LinearAlgebra.Point3D;
using Vector3D = SelviZa.LinearAlgebra.Vector3D;

namespace SelviZa.CloudWorx.CoClass {
    /// <summary>
    /// Keeps a plane as an origin point, a normal and a first in-plane axis. It is exposed to COM
    /// through ICwPlaneWithBasis and stored as a CwDbObject.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPlaneWithBasis))]
    public class CwPlaneWithBasis : CwDbObject, ICwPlaneWithBasis {
        #region Members

        /// <summary>
        /// These getters return the stored LinearAlgebra values directly. The Origin, Normal and
        /// FirstOrt properties further down return CwDouble3D conversions of the same fields.
        /// </summary>
        public Point3D GetOrigin() {
            return _Origin;
        }

        public Vector3D GetNormal() {
            return _Normal;
        }

        public Vector3D GetFirstOrt() {
            return _FirstOrt;
        }

        /// <summary>
        /// Dot product of the origin, taken as a vector, with the normal. This is the signed
        /// distance of the plane only when _Normal has unit length, which the three-argument
        /// constructor makes sure of. For example, origin (0,0,5) with normal Z gives 5.
        /// </summary>
        public double DistanceFromOrigin() {
            return ((Vector3D)_Origin).Dot(_Normal);
        }
        #endregion

        #region Variables

        private Point3D _Origin;
        private Vector3D _Normal;
        private Vector3D _FirstOrt;
        #endregion

        #region Constructor

        /// <summary>
        /// The default plane is the XY plane through the origin, with X as its first axis.
        /// </summary>
        public CwPlaneWithBasis() {
            _Origin = Point3D.Origin;
            _Normal = Vector3D.ZAxis;
            _FirstOrt = Vector3D.XAxis;
        }

        /// <summary>
        /// Copies the fields as they are, without normalizing them again.
        /// </summary>
        public CwPlaneWithBasis(CwPlaneWithBasis other) {
            _Origin = other._Origin;
            _Normal = other._Normal;
            _FirstOrt = other._FirstOrt;
        }

        /// <summary>
        /// Converts the COM structs field by field; no normalization is applied here.
        /// </summary>
        public CwPlaneWithBasis(ICwPlaneWithBasis other) {
            _Origin = CwConvert.ToPoint3D(other.Origin);
            _Normal = CwConvert.ToVector3D(other.Normal);
            _FirstOrt = CwConvert.ToVector3D(other.FirstOrt);
        }

        /// <summary>
        /// Projects x onto the plane to get the first axis. tmpY = normal × x is normalized, then
        /// tmpY × normal is normalized. For example, normal (0,0,1) and x (1,1,1) give tmpY
        /// (-1,1,0)/√2, and then _FirstOrt (0.707,0.707,0), which is x with its normal part
        /// removed.
        /// </summary>
        public CwPlaneWithBasis(Point3D origin, Vector3D normal, Vector3D x) {
            _Origin = origin;
            _Normal = normal.UnitVector();
            var tmpY = normal.Cross(x);
            var tmpX = tmpY.UnitVector();
            _FirstOrt = tmpX.Cross(normal).UnitVector();
        }

        /// <summary>
        /// Takes the origin, normal and first axis from the model plane as given.
        /// </summary>
        public CwPlaneWithBasis(CmPlaneWBasis plane) {
            _Origin = plane.PlaneOrigin;
            _Normal = plane.Normal;
            _FirstOrt = plane.FirstOrt;
        }
        #endregion

        #region Overrides of CwDbObject

        /// <summary>
        /// The persisted object name is always the TheName constant.
        /// </summary>
        public override string DbName {
            get {
                return TheName;
            }
        }

        /// <summary>
        /// The read order must match WriteToStream: origin, normal, then first axis.
        /// </summary>
        public override void ReadFromStream(System.IO.Stream stream) {
            // The leaveOpen argument is true, so disposing the reader leaves the caller's stream
            // open for further reads.
            using (var reader = new System.IO.BinaryReader(stream, new System.Text.UTF8Encoding(), true)) {
                _Origin = CwDbUtility.ReadPoint3D(reader);
                _Normal = CwDbUtility.ReadVector3D(reader);
                _FirstOrt = CwDbUtility.ReadVector3D(reader);
            }
        }

        public override void WriteToStream(System.IO.Stream stream) {
            // The leaveOpen argument is true here as well, and the field order must stay the same
            // as ReadFromStream expects.
            using (var writer = new System.IO.BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) {
                CwDbUtility.WritePoint3D(writer, _Origin);
                CwDbUtility.WriteVector3D(writer, _Normal);
                CwDbUtility.WriteVector3D(writer, _FirstOrt);
            }
        }
        #endregion
        #region ICwPlane Members

        /// <summary>
        /// Builds the coefficients (a,b,c,d) of ax+by+cz+d=0, where d is minus the origin's
        /// projection on the normal. For example, origin (0,0,5) with normal Z gives (0,0,1,-5),
        /// and any point (x,y,5) gives 0.
        /// </summary>
        public CwQuat4D Abcd {
            get {
                return new CwQuat4D(_Normal.X, _Normal.Y, _Normal.Z, -DistanceFromOrigin());
            }
        }
        #endregion

        #region ICwPlaneWithBasis Members

        /// <summary>
        /// Each call converts the stored vector into a new COM struct.
        /// </summary>
        public CwDouble3D Normal {
            get {
                return CwConvert.TOCW(_Normal);
            }
        }

        public CwDouble3D Origin {
            get {
                return CwConvert.TOCW(_Origin);
            }
        }

        public CwDouble3D FirstOrt {
            get {
                return CwConvert.TOCW(_FirstOrt);
            }
        }
        #endregion

        #region Constants

        /// <summary>
        /// Used as DbName.
        /// </summary>
        public const string TheName = "CwPlaneWithBasis";
        #endregion
    }

    /// <summary>
    /// Holds a reference to the given list. Each GetEnumerator call creates a separate cursor over
    /// that list.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointEnumerable))]
    public class CwPointEnumerableSimple : ICwPointEnumerable {
        #region Variables

        private readonly IList<Point3D> _Points;
        #endregion

        #region Constructor

        public CwPointEnumerableSimple(IList<Point3D> points) {
            _Points = points;
        }
        #endregion

        #region ICwPointEnumerable Members

        public ICwPointEnumerator GetEnumerator() {
            return new CwPointEnumeratorSimple(_Points);
        }
        #endregion
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointEnumerator))]
    public class CwPointEnumeratorSimple : ICwPointEnumerator, ICwPointEnumeratorEx {
        #region Variables

        private readonly IList<Point3D> _Points;
        /// <summary>
        /// The count is taken once at construction, so later changes to the list's size are not
        /// seen by MoveNext.
        /// </summary>
        private readonly Int32 _Total;
        private Int32 _Current;
        #endregion

        #region Constructor

        public CwPointEnumeratorSimple(IList<Point3D> points) {
            _Points = points;
            _Total = _Points.Count;
            // Reset puts the cursor at -1, so the first MoveNext moves it to index 0.
            Reset();
        }
        #endregion

        #region ICwPointEnumerator Members

        /// <summary>
        /// Valid only after MoveNext has returned true; before that the index is -1.
        /// </summary>
        public CwDouble3D Current {
            get {
                return CwConvert.TOCW(_Points[_Current]);
            }
        }

        /// <summary>
        /// The index keeps increasing past the end, so every later call also returns false until
        /// Reset.
        /// </summary>
        public bool MoveNext() {
            _Current++;
            return (_Current < _Total);
        }

        public void Reset() {
            _Current = -1;
        }

        /// <summary>
        /// The double buffer is reinterpreted as CwDouble3D entries, so the caller must give room
        /// for maxSize of them. i &lt; maxSize is tested before MoveNext so that no point is
        /// consumed and lost when the batch is full. For example, with 10 points and maxSize 4,
        /// successive calls return 4, 4, 2 and then 0.
        /// </summary>
        public unsafe Int32 MoveNextBatch(Int32 maxSize, Double* points) {
            Int32 i = 0;
            CwDouble3D* points3D = (CwDouble3D*)points;
            while (i < maxSize && MoveNext())
                points3D[i++] = Current;
            return i;
        }
        #endregion
    }

    /// <summary>
    /// A buffer with a fixed capacity that is refilled from a model visual block each time Block is
    /// set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointVisualBlock))]
    public class CwPointVisualBlock : ICwPointVisualBlock {
        #region Members

        /// <summary>
        /// Copies the first Fill points and colors into the cache arrays. The lengths passed are
        /// Fill × 24 and Fill × 4, so Fill 1000 gives 24000 and 4000. The arrays must hold at least
        /// Fill entries, and readers should use only the first Fill entries.
        /// </summary>
        public CmPointVisualBlock Block {
            set {
                _CycloneVisualBlock = value;
                _Fill = _CycloneVisualBlock.Fill;
                _LodChangeIndex = _CycloneVisualBlock.LodChangeIndex;
                _LodChangeCount = _CycloneVisualBlock.LodChangeCount;

                const Int32 POINT_3D_BYTE_SIZE = 24;
                const Int32 RGBA_BYTE_SIZE = 4;

                // block copy the visualization data on the C# side
                CopyUtilities.BufferBlockCopy(_CycloneVisualBlock.Points, 0, _CachePoints, 0,
                    _Fill * POINT_3D_BYTE_SIZE);
                CopyUtilities.BufferBlockCopy(_CycloneVisualBlock.Colors, 0, _CacheColors, 0,
                    _Fill * RGBA_BYTE_SIZE);
            }
        }

        /// <summary>
        /// Returns the cache array itself, not a copy. Its contents change the next time Block is
        /// set.
        /// </summary>
        public CwDouble3D[] Points {
            get {
                return _CachePoints;
            }
        }

        public CwRGBA[]     Colors {
            get {
                return _CacheColors;
            }
        }

        public Int32 Fill {
            get {
                return _Fill;
            }
        }

        public Int32 LodChangeIndex {
            get {
                return _LodChangeIndex;
            }
        }

        public Int32 LodChangeCount {
            get {
                return _LodChangeCount;
            }
        }
        #endregion

        #region Variables

        private CmPointVisualBlock _CycloneVisualBlock;

        private Int32              _Fill;
        private Int32              _LodChangeIndex;
        private Int32              _LodChangeCount;
        private readonly CwDouble3D[]        _CachePoints;
        private readonly CwRGBA[]            _CacheColors;
        #endregion

        #region Constructor

        /// <summary>
        /// length sets the capacity of both caches. LodChangeIndex is -1 and Fill is 0 until a
        /// block is assigned.
        /// </summary>
        public CwPointVisualBlock(Int32 length) {
            _CachePoints = new CwDouble3D[length];
            _CacheColors = new CwRGBA[length];

            _Fill = 0;
            _LodChangeIndex = -1;
        }
        #endregion
    }

    /// <summary>
    /// Adapts an ICwProgressUpdaterSink to the model's sink interface. A null sink is allowed, and
    /// then every call does nothing.
    /// </summary>
    internal class CwProgressUpdaterSink : ICmProgressUpdaterSink {
        #region Variables

        readonly ICwProgressUpdaterSink _Sink;
        #endregion

        #region Constructor

        public CwProgressUpdaterSink(ICwProgressUpdaterSink sink) {
            _Sink = sink;
        }
        #endregion

        #region ICmProgressUpdaterSink Members

        public void OnRunning(Double fractionDone) {
            if (_Sink != null) {
                _Sink.OnRunning(fractionDone);
            }
        }

        public void OnDone() {
            if (_Sink != null) {
                _Sink.OnDone();
            }
        }

        public void OnCancel() {
            if (_Sink != null) {
                _Sink.OnCancel();
            }
        }

        public void OnFail() {
            if (_Sink != null) {
                _Sink.OnFail();
            }
        }

        /// <summary>
        /// Reports false when there is no sink, so the running operation never sees a cancel
        /// request.
        /// </summary>
        public bool IsCanceling {
            get {
                return (_Sink != null) ? _Sink.IsCanceling : false;
            }
        }

        public void OnSetTitle(String title) {
            if (_Sink != null) {
                _Sink.OnSetTitle(title);
            }

        }

        public void OnSetMessage(String message) {
            if (_Sink != null) {
                _Sink.OnSetMessage(message);
            }
        }
        #endregion
    }


    /// <summary>
    /// The ICwPointBinaryEnumerator traverses the points of project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointBinaryEnumerator))]
    public class CwQueryPointBinaryEnumerator : ICwPointBinaryEnumerator, ICwPointBinaryEnumeratorEx {
        public CwProject Owner {
            get {
                return _Owner;
            }
        }

        public CwQueryConstraint Constraint {
            get {
                return _Constraint;
            }
        }
        #region Variables

        private readonly CwProject _Owner;
        private readonly CwQueryConstraint _Constraint;

        private readonly PropertyMask _Properties;
        private readonly CmQueryPointBinaryTraverser _CmPointTraverser;
        private Point3D _NextPoint = Point3D.Origin;
        private Single _NextIntensity;
        private RGBA _NextColor = RGBA.Black;
        private Vector3DFloat _NextNormal = Vector3DFloat.ZeroVector;
        #endregion

        #region Constructor

        /// <summary>
        /// The requested properties are turned into the model's bit flags: Point 1, Intensity 2,
        /// Color 4, Normal 8. For example, Point|Color gives 5. For non-Cyclone projects no
        /// traverser is built, and _CmPointTraverser stays null.
        /// </summary>
        public CwQueryPointBinaryEnumerator(CwProject owner, CwQueryConstraint constraint, PropertyMask properties) {
            _Owner = owner;
            _Constraint = constraint;
            _Properties = properties;
            if (owner.IsCyclone) {
                CmQueryConstraint mnConstraint = constraint.BuildCycloneConstraint();
                Int32 flags = 0;
                if ((_Properties & PropertyMask.Point) != 0) {
                    flags += 1;
                }

                if ((_Properties & PropertyMask.Intensity) != 0) {
                    flags += 2;
                }

                if ((_Properties & PropertyMask.Color) != 0) {
                    flags += 4;
                }

                if ((_Properties & PropertyMask.Normal) != 0) {
                    flags += 8;
                }
                var queryPoints = new CmQueryPoints(_Owner.CycloneProject, flags);
                _CmPointTraverser = queryPoints.QueryProperties(mnConstraint);
            }
            // Reset does nothing when there is no traverser, so construction still succeeds for
            // non-Cyclone projects.
            Reset();
        }
        #endregion

        #region ICwPointBinaryEnumerator Members

        /// <summary>
        /// Return a byte[] each call into MoveNext. 
        /// Take care: the array could be different after each call into
        ///             the same traverser.
        /// </summary>
        public Byte[] Current {
            get {
                // Without a traverser, Current and MoveNext throw, while Reset, RecordSize and
                // Properties fall back to defaults.
                if (_CmPointTraverser != null) {
                    return _CmPointTraverser.Current;
                } else {
                    throw new NotImplementedException();
                }
            }
        }

        public Boolean MoveNext() {
            if (_CmPointTraverser != null) {
                return _CmPointTraverser.MoveNext();
            } else {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reset the cursor to the first point of the traverser.
        /// </summary>
        public void Reset() {
            if (_CmPointTraverser != null) {
                _CmPointTraverser.Reset();
            }
        }

        /// <summary>
        /// Returns the lenght of the record in bytes.
        /// </summary>
        public Int32 RecordSize {
            // Returns 0 when there is no traverser.
            get {
                return (_CmPointTraverser != null) ? _CmPointTraverser.RecordSize : 0;
            }
        }

        /// <summary>
        /// Returns the enumerated properties for each point.
        /// </summary>
        public PropertyMask Properties {
            // Maps the traverser's bits back to PropertyMask, the reverse of the constructor's
            // mapping. For example, 5 becomes Point|Color. Without a traverser, the mask requested
            // at construction is returned.
            get {
                if (_CmPointTraverser != null) {
                    Int32 properties = _CmPointTraverser.Properties;
                    PropertyMask propertyMask = 0;
                    if ((properties & 1) != 0) {
                        propertyMask |= PropertyMask.Point;
                    }

                    if ((properties & 2) != 0) {
                        propertyMask |= PropertyMask.Intensity;
                    }

                    if ((properties & 4) != 0) {
                        propertyMask |= PropertyMask.Color;
                    }

                    if ((properties & 8) != 0) {
                        propertyMask |= PropertyMask.Normal;
                    }
                    return propertyMask;
                } else {
                    return _Properties;
                }
            }
        }
        #endregion

        #region ICwPointBinaryEnumerator Members

        /// <summary>
        /// Specialized MoveNext method to query each component separately.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="intensity"></param>
        /// <param name="color"></param>
        /// <param name="normal"></param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        public Boolean MoveNext(ref CwDouble3D point, ref Single intensity, ref CwRGBA color, ref CwDouble3D normal) {
            // The _Next* fields receive the traverser's values and are then converted to the COM
            // types. The ref arguments are written only when a point was read, so on false they
            // keep the caller's values.
            if (_CmPointTraverser != null) {
                if (_CmPointTraverser.MoveNext(ref _NextPoint, ref _NextIntensity, ref _NextColor, ref _NextNormal)) {
                    point = CwConvert.TOCW(_NextPoint);
                    intensity = _NextIntensity;
                    color = new CwRGBA(_NextColor.r, _NextColor.g, _NextColor.b, _NextColor.a);
                    normal = new CwDouble3D(_NextNormal.X, _NextNormal.Y, _NextNormal.Z);
                    return true;
                } else {
                    return false;
                }
            } else {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Unlike MoveNext, this returns 0 rather than throwing when there is no traverser.
        /// </summary>
        public unsafe Int32 MoveNextBatch(Int32 maxSize, Double* points, Single* intensities, CwRGBA* colors,
            Single* normals) {
            Int32 pointsRead = 0;
            if (_CmPointTraverser == null) {
                return pointsRead;
            }

            // The CwRGBA buffer is passed on as RGBA*, so both types must share the same memory
            // layout.
            var rgba = (RGBA*)colors;
            _CmPointTraverser.MoveNextEx(maxSize, out pointsRead, points, intensities, rgba, normals);
            return pointsRead;
        }
        #endregion
    }

    /// <summary>
    /// Each GetEnumerator call starts a new query that uses the stored constraint.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointEnumerable))]
    public class CwQueryPointEnumerable : ICwPointEnumerable {
        private readonly CwProject _Owner;
        private readonly CwQueryConstraint _Constraint;

        public CwQueryPointEnumerable(CwProject owner, CwQueryConstraint constraint) {
            _Owner = owner;
            _Constraint = constraint;
        }

        public ICwPointEnumerator GetEnumerator() {
            return new CwQueryPointEnumerator(_Owner, _Constraint);
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointEnumerator))]
    public class CwQueryPointEnumerator : ICwPointEnumerator, ICwPointEnumeratorEx {
        #region Variables
        private readonly CwProject _Owner;

        private readonly CwQueryConstraint _Constraint;
        private readonly CmQueryPointTraverser _CmPointTraverser;
        #endregion

        #region Properties

        public CwProject Owner {
            get {
                return _Owner;
            }
        }

        public CwQueryConstraint Constraint {
            get {
                return _Constraint;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Requests only coordinates, which is flag 1, the same bit the binary enumerator uses for
        /// Point.
        /// </summary>
        public CwQueryPointEnumerator(CwProject owner, CwQueryConstraint constraint) {
            _Owner = owner;
            _Constraint = constraint;
            if (owner.IsCyclone) {
                CmQueryConstraint mnConstraint = constraint.BuildCycloneConstraint();

                var queryPoints = new CmQueryPoints(_Owner.CycloneProject, 1/*x,y,z*/);
                _CmPointTraverser = queryPoints.QueryPoints(mnConstraint);
            }
            // Does nothing when no traverser was built.
            Reset();
        }
        #endregion

        #region ICwPointEnumerator Members

        public CwDouble3D Current {
            get {
                if (_CmPointTraverser != null) {
                    // Converts the traverser's current point into a COM struct.
                    return CwConvert.TOCW(_CmPointTraverser.Current);
                } else {
                    throw new NotImplementedException();
                }
            }
        }

        public bool MoveNext() {
            if (_CmPointTraverser != null) {
                return _CmPointTraverser.MoveNext();
            } else {
                throw new NotImplementedException();
            }
        }

        public void Reset() {
            if (_CmPointTraverser != null) {
                _CmPointTraverser.Reset();
            }
        }

        public unsafe Int32 MoveNextBatch(Int32 maxSize, Double* points) {
            Int32 pointsRead;
            // The count of entries filled is returned even when the traverser reports no more
            // points. The null pointers ask for coordinates only.
            bool hasMorePoints = _CmPointTraverser.MoveNextEx(
                maxSize,
                out pointsRead,
                points, (Single*)IntPtr.Zero, (Byte*)IntPtr.Zero, (Single*)IntPtr.Zero);
            if (hasMorePoints) {
                return pointsRead;
            } else {
                return pointsRead;
            }
        }
        #endregion
    }

    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwRenderPointBlocks))]
    partial class CwRenderPointBlocks : CwRenderer, ICwRenderPointBlocks {
        #region Variables

        /// <summary>
        /// All four lists start empty rather than null, so callers never receive null before the
        /// first Reset.
        /// </summary>
        private Int32[]         _RemovedBlockIds = new Int32[0];

        private Int32[]         _AddedBlockIds = new Int32[0];

        private Int32[]         _ModifiedBlockIds = new Int32[0];

        private Int32[]         _BlockIds = new Int32[0];
        #endregion

        #region Properties

        /// <summary>
        /// The project is reached through the renderer's owner, which is the view, and then that
        /// view's owner.
        /// </summary>
        private CwProject OwnerProject {
            get {
                return Owner.Owner;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The view is passed to CwRenderer. OwnerView and Owner come from there.
        /// </summary>
        public CwRenderPointBlocks(CwView view)
            : base(view) {
        }

        #endregion

        #region Functions: private

        /// <summary>
        /// Reloads the visible, removed, added and modified block ids from the LodManager for this
        /// view. For non-Cyclone projects the earlier arrays are kept.
        /// </summary>
        private void Reset() {
            if (OwnerProject.IsCyclone) {
                Int32 viewId = ((CwView)OwnerView).CycloneView.ViewId;
                _BlockIds = ConvertFromCmBlockIdList(OwnerProject.CycloneProject.LodManager.GetVisualBlockIds(viewId));
                _RemovedBlockIds = ConvertFromCmBlockIdList(OwnerProject.CycloneProject.LodManager.GetRemovedBlockIds(viewId));
                _AddedBlockIds = ConvertFromCmBlockIdList(OwnerProject.CycloneProject.LodManager.GetAddedBlockIds(viewId));
                _ModifiedBlockIds = ConvertFromCmBlockIdList(OwnerProject.CycloneProject.LodManager.GetModifiedBlockIds(viewId));
            }
        }
        #endregion

        #region ICwRenderPointBlocks Members

        /// <summary>
        /// Returns the internal array without copying it, unlike the outputs of
        /// RequestBlockChanges.
        /// </summary>
        public Int32[] CurrentBlockIds {
            get {
                return _BlockIds;
            }
        }

        /// <summary>
        /// Refreshes the lists, hands out clones, and then clears the view's pending changes, so
        /// the next call reports only newer changes. Clearing before Reset would drop the current
        /// changes. Returns true if any list is non-empty; for example, 2 added and 1 removed gives
        /// true.
        /// </summary>
        public Boolean RequestBlockChanges(out Int32[] p_addedBlocks, out Int32[] p_modifiedBlocks, out Int32[] p_removedBlocks) {
            Reset();

            p_addedBlocks = (Int32[])_AddedBlockIds.Clone();
            p_modifiedBlocks = (Int32[])_ModifiedBlockIds.Clone();
            p_removedBlocks = (Int32[])_RemovedBlockIds.Clone();

            Int32 viewId = ((CwView)OwnerView).CycloneView.ViewId;
            OwnerProject.CycloneProject.LodManager.ClearChanges(viewId);
            return (p_addedBlocks.Length + p_removedBlocks.Length + p_modifiedBlocks.Length) > 0;
        }

        /// <summary>
        /// Returns null for ids that are not in the current visible list. The default density level
        /// is 0 and the default spacing is 0.0.
        /// </summary>
        public ICwPointVisualBlockEnumerable GetVisualBlocks(Int32 blockId) {
            if (!HasBlockId(blockId)) {
                return null;
            }

            return new CwPointVisualBlockEnumerable(new PointVisualBlockEnumeratorForBlock((CwView)OwnerView, OwnerProject, blockId, 0, 0.0));
        }

        /// <summary>
        /// Same as GetVisualBlocks, but the caller chooses the density level and the minimum
        /// spacing passed to the traverser.
        /// </summary>
        public ICwPointVisualBlockEnumerable GetVisualBlocks2(Int32 blockId, Int32 densityLevel, Double minSpacing) {
            if (!HasBlockId(blockId)) {
                return null;
            }

            return new CwPointVisualBlockEnumerable(new PointVisualBlockEnumeratorForBlock((CwView)OwnerView, OwnerProject, blockId, densityLevel, minSpacing));
        }

        /// <summary>
        /// Maps the id to its Cyclone block id and looks it up in PointBlocks. Returns 0 when the
        /// id is not visible or the block is not found.
        /// </summary>
        public Int32 GetLoadSize(Int32 blockId) {
            if (!HasBlockId(blockId)) {
                return 0;
            }

            Int32 blockIndex = OwnerProject.CycloneProject.PointBlocks.Find(OwnerProject.CycloneProject.QueryCycloneBlockId(blockId));
            return (blockIndex >= 0) ? OwnerProject.CycloneProject.PointBlocks.At(blockIndex).GetNumVisiblePoints() : 0;
        }
        #endregion

        #region Functions: private

        /// <summary>
        /// Null or empty input gives an empty array. Otherwise the Ids are copied in the same
        /// order.
        /// </summary>
        private static Int32[] ConvertFromCmBlockIdList(IList<CmBlockId> cmBlockIds) {
            if (cmBlockIds == null || cmBlockIds.Count == 0) {
                return new Int32[0];
            }

            var result = new Int32[cmBlockIds.Count];
            for (int i = 0, n = cmBlockIds.Count; i < n; ++i) {
                result[i] = cmBlockIds[i].Id;
            }
            return result;
        }

        /// <summary>
        /// An empty list triggers a Reset first, so a lookup right after construction loads the
        /// lists. The search is linear over the visible ids.
        /// </summary>
        private Boolean HasBlockId(Int32 blockId) {
            if (_BlockIds.Length == 0) {
                Reset();
            }

            foreach (var id in _BlockIds) {
                if (id == blockId) return true;
            }
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Walks the visual blocks of one point block in a view, using the view's visual-point
    /// traverser.
    /// </summary>
    class PointVisualBlockEnumeratorForBlock : IEnumerator<ICwPointVisualBlock> {
        #region Variables

        private readonly CwView _OwnerView;

        private readonly CwProject _OwnerProject;

        private readonly Int32 _BlockId;
        private readonly Int32 _DensityLevel;
        private readonly Double _MinSpacing;

        private readonly Boolean _EmptyBlocks;
        private readonly CmPointVisualTraverser _CmPointVisualTraverser;
        private CmPointVisualBlock _CmPointVisualBlock;

        private CwPointVisualBlock _CwPointVisualBlock;
        private Boolean _Disposed;
        #endregion

        #region Constructor

        public PointVisualBlockEnumeratorForBlock(CwView view, CwProject ownerProject, Int32 blockId, Int32 densityLevel, Double minSpacing) {
            _OwnerView = view;
            _OwnerProject = ownerProject;
            _BlockId = blockId;
            _DensityLevel = densityLevel;
            _MinSpacing = minSpacing;
            // True when the block id has no Cyclone counterpart. In that case MoveNext always
            // returns false and Current returns null.
            _EmptyBlocks = (_OwnerProject.CycloneProject.QueryCycloneBlockId(blockId) == null);
            if (_OwnerProject.IsCyclone) {
                _CmPointVisualTraverser = _OwnerView.CycloneView.VisualPoints.GetEnumerator();
            }
            Reset();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The finalizer and Dispose only set _Disposed; no resource is released.
        /// </summary>
        ~PointVisualBlockEnumeratorForBlock() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean isDisposing) {
            if (_Disposed)
                return;
            _Disposed = true;
            if (isDisposing) {
                // this object doesn't reference to other unmanged variables
            }
        }
        #endregion

        #region IEnumerator<ICwPointVisualBlock> Members

        /// <summary>
        /// Moves the shared view traverser that was positioned by Reset.
        /// </summary>
        public Boolean MoveNext() {
            if (_EmptyBlocks) {
                return false;
            }

            return _CmPointVisualTraverser.MoveNext();
        }

        /// <summary>
        /// Positions the traverser on this block with the given density level and spacing. It also
        /// clears the cached blocks, so the next Current builds a new wrapper.
        /// </summary>
        public void Reset() {
            if (_OwnerProject.IsCyclone) {
                if (!_EmptyBlocks) {
                    _CmPointVisualTraverser.SetBlockIdAndReset(_OwnerProject.CycloneProject.QueryCycloneBlockId(_BlockId), _DensityLevel, _MinSpacing, null);
                }
                _CwPointVisualBlock = null;
                _CmPointVisualBlock = null;
            }
        }

        /// <summary>
        /// Reads the traverser's current block on every call and copies it into a single reused
        /// CwPointVisualBlock. A block returned earlier is overwritten by the next call. The
        /// wrapper's capacity comes from the Points length of the first block read after Reset.
        /// </summary>
        public ICwPointVisualBlock Current {
            get {
                if (_EmptyBlocks) return null;
                _CmPointVisualBlock = _CmPointVisualTraverser.Current;
                if (_CmPointVisualBlock == null) {
                    return null;
                }

                if (_CwPointVisualBlock == null) {
                    _CwPointVisualBlock = new CwPointVisualBlock(_CmPointVisualBlock.Points.Length);
                }

                _CwPointVisualBlock.Block = _CmPointVisualBlock;
                return _CwPointVisualBlock;
            }
        }
        #endregion

        #region IEnumerator Members

        /// <summary>
        /// The non-generic Current forwards to the typed Current.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            get {
                return Current;
            }
        }
        #endregion
    }

    /// <summary>
    /// Every GetEnumerator call wraps the same inner enumerator without resetting it, so all
    /// enumerators share one position.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointVisualBlockEnumerable))]
    class CwPointVisualBlockEnumerable : ICwPointVisualBlockEnumerable {
        #region Variables

        private readonly IEnumerator<ICwPointVisualBlock> _InnerBlocks;
        #endregion

        #region Constructor

        public CwPointVisualBlockEnumerable(IEnumerator<ICwPointVisualBlock> innerBlocks) {
            this._InnerBlocks = innerBlocks;
        }
        #endregion

        #region ICwPointVisualBlockEnumerable Members

        public ICwPointVisualBlockEnumerator GetEnumerator() {
            return new CwPointVisualBlockEnumerator(this._InnerBlocks);
        }
        #endregion
    }

    /// <summary>
    /// Forwards Reset, MoveNext and Current to the inner enumerator and does not dispose it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwPointVisualBlockEnumerator))]
    class CwPointVisualBlockEnumerator : ICwPointVisualBlockEnumerator {
        #region Variables

        private readonly IEnumerator<ICwPointVisualBlock> _InnerVisualBlocks;
        #endregion

        #region Constructor

        public CwPointVisualBlockEnumerator(IEnumerator<ICwPointVisualBlock> innerVisualBlocks) {
            _InnerVisualBlocks = innerVisualBlocks;
        }
        #endregion

        #region ICwPointVisualBlockEnumerator Members

        public void Reset() {
            _InnerVisualBlocks.Reset();
        }

        public bool MoveNext() {
            return _InnerVisualBlocks.MoveNext();
        }

        public ICwPointVisualBlock Current {
            get {
                return _InnerVisualBlocks.Current;
            }
        }
        #endregion
    }
}
