/*
 * Loads a project's view state from a Cyclone database through COM interfaces: coordinate systems,
 * cut planes and external view references. Each collection's ReadFromCycloneDb starts from the
 * owner's ModelSpaceViewRef and walks related database objects by numeric relation codes. COM
 * interfaces are handed to a CmComAutoRelease so they are released when its using block ends.
 * Transforms read from the database are scaled by the owner's Scale. Cut planes are brought into
 * the project's frame with the owner's Transform. External views are collected recursively, and
 * each nested view's transform is composed with its parent's.
 */
namespace SelviZa.CloudWorx.Cyclone {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;

  using SelviZa.CloudWorx.Cyclone.Com;

  using LinearAlgebra = SelviZa.LinearAlgebra;
  using CmBbox3d = SelviZa.CycloneModel.Core.CmBbox3d;
  using ICmClipping = SelviZa.CycloneModel.Core.ICmClipping;
  using ICmClipTool = SelviZa.CycloneModel.Core.ICmClipTool;
  using CmPlane = SelviZa.CycloneModel.Core.CmPlane;
  using CmClipPlane = SelviZa.CycloneModel.Core.CmClipPlane;
  using CmClipSlice = SelviZa.CycloneModel.Core.CmClipSlice;


  /// <summary>
  /// Coordinate systems read from the model space view. After loading, index 0 is the
  /// "&lt;Default&gt;" entry, and _Current marks the entry that matches the view's current system.
  /// </summary>
  public class CmCoordinateSystems : List<CmCoordinateSystem>, ICmCoordinateSystems {

    readonly CmProject _Owner;
    /// <summary>
    /// Index of the current entry. AddCurrent sets it to the matching or appended entry, and
    /// SetDefault sets it to 0.
    /// </summary>
    int _Current;

    public CmProject Owner { get { return this._Owner; } }

    public int Current { get { return this._Current; } }

    /// <summary>
    /// Returns null instead of throwing when the index is out of range, so At(-1) and At(Count)
    /// both give null.
    /// </summary>
    public CmCoordinateSystem At(int index) {
      if (index < 0 || index >= Count) return null;
      return base[index];
    }

    public CmCoordinateSystems(CmProject owner) {
      this._Owner = owner;
      this._Current = 0;
      // Only preallocates storage; Count stays 0 until something is added.
      this.Capacity = 16;
    }

    /// <summary>
    /// Rebuilds the whole list. Afterwards the list holds at least one entry, because InitFromView
    /// falls back to SetDefault.
    /// </summary>
    public void ReadFromCycloneDb() {
      InitFromView(Owner.ModelSpaceViewRef);
    }

    /// <summary>
    /// Partial results from a failed load are discarded by the second Clear. The list is then
    /// refilled by SetDefault rather than left empty.
    /// </summary>
    void InitFromView(CmDbRef viewRef) {
      Clear();
      try {
        CheckoutCoordinateSystemsFromView(viewRef);
      }
      catch (Exception e) {
        CmLog.WriteLine("Exception in loading UCS list from ModelSpace View {0}", viewRef);
        CmLog.WriteException("Exception in CoordinateSystems.InitFromView.", e);
        Clear();
      }
      if (Count == 0)
        SetDefault();
    }

