using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    /// <summary>
    /// In order to fix a bug in ArcGIS when a GML geometry property is reused
    /// as text (we have data like this because of our inter-operability 
    /// profile), ArcGIS will create fields for Shape_Length and Shape_Area.
    /// 
    /// This class provides acceptable names for those fields.
    /// 
    /// ArcObjects will consider attribute names to be case insensitive. We
    /// will follow the same rule. Because of this, this class provides a
    /// HashSet for the ReservedEsriFieldNames that uses the
    /// StringComparer.InvariantCultureIgnoreCase string comparer to provide
    /// more readable and maintainable code.
    /// </summary>
    internal abstract class ReservedEsriFieldNames
    {
        /// <summary>
        /// A HashSet containing an entry for every reserved Esri field name.
        /// </summary>
        internal static readonly HashSet<string> Names = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
    }
}
