/*
 * Holds six integer limits for a project, with defaults set in the constructor, and moves them
 * between a binary stream and a Cyclone project. ReadFromStream and WriteToStream use the same
 * field order and both check Owner.Version, so the regen pair appears in the stream only from
 * version 2 on. ImportCyclone copies the values out of the project's LodManager and Preferences.
 * ApplyCyclone pushes them back and replaces any zero limit with a fallback, both in the project
 * and in this object.
 */
using System;
using System.IO;
using SelviZa.CloudWorx.Cyclone;

namespace SelviZa.CloudWorx.CoClass
{
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(Interface.ICwPreferences))]
	public class CwPreferences: CwDbObject, Interface.ICwPreferences
	{
		private int _LoadLimit;
		private int _DisplayLimit;
		private int _DynamicDisplayLimit;
		private int _ComputationLimit;
		private int _RegenPolicy;
		private int _RegenFactor;

		private readonly CwProject _Owner;
		public CwProject Owner { get { return _Owner; } }

		public const string TheName = "CwPreferences";

		/// <summary>
		/// Defaults are 40 * 1024 = 40960 for the load limit, 10240 for display, 1024 for dynamic
		/// display and 2048 for computation. The owner is kept because serialization depends on its
		/// Version.
		/// </summary>
		public CwPreferences(CwProject owner)
		{
			_Owner = owner;
			_LoadLimit = (40 * 1024);
			_DisplayLimit = (10 * 1024);
			_DynamicDisplayLimit = 1024;
			_ComputationLimit = (2 * 1024);
			_RegenPolicy = 0;
			_RegenFactor = 1;
		}
	
		public override string DbName
		{
			get { return TheName; }
		}

		public override void ReadFromStream(Stream stream)
		{
			// The leaveOpen argument of true keeps the caller's stream open after the reader is
			// disposed.
			using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				_LoadLimit			= reader.ReadInt32();
				_DisplayLimit		= reader.ReadInt32();
				_DynamicDisplayLimit = reader.ReadInt32();
				_ComputationLimit	= reader.ReadInt32();
				if (Owner.Version >= 2)
				{
					_RegenPolicy = reader.ReadInt32();
					_RegenFactor = reader.ReadInt32();
				}
				else
				{
					// Streams older than version 2 hold only the four limits, so the regen fields
					// fall back to the constructor defaults.
					_RegenPolicy = 0;
					_RegenFactor = 1;
				}
			}
		}
		public override void WriteToStream(Stream stream)
		{
			// The field order must match ReadFromStream exactly. For a Version below 2, only four
			// integers (16 bytes) are written.
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				writer.Write(_LoadLimit);
				writer.Write(_DisplayLimit);
				writer.Write(_DynamicDisplayLimit);
				writer.Write(_ComputationLimit);
				if (Owner.Version >= 2)
				{
					writer.Write(_RegenPolicy);
					writer.Write(_RegenFactor);
				}
			}
		}


		#region ICwPreferences Members

		public int LoadLimit
		{
			get
			{
				return _LoadLimit;
			}
			set
			{
				_LoadLimit = value;
			}
		}

		public int DisplayLimit
		{
			get
			{
				return _DisplayLimit;
			}
			set
			{
				_DisplayLimit = value;
			}
		}

		public int DynamicDisplayLimit
		{
			get
			{
				return _DynamicDisplayLimit;
			}
			set
			{
				_DynamicDisplayLimit = value;
			}
		}

		public int ComputationLimit
		{
			get
			{
				return _ComputationLimit;
			}
			set
			{
				_ComputationLimit = value;
			}
		}

		public int RegenPolicy
		{
			get
			{
				return _RegenPolicy;
			}
			set
			{
				_RegenPolicy = value;
			}
		}

		public int RegenFactor
		{
			get
			{
				return _RegenFactor;
			}
			set
			{
				_RegenFactor = value;
			}
		}
		#endregion


		internal void ImportCyclone(CmProject project)
		{
			LoadLimit = project.LodManager.MAX_LOAD_BUDGET;
			DisplayLimit = project.LodManager.MID_LOAD_BUDGET;
			DynamicDisplayLimit = project.LodManager.MAX_DYNA_POINTS;
			ComputationLimit = project.LodManager.MAX_COMP_BUDGET;
			RegenPolicy = project.Preferences.RegenPolicy;
			RegenFactor = project.Preferences.RegenFactor;
		}

		/// <summary>
		/// All six values are copied first, and zero limits are patched afterwards. The regen
		/// values are never patched.
		/// </summary>
		internal void ApplyCyclone(CmProject project)
		{
			project.LodManager.MAX_LOAD_BUDGET = LoadLimit;
			project.LodManager.MID_LOAD_BUDGET = DisplayLimit;
			project.LodManager.MAX_DYNA_POINTS = DynamicDisplayLimit;
			project.LodManager.MAX_COMP_BUDGET = ComputationLimit;
			project.Preferences.RegenPolicy = RegenPolicy;
			project.Preferences.RegenFactor = RegenFactor;

			// Only exactly zero is replaced, so negative values pass through. Each fallback goes
			// to both the project and this object, so a later WriteToStream stores it. For
			// example, a LoadLimit of 0 becomes 1048576, not the constructor's 40960.
			int tmp;
			if (LoadLimit == 0)
			{
				project.LodManager.MAX_LOAD_BUDGET = tmp = 1048576;
				LoadLimit = tmp;
			}

			if (DisplayLimit == 0)
			{
				project.LodManager.MID_LOAD_BUDGET = tmp = 1048576;
				DisplayLimit = tmp;
			}

			if (DynamicDisplayLimit == 0)
			{
				project.LodManager.MAX_DYNA_POINTS = tmp = 262144; //256k
				DynamicDisplayLimit = tmp;
			}

			if (ComputationLimit == 0)
			{
				project.LodManager.MAX_COMP_BUDGET = tmp = 524288; //512k
				ComputationLimit = tmp;
			}
		}
	}
}