    /// <summary>
    /// Entries are added in a fixed order: the scan world's default system, then each saved system
    /// from the coordinate-system manager, then the view's current system. That order puts
    /// "&lt;Default&gt;" at index 0.
    /// </summary>
    void CheckoutCoordinateSystemsFromView(CmDbRef viewRef) {
      using (CmComAutoRelease releaser = new CmComAutoRelease()) {
        //  View to ModelSpace to World to UCS
        EvraVan.ICyModelSpaceView modelSpaceView;
        modelSpaceView = releaser.GetAndTrack<EvraVan.ICyModelSpaceView>(viewRef, IID.ICyModelSpaceView);

        CmDbRef scanWorldRef;
        // Relation code 30 with ANCESTOR|EXACT is used to reach the model space above the view.
        CyCom.GetRelative(modelSpaceView, CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT, 30, out scanWorldRef);
        EvraVan.ICyModelSpace modelSpace;
        modelSpace = releaser.GetAndTrack<EvraVan.ICyModelSpace>(scanWorldRef, IID.ICyModelSpace);

        // The scan world is taken from the model space's parent reference, not from another
        // relative lookup.
        CmDbRef scanWorldRef2 = new CmDbRef(modelSpace.ParentScanWorldRefEx);
        EvraVan.ICyScanWorld scanWorld;
        scanWorld = releaser.GetAndTrack<EvraVan.ICyScanWorld>(scanWorldRef2, IID.ICyScanWorld);

        // A zero owner scale is replaced by 1 so the transforms below are not multiplied by zero.
        // If the scan world interface is null, the default entry gets a parameterless CmRigidTxf
        // instead.
        double scale = (Owner.Scale == 0.0) ? 1.0 : Owner.Scale;

        // Get Default UCS:
        CmRigidTxf txf = (scanWorld != null) ? scale * new CmRigidTxf(scanWorld.DefaultCoordinateSystemEx) : new CmRigidTxf();
        Add(new CmCoordinateSystem("<Default>", txf));

        // Get ModelSpace User Coordinate System List
        CmDbRef ucsMgrRef;
        // The manager is optional. When no descendant with relation code 198 is found, only the
        // default and current entries are added.
        if (CyCom.GetRelative(modelSpaceView, CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT, 198, out ucsMgrRef)) {
          EvraVan.ICyCoordSysMgr ucsMgr;
          ucsMgr = releaser.GetAndTrack<EvraVan.ICyCoordSysMgr>(ucsMgrRef, IID.ICyCoordSysMgr);
          int nUCS = ucsMgr.NumCoordSystems;
          for (int i = 0; i < nUCS; i++) {
            object objName;
            // Each saved system is scaled the same way as the default, and its name comes from the
            // out parameter.
            txf = scale * new CmRigidTxf(ucsMgr.GetCoordSystemEx(ref i, out objName));
            string name = (string)objName;
            Add(new CmCoordinateSystem(name, txf));
          }
        }
        // Add Current (ModelSpace) UCS:
        txf = scale * new CmRigidTxf(modelSpaceView.CurrentCoordSystemEx);
        // If the current system equals an entry already in the list, that entry is flagged and
        // "<Unsaved CS>" is not added.
        AddCurrent(new CmCoordinateSystem("<Unsaved CS>", txf));
      }
    }

    /// <summary>
    /// Acts only on an empty list, so calling it after a successful load changes nothing.
    /// </summary>
    void SetDefault() {
      if (Count == 0) {
        Add(new CmCoordinateSystem("<Default>", new CmRigidTxf()));
        _Current = 0;
      }
    }

    /// <summary>
    /// Compares entries with CmCoordinateSystem's == operator and sets IsCurrent on every entry
    /// that matches. When several match, _Current ends on the last one. Example: with default plus
    /// two saved entries, a match at index 2 gives _Current=2 and Count stays 3.
    /// </summary>
    void AddCurrent(CmCoordinateSystem coordSys) {
      _Current = -1;
      for (int i = 0; i < Count; i++) {
        if (coordSys == this[i]) {
          _Current = i;
          this[i].IsCurrent = true;
        }
        else {
          this[i].IsCurrent = false;
        }
      }
      if (Current == -1) {
        // no current coordinate system
        _Current = Count;
        Add(coordSys);
      }
    }
  }

  // Cut Plane:
  public partial class CmCutPlane : ICmSortable, ICmClipping, ICmClipTool {

    /// <summary>
    /// Allowed values of ClipState. CmCutPlanes compares its global state against the same
    /// constants.
    /// </summary>
    public const int CLIP_NONE = 0;
    public const int CLIP_TRIM = 1;
    public const int CLIP_SLICE = 2;

