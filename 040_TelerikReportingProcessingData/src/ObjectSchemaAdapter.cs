/*
 * Fills a simple data model with one measure per property the object provider reports, skipping
 * properties whose component type is DataRow. The base adapter then finishes the fill. A null
 * property list adds no measures, but the base fill still runs.
 */
using System.ComponentModel;
using System.Data;
using Telerik.Reporting.Processing.Data.DataModeling.Simple;

namespace Telerik.Reporting.Processing.Data
{
    class ObjectSchemaAdapter : SimpleSchemaAdapter
    {
        public ObjectSchemaAdapter(IObjectDataProvider provider)
            : base(provider)
        { }

        public override void Fill(SimpleDataModel model)
        {
            var provider = (IObjectDataProvider)Provider;
            var properties = provider.ResolveDataSourceProperties();

            if (properties != null)
            {
                foreach (PropertyDescriptor pd in properties)
                {
                    if (pd.ComponentType != typeof(DataRow))
                    {
                        // Each measure keeps the property's own name and type; no alias mapping is
                        // applied here.
                        model.Measures.Add(ExpandMeasure(new SimpleMeasure() { Name = pd.Name, DataType = pd.PropertyType, Parent = model }));
                    }
                }
            }

            base.Fill(model);
        }
    }
}
