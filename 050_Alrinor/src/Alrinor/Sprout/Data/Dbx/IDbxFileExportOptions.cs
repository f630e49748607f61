/*
 * Declares the DBX export option set as four boolean switches. Its metadata comes from
 * DbxFileExportOptionsMetadata, and IEquatable requires value equality with other implementations.
 */
using Alrinor.Sprout.Model;
using System;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx
{
    /// <summary>DBX file export options interface.</summary>
    [MetadataType(typeof(DbxFileExportOptionsMetadata))]
    public interface IDbxFileExportOptions : IMetadataProvider, IEquatable<IDbxFileExportOptions> 
    {
        bool AllData
        {
            // U1 marshals each flag as a single byte, so native callers see a one-byte bool
            // instead of the four-byte default.
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool Points
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool LinesAndAreas
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        bool Images
        {
            [return: MarshalAs(UnmanagedType.U1)] get;
            [param: MarshalAs(UnmanagedType.U1)] set;
        }
    }
}