    string _Name;
    /// <summary>
    /// Left at its default value by the two constructors for new planes. Only the database and copy
    /// constructors set it.
    /// </summary>
    readonly CmDbRef _Ref;
    readonly CmPlane _Plane;
    readonly double _Thickness;
    int _ClipState; // 0 = no clip, 1 = trim plane, 2 = slice plane
    bool _IsVisible;
    bool _IsLocked;
    bool _IsDeleted;
    /// <summary>
    /// Built from _Plane and _Thickness at construction. Both are readonly, so the slice stays
    /// consistent with them. Contains and Intersects use it whatever ClipState is.
    /// </summary>
    readonly CmClipSlice _ClipSlice;

    // interface ICmSortable
    public IComparable Key { get { return _Ref; } }

    public CmDbRef Ref { get { return _Ref; } }

    public string Name { get { return _Name; } set { _Name = value; } }

    public CmPlane Plane { get { return _Plane; } }

    public double Thickness { get { return _Thickness; } }

    public int ClipState { get { return _ClipState; } set { _ClipState = value; } }

    public bool IsVisible { get { return _IsVisible; } set { _IsVisible = value; } }

    public bool IsLocked { get { return _IsLocked; } set { _IsLocked = value; } }

    public bool IsDeleted { get { return _IsDeleted; } set { _IsDeleted = value; } }

    // cutplane constructor for new cutplane with trim plane
    public CmCutPlane(CmPlane plane, bool reverse) {
      // With reverse set, the plane is stored through CmPlane's unary minus; otherwise a copy is
      // stored. Thickness 0 gives a zero-width slice.
      _Name = "CutPlane";
      _Plane = reverse ? -plane : new CmPlane(plane);
      _Thickness = 0.0;
      _ClipState = CLIP_TRIM;
      _IsVisible = true;
      _ClipSlice = new CmClipSlice(_Plane, _Thickness);
    }

    // cutplane constructor for new cutplane with slice plane
    public CmCutPlane(CmPlane plane, double thickness) {
      _Name = "CutPlane";
      _Plane = new CmPlane(plane);
      _Thickness = thickness;
      // Starts as a slice with the given thickness. The plane is copied, so later changes to the
      // argument do not affect it.
      _ClipState = CLIP_SLICE;
      _IsVisible = true;
      _ClipSlice = new CmClipSlice(_Plane, _Thickness);
    }

    // cutplane constructor when reading from database
    public CmCutPlane(CmDbRef cutPlaneRef, String name, CmPlane plane, double thickness) {
      // The clip mode comes from the thickness: 0.0 gives CLIP_TRIM, and any other value, such as
      // 0.5, gives CLIP_SLICE.
      _Ref = cutPlaneRef;
      _Name = name;
      _Plane = new CmPlane(plane);
      _Thickness = thickness;
      _ClipState = (_Thickness == 0.0) ? CLIP_TRIM : CLIP_SLICE;
      _IsVisible = true;
      _ClipSlice = new CmClipSlice(_Plane, _Thickness);
    }

    // return copy of this cut plane
    public CmCutPlane(CmCutPlane other) {
      // Copies every field. It builds a new plane and a new slice instead of sharing the other
      // instance's objects, so the copy can be changed on its own.
      _Ref = other._Ref;
      _Name = other._Name;
      _Plane = new CmPlane(other._Plane);
      _Thickness = other._Thickness;
      _ClipState = other._ClipState;
      _IsVisible = other._IsVisible;
      _IsLocked = other._IsLocked;
      _IsDeleted = other._IsDeleted;
      _ClipSlice = new CmClipSlice(_Plane, _Thickness);
    }

    /// <summary>
    /// Names starting with '~' sort before all other names, and among themselves by the text after
    /// the tilde. For example, "~b" comes before "a", and "~a" before "~b". Both names must be
    /// non-empty, because their first characters are read. The comparison uses String.Compare,
    /// which is culture-sensitive.
    /// </summary>
    public static int Compare(CmCutPlane a, CmCutPlane b) {
      String nameA = a.Name;
      String nameB = b.Name;
      if (nameA[0] == '~' && nameB[0] != '~') return -1;
      else if (nameA[0] != '~' && nameB[0] == '~') return 1;
      else if (nameA[0] == '~' && nameB[0] == '~') return String.Compare(nameA.Substring(1), nameB.Substring(1));
      else return String.Compare(nameA, nameB);
    }

