using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <precis>
    /// Describes parameters to generate a report based on data source(s).
    /// </precis>
    public sealed class DataSourceReportParameters
        : ReportCommandParameters
    {
        #region fields

        /// <summary>
        /// Created lazily once and shared; the instance is handed to WPF through the static
        /// Converter property.
        /// </summary>
        private static readonly Lazy<Object> ConverterField = new Lazy<Object>(() => new GenericOneWayConverter(new Func<Object[], Object>(Convert)));
        /// <summary>
        /// Never null: every constructor assigns a list, so DataSources can be enumerated without a
        /// null check.
        /// </summary>
        private readonly List<ObjectProvider<IDataSource>> dataSources;

        #endregion fields

        #region constructors

        /// <summary>
        /// Creator for DataSourceReportParameters.
        /// </summary>
        public DataSourceReportParameters(IDocumentContext documentContext, String reportName)
            : base(documentContext, reportName)
        {
            dataSources = new List<ObjectProvider<IDataSource>>();
        }

        /// <summary>
        /// Creator for DataSourceReportParameters.
        /// </summary>
        public DataSourceReportParameters(IDocumentContext documentContext, String reportName, ObjectProvider<IDataSource> dataSource)
            : base(documentContext, reportName)
        {
            dataSources = new List<ObjectProvider<IDataSource>>();
            // The single provider is added as given, so a null argument becomes a null entry in
            // the list.
            dataSources.Add(dataSource);
        }

        /// <summary>
        /// Creator for DataSourceReportParameters.
        /// </summary>
        public DataSourceReportParameters(IDocumentContext documentContext, String reportName, IEnumerable<ObjectProvider<IDataSource>> dataSources)
            : base(documentContext, reportName)
        {
            this.dataSources = new List<ObjectProvider<IDataSource>>();
            // A null sequence leaves the list empty instead of throwing in AddRange.
            if (dataSources != null)
            {
                this.dataSources.AddRange(dataSources);
            }
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// A converter used to create a DataSourceReportParameters from a WPF binding object.
        /// </summary>
        public static Object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Returns the data sources being invoked
        /// </summary>
        public IEnumerable<ObjectProvider<IDataSource>> DataSources
        {
            // The backing list is exposed directly, so a caller that casts it back to a list can
            // change its contents.
            get { return dataSources; }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Used in WPF to convert values to a DataSourceReportParameters object. values[0] is
        /// expected to be IDocumentContext, value[1] string and values[2] IDataSource.
        /// </summary>
        private static Object Convert(object values)
        {
            // At least three values are required; anything after index 2 is ignored. The cast to
            // Array comes before the type test, so a null or non-array input throws.
            if (((Array)values).Length < 3 || !(values is object[] converterParameters))
                return null;

            if (!(converterParameters[0] is IDocumentContext documentContext))
                return null;

            // An empty report name is rejected as well as a missing one.
            if (!(converterParameters[1] is String reportString) || String.IsNullOrEmpty(reportString))
                return null;

            IDataSource dataSource = converterParameters[2] as IDataSource;
            if (dataSource == null)
                return null;

            // A data source that cannot be wrapped makes the whole conversion return null instead
            // of building a report with no source.
            ObjectProvider<IDataSource> typedDataSource = ObjectProvider<IDataSource>.TryCreate(dataSource);
            if (typedDataSource == null)
                return null;

            return new DataSourceReportParameters(documentContext, reportString, typedDataSource);
        }

        #endregion methods
    }
}
