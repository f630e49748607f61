/*
 * Represents one Cyclone point set and keeps its database reference, its view and model space
 * references, its point count, layer and per-cloud colorer. The constructor fills defaults.
 * Setting ViewRef resolves MsRef. LoadColorSettings then reads either project view attributes
 * alone (plug-in engine clouds) or the point set and view graphics parameters (imported clouds),
 * and passes the result through SetMapMode, SetMapType and SetMappingRange. MapId and UnmapId
 * register the cloud with the point view manager stored under its view reference. Ref and ViewRef
 * must be set before IsPce, color loading or mapping are used, because those read both references.
 */
using System;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.Cyclone
{
	//////////////////////////////////////////////////////////////////////
	// CmPointCloud class
	//
	// This class represents a Cyclone PointCloud, which is the same as a
	// Cyclone PointSet.  
	//////////////////////////////////////////////////////////////////////

	public class CmPointCloud : ICmSortable
	{
		/// <summary>
		/// The as cast yields null when the stored reference is not an IComparable, and it is also
		/// null while Ref is unset.
		/// </summary>
		public System.IComparable  Key 
		{
			get { return _Ref as System.IComparable; }
		}

		// Owner
		private CmPointClouds _Owner;

		public CmPointClouds Owner
		{
			get { return _Owner; }
		}

		public CmProject OwnerProject
		{
			// Goes through _Owner, so a cloud built with a null owner throws in every member that
			// reaches the project, including visibility, selection, mapping and color loading.
			get { return _Owner.Owner; }
		}

		// CloudType
		private int _CloudType;

		public int CloudType
		{
			get { return _CloudType; }
			set { _CloudType = value; }
		}

		// SetSize
		private long _SetSize;

		public long SetSize
		{
			get { return _SetSize; }
			set { _SetSize = value; }
		}

		// Ref
		private CmDbRef _Ref;

		public CmDbRef Ref
		{
			get { return _Ref; }
			set { _Ref = value; }
		}

		// ViewRef
		private CmDbRef _ViewRef;

		public CmDbRef ViewRef
		{
			get { return _ViewRef; }
			set
			{
				// The reference is stored first because the lookup below reads _ViewRef. The view
				// is opened over COM and its exact ModelSpace ancestor is written straight into
				// _MsRef. This setter is the only place MsRef changes, and the auto-release scope
				// frees the view interface when it ends.
				_ViewRef = value;

				using (CmComAutoRelease a = new CmComAutoRelease())
				{
					ICyModelSpaceView view = (ICyModelSpaceView)CmOpContext.GetObjIfc(_ViewRef, IID.ICyModelSpaceView);
					a.Add(view);

					CyCom.GetRelative(
						view, 
						CmRelationEnum.ANCESTOR|CmRelationEnum.EXACT, 
						CmCyTypeId.kCyTId_ModelSpace, 
						out _MsRef);
				}
			}
		}

		// MsRef
		private CmDbRef _MsRef;

		public CmDbRef MsRef
		{
			get { return _MsRef; }
		}

		// poinset ID
		private int _SetId;

		public int SetId
		{
			get { return _SetId; }
			set { _SetId = value; }
		}

		// Txf
		private CmRigidTxf _Txf;

		public CmRigidTxf Txf
		{
			get { return _Txf; }
			set { _Txf = value; }
		}

		// HasIntensities
		private bool _HasIntensities;

		public bool HasIntensities
		{
			get { return _HasIntensities; }
			set { _HasIntensities = value; }
		}

		// HasColors
		private bool _HasColors;

		public bool HasColors
		{
			get { return _HasColors; }
			set { _HasColors = value; }
		}

		// IsPce flag
		public bool IsPce
		{
			// Casts _Ref and compares its class id, so Ref must be set before this is read.
			// CreatePceCloudForView gives its clouds exactly this class id.
			get { return ( ((S_CyDbRef)_Ref).mClsId == (int)CmCyTypeId.kCyTId_PointCloudSetPce ); }
		}

		// ObjColor
		private RGBA _ObjColor;

		public RGBA ObjColor
		{
			get { return _ObjColor; }
			set { _ObjColor = value; }
		}

		// ActualMapMode
		private IntensityMapMode _ActualMapMode;

		public IntensityMapMode ActualMapMode
		{
			// The mode in effect after SetMapMode has adjusted for missing colors or intensities.
			// It can differ from Colorer.ColorMappingMode, which keeps the requested mode.
			get { return _ActualMapMode; }
		}

		// Colorer
		private CmPointColorer _Colorer;

		public CmPointColorer Colorer
		{
			get { return _Colorer; }
			set { _Colorer = value; }
		}

		// Layer reference
		private CmLayer _Layer;

		public CmLayer Layer
		{
			get { return _Layer; }
			set { _Layer = value; }
		}

		//////////////////////////////////////////////////////////////////////
		// Constructor
		//////////////////////////////////////////////////////////////////////

		public CmPointCloud(CmPointClouds owner)
		{
			_Owner = owner;

			_CloudType = 0;
			_SetSize = 0;
			_SetId = 0;
			_Txf = new CmRigidTxf();
			_Layer = null;	// save overhead of assigning for every pointcloud

			// Both flags start true, so SetMapMode applies no fallback until LoadColorSettingsImp
			// reads the real flags from the point set.
			_HasIntensities = true;
			_HasColors = true;

			_Colorer = new CmPointColorer();
			// Copied from the new colorer's default so ActualMapMode has a value before any
			// SetMapMode call.
			_ActualMapMode = _Colorer.ColorMappingMode;

			_ObjColor = RGBA.Black;
		}

		//////////////////////////////////////////////////////////////////////
		// Compare two point clouds, necessary for CmListView sorting
		//////////////////////////////////////////////////////////////////////

		public static int Compare(CmPointCloud a, CmPointCloud b)
		{
			// Each Ref is wrapped in a new CmDbRef before CmDbRef.Compare runs, so ordering
			// follows the database references.
			return CmDbRef.Compare( new CmDbRef(a.Ref), new CmDbRef(b.Ref) );
		}

		//////////////////////////////////////////////////////////////////////
		// colorer functions
		//////////////////////////////////////////////////////////////////////
		public int GetColorMappingMode()
		{
			return (int)_Colorer.ColorMappingMode;
		}

		public int GetIntensityMapType()
		{
			return (int)_Colorer.IntensityMapType;
		}

		public float GetMinMappedValue()
		{
			return _Colorer.MinMappedValue;
		}

		public float GetMaxMappedValue()
		{
			return _Colorer.MaxMappedValue;
		}

		public void SetMapMode(IntensityMapMode mapMode)
		{
			// The requested mode is kept on the colorer, and only _ActualMapMode is downgraded.
			// Example: IMAP_ORIG with HasColors false and HasIntensities true gives IMAP_ON, and
			// with both false it gives IMAP_APPR. IMAP_ON without intensities but with colors
			// gives IMAP_ORIG.
			this.Colorer.ColorMappingMode = mapMode;

			_ActualMapMode = this.Colorer.ColorMappingMode;

			if (_ActualMapMode == IntensityMapMode.IMAP_ORIG && !_HasColors)
			{
				if (!_HasIntensities) _ActualMapMode = IntensityMapMode.IMAP_APPR;
				else _ActualMapMode = IntensityMapMode.IMAP_ON;
			}
			else if (_ActualMapMode == IntensityMapMode.IMAP_ON && !_HasIntensities)
			{
				if (!_HasColors) _ActualMapMode = IntensityMapMode.IMAP_APPR;
				else _ActualMapMode = IntensityMapMode.IMAP_ORIG;
			}

		}

		public void SetMapType(SchemeType scheme)
		{
			this.Colorer.IntensityMapType = scheme;
		}

		public void SetMappingRange(float minMap, float maxMap)
		{
			this.Colorer.SetMappingRange(minMap, maxMap);
		}

		//////////////////////////////////////////////////////////////////////
		// visibility functions
		//////////////////////////////////////////////////////////////////////

		// considers cloud type, preferences, and layer 
		// if srcOnly is true, only considers cloud type
		public bool IsVisible(bool srcOnly)
		{
			// Non-CAD clouds are hidden when srcOnly is set. Otherwise a nonzero DispClash shows
			// only CUT_TYPE and a zero one shows only FILL_TYPE. CAD clouds are hidden when
			// DispPoint is zero, then follow their layer, and count as visible with no layer.
			if (_CloudType != (int)CmCloudType.CAD_TYPE)
			{
				if (srcOnly) return false;
				else if (OwnerProject.Preferences.DispClash != 0) return _CloudType == (int)CmCloudType.CUT_TYPE;
				else return _CloudType == (int)CmCloudType.FILL_TYPE;
			}
			else if (OwnerProject.Preferences.DispPoint == 0) return false;
			else if (Layer != null) return Layer.IsVisible;
			
			return true;
		}

		// returns the visibility of the layer that contains this cloud
		public bool IsLayerVisible()
		{
			return (Layer!=null)? Layer.IsVisible: true;
		}

		// boolean to determine if a point cloud can be selected based on layer,
		// point cloud type, and clash detection settings
		public bool IsSelectable()
		{
			// Same decision as IsVisible with srcOnly false, except that a CAD cloud with a layer
			// follows the layer's selectability instead of its visibility.
			if (_CloudType != (int)CmCloudType.CAD_TYPE)
			{
				if (OwnerProject.Preferences.DispClash != 0)
					return _CloudType == (int)CmCloudType.CUT_TYPE;
				else
					return _CloudType == (int)CmCloudType.FILL_TYPE;
			}
			else if (OwnerProject.Preferences.DispPoint == 0) 
				return false;
			else if (Layer != null) 
				return Layer.IsSelectable;

			return true;
		}

		//////////////////////////////////////////////////////////////////////
		// point color overriding functions
		//////////////////////////////////////////////////////////////////////

		// returns either the layer color if override is on, or own object color
		public RGBA GetDispColor() 
		{
			// With no layer, or a layer without color override, the cloud's own ObjColor is
			// returned.
			return (Layer != null && Layer.IsColorOverride)? Layer.Color: _ObjColor;
		}

		//////////////////////////////////////////////////////////////////////
		// Map Point View Manager functions
		//////////////////////////////////////////////////////////////////////

		// Registers this cloud's set id with the PVM
		public void MapId()
		{
			CmPointViewMgr viewMgr;
			// Nothing happens when no manager, or a null one, is stored for this view. The manager
			// is asked for an id only while none is assigned and the cloud is not PCE, so PCE
			// clouds rely on a preset SetId. Only a positive id is added.
			if (OwnerProject.PointViewManagers.TryGetValue(_ViewRef,out viewMgr) && viewMgr!=null)
			{
				if (_SetId==0 && !IsPce)
				{
					ICyComPointViewMgr pvm = viewMgr.Interface;
					S_CyDbRef pcref = (S_CyDbRef)_Ref;
					_SetId = pvm.PointRefToIdEx(ref pcref);
				}
			
				if (_SetId > 0) viewMgr.AddPointset(_SetId, this);
			}
		}

		// Removes the pointcloud from the PVM
		public void UnmapId()
		{
			// no need to remove it if this wasn't mapped
			if (_SetId == 0) return;

			// _SetId is left unchanged, so a later MapId re-adds the cloud with the same id
			// without asking the manager again.
			CmPointViewMgr viewMgr;
			if (OwnerProject.PointViewManagers.TryGetValue(_ViewRef,out viewMgr) && viewMgr!=null)
			{
				viewMgr.RemovePointset(_SetId);
			}
		}

		//////////////////////////////////////////////////////////////////////
		// load data functions
		//////////////////////////////////////////////////////////////////////

		public void ResolveLayer()
		{
			// PCE clouds have no database point set to open, so they get no layer here.
			if (IsPce) return;

			using (CmComAutoRelease a = new CmComAutoRelease())
			{
				// GetAndTrack opens the interface and registers it for release at the end of the
				// using block.
				ICyDbObj ptSet = a.GetAndTrack<ICyDbObj>(_Ref, IID.ICyDbPointSet);

				CmDbRef layerDbRef;
				CyCom.GetRelative( ptSet, 
					CmRelationEnum.ANCESTOR | CmRelationEnum.EXACT, 
					CmCyTypeId.kCyTId_Layer, 
					out layerDbRef );

				// Hands this cloud and the exact Layer ancestor found above to the project's layer
				// collection.
				OwnerProject.Layers.AddObject(this, layerDbRef);
			}
		}

		// loads the data and sets the members' values
		public void LoadData()
		{
			if (IsPce) return;

			using (CmComAutoRelease a = new CmComAutoRelease())
			{
				ICyPointSet pointSet = a.GetAndTrack<ICyPointSet>(_Ref, IID.ICyDbPointSet);

				// Only the point count is read here, and PCE clouds keep their size of zero.
				_SetSize = pointSet.Size;
			}
		}

		//////////////////////////////////////////////////////////////////////
		// misc functions
		/////////////////////////////////////////////////////////////////////

		// decides which load color settings
		public void LoadColorSettings()
		{
			// Dispatch depends on IsPce, so Ref must already be set.
			if (IsPce) LoadColorSettingsPce(); else LoadColorSettingsImp();
		}

		// loads the color settings if the pointcloud is a plugged in
		// external pointcloud engine type
		void LoadColorSettingsPce()
		{
			// The range defaults to 0..1 and stays there for every mode except IMAP_ON, which
			// copies the range from the project view attributes.
			double minInten = (double)0.0;
			double maxInten = (double)1.0;
			SchemeType schType = SchemeType.HUE_MAP;

			IntensityMapMode mapMode = OwnerProject.ViewAttributes.ColorMapMode;

			// IMAP_OFF becomes IMAP_ORIG with the hue scheme. IMAP_ON takes the scheme and range
			// from the project, then switches to IMAP_ORIG for IMAGE_MAP or STORED_MAP and to
			// IMAP_APPR for scheme values of 7 or more. IMAP_ORIG and IMAP_APPR take only the
			// scheme. Any other mode keeps the defaults.
			switch (mapMode)
			{

				case IntensityMapMode.IMAP_OFF:
					{
						mapMode = IntensityMapMode.IMAP_ORIG;
						schType = SchemeType.HUE_MAP;
						break;
					}

				case IntensityMapMode.IMAP_ON:
					{
						schType = OwnerProject.ViewAttributes.ColorScheme;
						minInten = OwnerProject.ViewAttributes.MinIntensity;
						maxInten = OwnerProject.ViewAttributes.MaxIntensity;
						if      (schType == SchemeType.IMAGE_MAP)     mapMode = IntensityMapMode.IMAP_ORIG;
						else if (schType == SchemeType.STORED_MAP)    mapMode = IntensityMapMode.IMAP_ORIG;
						else if ((int)schType >= 7) mapMode = IntensityMapMode.IMAP_APPR;
						break;
					}

				case IntensityMapMode.IMAP_ORIG:
					{
						schType = OwnerProject.ViewAttributes.ColorScheme;
						break;
					}

				case IntensityMapMode.IMAP_APPR:
					{
						schType = OwnerProject.ViewAttributes.ColorScheme;
						break;
					}

			}

			// map the intensities
			if (minInten == (double)0.0 && maxInten == (double)0.0)
			{
				CmPointViewMgr viewMgr;
				// A 0..0 range counts as unset and is replaced by the view manager's range. That
				// range falls back to 0..1 when both ends are nonpositive, when min is not below
				// max, or when no manager exists. Example: a manager range of 5..5 gives 0..1,
				// while -2..3 is kept.
				if (OwnerProject.PointViewManagers.TryGetValue(_ViewRef,out viewMgr))
				{
					minInten = viewMgr.MinIntensity;
					maxInten = viewMgr.MaxIntensity;
					if ( (minInten <= (double)0.0 && maxInten <= (double)0.0)
						|| minInten >= maxInten 
						)
					{
						minInten = (double)0.0;
						maxInten = (double)1.0;
					}
				}
				else  // no viewMgr.
				{
					minInten = (double)0.0;
					maxInten = (double)1.0;
				}
			}

			// settings
			SetMapMode(mapMode);
			SetMapType(schType);
			// The range is narrowed to float here. For PCE clouds both data flags are still true,
			// so SetMapMode keeps the chosen mode.
			SetMappingRange((float)minInten, (float)maxInten);

			// default single color
			ObjColor = RGBA.Green;
		}

		// loads the color settings if the pointcloud is an imported BRIRIVO
		void LoadColorSettingsImp()
		{
			S_CyAppearance appr = new S_CyAppearance();

			// Cut and fill clouds get single-color appearance mapping without opening the point
			// set, so their HasColors and HasIntensities flags are not refreshed.
			if (CloudType != (int)CmCloudType.CAD_TYPE)
			{
				SetMapMode(IntensityMapMode.IMAP_APPR);
				SetMapType(SchemeType.HUE_MAP);
				SetMappingRange(0, 1);
				_ObjColor = RGBA.Green;
				return;
			}

			appr.mDiffuseColorXRGB = 0xff00;

			double minInten = 0;
			double maxInten = 1;
			SchemeType schType = SchemeType.HUE_MAP;

			IntensityMapMode mapMode = OwnerProject.ViewAttributes.ColorMapMode;

			using (CmComAutoRelease a = new CmComAutoRelease())
			{
				// Appearance and the real color and intensity flags are read before the switch, so
				// the later SetMapMode call falls back against this point set's actual data.
				ICyPointSet ptSet = (ICyPointSet)CmOpContext.GetObjIfc(_Ref, IID.ICyDbPointSet);
				a.Add(ptSet);

				appr = ptSet.AppearanceEx;
				_HasColors = ptSet.HasColors;
				_HasIntensities = ptSet.HasIntensities;

				switch (mapMode)
				{

					case IntensityMapMode.IMAP_OFF:
					{
						// get the view
						ICyModelSpaceView view = (ICyModelSpaceView)CmOpContext.GetObjIfc(_ViewRef, IID.ICyModelSpaceView);
						a.Add(view);

						S_CyDbRef pcRef  = (S_CyDbRef)_Ref;
						// For IMAP_OFF the object's own graphics parameters are tried first, then
						// the point cloud class parameters when the object mask is zero. Mask
						// tests run in order: the kIMAP_APPR bit, then the bits of 20, then the
						// intensity-map bits. The scheme is chosen by the first set bit in the
						// order H, I, R, G, C.
						S_CyGraphicalRepParams gp = view.GetGraphicalRepParamsForObjEx(ref pcRef);

						if (gp.mViewAsMask == 0)  
							gp = view.GetGraphicalRepParamsForClassEx((int)CmCyTypeId.kCyTId_Pointcloud);

						if (gp.mViewAsMask != 0)
						{
							if ((gp.mViewAsMask & (int)ViewAsMask.kIMAP_APPR)                  != 0)
							{
								mapMode = IntensityMapMode.IMAP_APPR;
							}
							else if ((gp.mViewAsMask & 20) != 0)
							{
								mapMode = IntensityMapMode.IMAP_ORIG;
								minInten  = gp.mIntensityMapMin;
								maxInten  = gp.mIntensityMapMax;
							}
							else if ((gp.mViewAsMask & ((int)ViewAsMask.kIMAPH|(int)ViewAsMask.kIMAPI|(int)ViewAsMask.kIMAPR|(int)ViewAsMask.kIMAPG|(int)ViewAsMask.kIMAPC))!= 0)
							{
								mapMode = IntensityMapMode.IMAP_ON;
								minInten    = gp.mIntensityMapMin;
								maxInten    = gp.mIntensityMapMax;
												
								// get intensity map type
								if ((gp.mViewAsMask & ((int)ViewAsMask.kIMAPH))!= 0) schType = SchemeType.HUE_MAP;
								else if ((gp.mViewAsMask & ((int)ViewAsMask.kIMAPI))!= 0) schType = SchemeType.GRAYSCALE_MAP;
								else if ((gp.mViewAsMask & ((int)ViewAsMask.kIMAPR))!= 0) schType = SchemeType.RED_MAP;
								else if ((gp.mViewAsMask & ((int)ViewAsMask.kIMAPG))!= 0) schType = SchemeType.GREEN_MAP;
								else if ((gp.mViewAsMask & ((int)ViewAsMask.kIMAPC))!= 0) schType = SchemeType.BLUE_MAP;
								else schType = SchemeType.HUE_MAP;
							}
						}
						else
						{
							// if previously unknown, determine it
							if (ptSet.HasColors)
							{
								// With no mask at either level the mode is inferred from the data:
								// colors give IMAP_ORIG, and intensities alone give IMAP_ON with a
								// 0..0 range so the view manager range is used below. Otherwise
								// the mode is IMAP_APPR.
								mapMode = IntensityMapMode.IMAP_ORIG;
								schType = SchemeType.HUE_MAP;
							}
							else if (ptSet.HasIntensities)
							{
								mapMode = IntensityMapMode.IMAP_ON;
								schType = SchemeType.HUE_MAP;
								minInten = (double)0.0;
								maxInten    = (double)0.0;
							}
							else
							{
								mapMode = IntensityMapMode.IMAP_APPR;
								schType = SchemeType.HUE_MAP;
							}
						}
						break;
					}

					case IntensityMapMode.IMAP_ON:
					{
						// Same scheme and mode rules as the IMAP_ON case in LoadColorSettingsPce.
						schType = OwnerProject.ViewAttributes.ColorScheme;
						minInten = OwnerProject.ViewAttributes.MinIntensity;
						maxInten = OwnerProject.ViewAttributes.MaxIntensity;
						if      (schType == SchemeType.IMAGE_MAP)     mapMode = IntensityMapMode.IMAP_ORIG;
						else if (schType == SchemeType.STORED_MAP)    mapMode = IntensityMapMode.IMAP_ORIG;
						else if ((int)schType >= 7) mapMode = IntensityMapMode.IMAP_APPR;
						break;
					}

					case IntensityMapMode.IMAP_ORIG:
					{
						schType = OwnerProject.ViewAttributes.ColorScheme;
						break;
					}

					case IntensityMapMode.IMAP_APPR:
					{
						schType = OwnerProject.ViewAttributes.ColorScheme;
						break;
					}

				}

			}

			// map the intensities
			if (minInten == 0 && maxInten == 0)
			{
				CmPointViewMgr viewMgr;
				// Same unset-range rule as the PCE path, so a 0..0 range ends as the manager's
				// valid range or 0..1.
				if (OwnerProject.PointViewManagers.TryGetValue(_ViewRef,out viewMgr))
				{
					minInten = viewMgr.MinIntensity;
					maxInten = viewMgr.MaxIntensity;
					if ( (minInten <= (double)0.0 && maxInten <= (double)0.0)
						|| minInten >= maxInten 
						)
					{
						minInten = (double)0.0;
						maxInten = (double)1.0;
					}
				}
				else
				{
					minInten = (double)0.0;
					maxInten = (double)1.0;
				}
			}

			// settings
			SetMapMode(mapMode);
			SetMapType(schType);
			// After this, ObjColor comes from the point set's diffuse appearance color. It is
			// replaced by the project's single color when the local mapMode, taken before
			// SetMapMode's fallback, is IMAP_APPR.
			SetMappingRange((float)minInten, (float)maxInten);

			// color
			_ObjColor = new RGBA(appr.mDiffuseColorXRGB);

			// if the intensity map is dictated to be single color, set appropriately
			if (mapMode == IntensityMapMode.IMAP_APPR) _ObjColor = OwnerProject.ViewAttributes.SingleColor;
		}

		// static function to create fake pointset for pce
		public static CmPointCloud CreatePceCloudForView(CmPointClouds owner, CmDbRef viewRef)
		{
			// The view reference is reused with its class id changed, which makes IsPce true. The
			// preset SetId lets MapId register the cloud without asking the view manager for an
			// id.
			CmPointCloud pointCloud = new CmPointCloud(owner);
			pointCloud.SetId = 600000;
			S_CyDbRef cloudRef = (S_CyDbRef)viewRef;
			cloudRef.mClsId = (int)CmCyTypeId.kCyTId_PointCloudSetPce;
			pointCloud.Ref = new CmDbRef(cloudRef);    // default to view ref
			// Setting ViewRef also resolves MsRef, so the view must open as a model space view.
			// Ref is set first because IsPce and color loading read it.
			pointCloud.ViewRef = viewRef;
			
			CmProject project = owner.Owner;

			// The project's first layer is assigned directly, since ResolveLayer returns early for
			// PCE clouds.
			pointCloud.Layer = project.Layers.At(0); // default layer
			pointCloud.LoadColorSettings();
			// LoadData returns at once for PCE clouds, so SetSize stays zero.
			pointCloud.LoadData();

			return pointCloud;
		}

	}
}