    #region ICmClipping interface
    public bool IsPlanar { get { return true; } }

    /// <summary>
    /// Trim gives one copy of the plane. Slice gives two planes offset by half the thickness along
    /// the normal, facing each other so the slab between them is kept. For example, origin 0,
    /// normal +z and thickness 2 give z=-1 with normal +z and z=+1 with normal -z. CLIP_NONE or any
    /// other value gives null.
    /// </summary>
    public ICollection<CmPlane> GetPlanes() {
      if (ClipState == CLIP_TRIM) {
        CmPlane[] planes = new CmPlane[1];
        LinearAlgebra.Vector3D normal = Plane.Normal;
        LinearAlgebra.Point3D origin = Plane.PlaneOrigin;
        planes[0] = new CmPlane(origin, normal);
        return planes;
      }
      else if (ClipState == CLIP_SLICE) {
        CmPlane[] planes = new CmPlane[2];
        LinearAlgebra.Point3D origin = Plane.PlaneOrigin - (0.5 * Thickness) * Plane.Normal;
        LinearAlgebra.Vector3D normal = Plane.Normal;
        planes[0] = new CmPlane(origin, normal);
        origin = Plane.PlaneOrigin + (0.5 * Thickness) * Plane.Normal;
        normal = -normal;
        planes[1] = new CmPlane(origin, normal);
        return planes;
      }
      else return null;
    }

    /// <summary>
    /// Delegates to the slice built at construction. It does not check ClipState, so a trim plane
    /// is tested as a zero-thickness slice.
    /// </summary>
    public bool Contains(LinearAlgebra.Point3D point) {
      return _ClipSlice.Contains(point);
    }

    // returns included=+1, intersects=0, excluded=-1
    public int Intersects(CmBbox3d box) {
      return _ClipSlice.Intersects(box);
    }

    #endregion

  }

  // Cut Plane List:
  public class CmCutPlanes : CmList<CmCutPlane>, ICmExportClipping {

    readonly CmProject _Owner;
    /// <summary>
    /// The cut-plane manager's clip state. ReadFromCycloneDb copies it onto the plane that matches
    /// the manager's default cut plane, and GetClipping and GetPlanes use it in place of that
    /// plane's own state.
    /// </summary>
    int _ClipState; // global clip state for all cutplanes
    int _Current; // index of current cut plane

    public CmProject Owner { get { return _Owner; } }

    public int ClipState { get { return _ClipState; } }

    public int Current { get { return _Current; } }

    /// <summary>
    /// True only when clipping is on and Current points at an existing plane that is visible,
    /// unlocked and not deleted. ActiveCutPlane and both export methods depend on this test.
    /// </summary>
    public bool HasActiveCutPlane {
      get {
        // status for each cutplane
        if (_ClipState == CmCutPlane.CLIP_NONE) return false; // no clipping at all
        if (Count == 0) return false; // zero cutplanes
        if (_Current < 0 || _Current >= Count) return false; // no current
        CmCutPlane cutPlane = At(Current);
        if (!cutPlane.IsVisible) return false; // current not visible
        if (cutPlane.IsLocked) return false; // current is locked
        if (cutPlane.IsDeleted) return false; // current is deleted
        return true;
      }
    }

    public CmCutPlane ActiveCutPlane {
      get { return HasActiveCutPlane ? At(Current) : null; }
    }

    /// <summary>
    /// Returns the index of the first plane whose name compares equal under String.Compare, or -1
    /// if there is none.
    /// </summary>
    public int Find(String name) {
      for (int i = 0; i < Count; i++)
        if (String.Compare(At(i).Name, name) == 0)
          return i;
      return -1;
    }

    /// <summary>
    /// Current starts at 0 on an empty list. HasActiveCutPlane still reports false because Count is
    /// 0 and clipping is off.
    /// </summary>
    public CmCutPlanes(CmProject owner) {
      _Owner = owner;
      _Current = 0;
      _ClipState = CmCutPlane.CLIP_NONE;
      Reserve(16);
    }

