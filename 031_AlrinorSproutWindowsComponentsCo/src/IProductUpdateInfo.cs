/*
 * Describes a product update: current and latest versions, update and major or minor flags, short
 * and long descriptions, maintenance and release dates, document, entitlement and release-note
 * ids, and two URIs. ReleaseNotesTempFile is the only settable member, so it can be filled in
 * after the object is created.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IProductUpdateInfo
    {
        Version CurrentVersion { get; }
        string DocId { get; }
        string EntitlementId { get; }
        bool HasUpdate { get; }
        bool HasUpdateInformation { get; }
        bool IsMajorUpdate { get; }
        bool IsMinorUpdate { get; }
        Version LatestVersion { get; }
        string LongDescription { get; }
        DateTime MaintenanceDate { get; }
        Uri MyWorldUri { get; }
        DateTime ReleaseDate { get; }
        string ReleaseNotesId { get; }
        Uri SalesUri { get; }

        string ShortDescription { get; }

        string ReleaseNotesTempFile { get; set; }
    }
}
