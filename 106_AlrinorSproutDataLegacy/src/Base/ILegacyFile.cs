using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.Legacy.Base
{
    /// <summary>
    /// A file of a legacy format that the data exports and imports open (New to write, Open to read).
    /// </summary>
    internal interface ILegacyFile : IDisposable
    {
        IDataSource DataSource { get; set; }

        ExportResult Export(DataContext dataContext);

        ExportResult ExportTransformationSets(IList<Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet> transformationSets, DataContext dataContext);

        ImportResult Import(DataContext dataContext, IDataSource dataSource = null);

        ImportResult ImportTransformationSet(IList<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> transformationSets, DataContext dataContext);
    }
}