    /// <summary>
    /// State is reset before reading, so an early return at the manager lookup leaves an empty
    /// list, Current at -1 and clipping off.
    /// </summary>
    public void ReadFromCycloneDb() {
      Clear();
      _Current = -1;
      _ClipState = CmCutPlane.CLIP_NONE;
      try {
        using (CmComAutoRelease releaser = new CmComAutoRelease()) {
          //  ModelSpaceView to CutPlaneMgr
          EvraVan.ICyModelSpaceView modelSpaceView;
          // Each interface is added to the releaser right after it is obtained, so it is released
          // even if a later step throws.
          modelSpaceView = (EvraVan.ICyModelSpaceView)CmOpContext.GetObjIfc(Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
          releaser.Add(modelSpaceView);

          CmDbRef cutPlaneMgrRef;
          // With no cut-plane manager the list stays empty and clipping stays off.
          if (!CyCom.GetRelative(modelSpaceView, CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT, 150, out cutPlaneMgrRef)) return;
          EvraVan.ICyCutPlaneMgr cutPlaneMgr;
          cutPlaneMgr = (EvraVan.ICyCutPlaneMgr)CmOpContext.GetObjIfc(cutPlaneMgrRef, IID.ICyCutPlaneMgr);
          releaser.Add(cutPlaneMgr);

          // Get Manager Active State:
          _ClipState = cutPlaneMgr.ClipStateEx;

          // Get Default (Unsaved) CutPlane:  
          EvraVan.ICyCutPlane cutPlane;
          cutPlane = cutPlaneMgr.DefaultCutPlane;
          releaser.Add(cutPlane);
          // Reference of the manager's default cut plane. It is compared with each saved plane
          // below to decide which one becomes current.
          CmDbRef savedRef = new CmDbRef(cutPlane.WrapperRefEx);

          // Get Saved CyCutPlanes:
          List<CmDbRef> cutPlaneRefs;
          if (!CyCom.GetRelatives(cutPlaneMgr, CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT, 149, out cutPlaneRefs)) return;
          for (int i = 0; i < cutPlaneRefs.Count; i++) {
            cutPlane = (EvraVan.ICyCutPlane)CmOpContext.GetObjIfc(cutPlaneRefs[i], IID.ICyCutPlane);
            releaser.Add(cutPlane);
            String name = (String)cutPlane.Name;
            // The normal is a direction, so it gets only the rotation. The origin is a point, so
            // it gets the full transform.
            LinearAlgebra.Vector3D normal = Owner.Transform.Rotation * CyCom.ToVector3D(cutPlane.PlaneNormalEx);
            LinearAlgebra.Point3D origin = Owner.Transform * CyCom.ToPoint3D(cutPlane.PlaneOriginEx);
            normal = -normal; // !IMPORTANT! Cyclone's cutplane normals point outside, the opposite of Cloudworx's cutplane normal
            double thickness = cutPlane.SliceThicknessEx;
            bool isVisible = cutPlane.IsVisible;
            bool isLocked = cutPlane.Frozen;
            // The owner scale is used as it is here. A zero scale gives thickness 0, and the
            // constructor then picks CLIP_TRIM.
            thickness *= Owner.Scale;
            CmCutPlane newCutPlane = new CmCutPlane(cutPlaneRefs[i], name, new CmPlane(origin, normal), thickness);
            newCutPlane.Name = name;
            newCutPlane.IsVisible = isVisible;
            newCutPlane.IsLocked = isLocked;
            // Only the plane matching the manager's default cut plane carries the global clip
            // state and becomes Current; all others are stored with CLIP_NONE. If none matches,
            // _Current stays -1.
            if (savedRef == cutPlaneRefs[i]) {
              // only one member of the collection may be active at a time
              newCutPlane.ClipState = _ClipState;
              Insert(newCutPlane);
              _Current = Count-1;
            }
            else {
              newCutPlane.ClipState = CmCutPlane.CLIP_NONE;
              Insert(newCutPlane);
            }
          }
        }
      }
      catch (Exception e) {
        // On failure the list is cleared, no plane is current and clipping is off.
        CmLog.WriteException("Exception in CmCutPlanes.ReadFromCycloneDb.", e);
        Clear();
        _Current = -1;
        _ClipState = CmCutPlane.CLIP_NONE;
      }
    }

    //  ICmExportClipping
    public ICmClipTool GetClipping() {
      // Builds a new clip tool from the active plane. The list's global state, not the plane's
      // own, chooses between a trim plane and a slice. The result is null when there is no active
      // plane or clipping is CLIP_NONE.
      CmCutPlane activeCutPlane = ActiveCutPlane;
      if (activeCutPlane != null) {
        if (_ClipState == CmCutPlane.CLIP_TRIM)
          return new CmClipPlane(activeCutPlane.Plane);
        else if (ClipState == CmCutPlane.CLIP_SLICE)
          return new CmClipSlice(activeCutPlane.Plane, activeCutPlane.Thickness);
      }
      return null;
    }

    public ICollection<CmPlane> GetPlanes() {
      CmCutPlane activeCutPlane = ActiveCutPlane;
      if (activeCutPlane == null)
        return null;
      else {
        // The active plane is copied so that setting the global clip state does not change the
        // plane stored in the list.
        activeCutPlane = new CmCutPlane(activeCutPlane);
        activeCutPlane.ClipState = _ClipState;
        return activeCutPlane.GetPlanes(); 
      }
    }
  }

