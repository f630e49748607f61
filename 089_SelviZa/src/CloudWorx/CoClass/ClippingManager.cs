/*
 * Keeps named groups of clipping shapes, each shape paired with enable and inverse bit flags,
 * saves them to a binary stream, and pushes a group's enabled shapes into a Cyclone project's clip
 * manager. CwClippingManager owns the list of groups and the index of the active one. Edits to a
 * group or a change of the active index mark the owning project as changed, and for Cyclone
 * projects they rebuild the Cyclone clip manager by converting each enabled shape to its Cyclone
 * type. Import runs the other way: the clip manager's contents become one active group, and each
 * limit box not currently applied becomes a separate one-item group. The cluster wrappers and
 * enumerators expose clash clusters' oriented boxes, point counts, corners and interfering points.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Cyclone;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;
using CmPointCluster = SelviZa.CycloneModel.GeomAlgUtils.CmPointCluster;

namespace SelviZa.CloudWorx.CoClass
{
    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( Interface.ICwClippingGroup ) )]
    public class CwClippingGroup : CwDbObject, Interface.ICwClippingGroup
    {
        /// <summary>
        /// The owning manager is the route to the project, which gets the ContentsChanged flag and,
        /// when it is a Cyclone project, the rebuilt clipping.
        /// </summary>
        readonly CwClippingManager _Owner;
        string _Name;
        /// <summary>
        /// _Clippings and _ClippingStates are parallel lists: _ClippingStates[i] holds the flag
        /// bits for _Clippings[i]. Every add, insert, remove and clear touches both lists so their
        /// indices stay aligned.
        /// </summary>
        readonly List<Interface.ICwClipping> _Clippings;
        readonly List<int> _ClippingStates;
        public const string TheName = "CwClippingGroup";

        // States:
        sealed class States
        {
            public const int Enable = 1;
            public const int Inverse = 2;
        }

        public CwClippingGroup( CwClippingManager owner )
        {
            _Owner = owner;
            _Name = "New Clipping Group";
            _Clippings = new List<Interface.ICwClipping>();
            _ClippingStates = new List<int>();
        }

        public CwClippingManager Owner { get { return _Owner; } }

        public CwProject OwnerProject { get { return _Owner.Owner; } }

        //---------------------

        public override string DbName { get { return TheName; } }

        /// <summary>
        /// Reads the layout WriteToStream writes: the name, an item count, then for each item the
        /// serialized clipping followed by its state int. The reader is built with leaveOpen true,
        /// so disposing it leaves the stream open for FromStream and for the caller.
        /// </summary>
        public override void ReadFromStream( Stream stream )
        {
            using ( BinaryReader reader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) ) {
                // The Name setter would set ContentsChanged, and loading saved data should not
                // mark the project as edited.
                this._Name = reader.ReadString(); // Note: bypass setter

                // Clearing first makes a read into an existing group replace its items rather than
                // append to them.
                this._Clippings.Clear();
                this._ClippingStates.Clear();
                int count = reader.ReadInt32();
                for ( int i = 0; i < count; i++ ) {
                    // The cast requires every serialized item to come back as a CwClipping.
                    CwClipping clipping = (CwClipping)FromStream( stream );
                    int state = reader.ReadInt32();
                    this._Clippings.Add( clipping );
                    this._ClippingStates.Add( state );
                }
            }
        }

        public override void WriteToStream( Stream stream )
        {
            // UTF8Encoding(false, true) writes no byte order mark and throws on invalid characters
            // in the name, and the stream stays open after the writer is disposed.
            using ( BinaryWriter writer = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) ) {
                writer.Write( this._Name );

                writer.Write( this._Clippings.Count );
                for ( int i = 0; i < this._Clippings.Count; i++ ) {
                    // The cast means every item in the group must be a CwClipping when saving,
                    // even though InsertAt accepts any ICwClipping.
                    CwClipping clipping = (CwClipping)this._Clippings[i];
                    ToStream( stream, clipping );
                    writer.Write( this._ClippingStates[i] );
                }
            }
        }

        //---------------------

        public string Name
        {
            get {
                return this._Name;
            }
            // Only the project is marked as changed. Clipping is not reapplied, because a name
            // does not change geometry.
            set {
                this._Name = value;
                this.OwnerProject.ContentsChanged = true;
            }
        }

        public int Count { get { return this._Clippings.Count; } }

        public Interface.ICwClipping this[int index] { get { return this._Clippings[index]; } }

        /// <summary>
        /// Tests just the Enable bit, so a state of 3 or 1 gives true and a state of 2 gives false.
        /// </summary>
        public bool GetEnable( int index )
        {
            return ( this._ClippingStates[index] & States.Enable ) == States.Enable;
        }

        /// <summary>
        /// Returns early when the bit already matches, so an unchanged value neither marks the
        /// project nor rebuilds Cyclone. Otherwise it sets or clears the bit alone; disabling state
        /// 3 gives 3 &amp; ~1 = 2, keeping the Inverse bit.
        /// </summary>
        public void SetEnable( int index, bool enabled )
        {
            if ( enabled == ( ( this._ClippingStates[index] & States.Enable ) != 0 ) ) {
                // No change
                return;
            }
            if ( enabled ) {
                this._ClippingStates[index] |= States.Enable;
            } else {
                this._ClippingStates[index] &= ~States.Enable;
            }
            OwnerProject.ContentsChanged = true;

            // Rebuilds the Cyclone clip manager from this group's shapes whenever the Enable bit
            // really changed.
            ApplyClipping();
        }

        public bool GetInverse( int index )
        {
            return ( this._ClippingStates[index] & States.Inverse ) == States.Inverse;
        }

        /// <summary>
        /// Same pattern as SetEnable, but for the Inverse bit: clearing it from state 3 leaves 1.
        /// </summary>
        public void SetInverse( int index, bool inversed )
        {
            if ( inversed == ( ( this._ClippingStates[index] & States.Inverse ) != 0 ) ) {
                // No change
                return;
            }
            if ( inversed ) {
                this._ClippingStates[index] |= States.Inverse;
            } else {
                this._ClippingStates[index] &= ~States.Inverse;
            }
            OwnerProject.ContentsChanged = true;

            ApplyClipping();
        }

        /// <summary>
        /// No reapply, since ToCycloneClipping passes no names to Cyclone. The cast requires the
        /// stored item to be a CwClipping.
        /// </summary>
        public void RenameAt( int index, string name )
        {
            ( (CwClipping)this._Clippings[index] ).Name = name;
            OwnerProject.ContentsChanged = true;
        }

        public void InsertAt( int index, Interface.ICwClipping clipping )
        {
            // -1 means append. Any other index goes to List.Insert, which accepts 0 through Count
            // and throws outside that range. New items start with state 1, enabled and not
            // inverted.
            if ( index == -1 ) {
                this._Clippings.Add( clipping ); // At end
                this._ClippingStates.Add( States.Enable );
            } else {
                this._Clippings.Insert( index, clipping );
                this._ClippingStates.Insert( index, States.Enable );
            }
            OwnerProject.ContentsChanged = true;

            ApplyClipping();
        }

        public void DeleteAt( int index )
        {
            // The flag is read before removal because the state entry is gone afterwards. A
            // disabled item never reached Cyclone, so removing it needs no rebuild.
            bool enabled = ( this._ClippingStates[index] & States.Enable ) != 0;

            this._Clippings.RemoveAt( index );
            this._ClippingStates.RemoveAt( index );
            OwnerProject.ContentsChanged = true;

            if ( enabled ) {
                ApplyClipping();
            }
        }

        public void Clear()
        {
            bool enabled = false;
            // Scans for any enabled item. If none were enabled, the exported set was already empty
            // and stays empty, so the rebuild is skipped.
            foreach ( int state in this._ClippingStates ) {
                if ( ( state & States.Enable ) != 0 ) {
                    enabled = true;
                    break;
                }
            }

            this._Clippings.Clear();
            this._ClippingStates.Clear();
            OwnerProject.ContentsChanged = true;

            if ( enabled ) {
                ApplyClipping();
            }
        }

        public void ApplyClipping()
        {
            // Only a Cyclone project has a clip manager to update; otherwise the change stays in
            // this object and the saved stream.
            if ( OwnerProject.IsCyclone ) {
                ApplyCyclone( OwnerProject.CycloneProject );
            }
        }

        public void BeginModification()
        {
            // Both modification calls just forward to the owning project; this class keeps no
            // count of open modifications.
            OwnerProject.BeginClipChange();
        }

        public void EndModification()
        {
            OwnerProject.EndClipChange();
        }

        //---------------------
        // Import from Cyclone

        internal void ImportCyclone( CmProject project )
        {
            // Goes through the Name setter, so the import marks the project changed. Each Cyclone
            // clipping is then converted by its runtime type; any other type trips Debug.Fail in
            // debug builds and is skipped.
            Name = "~Cyclone";
            this._Clippings.Clear();
            this._ClippingStates.Clear();

            CmClipManager clipMgr = project.ClipManager;
            for ( int i = 0; i < clipMgr.Count; i++ ) {
                ICmClipping clipping = clipMgr[i];
                if ( clipping is CmLimitBox ) {
                    CmLimitBox clip = (CmLimitBox)clipping;
                    AddLimitBox( clip );
                }
                else if ( clipping is CmCutPlane ) {
                    CmCutPlane clip = (CmCutPlane)clipping;
                    AddCutPlane( clip );
                }
                else if ( clipping is CmHideRegion ) {
                    CmHideRegion clip = (CmHideRegion)clipping;
                    AddHideRegion( clip );
                }
                else Debug.Fail( "Unhandled case in CwClippingGroup::ImportCyclone" );
            }
        }

        internal void AddLimitBox( CmLimitBox cmLimitBox )
        {
            // Copies rotation, center and size into a new limit box that starts enabled. It
            // neither marks the project nor reapplies, so callers handle that.
            CwLimitBox clipping = new CwLimitBox( cmLimitBox.Rotation, cmLimitBox.Center,
                cmLimitBox.Size );
            clipping.Name = cmLimitBox.Name;
            this._Clippings.Add( clipping );
            this._ClippingStates.Add( States.Enable );
        }

        internal void AddCutPlane( CmCutPlane cmCutPlane )
        {
            // ClipState 1 becomes a half space through the plane's origin. Any other state becomes
            // a slab centred on the plane: distance 5 and thickness 2 give min 4 and max 6.
            if ( cmCutPlane.ClipState == 1 ) {
                CwHalfSpace clipping = new CwHalfSpace( cmCutPlane.Plane.Normal,
                    cmCutPlane.Plane.PlaneOrigin );
                clipping.Name = cmCutPlane.Name;
                this._Clippings.Add( clipping );
                this._ClippingStates.Add( States.Enable );
            }
            else {
                double distance = cmCutPlane.Plane.DistanceToOrigin;
                double min = distance - ( cmCutPlane.Thickness / 2 );
                double max = distance + ( cmCutPlane.Thickness / 2 );
                CwSlice clipping = new CwSlice( cmCutPlane.Plane.Normal, min, max );
                clipping.Name = cmCutPlane.Name;
                this._Clippings.Add( clipping );
                this._ClippingStates.Add( States.Enable );
            }
        }

        internal void AddHideRegion( CmHideRegion cmHideRgn )
        {
            // When bit 2 of FenceOp is clear the fence is imported inverted, so FenceOp 0 or 1
            // gives state 3 and FenceOp 2 or 3 gives state 1.
            int state = States.Enable;
            if ( ( cmHideRgn.FenceOp & 2 ) == 0 ) {
                state |= States.Inverse;
            }

            // Fence type 3 with a circular fence, and type 1, a circular fence exported as its
            // outline, become circular fences. Every other type falls through to a rectangle
            // (type 2) or a polygon.
            if ( cmHideRgn.FenceType == 3 &&
                 cmHideRgn.Fence.IsCircle ) {
                Point3D center;
                double radius;
                cmHideRgn.GetCircularFenceParams( out center, out radius );
                CwCamera camera = new CwCamera( cmHideRgn.Camera );
                CwCircularFence clipping = new CwCircularFence( camera, center, radius );
                clipping.Name = cmHideRgn.Name;
                this._Clippings.Add( clipping );
                this._ClippingStates.Add( state );
            } else if ( cmHideRgn.FenceType == 1 && cmHideRgn.NumPoints > 0 ) {
                // The center is the mean of the outline and the radius its distance to a vertex.
                List<Point3D> vertices = new List<Point3D>();
                // Example: outline (0,0,0), (2,0,0), (2,2,0), (0,2,0) sums to (4,4,0), giving
                // centre (1,1,0) and radius √2 ≈ 1.414 to the first vertex. The NumPoints > 0 test
                // keeps the division and vertices[0] valid.
                Point3D sum = Point3D.Origin;
                for ( int i = 0; i < cmHideRgn.NumPoints; i++ ) {
                    vertices.Add( cmHideRgn.FencePoints[i] );
                    sum = sum + cmHideRgn.FencePoints[i];
                }
                Point3D center = sum / cmHideRgn.NumPoints;
                CwCamera camera = new CwCamera( cmHideRgn.Camera );
                CwCircularFence clipping = new CwCircularFence( camera, vertices, center,
                    ( vertices[0] - center ).Length );
                clipping.Name = cmHideRgn.Name;
                this._Clippings.Add( clipping );
                this._ClippingStates.Add( state );
            } else {
                CwCamera camera = new CwCamera( cmHideRgn.Camera );
                // Type 2 becomes a rectangle; every other fence type reaching here, including type
                // 3 without a circle, becomes a polygon with the same vertex list.
                CwFence.FenceType fenceType = ( cmHideRgn.FenceType == 2
                    ? CwFence.FenceType.Rectangle : CwFence.FenceType.Polygon );
                List<Point3D> vertices = new List<Point3D>();
                for ( int i = 0; i < cmHideRgn.NumPoints; i++ ) {
                    vertices.Add( cmHideRgn.FencePoints[i] );
                }
                CwFence clipping = new CwFence( camera, vertices, fenceType );
                clipping.Name = cmHideRgn.Name;
                this._Clippings.Add( clipping );
                this._ClippingStates.Add( state );
            }
        }

        //---------------------
        // Export to Cyclone

        internal static ICollection<ICmClipping> ToCycloneClipping(
            IList<Interface.ICwClipping> clippings, IList<int> clippingStates )
        {
            // With clippingStates null every item counts as enabled and none as inverted.
            // Otherwise disabled items are skipped, so the result can be shorter than the input or
            // empty.
            List<ICmClipping> result = new List<ICmClipping>( clippings.Count );
            for ( int i = 0; i < clippings.Count; i++ ) {
                if ( clippingStates != null && ( clippingStates[i] & States.Enable ) == 0 ) {
                    continue;
                }
                bool inverse = ( clippingStates != null && ( clippingStates[i] & States.Inverse ) != 0 );
                Interface.ICwClipping clipping = clippings[i];
                // Circular fences go out as fence type 1 with their vertex list, the same type
                // AddHideRegion reads back as a circular outline.
                if ( clipping is CwCircularFence ) {
                    CwCircularFence clip = (CwCircularFence)clipping;
                    CmCamera camera = ( (CwCamera)clip.GetCamera() ).BuildCamera();
                    CmHideRegion cmHideRgn = new CmHideRegion( camera, inverse,
                        1, clip.Vertices );
                    result.Add( cmHideRgn );
                }
                else if ( clipping is CwFence ) {
                    CwFence clip = (CwFence)clipping;
                    CmCamera camera = ( (CwCamera)clip.GetCamera() ).BuildCamera();
                    // Rectangle maps to 2 and any other fence to 0. On import any non-2 type
                    // becomes Polygon, so a polygon comes back as a polygon.
                    int fenceType = ( clip.Type == CwFence.FenceType.Rectangle ? 2 : 0 );
                    CmHideRegion cmHideRgn = new CmHideRegion( camera, inverse, fenceType, clip.Vertices );
                    result.Add( cmHideRgn );
                }
                else if ( clipping is CwLimitBox ) {
                    CwLimitBox clip = (CwLimitBox)clipping;
                    Point3D center = CwConvert.ToPoint3D( clip.Center );
                    Vector3D size = CwConvert.ToVector3D( clip.Size );
                    Quaternion rotation = CwConvert.ToQuaternion( clip.Rotation );
                    // Note: inverse not supported by CmLimitBox
                    CmLimitBox cmLimitBox = new CmLimitBox( center, size, rotation );
                    result.Add( cmLimitBox );
                }
                else if ( clipping is CwHalfSpace ) {
                    CwHalfSpace clip = (CwHalfSpace)clipping;
                    Vector3D normal = CwConvert.ToVector3D( clip.Normal );
                    // The plane passes through the point Distance along the normal: normal (0,0,1)
                    // and distance 3 give (0,0,3).
                    Point3D center = Point3D.Origin + clip.Distance * normal;
                    CmCutPlane cmCutPlane = new CmCutPlane( new CmPlane( center, normal ), inverse );
                    result.Add( cmCutPlane );
                }
                else if ( clipping is CwSlice ) {
                    CwSlice clip = (CwSlice)clipping;
                    Vector3D normal = CwConvert.ToVector3D( clip.Normal );
                    // This reverses the slice import: min 4 and max 6 put the centre 5 along the
                    // normal with thickness 2. Math.Abs keeps the thickness positive if min
                    // exceeds max.
                    Point3D center = Point3D.Origin + ( 0.5 * ( clip.MinDistance + clip.MaxDistance ) * normal );
                    double thickness = Math.Abs( clip.MaxDistance - clip.MinDistance );
                    CmCutPlane cmCutPlane = new CmCutPlane( new CmPlane( center, normal ), thickness );
                    result.Add( cmCutPlane );
                }
                else if ( clipping is CwClipPlanes ) {
                    // Each plane is converted from its origin and normal into one
                    // CmClippingPlanes; the inverse flag is not passed for this type.
                    CwClipPlanes clip = (CwClipPlanes)clipping;
                    List<CmPlane> planes = new List<CmPlane>();
                    foreach ( Interface.ICwPlane clipPlane in clip.GetPlanes() ) {
                        Point3D p = CwConvert.ToPoint3D( clipPlane.Origin );
                        Vector3D v = CwConvert.ToVector3D( clipPlane.Normal );
                        planes.Add( new CmPlane( p, v ) );
                    }
                    CmClippingPlanes cmPlanes = new CmClippingPlanes( planes );
                    result.Add( cmPlanes );
                }
                else if ( clipping is CwPickRay ) {
                    CwPickRay clip = (CwPickRay)clipping;
                    Point3D origin = CwConvert.ToPoint3D( clip.PickOrigin );
                    Vector3D direction = CwConvert.ToVector3D( clip.PickDirection );
                    CmPickCone pick = new CmPickCone( origin, direction,
                        clip.Aperture, clip.IsPerspective );
                    // The near and far ends sit NearClip and FarClip steps along the direction,
                    // scaled by its length.
                    pick.SetNearEnd( origin + clip.NearClip * direction );
                    pick.SetFarEnd( origin + clip.FarClip * direction );
                    // Note: inverse not supported by CmPickCone
                    result.Add( pick );
                }
                else Debug.Fail( "Unhandled clip type in CwClippingGroup::ToCycloneClipping" );
            }
            return result;
        }

        internal void ApplyCyclone( CmProject project )
        {
            // The Cyclone clip manager is emptied first, so it ends up holding exactly this
            // group's enabled shapes, then the project is notified.
            CmClipManager clipMgr = project.ClipManager;
            clipMgr.Clear();

            foreach ( ICmClipping clip in ToCycloneClipping( this._Clippings, this._ClippingStates ) ) {
                clipMgr.Add( clip );
            }

            OwnerProject.OnClipChange();
        }
    }

    //-------------------------------------------------------------
    //-------------------------------------------------------------
    //-------------------------------------------------------------

    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( Interface.ICwClippingManager ) )]
    public class CwClippingManager : CwDbObject, Interface.ICwClippingManager
    {
        /// <summary>
        /// _Active indexes _ClippingGroups, with -1 meaning no active group.
        /// </summary>
        readonly List<Interface.ICwClippingGroup> _ClippingGroups;
        int _Active;
        readonly CwProject _Owner;

        public const string TheName = "CwClippingManager";

        public CwProject Owner { get { return _Owner; } }
            
        public CwClippingManager( CwProject owner )
        {
            this._Owner = owner;
            this._ClippingGroups = new List<Interface.ICwClippingGroup>();
            this._Active = -1;
        }

        public override string DbName { get { return TheName; } }

        public override void ReadFromStream( Stream stream )
        {
            // Groups are read first and the active index last, matching WriteToStream. The index
            // is not range-checked here; HasActiveClipping guards later reads.
            using ( BinaryReader reader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) ) {
                this._ClippingGroups.Clear();
                int count = reader.ReadInt32();
                for ( int i = 0; i < count; i++ ) {
                    // This overload of FromStream also receives the manager, which each group
                    // needs as its owner.
                    CwClippingGroup clippings = (CwClippingGroup)FromStream( stream, this );
                    this._ClippingGroups.Add( clippings );
                }
                this._Active = reader.ReadInt32(); // Note: bypass setter
            }
        }

        public override void WriteToStream( Stream stream )
        {
            using ( BinaryWriter writer = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) ) {
                writer.Write( this._ClippingGroups.Count );
                for ( int i = 0; i < this._ClippingGroups.Count; i++ ) {
                    CwClippingGroup clippings = (CwClippingGroup)this._ClippingGroups[i];
                    ToStream( stream, clippings );
                }
                writer.Write( this._Active );
            }
        }

        //---------------------

        public int Count { get { return _ClippingGroups.Count; } }

        public int Active
        {
            get {
                return this._Active;
            }
            set {
                // Accepts -1 through Count - 1 and throws otherwise. Cyclone is rebuilt only when
                // the index really changes, but the project is marked changed on every assignment.
                if ( value < -1 || value >= Count ) {
                    throw new ArgumentOutOfRangeException( "value" );
                }
                bool changed = !( this._Active == value );
                this._Active = value;
                if ( changed ) {
                    if ( Owner.IsCyclone ) {
                        ApplyCyclone( Owner.CycloneProject );
                    }
                }
                Owner.ContentsChanged = true;
            }
        }

        public bool HasActiveClipping
        {
            get {
                // Also checks the upper bound, because ReadFromStream, SetActive and ImportCyclone
                // write _Active without the setter's range check.
                return ( Count > 0 && this._Active >= 0 && this._Active < Count );
            }
        }

        public Interface.ICwClippingGroup ActiveClipping
        {
            get {
                return ( HasActiveClipping ? this._ClippingGroups[this._Active] : null );
            }
        }

        public Interface.ICwClippingGroup this[int index]
        {
            get { return this._ClippingGroups[index]; }
        }

        public Interface.ICwClippingGroup CreateGroup()
        {
            // The new group is not added; the caller must pass it to Add.
            return new CwClippingGroup( this );
        }

        public void Add( Interface.ICwClippingGroup clippings )
        {
            this._ClippingGroups.Add( clippings );
            Owner.ContentsChanged = true;
        }

        public void DeleteAt( int index )
        {
            // Keeps the active index on the same group after removal. With active 3, deleting 1
            // gives 2, deleting 3 gives -1, and deleting 5 leaves 3. Cyclone is not reapplied
            // here.
            if ( this._Active == index ) {
                this._Active = -1;
            }
            this._ClippingGroups.RemoveAt( index );
            if ( index < this._Active ) {
                this._Active--;
            }
            Owner.ContentsChanged = true;
        }

        public void Clear()
        {
            // Like DeleteAt, this leaves the Cyclone clip manager as it was.
            this._Active = -1;
            this._ClippingGroups.Clear();
            Owner.ContentsChanged = true;
        }

        //---------------------

        public void SetActive( int i, bool bForRead )
        {
            // With bForRead true the field is written directly, with no range check, no Cyclone
            // rebuild and no ContentsChanged. With false the Active setter does all three.
            if ( bForRead ) {
                this._Active = i; // Avoid side effects
            } else {
                this.Active = i;
            }
        }

        //---------------------
        // Import from Cyclone

        internal void ImportCyclone( CmProject project )
        {
            // The clip manager's contents become group 0, which is made active because it mirrors
            // what Cyclone currently applies.
            this._ClippingGroups.Clear();
            CwClippingGroup clippings = new CwClippingGroup( this );
            this._ClippingGroups.Add( clippings );
            clippings.ImportCyclone( project );
            this._Active = this._ClippingGroups.Count - 1;

            CmLimitBoxes clipMgr = project.LimitBoxes;
            for ( int i = 0; i < clipMgr.Count; i++ ) {
                CmLimitBox clipping = clipMgr.At( i );
                // The current limit box is skipped because it already came in through the clip
                // manager; every other limit box becomes its own inactive group.
                if ( clipMgr.HasActiveLimitBox && i == clipMgr.Current ) {
                    continue; // This one was already applied via the clip manager
                }
                CwClippingGroup clip = new CwClippingGroup( this );
                // The "~" prefix is added to the Cyclone name; this goes through the setter, so
                // the project is marked changed.
                clip.Name = "~" + clipping.Name;
                clip.AddLimitBox( clipping );
                this._ClippingGroups.Add( clip );
            }
        }

        //---------------------
        // Export to Cyclone

        internal void ApplyCyclone( CmProject cmProject )
        {
            // Without an active group Cyclone's clip manager is emptied, so no clipping stays
            // applied, and the project is still notified.
            if ( HasActiveClipping ) {
                ( (CwClippingGroup)ActiveClipping ).ApplyCyclone( cmProject );
            } else {
                cmProject.ClipManager.Clear();
                Owner.OnClipChange();
            }
        }
    }

    //-------------------------------------------------------------
    //-------------------------------------------------------------
    //-------------------------------------------------------------

    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( Interface.ICwCluster ) )]
    public class CwCluster : Interface.ICwCluster
    {
        /// <summary>
        /// The owning clash result supplies the clash tool used to compute interfering points on
        /// demand.
        /// </summary>
        readonly CwClashResult _Owner;
        readonly CmCluster _Cluster;

        public CwCluster( CwClashResult owner, CmCluster cluster )
        {
            this._Owner = owner;
            this._Cluster = cluster;
        }

        /// <summary>
        /// Each box property reads the cluster's limit box live and converts it to the interface
        /// type on every call.
        /// </summary>
        public Interface.CwQuat4D Rotation { get { return CwConvert.TOCW( this._Cluster.LimitBox.Rotation ); } }

        public Interface.CwDouble3D Center { get { return CwConvert.TOCW( this._Cluster.LimitBox.Center ); } }

        public Interface.CwDouble3D Size { get { return CwConvert.TOCW( this._Cluster.LimitBox.Size ); } }

        public int PointCount { get { return this._Cluster.NumPoints; } }

        /// <summary>
        /// Throws NotImplementedException when the owner has no clash tool. Points stored on the
        /// cluster win; otherwise a CmClashTools computes them from the limit box, and any other
        /// tool type trips Debug.Fail and returns an empty set.
        /// </summary>
        public Interface.ICwPointEnumerable GetInterferingPoints()
        {
            ICmClashTools ct = this._Owner.CycloneClashTool;
            if ( ct == null ) {
                throw new NotImplementedException();
            }

            if ( this._Cluster.InterferingPoints != null ) {
                // We overrode the interfering points
                return new CwPointEnumerableSimple( this._Cluster.InterferingPoints );
            }
            // Compute the interfering points
            CmClashTools clashTools = ct as CmClashTools;
            if ( clashTools != null ) {
                IList<Point3D> points;
                clashTools.GetInterferingPoints( this._Cluster.LimitBox, out points );
                return new CwPointEnumerableSimple( points );
            }
            Debug.Fail( "Failed to get interfering points from any source." );
            return new CwPointEnumerableSimple( new List<Point3D>() );
        }

        public Interface.CwDouble3D XAxis { get { return CwConvert.TOCW( this._Cluster.LimitBox.XAxis ); } }

        public Interface.CwDouble3D YAxis { get { return CwConvert.TOCW( this._Cluster.LimitBox.YAxis ); } }

        public Interface.CwDouble3D ZAxis { get { return CwConvert.TOCW( this._Cluster.LimitBox.ZAxis ); } }

        /// <summary>
        /// Maps an interface corner mask to an index in the array GetBoxVertices fills. It has
        /// eight entries, so masks outside 0 to 7 throw IndexOutOfRangeException.
        /// </summary>
        static int[] BoxCornerMaskToPos = { 0, 1, 3, 2, 4, 5, 7, 6 }; // x, y, z

        public Interface.CwDouble3D GetCorner( Interface.BoxCornerMask index )
        {
            // A fresh eight-slot array is filled on each call, so asking for several corners
            // recomputes all vertices each time.
            Point3D[] vertices = new Point3D[8];
            this._Cluster.LimitBox.GetBoxVertices( vertices );
            return CwConvert.TOCW( vertices[BoxCornerMaskToPos[(int)index]] );
        }
    }

    //-------------------------------------------------------------
    //-------------------------------------------------------------
    //-------------------------------------------------------------

    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( Interface.ICwCluster ) )]
    public class CwInvariantCluster : Interface.ICwCluster
    {
        readonly CmCluster _Cluster;

        /// <summary>
        /// Builds a limit box from the point cluster's frame translation, box lengths and frame
        /// quaternion, then a CmCluster holding the size and points. There is no owner or clash
        /// tool.
        /// </summary>
        public CwInvariantCluster( CmPointCluster cluster )
        {
            CmLimitBox limitBox = new CmLimitBox( (Point3D)cluster.GetBoxFrame().Translation,
                cluster.GetBoxLengths(), cluster.GetBoxFrame().Quaternion );
            this._Cluster = new CmCluster( limitBox, cluster.GetSize(), cluster.GetPoints() );
        }

        public Interface.CwQuat4D Rotation { get { return CwConvert.TOCW( this._Cluster.LimitBox.Rotation ); } }

        public Interface.CwDouble3D Center { get { return CwConvert.TOCW( this._Cluster.LimitBox.Center ); } }

        public Interface.CwDouble3D Size { get { return CwConvert.TOCW( this._Cluster.LimitBox.Size ); } }

        public int PointCount { get { return this._Cluster.NumPoints; } }

        public Interface.ICwPointEnumerable GetInterferingPoints()
        {
            // No compute fallback here: whatever InterferingPoints the constructed cluster holds
            // is wrapped directly.
            return new CwPointEnumerableSimple( this._Cluster.InterferingPoints );
        }

        public Interface.CwDouble3D XAxis { get { return CwConvert.TOCW( this._Cluster.LimitBox.XAxis ); } }

        public Interface.CwDouble3D YAxis { get { return CwConvert.TOCW( this._Cluster.LimitBox.YAxis ); } }

        public Interface.CwDouble3D ZAxis { get { return CwConvert.TOCW( this._Cluster.LimitBox.ZAxis ); } }

        /// <summary>
        /// Same mask-to-vertex mapping as CwCluster; masks outside 0 to 7 throw.
        /// </summary>
        static int[] BoxCornerMaskToPos = { 0, 1, 3, 2, 4, 5, 7, 6 }; // x, y, z

        public Interface.CwDouble3D GetCorner( Interface.BoxCornerMask index )
        {
            Point3D[] vertices = new Point3D[8];
            this._Cluster.LimitBox.GetBoxVertices( vertices );
            return CwConvert.TOCW( vertices[BoxCornerMaskToPos[(int)index]] );
        }
    }

    //-------------------------------------------------------------
    //-------------------------------------------------------------
    //-------------------------------------------------------------

    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( Interface.ICwClusterEnumerator ) )]
    public class CwClusterEnumerator : Interface.ICwClusterEnumerator
    {
        readonly CwClashResult _Owner;
        readonly ICmClashTools _CycloneClashTool;
        readonly IList<CmCluster> _Clusters;
        readonly int _Total;
        int _Current;

        /// <summary>
        /// The clash tool's clusters are copied into a new list at construction, so later changes
        /// to the tool do not affect this enumeration. Without a tool the total is 0 and the first
        /// MoveNext returns false.
        /// </summary>
        public CwClusterEnumerator( CwClashResult owner )
        {
            this._Owner = owner;
            this._CycloneClashTool = this._Owner.CycloneClashTool;
            if ( this._CycloneClashTool != null ) {
                this._Clusters = new List<CmCluster>( this._CycloneClashTool.Clusters );
                this._Total = this._Clusters.Count;
            } else {
                this._Clusters = null; this._Total = 0;
            }
            Reset();
        }

        public Interface.ICwCluster Current
        {
            get {
                // A new wrapper is built on each access. It is only valid after MoveNext returned
                // true; before that _Current is -1 and indexing throws.
                return new CwCluster( this._Owner, this._Clusters[this._Current] );
            }
        }

        public bool MoveNext()
        {
            // The index keeps growing past the end. With 2 clusters, calls move -1 to 0 (true), 1
            // (true), then 2 (false).
            this._Current++;
            if ( this._Current >= this._Total ) {
                return false;
            }
            return true;
        }

        public void Reset()
        {
            // -1 puts the position before the first cluster, as COM-style enumerators expect.
            this._Current = -1;
        }
    }

    //-------------------------------------------------------------
    //-------------------------------------------------------------
    //-------------------------------------------------------------

    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( Interface.ICwClusterEnumerator ) )]
    public class CwInvariantClusterEnumerator : Interface.ICwClusterEnumerator
    {
        readonly IList<CmPointCluster> _Clusters;
        readonly int _Total;
        int _Current;

        public CwInvariantClusterEnumerator( List<CmPointCluster> clusters )
        {
            // Keeps a reference to the caller's list rather than a copy, but _Total is fixed now,
            // so items added or removed later are not reflected in the count.
            this._Clusters = clusters;
            this._Total = this._Clusters.Count;
            Reset();
        }

        public Interface.ICwCluster Current
        {
            get {
                // Each access builds a new CwInvariantCluster, rebuilding its limit box from the
                // point cluster.
                return new CwInvariantCluster( this._Clusters[this._Current] );
            }
        }

        public bool MoveNext()
        {
            // Same stepping as CwClusterEnumerator: MoveNext returns true while the new index is
            // below the count fixed at construction.
            this._Current++;
            if ( this._Current >= this._Total ) {
                return false;
            }
            return true;
        }

        public void Reset()
        {
            this._Current = -1;
        }
    }
}
