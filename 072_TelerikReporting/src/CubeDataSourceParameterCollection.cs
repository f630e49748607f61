namespace Telerik.Reporting
{
	using System;
	using System.Collections.ObjectModel;
	using System.Drawing.Design;
    using System.ComponentModel;

	/// <summary>
	/// Represents a collection of CubeDataSourceParameter objects.
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(CubeDataSourceParameterCollectionConverter))]
    [Editor("Telerik.Reporting.Design.CubeDataSourceParameterCollectionEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
	public class CubeDataSourceParameterCollection : Collection<CubeDataSourceParameter>
	{
		// Constructors
		public CubeDataSourceParameterCollection()
		{
		}

		/// <summary>
		/// Writes straight into Items, skipping any InsertItem override; the elements are shared
		/// references.
		/// </summary>
		public CubeDataSourceParameterCollection( CubeDataSourceParameter[] parameters )
		{
			foreach ( CubeDataSourceParameter parameter in parameters )
			{
				Items.Add( parameter );
			}
		}

		public CubeDataSourceParameterCollection( CubeDataSourceParameterCollection parameters )
		{
			foreach ( CubeDataSourceParameter parameter in parameters )
			{
				Items.Add( parameter );
			}
		}

		/// <summary>
		/// returns a CubeDataSourceParameter object from the current collection
		/// </summary>
		public CubeDataSourceParameter this[string name]
		{
			get
			{
				// The first exact, case-sensitive match wins; null when there is none, or when the
				// collection is empty.
				foreach ( CubeDataSourceParameter item in Items )
				{
					if ( item.Name == name )
					{
						return item;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Determines whether a CubeDataSourceParameter with the specified name is in the collection.
		/// </summary>
		public bool Contains(string name)
		{
			foreach ( CubeDataSourceParameter item in Items )
			{
				if ( item.Name == name )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Adds a new CubeDataSourceParameter with the specified name.
		/// </summary>
		public void Add (string name)
		{
			Items.Add( new CubeDataSourceParameter(name) );
		}

		/// <summary>
		/// Adds a new CubeDataSourceParameter with the specified name and value.
		/// </summary>
		public void Add(string name, object value)
		{
			Items.Add(new CubeDataSourceParameter(name, value));
		}

		/// <summary>
		/// Adds an array of CubeDataSourceParameter objects at the end of the collection.
		/// </summary>
		public void AddRange( CubeDataSourceParameter[] parameters )
		{
			// Keeps the array order and allows duplicate names; later lookups by name return only
			// the first of them.
			foreach ( CubeDataSourceParameter parameter in parameters )
			{
				Items.Add( parameter );
			}
		}

		/// <summary>
		/// Adds a range of CubeDataSourceParameter objects at the end of the current collection.
		/// </summary>
		public void AddRange( CubeDataSourceParameterCollection parameters )
		{
			foreach ( CubeDataSourceParameter parameter in parameters )
			{
				Items.Add( parameter );
			}
		}

		/// <summary>
		/// Returns an array of CubeDataSourceParameter objects.
		/// </summary>
		public CubeDataSourceParameter[] ToArray()
		{
			// A snapshot array: later changes to the collection do not affect it, but the elements
			// are shared.
			CubeDataSourceParameter[] parameters = new CubeDataSourceParameter[Items.Count];
			Items.CopyTo( parameters, 0 );
			return parameters;
		}
	}
}