  // Extended View Info:
  public class CmExtViewRef : ICmSortable, ICmExtViewRef {
    readonly string _MachineName;
    readonly string _DbName;
    readonly string _LogicalDbName;
    readonly string _Label;
    readonly CmGuid _Guid;
    readonly CmDbRef _ViewRef;
    CmDbRef _ExtViewRef;
    int _Flags;
    CmRigidTxf _Txf;
    CmDbRef _ModelSpaceRef;
    string _ModelSpaceName;

    /// <summary>
    /// The sort key pairs the external view reference with the resolved view reference, so the two
    /// together identify an entry.
    /// </summary>
    public IComparable Key { get { return new CmDbRefWithView(ExtViewRef, ViewRef); } }

    public CmDbRef ExtViewRef { get { return _ExtViewRef; } set { _ExtViewRef = value; } }

    public CmDbRef ViewRef { get { return _ViewRef; } }

    public CmDbRef ModelSpaceRef { get { return _ModelSpaceRef; } }

    public int Flags { get { return _Flags; } set { _Flags = value; } }

    public CmRigidTxf Txf { get { return _Txf; } set { _Txf = value; } }

    /// <summary>
    /// An instance whose constructor returned early stays invalid, because the model space
    /// reference and name are unset. LogicalDbName and Label are not checked.
    /// </summary>
    public bool IsValid {
      get {
        if (String.IsNullOrEmpty(MachineName)) return false;
        if (String.IsNullOrEmpty(DbName)) return false;
        if (_Guid.IsNull || _ExtViewRef.IsNull || _ViewRef.IsNull || _ModelSpaceRef.IsNull) return false;
        if (String.IsNullOrEmpty(ModelSpaceName)) return false;
        return true;
      }
    }

    public string MachineName { get { return _MachineName; } }

    public string DbName { get { return _DbName; } }

    public string LogicalDbName { get { return _LogicalDbName; } }

    public string Label { get { return _Label; } }

    public string ModelSpaceName { get { return _ModelSpaceName; } }

    public CmExtViewRef(CmExtViewRef other) {
      _MachineName = other._MachineName;
      _DbName = other._DbName;
      _LogicalDbName = other._LogicalDbName;
      _Label = other.Label;
      _Guid = other._Guid;
      _ViewRef = other._ViewRef;
      _ModelSpaceRef = other._ModelSpaceRef;
      _ModelSpaceName = other._ModelSpaceName;
      _ExtViewRef = other._ExtViewRef;
      _Flags = other._Flags;
      // Only the transform is copied into a new object. The other fields are references, strings
      // and values taken as they are.
      _Txf = new CmRigidTxf(other._Txf);
    }

