/*
 * Serializes a report Chart in two parts. Ordinary properties go through the Serializable<Chart>
 * base, minus six chart-body properties that IsSerializableProperty filters out. Those are written
 * and read as raw child elements by the nested BaseChartXmlSerializer, which runs a shared
 * StyleSerializer over the charting object returned by IChartComponent.Chart. On reading, each
 * child element is matched by name to a property of that charting object and loaded into the
 * property's existing value.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Xml;
	using Telerik.Reporting;
	using Telerik.Reporting.Charting.Styles;
	using Telerik.Reporting.Xml;
	using Telerik.Reporting.Xml.Obsolete;

	internal class ChartSerializable : Serializable<Chart>, IXmlElementReader, IXmlElementWriter
	{
		private StyleSerializable style;

		/// <summary>
		/// Created on first access around the chart's own Style object, so reading style content
		/// writes straight into the component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StyleSerializable Style
		{
			get
			{
				if (this.style == null)
				{
					this.style = new StyleSerializable(this.Component.Style);
				}
				return this.style;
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			get { return ((Chart)this.Component).DataSource; }
			set { ((Chart)this.Component).DataSource = value; }
		}

		/// <summary>
		/// The getter returns an empty string unless the data source implements IDataSource; the
		/// setter replaces DataSource with a TempDataSource carrying only the name.
		/// </summary>
		[DefaultValue("")]
		public string DataSourceName
		{
			get { return ((Chart)this.Component).DataSource is IDataSource ? ((IDataSource)((Chart)this.Component).DataSource).Name : ""; }
			set { ((Chart)this.Component).DataSource = new TempDataSource(value); }
		}

		private Telerik.Reporting.Charting.Chart BaseChart
		{
			get { return ((Telerik.Reporting.Charting.IChartComponent)this.Component).Chart; }
		}

		public ChartSerializable(Chart chart)
			: base(chart)
		{
		}

		public ChartSerializable()
			: this(new Chart())
		{
		}

		/// <summary>
		/// Names are compared in lower case, so any casing of, say, "PlotArea" is excluded here and
		/// left to WriteElements and ReadElement.
		/// </summary>
		protected override bool IsSerializableProperty(PropertyDescriptor desc)
		{
			switch (desc.Name.ToLowerInvariant())
			{
				case "custompalettes":
				case "charttitle":
				case "legend":
				case "appearance":
				case "plotarea":
				case "series":
					return false;
			}
			return true;
		}

		void IXmlElementWriter.WriteElements(XmlWriter writer)
		{
			BaseChartXmlSerializer.WriteElements(writer, this.BaseChart);
		}

		bool IXmlElementReader.ReadElement(XmlReader reader)
		{
			return BaseChartXmlSerializer.ReadElement(reader, this.BaseChart);
		}

		private static class BaseChartXmlSerializer
		{
			private static Telerik.Reporting.Charting.Styles.StyleSerializer serializer;

			/// <summary>
			/// Built once and shared by every chart; ProcessAllProperties is switched on before
			/// first use.
			/// </summary>
			private static Telerik.Reporting.Charting.Styles.StyleSerializer Serializer
			{
				get
				{
					if (BaseChartXmlSerializer.serializer == null)
					{
						BaseChartXmlSerializer.serializer = new Telerik.Reporting.Charting.Styles.StyleSerializer();
						BaseChartXmlSerializer.serializer.ProcessAllProperties = true;
					}
					return BaseChartXmlSerializer.serializer;
				}
			}

			private static System.Reflection.PropertyInfo[] chartProperties;

			private static System.Reflection.PropertyInfo[] ChartProperties
			{
				get
				{
					if (BaseChartXmlSerializer.chartProperties == null)
					{
						BaseChartXmlSerializer.chartProperties = typeof(Telerik.Reporting.Charting.Chart).GetProperties();
					}
					return BaseChartXmlSerializer.chartProperties;
				}
			}

			public static void WriteElements(XmlWriter writer, Telerik.Reporting.Charting.Chart baseChart)
			{
				// Serializing with an empty element name and emitting only InnerXml puts the
				// charting object's child elements directly inside the chart's own element.
				var xmlElement = BaseChartXmlSerializer.Serializer.Serialize(baseChart, "");
				writer.WriteRaw(xmlElement.InnerXml);
			}

			public static bool ReadElement(XmlReader reader, Telerik.Reporting.Charting.Chart baseChart)
			{
				var pi = GetPropertyByName(reader.Name);
				if (pi != null)
				{
					// ReadOuterXml consumes the whole element, so the reader has moved past it
					// when true is returned.
					string chartXml = reader.ReadOuterXml();
					var component = pi.GetValue(baseChart, null);
					BaseChartXmlSerializer.Serializer.LoadXMLString(chartXml, component);
					return true;
				}
				else
				{
					// False leaves the element for the caller to handle.
					return false;
				}
			}

			private static System.Reflection.PropertyInfo GetPropertyByName(string name)
			{
				// The first property whose name matches regardless of case wins; null when none
				// does.
				foreach (var pi in BaseChartXmlSerializer.ChartProperties)
				{
					if (String.Compare(pi.Name, name, StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						return pi;
					}
				}
				return null;
			}
		}
	}
}
