/*
 * Shows a report window for one report description or for several, with a data context and a
 * dictionary of named parameters.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Reporting;
using System.Collections.Generic;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IReportingWindowManager
    {
        void ShowReportWindow(ReportDescription reportDescription, DataContext dataContext, IDictionary<string, object> parameters);
        /// <summary>
        /// The overloads that take a Window let the caller pass an owner window. The other two
        /// overloads take no owner.
        /// </summary>
        void ShowReportWindow(ReportDescription reportDescription, DataContext dataContext, IDictionary<string, object> parameters, Window owner);
        void ShowReportWindow(IEnumerable<ReportDescription> reportDescriptions, DataContext dataContext, IDictionary<string, object> parameters);
        void ShowReportWindow(IEnumerable<ReportDescription> reportDescriptions, DataContext dataContext, IDictionary<string, object> parameters, Window owner);
    }
}
