/*
 * Declares the DBX import option set as a master AllData flag plus nine per-category boolean
 * switches. Its metadata comes from DbxFileImportOptionsMetadata, and IEquatable gives it value
 * equality. Every accessor is marshaled as a one-byte U1 bool.
 */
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
        /// Master switch; in the view model, setting it true selects every category, and clearing
        /// any category clears it.
        /// </summary>
        bool AllData
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        /// <summary>
        /// In the view model this flag defaults to true, as do TPSData and Surfaces, while the
        /// other six categories default to false.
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

        /// <summary>
        /// Setting a category to true in the view model never sets AllData back to true.
        /// </summary>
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

        /// <summary>
        /// Setting AllData to false in the view model leaves every category unchanged; only true
        /// cascades to all nine.
        /// </summary>
        bool CadFiles
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }
    }
}
