namespace Telerik.Reporting
{
	using System;
	using System.Collections.ObjectModel;
	using System.Data;
	using System.Drawing.Design;
    using System.ComponentModel;

	/// <summary>
	/// Represents a collection of SqlDataSourceParameter objects.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(SqlDataSourceParameterCollectionConverter))]
    [Editor("Telerik.Reporting.Design.SqlDataSourceParameterCollectionEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
    public class SqlDataSourceParameterCollection : Collection<SqlDataSourceParameter>
	{
		// Constructors
		public SqlDataSourceParameterCollection()
		{
		}

		/// <summary>
		/// Fills Items directly, so InsertItem is bypassed; the parameter objects are shared, not
		/// copied.
		/// </summary>
		public SqlDataSourceParameterCollection(SqlDataSourceParameter[] parameters)
		{
			foreach (SqlDataSourceParameter parameter in parameters)
			{
				this.Items.Add(parameter);
			}
		}

		public SqlDataSourceParameterCollection(SqlDataSourceParameterCollection parameters)
		{
			foreach (SqlDataSourceParameter parameter in parameters)
			{
				this.Items.Add(parameter);
			}
		}

		/// <summary>
		/// Gets a SqlDataSourceParameter object which corresponds to the specified parameter name.
		/// </summary>
		public SqlDataSourceParameter this[string name]
		{
			get
			{
				// Linear scan with ordinal, case-sensitive name match; if names repeat, the first
				// one wins, and null means not found.
				foreach (SqlDataSourceParameter item in this.Items)
				{
					if (item.Name == name)
					{
						return item;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Determines whether a SqlDataSourceParameter object with the specified parameter name is in the collection.
		/// </summary>
		public bool Contains(string name)
		{
			// Same name rule as the indexer, so Contains(name) is true exactly when this[name] is
			// non-null.
			foreach (SqlDataSourceParameter item in this.Items)
			{
				if (item.Name == name)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Adds a new SqlDataSourceParameter object with the specified name.
		/// </summary>
		public void Add(string name)
		{
			this.Items.Add(new SqlDataSourceParameter(name));
		}

		/// <summary>
		/// Adds a new SqlDataSourceParameter object with the specified name and dataType.
		/// </summary>
		public void Add(string name, DbType dataType)
		{
			this.Items.Add(new SqlDataSourceParameter(name, dataType));
		}

		/// <summary>
		/// Adds a new SqlDataSourceParameter object with the specified name, dataType and value.
		/// </summary>
		public void Add(string name, DbType dataType, object value)
		{
			this.Items.Add(new SqlDataSourceParameter(name, dataType, value));
		}

		/// <summary>
		/// Adds an array of SqlDataSourceParameter objets at the end of the collection.
		/// </summary>
		public void AddRange(SqlDataSourceParameter[] parameters)
		{
			// Appends in array order without checking for duplicate names; a null array throws.
			foreach (SqlDataSourceParameter parameter in parameters)
			{
				this.Items.Add(parameter);
			}
		}

		/// <summary>
		/// Adds a range of SqlDataSourceParameter objects at the end of the current collection.
		/// </summary>
		public void AddRange(SqlDataSourceParameterCollection parameters)
		{
			foreach (SqlDataSourceParameter parameter in parameters)
			{
				this.Items.Add(parameter);
			}
		}

		/// <summary>
		/// Returns an array of SqlDataSourceParameter objects.
		/// </summary>
		public SqlDataSourceParameter[] ToArray()
		{
			// A new array is made on every call, but it holds the same parameter instances.
			SqlDataSourceParameter[] parameters = new SqlDataSourceParameter[this.Items.Count];
			this.Items.CopyTo(parameters, 0);
			return parameters;
		}
	}
}
