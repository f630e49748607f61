using Alrinor.Sprout.Model;
using System;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>
    /// Domain object interface for the DBX file import.
    /// </summary>
    [MetadataType(typeof(DbxFileImportOptionsMetadata))]
    public interface IDbxFileImportOptions : IMetadataProvider, IEquatable<IDbxFileImportOptions> 
    {
        /// <summary>
        /// Master switch; in the view model, setting it true selects every category except Images,
        /// and clearing any category clears it.
        /// </summary>
        bool AllData
        {
            // Every getter and setter in this interface marshals its boolean as one byte for
            // native callers.
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        /// <summary>
        /// Each of the following flags selects one category of data to import from the DBX job.
        /// </summary>
        bool PointsLinesAreas
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool TPSData
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool GnssRTKData
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool GnssPPData
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool Surfaces
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool RoadRunnerAlignments
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        /// <summary>
        /// The view model's AllData setter does not turn this flag on, so Images stays as the user
        /// left it.
        /// </summary>
        bool Images
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool Scans
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool CadFiles
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }
    }
}
