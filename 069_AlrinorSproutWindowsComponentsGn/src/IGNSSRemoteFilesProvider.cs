/*
 * Contract for an asynchronous operation that takes a caller-supplied list of SmartNet file
 * descriptions for one station and data provider and imports them into a document context,
 * starting from a given date and time.
 */
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Service.Clients.SmartNet;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public interface IGNSSRemoteFilesProvider
    {
        /// <summary>
        /// The returned Task has no result value, so the caller learns only whether it completed,
        /// faulted or was cancelled through the token.
        /// </summary>
        Task GetAndImport(IDocumentContext documentContext, string gnssDataProvider, List<ISmartNetFileInfo> files, string stationId, System.DateTime startDateTime, System.Threading.CancellationToken cancellationToken);
    }

}
