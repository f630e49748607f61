/*
 * Holds the report name shared by report command parameters and passes the document context to the
 * base class; the name is checked once in the constructor and then exposed read-only.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Base class for command parameters for creating reports.
    /// </summary>
    public abstract class ReportCommandParameters : GenericCommandParameters
    {
        #region Private Fields

        private readonly string reportName;

        #endregion

        #region Public Constructors

        protected ReportCommandParameters(IDocumentContext documentContext, string reportName) : base(documentContext)
        {
            // Empty names are rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(reportName))
                throw new ArgumentNullException(nameof(reportName));

            this.reportName = reportName;
        }

        #endregion

        #region Public Properties

        public string ReportName => this.reportName;

        #endregion
    }
}
