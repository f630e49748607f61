/*
 * Keeps the project's ordered list of layers and the index of the active one, where -1 means no
 * active layer. The list and index are persisted as a count, then each layer record, then the
 * index. ImportCyclone rebuilds the layers from a CmProject, and ApplyCyclone pushes per-layer
 * settings back to it.
 */
using SelviZa.CloudWorx.Interface;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Implementation of ICwLayerManager interface (provides programmatic access to layers).
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwLayerManager))]
    public class CwLayerManager : CwDbObject, ICwLayerManager
    {
        public const string TheName = "CwLayerManager";
        private readonly List<ICwLayer> _Layers;
        /// <summary>
        /// This is an index into _Layers, or -1 when no layer is active.
        /// </summary>
        private int _Active;
        private readonly CwProject _Owner;

        public CwProject Owner
		{
			get { return _Owner; }
		}

		public CwLayerManager( CwProject owner )
		{
			_Owner = owner;
			_Layers = new List<ICwLayer>();
            _Active = -1;
		}

		public override string DbName
		{
			get { return TheName; }
		}

		public override void ReadFromStream( Stream stream )
		{
            using( BinaryReader binReader = new BinaryReader( stream, new System.Text.UTF8Encoding(), true ) )
            {
                // Existing layers are dropped first, so reading replaces the list rather than
                // appending to it. Each layer is then created by FromStream with this manager
                // passed in.
                _Layers.Clear();

                // layers
                int count = binReader.ReadInt32();
                for( int i = 0; i < count; ++i )
                {
                    // create layer
                    CwLayer layer = (CwLayer) FromStream( stream, this );

                    _Layers.Add( layer );
                }

                // active layer index
                _Active = binReader.ReadInt32();
			}
		}

		public override void WriteToStream( Stream stream )
		{
            using( BinaryWriter binWriter = new BinaryWriter( stream, new System.Text.UTF8Encoding(false, true), true ) )
            {
                // layers
                binWriter.Write( _Layers.Count );
                for(int i = 0; i < _Layers.Count; ++i)
				{
					// Every stored layer must be a CwLayer, since this cast throws
					// InvalidCastException for any other ICwLayer added through Add.
					CwLayer layer = (CwLayer)_Layers[i];
					ToStream( stream, layer );
				}

                // active layer index
                binWriter.Write( _Active );
			}
		}

		#region ICwLayerManager Members

		#region Get/Set

		public int Count
		{
			get { return _Layers.Count; }
		}

		public int Current
		{
			get { return _Active; }
			set
			{
				// Accepts -1 through Count - 1. With three layers, 3 throws and -1 clears the
				// active layer.
				if( value < -1 || value >= Count )
					throw new ArgumentOutOfRangeException( "value" );

				// Only an actual change marks the owning project's contents as changed.
				if( _Active != value )
				{
					_Active = value;
					Owner.ContentsChanged = true;
				}
			}
		}

		public ICwLayer this[int index]
		{
			get { return _Layers[index]; }
		}

		#endregion Get/Set

		#region Add/Delete

		public void Add( ICwLayer item )
		{
			_Layers.Add( item );
		}

        /// <summary>
        /// Keeps the active index pointing at the same layer. With active layer 3, deleting 1 makes
        /// it 2, deleting 3 makes it -1, and deleting 5 leaves it at 3.
        /// </summary>
        public void DeleteAt(int index)
		{
			// update active index
			if( _Active == index )
				_Active = -1;
			else if( _Active > index && index >= 0 )
				--_Active;

			// delete layer at index
			_Layers.RemoveAt( index );
		}

        public void Clear()
		{
			// Clearing the list also resets the active index, so it never points past the end.
			_Layers.Clear();
		    _Active = -1;
		}
		#endregion Add/Delete

        #endregion

        #region internal Import/Apply
        /// <summary>
        /// Rebuilds the list from the project's layers, copying the id, name, flags and RGBA colour
        /// into new CwLayer objects owned by this manager. It then takes the project's current
        /// index as the active one.
        /// </summary>
        internal void ImportCyclone( CmProject project )
        {
            _Layers.Clear();

            CmLayers layers = project.Layers;
            for(int i = 0; i < layers.Count; ++i)
			{
				CmLayer cmLayer = layers[i];

				CwLayer cwLayer = new CwLayer( this );
				cwLayer.LayerId = cmLayer.LayerId;
				cwLayer.Name = cmLayer.Name;
                cwLayer.IsVisible = cmLayer.IsVisible;
                cwLayer.IsSelectable = cmLayer.IsSelectable;
                cwLayer.IsFrozen = cmLayer.IsFrozen;
                cwLayer.UseColorOverride = cmLayer.IsColorOverride;
                cwLayer.Color = new CwRGBA(cmLayer.Color.r, cmLayer.Color.g, cmLayer.Color.b, cmLayer.Color.a);

				_Layers.Add( cwLayer );
			}

            _Active = layers.Current;
        }

        /// <summary>
        /// Sends each layer's visibility, selectability and colour override to the project, matched
        /// by layer name. The active index and the layer order are not applied.
        /// </summary>
        internal void ApplyCyclone(CmProject project)
        {
            CmLayers layers = project.Layers;
            for (int i = 0; i < _Layers.Count; ++i)
            {
                ICwLayer layer = _Layers[i];
                layers.SetLayerOverride(layer.Name, layer.IsVisible, layer.IsSelectable, layer.UseColorOverride, CwConvert.FromCwRGBA(layer.Color));
            }
        }
        #endregion
    }
}
