// Stand-in for the reporting engine's report model type Report (report document); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public class Report : ReportItemBase, IDataItem, IReportDocument
    {
        /// <summary>The unit the designer uses for new sizes in this report.</summary>
        [DefaultValue(UnitType.Inch)]
        public UnitType UnitOfMeasure { get; set; } = UnitType.Inch;

        public Report()
        {
            this.Groups = new List<Group>();
            this.Filters = new List<Filter>();
            this.Sortings = new List<Sorting>();
            this.DataSources = new System.Collections.ObjectModel.Collection<IDataSource>();
            this.ReportParameters = new ReportParameterCollection();
            this.PageSettings = new PageSettings();
        }

        /// <summary>
        /// The name and version of the reporting engine assembly.
        /// </summary>
        public static System.Reflection.AssemblyName VersionInfo
        {
            get { return typeof(Report).Assembly.GetName(); }
        }

        public object DataSource { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IList<Group> Groups { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReportParameterCollection ReportParameters { get; private set; }

        public PageSettings PageSettings { get; set; }

        internal System.Collections.ObjectModel.Collection<IDataSource> DataSources { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IList<Filter> Filters { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IList<Sorting> Sortings { get; private set; }

        IEnumerable<Report> IReportDocument.Reports
        {
            get { yield return this; }
        }
    }
}