    public CmExtViewRef(String machineName, String dbName, String label, CmGuid guid, int flags, CmRigidTxf txf) {
      _MachineName = machineName;
      _DbName = dbName;
      _Label = label;
      _Guid = guid;
      _Flags = flags;
      _Txf = txf;
      // If the machine, database and GUID cannot be resolved to a view, construction stops and the
      // instance stays invalid.
      if (!CmOpContext.ToDbRef(MachineName, dbName, _Guid, out _ViewRef)) return;
      String logName;
      // On success, the database name, logical name, label and GUID are overwritten with the
      // values stored in the database, and logName is discarded.
      if (!CmOpContext.FromDbRef(_ViewRef, out logName, out _DbName, out _LogicalDbName, out _Label, out _Guid)) return;
      ResolveModelSpace();
    }

    /// <summary>
    /// Finds the model space above the view through relation code 30 and reads its name. Exceptions
    /// are not caught here, so they reach the caller.
    /// </summary>
    void ResolveModelSpace() {
      using (CmComAutoRelease releaser = new CmComAutoRelease()) {
        //  View to ModelSpace to ModelSpaceRef
        EvraVan.ICyDbObj view;
        view = (EvraVan.ICyDbObj)CmOpContext.GetObjIfc(_ViewRef, IID.ICyModelSpaceView);
        releaser.Add(view);

        CyCom.GetRelative(view, CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT, 30, out _ModelSpaceRef);
        EvraVan.ICyDbObj modelSpace;
        modelSpace = (EvraVan.ICyDbObj)CmOpContext.GetObjIfc(_ModelSpaceRef, IID.ICyModelSpace);
        releaser.Add(modelSpace);
        _ModelSpaceName = (String)modelSpace.Name;
      }
    }
    
    public CmExtViewRef(CmDbRef viewRef, int flags, CmRigidTxf txf) {
      _ViewRef = viewRef;
      _Flags = flags;
      _Txf = txf;
      // Starts from a known view reference and fills the descriptive fields from the database. If
      // that lookup fails, the model space is not resolved.
      if (!CmOpContext.FromDbRef(_ViewRef, out _MachineName, out _DbName, out _LogicalDbName, out _Label, out _Guid)) return;
      ResolveModelSpace();
    }

    /// <summary>
    /// True if any bit of the mask is set. For example, Flags 0101 with mask 0110 gives true.
    /// </summary>
    public bool GetFlag(int mask) {
      return ((Flags & mask) != 0);
    }

    /// <summary>
    /// Setting or clearing leaves bits outside the mask unchanged. For example, clearing mask 0100
    /// from 0101 gives 0001.
    /// </summary>
    public void SetFlag(int mask, bool flag) {
      if (flag) _Flags |= mask;
      else _Flags &= ~mask;
    }

  }

  public class CmExtViewRefs : CmList<CmExtViewRef>, ICmExtViewRefs {
    readonly CmProject _Owner;

    public CmProject Owner { get { return this._Owner; } }

    public CmExtViewRefs(CmProject owner) {
      _Owner = owner;
      Reserve(8);
    }

    /// <summary>
    /// Empties the list without reading the database again.
    /// </summary>
    public void Reset() {
      Clear();
    }

    public void ReadFromCycloneDb() {
      Clear();
      // The recursion starts at the project's own view with a parameterless transform as the
      // parent transform.
      RecuCollectExtViews(Owner.ModelSpaceViewRef, new CmRigidTxf());
    }

    /// <summary>
    /// Each entry is rebuilt with the copy constructor, so later changes to the source entries do
    /// not reach this list.
    /// </summary>
    public void SetExtViewRefs(CmExtViewRefs other) {
      Clear();
      for (int i = 0; i < other.Count; i++) {
        Insert(new CmExtViewRef(other.At(i)));
      }
    }

