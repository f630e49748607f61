/*
 * Wraps a report for XML so that its style, items, data sources and data-source reference can be
 * read and written. Data sources go into their own collection and items into a side
 * ItemCollection. A data source reference is stored by name and read back as a TempDataSource.
 * ReportSurrogate later moves the items onto the report, adds the data sources and swaps each
 * TempDataSource for the real one.
 */
using System;
using Telerik.Reporting.Xml;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;

namespace Telerik.Reporting.XmlSerialization.Current
{
    partial class ReportSerializable<TReport> : Serializable<TReport> where TReport : Report, new()
    {
		/// <summary>
		/// Filled only during reading; it is never copied from the component's own data sources.
		/// </summary>
		private readonly Collection<IDataSource> dataSources;

		private ReportItemBase.ItemCollection items;
		private StyleSerializable style;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StyleSerializable Style
		{
			get
			{
				if (style == null)
				{
					style = new StyleSerializable(this.Component.Style);
				}
				return style;
			}
		}

        internal bool ShouldSerializeStyle()
        {
            return this.Component.ShouldSerializeStyle();
        }

        private void ResetStyle()
        {
            this.Component.ResetStyle();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<IDataSource> DataSources
        {
            get
            {
                return this.dataSources;
            }
        }

        /// <summary>
        /// Hidden, so the object itself is never written; DataSourceName carries its name instead.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get
            {
                return this.Component.DataSource;
            }
            set
            {
                this.Component.DataSource = value;
            }
        }

        [DefaultValue("")]
        public string DataSourceName
        {
            get
            {
                // Only IDataSource values have a name; any other value, or none, reads as "".
                IDataSource dataSource = this.Component.DataSource as IDataSource;

                if (dataSource == null)
                {
                    return "";
                }

                return dataSource.Name;
            }
            set
            {
                // Holds only the name for now; ResolveDataSources later replaces it with the data
                // source of that name.
                this.Component.DataSource = new TempDataSource(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReportItemBase.ItemCollection Items
		{
			get
			{
				if (items == null)
				{
					// A separate collection bound to the report; items read into it are added to
					// report.Items by ReportSurrogate.
					items = new ReportItemBase.ItemCollection(this.Component);
				}
				return items;
			}
		}

        public ReportSerializable()
            : base(new TReport())
        {
            this.dataSources = new Collection<IDataSource>();
            // A new TReport may come with its own data sources and collection entries; clearing
            // them keeps deserialized content from being mixed with those.
            this.ClearCollections();
        }

        private void ClearCollections()
        {
            this.Component.DataSources.Clear();

            foreach (PropertyDescriptor desc in TypeDescriptor.GetProperties(this.Component))
            {
                // Every property whose type TypeHelper treats as a collection is emptied through
                // its public parameterless Clear, found by reflection; collections without such a
                // method keep their contents.
                if (Telerik.Reporting.Xml.TypeHelper.IsCollection(desc.PropertyType))
                {
					object component = desc.GetValue(this.Component);

					var clearMethod = component.GetType().GetMethod("Clear", Type.EmptyTypes);
					if (null != clearMethod)
					{
						clearMethod.Invoke(component, new object[] { });
					}
                }
            }
        }

		/// <summary>
		/// Returns, as an array in input order, the items the predicate accepts; for example, [a,
		/// b, c] with b rejected gives [a, c].
		/// </summary>
		static ReportItemBase[] FilterItems(IEnumerable<ReportItemBase> items, Predicate<ReportItemBase> isValidItem)
		{
			List<ReportItemBase> itemsList = new List<ReportItemBase>();
			foreach (ReportItemBase item in items)
			{
				if (isValidItem(item))
				{
					itemsList.Add(item);
				}
			}
			return itemsList.ToArray();
		}

		protected override bool IsSerializableProperty(PropertyDescriptor desc)
		{
			// Properties whose declaring type IsExternalProperty<Report> flags are never written.
			if (IsExternalProperty<Report>(desc.ComponentType))
				return false;

			return base.IsSerializableProperty(desc); 
		}
    }
}
