using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    public partial class EsriFileDatabaseDataExport
    {
        /// <summary>
        /// The catalog entities that the geodatabase export writes: points, lines and areas.
        /// </summary>
        private static readonly List<Type> ExportableTypes = new List<Type> { typeof(ITechnicalPoint), typeof(ILine), typeof(IArea) };
    }
}
