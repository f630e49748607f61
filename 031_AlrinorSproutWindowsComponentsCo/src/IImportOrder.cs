/*
 * Describes one import run: title, busy message, a display name for all file types, the available
 * importers, an asynchronous per-file import returning an ImportResult, and an action for after
 * the import.
 */
using Alrinor.Sprout.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IImportOrder
    {
        string AllTypeDisplayName { get; }

        string BusyMessage { get; }

        IEnumerable<IDataImport> DataImporter { get; }

        Action OnImportedAction { get; }

        string Title { get; }

        Task<ImportResult> DoImport(IDataImport importer, string filename);
    }
}
