// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
using System.Linq;
using Esri.ArcGISRuntime.Data;

namespace Esri.ArcGISRuntime.Mapping.Popups
{
    public class PopupDefinition
    {
        public string Title { get; set; }

        public bool AllowEdit { get; set; }

        public bool AllowDelete { get; set; }

        public System.Collections.Generic.IList<string> FieldNames { get; } = new System.Collections.Generic.List<string>();

        /// <summary>A popup that lists the element's attributes.</summary>
        public static PopupDefinition FromGeoElement(GeoElement geoElement)
        {
            var definition = new PopupDefinition();
            foreach (string name in geoElement.Attributes.Keys.OrderBy(k => k))
            {
                definition.FieldNames.Add(name);
            }

            return definition;
        }
    }
}
