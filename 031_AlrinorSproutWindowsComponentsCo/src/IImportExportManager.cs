/*
 * Runs imports described by an import order. Exports a collection of object references from a data
 * context using data dialog options.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Model;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IImportExportManager
    {
        void Import(IImportOrder importOrder);

        void Export(DataContext dataContext, ICollection<IObjectReference> references, DataDialogOptions dataDialogOptions);
    }
}
