/*
 * Reads and edits the Cyclone object hierarchy through COM. It lists the containers under the user
 * account, finds containers by name, and gathers an object's name and visible children. It also
 * reads cross-database references and creates or removes objects. Each lookup turns a CmDbRef into
 * a COM interface through a CmComAutoRelease held in a using block. Failure is mostly reported as
 * a return code (0 for success, 1 or -1 otherwise) or as false. The instance part keeps a set of
 * visible class ids that filters children in GetObjectInfo and gates GetObjDisplayInfo; the static
 * methods share no state.
 */
using System;
using System.Collections.Generic;

namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmHierModel
	{
		/// <summary>
		/// Class ids allowed by IsClassVisible; while the set is empty, every class counts as
		/// visible.
		/// </summary>
		readonly CmSet<int> _VisibleClassIds = new CmSet<int>();
		/// <summary>
		/// Returns true for every id until SetClassVisible has added at least one; from then on
		/// only added ids pass. Example: after SetClassVisible(7), id 7 is visible and id 8 is not.
		/// </summary>
		public bool IsClassVisible(int classId)
		{
			if (_VisibleClassIds.Count == 0)
				return true;
			else
				return _VisibleClassIds.Contains(classId);
		}
		/// <summary>
		/// Adding the first id switches IsClassVisible from allowing every class to allowing only
		/// the added ones.
		/// </summary>
		public void SetClassVisible(int classId)
		{
			_VisibleClassIds.Add(classId);
		}
		/// <summary>
		/// Used by GetObjectInfo to filter children. A ref is hidden when its class is filtered out
		/// or its object is temporary or marked to be deleted; a ref whose object cannot be fetched
		/// counts as visible.
		/// </summary>
		bool IsDbRefVisible(Com.CmDbRef dbRef)
		{
			// The class id is read from the mClsId field of the S_CyDbRef form of the ref.
			if (!IsClassVisible(((EvraVan.S_CyDbRef)dbRef).mClsId))
				return false;

			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
				EvraVan.ICyDbObj dbObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(dbRef, Com.Clsid.IIDof(dbRef.ClsId));
				// An object that cannot be fetched is not hidden; only the class filter above
				// applied to it.
				if (dbObj == null)
					return true;
				if (dbObj.IsTemporary == true)
					return false;
				if (dbObj.IsToBeDeleted == true)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Returns 1 when the object cannot be fetched, is temporary or is marked to be deleted,
		/// leaving objName empty and cwChildren empty. Otherwise it returns 0 with the object's
		/// name and those descendants that pass IsDbRefVisible. A failed GetRelatives call still
		/// returns 0, with no children.
		/// </summary>
		public int GetObjectInfo(Com.CmDbRef dbRef, out string objName, out System.Collections.Generic.List<Com.CmDbRef> cwChildren)
		{
		   	cwChildren = new System.Collections.Generic.List<Com.CmDbRef>();
		   	objName = "";
		   	using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
		   	{
		   		EvraVan.ICyDbObj dbObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(dbRef, Com.Clsid.IIDof(5));
		   		if (dbObj == null)
		   		{
		   			return 1;
		   		}
		   		if (dbObj.IsTemporary == true)
		   			return 1;
		   		if (dbObj.IsToBeDeleted == true)
		   			return 1;

		   		objName = dbObj.Name as string;
		   		System.Collections.Generic.List<Com.CmDbRef> results = null;
		   		if (Com.CyCom.GetRelatives(dbObj,	Com.CmRelationEnum.DESCENDANT | Com.CmRelationEnum.ANY, 5, out results))
		   		{
		   			foreach (Com.CmDbRef cmChild in results)
		   			{
					        // Visibility is tested on the ref returned by GetActualDbRef, but the
					        // unresolved child ref is the one added.
					        Com.CmDbRef actChildRef = GetActualDbRef(cmChild);
					        if (!IsDbRefVisible(actChildRef))
					   	       		continue;
		   				cwChildren.Add(cmChild);
		   			}
		   		}
		   	}
		   	return 0;
		}
		/// <summary>
		/// The outputs are set to empty strings first, so a return of 1 (no cross-database
		/// reference behind dbRef) leaves them empty. On 0 they hold the reference's name, server
		/// and database name; each is null when the COM value is not a string.
		/// </summary>
		public int GetShortcutInfo(Com.CmDbRef dbRef, out string objName, out string serverName, out string dbName)
		{
			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
				serverName = "";
				dbName = "";
				objName = "";
				EvraVan.ICyCrossDbRef crossDbRef = cmObj.GetAndTrack<EvraVan.ICyCrossDbRef>(dbRef, Com.Clsid.IIDof(119));
				if (crossDbRef == null)
					return 1;

				objName = crossDbRef.Name as string;
				serverName = crossDbRef.ServerName as string;
				dbName = crossDbRef.dbName as string;
			}
			return 0;
		}

		/// <summary>
		/// containerNames is a comma-separated list matched exactly, without trimming. A plain
		/// entry adds the matching top-level container itself; an entry ending in '+' adds that
		/// container's descendants instead. Example: "SHORTCUTS,Scans+" yields the container named
		/// SHORTCUTS plus every descendant of the container named Scans. A failure code from
		/// GetTopLevelContainers is returned unchanged and leaves the ref argument untouched.
		/// </summary>
		public static int GetTopLevelContainersByName(string containerNames, ref System.Collections.Generic.List<Com.CmDbRef> resultCmTopLevelContainers)
		{
			Dictionary<string, int> dicContainerNames = new Dictionary<string, int>();
			foreach (string containerName in containerNames.Split(new char[] { ',' }))
			{
				// The dictionary serves as a set of names; a repeated name just overwrites its
				// entry.
				dicContainerNames[containerName] = 1;
			}

			System.Collections.Generic.List<Com.CmDbRef> resultList = new System.Collections.Generic.List<Com.CmDbRef>();

			System.Collections.Generic.List<Com.CmDbRef> retDbrefs;
			int topCntrResult = GetTopLevelContainers(out retDbrefs);
			if (topCntrResult != 0)
				return topCntrResult;

			for (int i = 0; i < retDbrefs.Count; i++)
			{
				Com.CmDbRef item = retDbrefs[i];
				using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
				{
					EvraVan.ICyDbObj dbObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(item, Com.IID.ICyDbObj);
					if (dbObj == null)
						continue;

					string name = dbObj.Name as string;
					if (name == null)
						continue;

					if (dicContainerNames.ContainsKey(name))
					{
						resultList.Add(item);
						continue;
					}
					// A container whose name matches neither form is skipped.
					if (!dicContainerNames.ContainsKey(name + '+'))
						continue;
					System.Collections.Generic.List<Com.CmDbRef> relatives = null;
					if (Com.CyCom.GetRelatives(dbObj, Com.CmRelationEnum.DESCENDANT | Com.CmRelationEnum.ANY, 5, out relatives))
					{
						foreach (Com.CmDbRef relative in relatives)
						{
							resultList.Add(relative);
						}
					}
				}
			}
			resultCmTopLevelContainers = resultList;
			return 0;
		}
		/// <summary>
		/// Returns 0 with the first top-level container whose name equals containerName exactly, or
		/// -1 with an empty ref when none does. A failure from GetTopLevelContainers is passed
		/// through, also with an empty ref.
		/// </summary>
		public static int GetTopLevelContainerByName(string containerName, out Com.CmDbRef rContainer)
		{
			System.Collections.Generic.List<Com.CmDbRef> retDbrefs;
			int topCntrResult = GetTopLevelContainers(out retDbrefs);
			if (topCntrResult != 0)
			{
				rContainer = new Com.CmDbRef();
				return topCntrResult;
			}
			foreach (Com.CmDbRef dbRef in retDbrefs)
			{
				// The lookup goes through a copy of the ref; the ref from the list is the one
				// returned.
				Com.CmDbRef act = new Com.CmDbRef(dbRef);
				using (Com.CmComAutoRelease cmObj =
					new Com.CmComAutoRelease())
				{
					EvraVan.ICyDbObj dbObj =
						cmObj.GetAndTrack<EvraVan.ICyDbObj>(act, Com.IID.ICyDbObj);
					if (dbObj == null)
					{
						continue;
					}
					string fullName = dbObj.Name as string;
					if (fullName == null)
					{
						continue;
					}
					if (fullName == containerName)
					{
						rContainer = dbRef;
						return 0;
					}
				}
			}
			rContainer = new Com.CmDbRef();
			return -1;
		}

		/// <summary>
		/// Succeeds only for refs that pass CanCreateModelspaceView (class id 30). The model
		/// space's toolkit named Cyclone.ModelSpaceTools creates the view, and the result is true
		/// when the new ref is not null. newViewRef stays an empty ref on every earlier false.
		/// </summary>
		public static bool CreateModelSpaceView(Com.CmDbRef modelSpaceDbRef, out Com.CmDbRef newViewRef)
		{
			newViewRef = new Com.CmDbRef();
			if (!CanCreateModelspaceView(modelSpaceDbRef))
				return false;
			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
			   	EvraVan.ICyModelSpace modelSpaceObj = cmObj.GetAndTrack<EvraVan.ICyModelSpace>(modelSpaceDbRef, Com.Clsid.IIDof(30));
			   	if (modelSpaceObj == null)
			   		return false;
			   	// GetToolkitByName takes the name as a ref object, hence the boxed local.
			   	object toolkitName = "Cyclone.ModelSpaceTools";
			   	EvraVan.ICyModelSpaceTools modelSpaceTkObj = cmObj.Track<EvraVan.ICyModelSpaceTools>(modelSpaceObj.GetToolkitByName(ref toolkitName));
			   	if (modelSpaceTkObj == null)
			   		return false;
			   	newViewRef = new Com.CmDbRef(modelSpaceTkObj.CreateNewViewEx());
			   	return !newViewRef.IsNull;
			}
		}

		/// <summary>
		/// Removes the shortcut from the first container found by GetShortcutRootRef, not from a
		/// caller-given parent. Returns -1 when that container or the shortcut cannot be fetched.
		/// Exceptions during removal are logged and rethrown, so they reach the caller instead of a
		/// return code.
		/// </summary>
		public static int DeleteShortcut(Com.CmDbRef rShortcut)
		{
			Com.CmDbRef dbRef = new Com.CmDbRef();
			if (!GetShortcutRootRef(ref dbRef))
				return -1;
			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
				EvraVan.ICyDbObj rootObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(dbRef, Com.Clsid.IIDof(5));
				if (rootObj == null)
					return -1;
				EvraVan.ICyCrossDbRef shortcutObj = cmObj.GetAndTrack<EvraVan.ICyCrossDbRef>(rShortcut, Com.Clsid.IIDof(119));
				if (shortcutObj == null)
					return -1;
            	try
            	{
					rootObj.RemoveDescendant(shortcutObj);
					return 0;
            	}
				catch (System.Exception e)
				{
					CmLog.WriteException("Exception in HierModel.DeleteShortcut.", e);
					throw;
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as DeleteShortcut with an explicit parent: -1 if either object
		/// cannot be fetched, 0 after removal, and exceptions logged and rethrown.
		/// </summary>
		public static int DeleteObject(Com.CmDbRef rObject, Com.CmDbRef rParent)
		{
			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
		   		EvraVan.ICyDbObj parentObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(rParent, Com.Clsid.IIDof(5));
		   		if (parentObj == null)
			   		return -1;
		   		EvraVan.ICyDbObj daughterObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(rObject, Com.Clsid.IIDof(5));
				if (daughterObj == null)
					return -1;
		   		try
		   		{
			   		parentObj.RemoveDescendant(daughterObj);
			   		return 0;
		   		}
				catch (System.Exception e)
				{
					CmLog.WriteException("Exception in HierModel.DeleteObject.", e);
					throw;
				}
			}
		}

		/// <summary>
		/// Reloads the registered databases first, then returns the descendants of the session's
		/// user account as reported by GetRelatives. Any failure, including an exception, is logged
		/// and yields -1 with an empty list.
		/// </summary>
		public static int GetTopLevelContainers(out System.Collections.Generic.List<Com.CmDbRef> topCmLevelCntrs)
		{
			topCmLevelCntrs = new System.Collections.Generic.List<Com.CmDbRef>();
			try
			{
				Com.CmSessionUtils.ReloadRegisteredDbs();
				Com.CmDbRef userDbRef = Com.CmSessionUtils.UserAccountRef;
				using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
				{
					EvraVan.ICyDbObj accountObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(userDbRef, Com.IID.ICyDbObj);
					if (accountObj == null)
					{
						CmLog.WriteLine("Failed to get Cyclone user account.");
						return -1;
					}

					System.Collections.Generic.List<Com.CmDbRef> relativesDbRefs;
					if (Com.CyCom.GetRelatives(accountObj,	Com.CmRelationEnum.DESCENDANT | Com.CmRelationEnum.ANY, 13, out relativesDbRefs))
					{
						topCmLevelCntrs = relativesDbRefs;
						return 0;
					}
				}
			}
			catch (System.Exception e)
			{
				CmLog.WriteLine("Exception in GetTopLevelContainers: {0}", e);
				return -1;
			}
			CmLog.WriteLine("Failed to get top level containers.");
			return -1;
		}

		/// <summary>
		/// Resolves dbRef with GetActualDbRef and returns false with empty children when the
		/// resolved class is filtered out or its info cannot be read. Refs of class 119, the class
		/// GetShortcutInfo queries, get the database name appended. Example: a shortcut named Scan
		/// in database Site shows as "Scan(? Site)".
		/// </summary>
		public bool GetObjDisplayInfo(Com.CmDbRef dbRef, out Com.CmDbRef actRef, out string objName, out	System.Collections.Generic.List<Com.CmDbRef> rChildren)
		{
			objName = "";
			actRef = GetActualDbRef(dbRef);
			if (!IsClassVisible(actRef.ClsId))
			{
				rChildren = new System.Collections.Generic.List<Com.CmDbRef>();
				return false;
			}

		   	if (dbRef.ClsId == 119)
		   	{
				// Resolution returned the same ref, so the object's own info is shown. The suffix
				// is added only if the cross-database data can be read, and it is left off when
				// the database name is null.
				if (actRef == dbRef) // not a real shortcut ?
				{
					if (GetObjectInfo(actRef, out objName, out rChildren) != 0)
						return false;
					string serverName;
					string cmDbName;
					string shortcutName;
					if (GetShortcutInfo(dbRef, out shortcutName, out serverName, out cmDbName) == 0)
						objName = cmDbName != null ? shortcutName + "(? " + cmDbName + ")" : shortcutName;
				}
				else
				{
					// The ref resolved to a different object, whose name is used unchanged. Only
					// if that object cannot be read does the shortcut's own name plus the suffix
					// stand in; rChildren then stays the empty list GetObjectInfo set.
					if (GetObjectInfo(actRef, out objName, out rChildren) != 0)
					{
						string serverName;
						string cmDbName;
						if (GetShortcutInfo(dbRef, out objName, out serverName, out cmDbName) != 0)
							return false;
						objName += "(? " + cmDbName + ")";
					}
				}
		   	}
			else
			{
			   	if (GetObjectInfo(actRef, out objName, out rChildren) != 0)
			   		return false;
			}

		   	return true;
		}

		static bool CanCreateModelspaceView(Com.CmDbRef dbRef)
		{
			if (dbRef.ClsId == 30)
				return true;
			return false;
		}

		/// <summary>
		/// Class id 119 is rejected first; only the five listed ids allow a shortcut.
		/// </summary>
		static bool CanCreateShortcut(Com.CmDbRef dbRef)
		{
			if (dbRef.ClsId == 119)
				return false;
			if ((dbRef.ClsId == 20)
				|| (dbRef.ClsId == 29)
				|| (dbRef.ClsId == 347)
				|| (dbRef.ClsId == 30)
				|| (dbRef.ClsId == 31))
				return true;
			return false;
		}

		/// <summary>
		/// Takes the first container returned for the name SHORTCUTS. dbRef is written only on
		/// success, so on false it keeps the caller's value.
		/// </summary>
		static bool GetShortcutRootRef(ref Com.CmDbRef dbRef)
		{
			System.Collections.Generic.List<Com.CmDbRef> resultCmTopLevelContainers = new System.Collections.Generic.List<Com.CmDbRef>();

			if (GetTopLevelContainersByName("SHORTCUTS", ref resultCmTopLevelContainers) == 0 && resultCmTopLevelContainers.Count > 0)
			{
				dbRef = resultCmTopLevelContainers[0];
				return true;
			}

			return false;
		}
	}
}
