/*
 * Keeps the layer list of one CmProject and ties the project's point clouds to those layers.
 * CheckoutLayersFromView loads a view's layers and assigns clouds to them. The AddObject and
 * ClearObjects methods move clouds between layers. The SetLayer methods change one layer by name
 * and pass the change on to the point view manager and the renderer. Current is an index into this
 * list, set only while main layers (prefix 0) are loaded.
 */
using System;
using System.Collections.Generic;
using Com = SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	public class CmLayers : CmList<CmLayer>, ICmLayers
	{
		readonly CmProject _Owner;
		/// <summary>
		/// Index of the current layer; it stays 0 until SetCurrentFromLayerId finds a match.
		/// </summary>
		int _Current;

		public CmProject Owner { get { return _Owner; } }
		public int Current { get { return _Current; } }

		public CmLayers(CmProject owner)
		{
			_Owner = owner;
			_Current = 0;
			Reserve(64);
		}

		/// <summary>
		/// A nonzero extOnly removes only layers that are not frozen. Iterating backwards keeps indices valid
		/// during RemoveAt.
		/// </summary>
		public void ClearLayers(int extOnly)
		{
			if (extOnly == 0)
			{
				Clear();
				return;
			}
			for (int a = Count - 1; a >= 0; a--)
				if (!this[a].IsFrozen)
					RemoveAt(a);
		}
		/// <summary>
		/// Appends every layer of the view. A nonzero prefix tags names with its last two digits,
		/// zero-padded: prefix 7 gives "07_Trees" and prefix 112 gives "12_Trees". Prefix 0 keeps
		/// the names, freezes the layers and sets Current. Any exception is logged and swallowed,
		/// leaving the layers added before it in place.
		/// </summary>
		public void CheckoutLayersFromView(Com.CmDbRef viewRef, int prefix)
		{
			try
			{ 
				using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
				{
					EvraVan.ICyModelSpaceView cyModelView = cmObj.Track<EvraVan.ICyModelSpaceView>((EvraVan.ICyModelSpaceView)Com.CmOpContext.GetObjIfc(viewRef,Com.IID.ICyModelSpaceView));
					EvraVan.ICyLayerMgr pLayerMgr = cmObj.Track<EvraVan.ICyLayerMgr>(cyModelView.LayerManager);
					int nums = pLayerMgr.LayerCount;
					for (int i = 0; i < nums; i++)
					{
						EvraVan.ICyLayer cyLayer = cmObj.Track<EvraVan.ICyLayer>(pLayerMgr.LayerById(i));
						// Layer id 0 is always named Default, whatever name it has in the view.
						string layerName = i == 0 ? "Default" : (string)cyLayer.Name;
						string name = prefix > 0 ? string.Format("{0:d2}_{1}", prefix % 100, layerName) : layerName;
						EvraVan.S_CyAppearance appearance = cyLayer.AppearanceEx;
						CycloneModel.Geometry.RGBA color = new CycloneModel.Geometry.RGBA(appearance.mDiffuseColorXRGB);
						Com.CmDbRef cmDbRef = new Com.CmDbRef(cyLayer.WrapperRefEx);
						EvraVan.S_CyDbRef cyDbRef = (EvraVan.S_CyDbRef) cmDbRef; 
						int overrideState = cyModelView.LayerOverrideStateEx(ref cyDbRef);
						bool visible = (overrideState & 1) == 0;    // cmLayerFlags_override_invisible = 0x0001
						bool colorOver = (overrideState & 2) != 0;  // cmLayerFlags_override_color = 0x0002
						bool selectable = (overrideState & 8) == 0; // cmLayerFlags_override_non_selectable = 0x0008

						CmLayer cmLayer = new CmLayer(cmDbRef, viewRef, i, name, visible, selectable, colorOver, color);
						// Layers loaded with prefix 0 are marked frozen, so ClearLayers with a
						// nonzero argument keeps them.
						cmLayer.IsFrozen = (prefix == 0); // treat main layers frozen
						Insert(cmLayer);
						// The new layer's index is taken as Count - 1.
						int ndx = Count - 1;
						if (i == 0)
						{
							// Layer 0 first takes every cloud of this view as its default; the
							// later layers then claim their own descendants.
							ClearObjectsInView(viewRef, ndx);
						}
						else
						{
							System.Collections.Generic.List<Com.CmDbRef> pcDbrefs = null;
							if (Com.CyCom.GetRelatives(cyLayer,	Com.CmRelationEnum.DESCENDANT | Com.CmRelationEnum.ANY, 300, out pcDbrefs))
							{
								for (int j = 0; j < pcDbrefs.Count; j++)
									AddObject(pcDbrefs[j], ndx);
							}
						}
					}
					if (prefix == 0)
					{
						int layerId = pLayerMgr.CurrentLayer;
						SetCurrentFromLayerId(layerId);
					}
				}
			}
			catch (System.Exception e)
			{
				CmLog.WriteException("Exception in Layers.CheckoutLayersFromView.", e);
			}
		}
		/// <summary>
		/// Returns the first non-deleted layer with id 0 in the given view, or -1.
		/// </summary>
		private int FindDefaultLayerOfView(Com.CmDbRef viewRef)
		{
			for (int i = 0; i < Count; i++)
			{
				CmLayer lay = At(i);
				if (lay.IsDeleted)
					continue;
				if (lay.LayerId != 0)
					continue;
				if (lay.ViewRef != viewRef)
					continue;
				return i;
			}
			return -1;
		}
		/// <summary>
		/// Matches only layers of the owner's model space view; if the first match is deleted,
		/// Current is left unchanged.
		/// </summary>
		private void SetCurrentFromLayerId(int layerId)
		{
			Com.CmDbRef viewRef = Owner.ModelSpaceViewRef;
			for (int i = 0; i < Count; i++)
			{
				CmLayer cmLayer = At(i);
				if (cmLayer.LayerId != layerId)
					continue;
				if (cmLayer.ViewRef != viewRef)
					continue;
				if (cmLayer.IsDeleted == true)
					return;
				_Current = i;
				return;
			}
		}

		/// <summary>
		/// Falls back to the default layer of the cloud's view when rLayer is null or not in the
		/// list. Returns 0 if no layer is found, 2 if the cloud is already on that layer, and 1
		/// after moving it.
		/// </summary>
		public int AddObject(CmPointCloud pointCloud, Com.CmDbRef rLayer)
		{
			int found = rLayer.IsNull ? -1 : Find(rLayer);
			if (found < 0) found = FindDefaultLayerOfView(pointCloud.ViewRef);
			if (found < 0)
				return 0;
			if (pointCloud.Layer == this[found])
				return 2;
			pointCloud.Layer = this[found];
			return 1;
		}
		/// <summary>
		/// layer is an index into this list. Returns 0 if the cloud ref is not among the owner's
		/// point clouds; otherwise it returns 2 or 1 as the other overload does.
		/// </summary>
		public int AddObject(Com.CmDbRef pointRef, int layer)
		{
			int found = Owner.PointClouds.Find(pointRef);
			if (found < 0)
				return 0;
			CmPointCloud point = Owner.PointClouds[found];
			if (point.Layer == this[layer])
				return 2;
			point.Layer = this[layer];
			return 1;
		}

		/// <summary>
		/// Moves every cloud of the project to the first layer; returns 0 when there are no layers.
		/// </summary>
		public int ClearObjects()
		{
			if (Count == 0)
				return 0;
			CmLayer layer0 = this[0];
			for (int i = 0; i < Owner.PointClouds.Count; i++)
			{
				CmPointCloud point = Owner.PointClouds[i];
				point.Layer = layer0;
			}
			return 1;
		}

		/// <summary>
		/// Works like ClearObjects, but only for clouds whose view is rView, and uses the layer at
		/// defLayerIndex.
		/// </summary>
		public int ClearObjectsInView(Com.CmDbRef rView, int defLayerIndex)
		{
			if (Count == 0)
				return 0;
			CmLayer defLayer = this[defLayerIndex];
			for (int i = 0; i < Owner.PointClouds.Count; i++)
			{
				CmPointCloud point = Owner.PointClouds[i];
				if (point.ViewRef == rView)
					point.Layer = defLayer;
			}
			return 1;
		}

		/// <summary>
		/// Collects the refs of clouds on the layer, skipping Pce clouds and, with srcOnly, any
		/// CloudType other than 0. The backward loop adds them in reverse list order.
		/// </summary>
		void GetCloudRefsOfLayer(bool srcOnly, int layerIndex, System.Collections.Generic.List<Com.CmDbRef> rClouds)
		{
			CmLayer layer = this[layerIndex];
			for (int i = Owner.PointClouds.Count - 1; i >= 0; i--)
			{
				CmPointCloud point = Owner.PointClouds[i];
				if (point.IsPce)
					continue;
				if (srcOnly) if (point.CloudType != 0) continue;
				if (point.Layer == layer)
					rClouds.Add(point.Ref);
			}
		}

		private int IndexOfName(string name)
		{
			for (int i = 0; i < Count; i++) if (this[i].Name == name) return i;
			return -1;
		}

		/// <summary>
		/// Does nothing when the name is missing or the value is unchanged. Setting IsVisible also
		/// writes the view's override flag, and the change handler then hides or shows the layer's
		/// point sets.
		/// </summary>
		public void SetLayerVisible(string name, bool visible)
		{
			int i = IndexOfName(name);
			if (i < 0) return;
			CmLayer lyr = this[i];
			if (lyr.IsVisible == visible) return;
			lyr.IsVisible = visible;
			OnLayerVisibilityChange(i, true);
		}

		public void SetLayerSelectable(string name, bool selectable)
		{
			int i = IndexOfName(name);
			if (i < 0) return;
			CmLayer lyr = this[i];
			if (lyr.IsSelectable == selectable) return;
			lyr.IsSelectable = selectable;
			OnLayerSelectabilityChange(i, true);
		}

		public void SetLayerColorOver(string name, bool colorOver)
		{
			int i = IndexOfName(name);
			if (i < 0) return;
			CmLayer lyr = this[i];
			if (lyr.IsColorOverride == colorOver) return;
			lyr.IsColorOverride = colorOver;
			OnLayerColorChange(i, true);
		}

		public void SetLayerColor(string name, CycloneModel.Geometry.RGBA color)
		{
			int i = IndexOfName(name);
			if (i < 0) return;
			CmLayer lyr = this[i];
			if (lyr.Color == color) return;
			lyr.Color = color;
			// A new color needs a render update only while the layer overrides color.
			if (lyr.IsColorOverride) OnLayerColorChange(i, true);
		}

		/// <summary>
		/// Applies several changes at once and passes false, so no change triggers render
		/// optimization.
		/// </summary>
		public void SetLayerOverride(string name, bool visible, bool selectable, bool colorOver, CycloneModel.Geometry.RGBA Color)
		{
			int i = IndexOfName(name);
			if (i < 0) return;
			CmLayer lyr = this[i];
			if (lyr.IsVisible != visible) { lyr.IsVisible = visible; OnLayerVisibilityChange(i, false); }
			if (lyr.IsSelectable != selectable) { lyr.IsSelectable = selectable; OnLayerSelectabilityChange(i, false); }
			if (lyr.IsColorOverride != colorOver) { lyr.IsColorOverride = colorOver; OnLayerColorChange(i, false); }
		}

		void OnLayerVisibilityChange(int layerIndex, bool updateForRender)
		{
			CmLayer lyr = this[layerIndex];
			bool visible = lyr.IsVisible;
			Com.CmDbRef viewRef = lyr.ViewRef;
			System.Collections.Generic.List<Com.CmDbRef> lists = new System.Collections.Generic.List<Com.CmDbRef>();
			GetCloudRefsOfLayer(true, layerIndex, lists);
			// Nothing is sent to the point view manager for a layer without a view or without
			// source clouds.
			if ((!viewRef.IsNull) && (lists.Count > 0))
			{
				CmPointViewMgr viewMgr = Owner.PointViewManagers.GetPointViewMgr(viewRef);
				if (viewMgr == null) return;
				EvraVan.ICyComPointViewMgr pynt_view_mgr = viewMgr.Interface;
				object objArray = Com.CyCom.DbRefListToVariant(lists);
				// Passes 0 when the layer is visible and 1 when it is hidden.
				pynt_view_mgr.HidePointSets(visible ? 0 : 1, ref objArray);
				Owner.LodManager.PartitionChange = 1;
			}
			if (updateForRender)
				Owner.PointBlocks.OptimizeForRenderer(2);
			CmLog.WriteLine2("OnLayerVisibilityChange({0})", layerIndex);
		}

		/// <summary>
		/// Only logs; selectability is kept in the layer itself.
		/// </summary>
		void OnLayerSelectabilityChange(int layerIndex, bool updateForRender)
		{
			CmLog.WriteLine2("OnLayerSelectabilityChange({0})", layerIndex);
		}

		void OnLayerColorChange(int layerIndex, bool updateForRender)
		{
			if (updateForRender)
				Owner.PointBlocks.OptimizeForRenderer(1);
			CmLog.WriteLine2("OnLayerColorChange({0})", layerIndex);
		}
	}
}
