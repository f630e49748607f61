/*
 * Bundles the state a writer needs while emitting entities into a Teigha database. This covers the
 * target OdDbDatabase, the line type table with lookups, the by-layer line type and text style
 * ids, the explode flags, the dimension kind and axis reversal.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Teigha.TD;

namespace Alrinor.Sprout.Data.Oda
{
    internal sealed class EntityWriterContext
    {
        public OdDbDatabase Database { get; set; }

        public DataContext DataContext { get; set; }

        public DimensionKind DimensionKind { get; set; }

        public bool ExplodeAreas { get; set; }

        public bool ExplodeLines { get; set; }

        public OdDbObjectId LineTypeByLayer { get; set; }

        /// <summary>
        /// Starts null like the other reference properties. It must be assigned before any lookup,
        /// or that lookup throws a NullReferenceException.
        /// </summary>
        public Dictionary<string, OdDbObjectId> LineTypeNames { get; set; }

        public Dictionary<int, OdDbObjectId> LineTypeStrokePatterns { get; set; }

        public OdDbLinetypeTable LineTypeTable { get; set; }

        public bool ReverseEastAxis { get; set; }

        public bool ReverseNorthAxis { get; set; }

        public OdDbObjectId TextStyleId { get; set; }

        public IUnitSettings UnitSettings { get; set; }
    }
}