    // Process the ExtViewRef Objects
    void RecuCollectExtViews(CmDbRef rView, CmRigidTxf upTxf) {
      // Depth-first: each accepted view is inserted before its own external views are collected.
      // An exception is logged at the level where it occurs, so a failure inside a nested view
      // does not stop its parent's loop. A failure at this level does skip this view's remaining
      // siblings.
      try {
        using (CmComAutoRelease releaser = new CmComAutoRelease()) {
          EvraVan.ICyModelSpaceView view;
          view = (EvraVan.ICyModelSpaceView)CmOpContext.GetObjIfc(rView, IID.ICyModelSpaceView);
          releaser.Add(view);
          CmDbRef extViewRefMgrRef = new CmDbRef(view.ExtViewRefMgrRefEx);
          if (extViewRefMgrRef.IsNull) return;

          // ExtViewRefMgr is a 'composite' inside of each DbView
          EvraVan.ICyExtViewRefMgr extViewRefMgr;
          extViewRefMgr = releaser.GetAndTrack<EvraVan.ICyExtViewRefMgr>(extViewRefMgrRef, IID.ICyExtViewRefMgr);
          List<CmDbRef> extViewRefs;
          if (CyCom.GetRelatives(extViewRefMgr, CmRelationEnum.DESCENDANT | CmRelationEnum.EXACT, 262, out extViewRefs)) {
            // Now check all the ExtViewRefs:
            for (int i = 0; i < extViewRefs.Count; i++) {
              // first QI the DbRef to obtain the ExtViewRef
              EvraVan.ICyExtViewRef extViewRef;
              extViewRef = releaser.GetAndTrack<EvraVan.ICyExtViewRef>(extViewRefs[i], IID.ICyExtViewRef);

              // then query the ExtViewRef for info about the indicated view:
              int flags = extViewRef.Flags;
              String machineName = (string)extViewRef.machineName;
              String dbName = (string)extViewRef.DbPhysicalName;
              String label = (string)extViewRef.label;
              CmGuid guid = new CmGuid(extViewRef.RawViewIdEx);
              // Each reference's stored transform is scaled by the owner scale as it is, with no
              // zero check.
              CmRigidTxf txf = Owner.Scale * new CmRigidTxf(extViewRef.TransformationEx);

              // first see if ExtViewRef can be succesfully resolved:
              CmDbRef cmDbRef;
              if (!CmOpContext.ToDbRef(machineName, dbName, guid, out cmDbRef)) continue;
              // Skipped: references that cannot be resolved or resolve to null, the project's own
              // view, and views that Find already reports as present in the list.
              if (cmDbRef.IsNull || cmDbRef == Owner.ModelSpaceViewRef || Find(cmDbRef) >= 0) continue;
              // Compute the Txf Concatenation Method 
              CmRigidTxf cmTxf = upTxf * txf;
              // Now create a copy of this ExtViewRef:
              CmExtViewRef newExtView = new CmExtViewRef(machineName, dbName, label, guid, flags, cmTxf);
              // Records the database object of the reference itself. FindMSView and RemoveMSView
              // search on this value.
              newExtView.ExtViewRef = extViewRefs[i];
              Insert(newExtView);
              // Finally Check this ExternalView to see if it has ExtViewRefs:
              RecuCollectExtViews(cmDbRef, cmTxf);
            }
          }
        }
      }
      catch (Exception e) {
        CmLog.WriteException("Exception in ExtViewRefs.RecuCollectExtViews.", e);
      }
    }

    public CmExtViewRef GetExtView(int index) {
      return this[index];
    }

    /// <summary>
    /// Matches on ExtViewRef, not ViewRef, and returns the first matching index or -1.
    /// </summary>
    public int FindMSView(CmDbRef viewRef) {
      for (int i = 0; i < Count; i++) if (this[i].ExtViewRef == viewRef) return i;
      return -1;
    }

    /// <summary>
    /// Removes only the first match. Returns 0 when an entry was removed and -1 when none matched.
    /// </summary>
    public int RemoveMSView(CmDbRef viewRef) {
      int i = FindMSView(viewRef);
      if (i < 0) return -1;
      RemoveAt(i);
      return 0;
    }
  }


}
