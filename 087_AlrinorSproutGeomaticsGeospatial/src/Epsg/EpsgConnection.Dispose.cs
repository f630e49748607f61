using System;
using System.Data;
using System.Data.OleDb;


namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// Provides access to the local database representing the latest <tt>EPSG</tt> dataset.
    /// </summary>
    public sealed partial class EpsgConnection : IDisposable
    {

        /// <summary>
        /// Releases all resources used by the current instance of this <see cref="EpsgConnection"/>.
        /// </summary>
        /// <param name="disposing">
        ///     <b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // Dispose may run more than once; the flag makes later calls no-ops so the connection
            // is disposed only once.
            if (disposed)
            {
                return;
            }

            if (oleDbConnection != null)
            {
                oleDbConnection.Dispose();
                // Clearing the field leaves no reference to a disposed connection.
                oleDbConnection = null;
            }

            disposed = true;
        }

        private static EpsgVersionHistory GetEpsgVersionHistory(object dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }

            // Rows whose number does not parse as an integer yield null. The parsed value only
            // gates the row; the stored number is the column's original text.
            if (!int.TryParse(((DataRow)dataRow)["VERSION_NUMBER"].ToString(), out int versionNumber))
            {
                return null;
            }

            var versionHistory = new EpsgVersionHistory
            {
                VersionNumber = ((DataRow)dataRow)["VERSION_NUMBER"].ToString()
            };

            versionHistory.VersionDateAccuracy = ((DataRow)dataRow)["VERSION_DATE_ACCURACY"].ToString();
            
            versionHistory.VersionDescription = ((DataRow)dataRow)["VERSION_DESCRIPTION"].ToString();

            // An unparsable date still returns the record, leaving VersionDate at its default, so
            // callers cannot tell a missing date from a set one.
            if (!DateTime.TryParse(((DataRow)dataRow)["VERSION_DATE"].ToString(),
                                   out DateTime versionDate))
            {
                return versionHistory;
            }

            versionHistory.VersionDate = versionDate;

            return versionHistory;
        }

    }
}
