using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System;
using System.Diagnostics.CodeAnalysis;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;
using CmUcs = SelviZa.CloudWorx.Cyclone.CmCoordinateSystem;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Represents a collection of ucses and ucs manipulation methods and properties  
	/// </summary>
    /// 
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", 
                    Justification = "interoperability concerns, CW old API shouldn't modified")]
	[ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwUcsManager))]
	public class CwUcsManager : CwDbObject, ICwUcsManager
	{
		public CwProject Owner
		{
			get
			{
				return _Owner;
			}
		}

		public CwUcsManager(CwProject owner)
		{
			_Owner = owner;
			_Ucses = new List<ICwUcs>();
			_Active = -1;
		}

		#region Data

		private readonly List<ICwUcs> _Ucses;
		private int _Active;
		private readonly CwProject _Owner;

		#endregion

		#region CwDbObject Members
		public override string DbName
		{
			get { return TheName; }
		}

		public const string TheName = "CwUcsManager";

		/// <summary>
		/// Read a ucs manager from a stream
		/// </summary>
		/// <param name="stream"></param>
		public override void ReadFromStream(Stream stream)
		{
			using (BinaryReader br = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				_Ucses.Clear();
				// Stream layout: a count, then each ucs as its own database object, then the
				// active index.
				int count = br.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					// Every stored entry must be a CwUcs, or this cast throws.
					CwUcs ucs = (CwUcs)FromStream(stream);
					_Ucses.Add(ucs);
				}
				_Active = br.ReadInt32();
			}
		}
		/// <summary>
		/// Write a ucs manager to a stream
		/// </summary>
		/// <param name="stream"></param>
		public override void WriteToStream(Stream stream)
		{
			using (BinaryWriter bw = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				bw.Write(_Ucses.Count);
				for (int i = 0; i < _Ucses.Count; i++)
				{
					// Items added through Add must be CwUcs instances, or writing throws an
					// InvalidCastException.
					CwUcs ucs = (CwUcs)_Ucses[i];
					ToStream(stream, ucs);
				}
				bw.Write(_Active);
			}
		}

		#endregion

		#region ICwUcsManager Interface Member Implementations

		/// <summary>
		/// Number of ucses
		/// </summary>
		public int Count
		{
			get
			{
				return _Ucses.Count;
			}
		}
		/// <summary>
		/// Access to the current ucs index
		/// </summary>
		public int Current
		{
			get
			{
				return _Active;
			}
			set
			{
				// -1 means no active ucs. Any other value must be a valid index.
				if (value < -1 || value >= Count)
					throw new ArgumentOutOfRangeException("value");
				_Active = value;
			}
		}
		
		public ICwUcs this[int index] 
		{ get { return _Ucses[index]; } }

		/// <summary>
		/// Adds an ucs to the list
		/// </summary>
		/// <param name="item"></param>
		public void Add(ICwUcs item)
		{
			_Ucses.Add(item);
		}
		/// <summary>
		/// Removes a ucs from the ucs list
		/// </summary>
		/// <param name="index"></param>
		public void DeleteAt(int index)
		{
			// Keeps the active index on the same ucs. With active 3, deleting index 1 makes it 2;
			// deleting the active one leaves none.
			if (_Active == index) _Active = -1;
			else if (_Active > index && index >= 0 && index < _Ucses.Count) _Active--;
			_Ucses.RemoveAt(index);
		}

		/// <summary>
		/// Clears all ucses
		/// </summary>
		public void Clear()
		{
			_Ucses.Clear();
			_Active = -1;
		}

		#endregion

		#region Helper Methods

		internal void ImportCyclone(CmProject project)
		{
			// Importing replaces every existing ucs with those from the Cyclone project.
			_Ucses.Clear();
			CmCoordinateSystems cycUcses = project.CoordinateSystems;
			for (int i = 0; i < cycUcses.Count; i++)
			{
				CmUcs cycUcs = cycUcses[i];
				CwUcs cwUcs = new CwUcs();
				cwUcs.Name = cycUcs.Name;
				cwUcs.Pose = new CwRigidTxf(CwConvert.TOCW(cycUcs.Txf.Translation), CwConvert.TOCW(cycUcs.Txf.Rotation));
				_Ucses.Add(cwUcs);
			}
			// The active index is taken as is from the Cyclone collection's current index.
			_Active = cycUcses.Current;
		}

		#endregion
	}
}
