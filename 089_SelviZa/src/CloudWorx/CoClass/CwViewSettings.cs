/*
 * Display settings for one view: density level, minimum spacing, an optional color-mapping
 * override and display limits. The class also serializes these settings, clones them and copies
 * them into a Cyclone view. The override is held as an interface but is cast to CwColorMapping
 * whenever it is cloned or written. The getter returns a clone, so callers cannot change the
 * stored mapping in place. ApplyCyclone copies the values into a CmView and turns the density
 * level into a power-of-two pixel error coefficient.
 */
using System.IO;
using System.Runtime.InteropServices;

using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone;

using RGBA = SelviZa.CycloneModel.Geometry.RGBA;

namespace SelviZa.CloudWorx.CoClass
{
	[ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwViewSettings))]
		public class CwViewSettings : CwDbObject, ICwViewSettings
	{
		#region private members
		/// <summary>
		/// The owning view, fixed at construction. OwnerProject goes through it, so OwnerProject
		/// throws NullReferenceException when the owner is null.
		/// </summary>
		private readonly CwView _Owner;
		private int _DensityControlLevel;
		private double _MinimumSpacing;
		private bool _UseColorMappingOverride;
		private ICwColorMapping _ColorMappingOverride;
		private int _DisplayLimit;
		private int _DynamicDisplayLimit;

		// do not localize
		public const string TheName = "CwViewSettings";

		#endregion private members

		#region access

		public CwView Owner { get {return _Owner;} }
		public CwProject OwnerProject { get { return _Owner.Owner; } }

		#endregion access

		#region construction
		public CwViewSettings(CwView owner)
		{
			_Owner = owner;
		}

		#endregion construction

		#region CwObject methods

		public override string DbName { get { return TheName; }  }

		/// <summary>
		/// The order must match WriteToStream exactly: int, double, bool, an optional nested
		/// object, int, int. The nested mapping is read straight from the same stream between the
		/// fields. When the flag is false, the previous _ColorMappingOverride is left as it was.
		/// </summary>
		public override void ReadFromStream(Stream stream)
		{
			using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				_DensityControlLevel = reader.ReadInt32();
				_MinimumSpacing = reader.ReadDouble();
				_UseColorMappingOverride = reader.ReadBoolean();
				if(_UseColorMappingOverride)
					_ColorMappingOverride = (ICwColorMapping)FromStream(stream); 
				_DisplayLimit = reader.ReadInt32();
				_DynamicDisplayLimit = reader.ReadInt32();
			}
		}

		public override void WriteToStream(Stream stream)
		{
			// The nested mapping is written through the same stream in the middle, keeping the order.
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				writer.Write(_DensityControlLevel);
				writer.Write(_MinimumSpacing);
				writer.Write(_UseColorMappingOverride);
				// The mapping is written only when the flag is set, so a mapping held while the
				// flag is off is not saved.
				if(_UseColorMappingOverride)
					ToStream(stream, (CwColorMapping)_ColorMappingOverride);
				writer.Write(_DisplayLimit);
				writer.Write(_DynamicDisplayLimit);
			}
		}

		public override object Clone()
		{
			// The clone shares the owner but gets its own copy of the mapping. Editing either
			// copy's mapping leaves the other unchanged.
			CwViewSettings clone = new CwViewSettings(_Owner);
			clone._DensityControlLevel = _DensityControlLevel;
			clone._MinimumSpacing = _MinimumSpacing;
			clone._UseColorMappingOverride = _UseColorMappingOverride;
			// The mapping is copied whenever it is non-null, whatever the value of the flag.
			if(_ColorMappingOverride != null)
				clone._ColorMappingOverride = (ICwColorMapping)((CwColorMapping)_ColorMappingOverride).Clone();
			clone._DisplayLimit = _DisplayLimit;
			clone._DynamicDisplayLimit = _DynamicDisplayLimit;
			return clone;
		}

		#endregion CwObject methods

		#region ICwViewSettings properties

		public int DensityControlLevel
		{
            get { return _DensityControlLevel; }
            set { _DensityControlLevel = value; }
        }

        public double MinimumSpacing
		{
			get { return _MinimumSpacing; }
			set { _MinimumSpacing = value; }
		}

        public bool UseColorMappingOverride
		{
			get { return _UseColorMappingOverride; }
			set { _UseColorMappingOverride = value; }
		}

        public ICwColorMapping ColorMappingOverride
		{
			get 
			{
				// Returns a copy, so a change to the returned mapping has no effect until it is
				// assigned back. The setter stores the given reference itself and leaves
				// UseColorMappingOverride unchanged.
				if(_ColorMappingOverride != null)
					return (ICwColorMapping)((CwColorMapping)_ColorMappingOverride).Clone();
				return null; 
			}
			set 
			{
				_ColorMappingOverride = value;
			}
		}

        public int DisplayLimit
		{
			get { return _DisplayLimit; }
			set { _DisplayLimit = value; }
		}

        public int DynamicDisplayLimit
		{
			get { return _DynamicDisplayLimit; }
			set { _DynamicDisplayLimit = value; }
		}
		#endregion ICwViewSettings properties

		#region import/export

		/// <summary>
		/// Resets every setting to zero or off. The project argument is not read.
		/// </summary>
		internal void ImportCyclone(CmProject project)
		{
            _DensityControlLevel = 0;
			_MinimumSpacing = 0;
			_UseColorMappingOverride = false;
			_ColorMappingOverride = null;
			_DisplayLimit = 0;
			_DynamicDisplayLimit = 0;
		}

		internal void ApplyCyclone(CmView cycloneView)
		{
            // Density level n becomes the coefficient 2^n, so level 0 gives 1 and level 3 gives 8.
            cycloneView.DispPixErrorCoef = (1 << _DensityControlLevel);
            // The minimum spacing is written to the owning project's preferences and not to the
            // view itself.
            cycloneView.OwnerProject.Preferences.PointSpacing = (double)_MinimumSpacing;
            cycloneView.DisplayLimit = DisplayLimit;
            cycloneView.DynamicDisplayLimit = DynamicDisplayLimit;
        }
		#endregion import/export
	}
}
