/*
 * Holds the state of one layer of a model space view, identified by its layer ref, and orders and
 * compares layers. Only IsVisible writes back to the view; the other setters change just this
 * in-memory copy.
 */
using System;
using Com = SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
	public class CmLayer : ICmSortable, ICmLayer
	{
		readonly Com.CmDbRef _Ref;
		readonly Com.CmDbRef _ViewRef;
		readonly int _LayerId;
		string _Name;
		bool _IsVisible;
		bool _IsSelectable;
		bool _IsLocked;
		bool _IsFrozen;
		bool _IsColorOverride;
		CycloneModel.Geometry.RGBA _Color;
		bool _IsDeleted;

		/// <summary>
		/// The sort key is the layer ref, the same value that == compares.
		/// </summary>
		public IComparable Key { get { return _Ref; } }
		public string Name { get { return _Name; } set { _Name = value; } }
		public bool IsVisible
		{
			get { return _IsVisible; }
			set
			{
				_IsVisible = value;
				using (Com.CmComAutoRelease cmObj = new Com.CmComAutoRelease())
				{ 
					EvraVan.ICyModelSpaceView cyModelView = cmObj.Track<EvraVan.ICyModelSpaceView>((EvraVan.ICyModelSpaceView)Com.CmOpContext.GetObjIfc(_ViewRef,Com.IID.ICyModelSpaceView));
					EvraVan.S_CyDbRef cyLayerRef = (EvraVan.S_CyDbRef) _Ref;
					int overrideState = cyModelView.LayerOverrideStateEx(ref cyLayerRef);
					// Reads the view's current override flags and flips only bit 0x0001, keeping
					// the others. Example: state 3 becomes 2 when made visible, and 2 becomes 3
					// when hidden.
					if (_IsVisible) overrideState &= ~1; else overrideState |= 1; // cmLayerFlags_override_invisible = 0x0001
					cyModelView.SetLayerOverrideStateEx(ref cyLayerRef, overrideState);
				}
			}
		}
		public bool IsSelectable { get { return _IsSelectable; } set { _IsSelectable = value; } }
		public bool IsColorOverride { get { return _IsColorOverride; } set { _IsColorOverride = value; } }
		public CycloneModel.Geometry.RGBA Color { get { return _Color; } set { _Color = value; } }
		public bool IsLocked { get { return _IsLocked; } set { _IsLocked = value; } }
		public bool IsFrozen { get { return _IsFrozen; } set { _IsFrozen = value; } }
		public bool IsDeleted { get { return _IsDeleted; } set { _IsDeleted = value; } }
		
		public int LayerId { get { return _LayerId; } }
		public Com.CmDbRef Ref { get { return _Ref; } }
		public Com.CmDbRef ViewRef { get { return _ViewRef; } }

		/// <summary>
		/// Locked, frozen and deleted always start false; callers set IsFrozen afterwards when
		/// needed.
		/// </summary>
		public CmLayer(Com.CmDbRef layerRef, Com.CmDbRef viewRef, int layerId, string name, bool visible, bool selectable, bool colorOver, CycloneModel.Geometry.RGBA color)
		{
			_Name = name;
			_IsVisible = visible;
			_IsSelectable = selectable;
			_IsLocked = false;
			_IsFrozen = false;
			_IsColorOverride = colorOver;
			_Color = color;
			_LayerId = layerId;
			_IsDeleted = false;
			_Ref = layerRef;
			_ViewRef = viewRef;
		}

		/// <summary>
		/// Names starting with '~' sort before all others and are compared among themselves without
		/// the '~'. Example: "~b" precedes "a", and "~a" against "~b" compares "a" with "b". A null
		/// operand throws unless both arguments are the same reference.
		/// </summary>
		public static int Compare(CmLayer a, CmLayer b)
		{
			if (object.ReferenceEquals(a, b))
				return 0;
			if (a == null || b == null)
				throw new ArgumentException("CmLayer.Compare cannot accept null object");
			string aName = a.Name;
			string bName = b.Name;
			if ((aName[0] == '~') && (bName[0] != '~'))
				return -1;
			if ((aName[0] != '~') && (bName[0] == '~'))
				return 1;
			if ((aName[0] == '~') && (bName[0] == '~'))
				return string.Compare(aName.Substring(1), bName.Substring(1));
			return string.Compare(aName, bName);
		}
		/// <summary>
		/// Two layers are equal when their layer refs are equal; casting to object in the null
		/// checks avoids recursing into this operator.
		/// </summary>
		public static bool operator == (CmLayer a, CmLayer b)
		{
			if (object.ReferenceEquals(a, b))
				return true;
			if ((object)a == null)
				return false;
			if ((object)b == null)
				return false;
			return (a._Ref == b._Ref);
		}
		public static bool operator != (CmLayer a, CmLayer b)
		{
			return !(a == b);
		}
	}
}
