namespace SelviZa.CloudWorx.Cyclone
{
	public partial class CmHierModel
	{
		/// <summary>
		/// The object a shortcut (class 119) points at; any other reference, or a shortcut whose
		/// target can't be read, is returned as it is.
		/// </summary>
		static Com.CmDbRef GetActualDbRef(Com.CmDbRef dbRef)
		{
			if (dbRef.ClsId != 119)
				return dbRef;
			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
				EvraVan.ICyCrossDbRef crossDbRef = cmObj.GetAndTrack<EvraVan.ICyCrossDbRef>(dbRef, Com.Clsid.IIDof(119));
				if (crossDbRef == null)
					return dbRef;
				try
				{
					Com.CmDbRef target = new Com.CmDbRef(crossDbRef.RefEx);
					return target.IsNull ? dbRef : target;
				}
				catch (System.Exception e)
				{
					CmLog.WriteException("Exception in HierModel.GetActualDbRef.", e);
					return dbRef;
				}
			}
		}

		/// <summary>
		/// Adds a shortcut to the object under the first top-level container named SHORTCUTS, the
		/// container DeleteShortcut removes shortcuts from, and returns the new child that leads to
		/// the object.
		/// </summary>
		public static bool CreateShortcut(Com.CmDbRef destRef, out Com.CmDbRef shortcutRef)
		{
			shortcutRef = new Com.CmDbRef();
			Com.CmDbRef rootRef = new Com.CmDbRef();
			if (!CanCreateShortcut(destRef) || !GetShortcutRootRef(ref rootRef))
				return false;
			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
				EvraVan.ICyDbObj rootObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(rootRef, Com.Clsid.IIDof(5));
				EvraVan.ICyDbObj destObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(destRef, Com.Clsid.IIDof(destRef.ClsId));
				if (rootObj == null || destObj == null)
					return false;
				try
				{
					rootObj.AddDescendant(destObj);
					System.Collections.Generic.List<Com.CmDbRef> children;
					if (!Com.CyCom.GetRelatives(rootObj, Com.CmRelationEnum.DESCENDANT | Com.CmRelationEnum.ANY, 5, out children))
						return false;
					foreach (Com.CmDbRef child in children)
					{
						if (GetActualDbRef(child) == destRef)
						{
							shortcutRef = child;
							return true;
						}
					}
					return false;
				}
				catch (System.Exception e)
				{
					CmLog.WriteException("Exception in HierModel.CreateShortcut.", e);
					return false;
				}
			}
		}

		/// <summary>
		/// Gives the object a new name; 0 on success, -1 on failure.
		/// </summary>
		public static int RenameObject(Com.CmDbRef dbRef, string name)
		{
			using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
			{
				EvraVan.ICyDbObj dbObj = cmObj.GetAndTrack<EvraVan.ICyDbObj>(dbRef, Com.Clsid.IIDof(5));
				if (dbObj == null)
					return -1;
				try
				{
					dbObj.Name = name;
					return 0;
				}
				catch (System.Exception e)
				{
					CmLog.WriteException("Exception in HierModel.RenameObject.", e);
					return -1;
				}
			}
		}
	}
}
