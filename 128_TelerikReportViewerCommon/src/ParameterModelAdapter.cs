/*
 * Builds a ParameterModelCollection from report parameters, creating one T per Parameter and
 * initializing it with the collection as its owner.
 */
namespace Telerik.ReportViewer.Common
{
using System.Collections.Generic;
using Telerik.Reporting.Processing;

class ParameterModelAdapter<T> where T : ParameterModel, new()
{
    private readonly IEnumerable<Parameter> parameters;

    public ParameterModelAdapter(IEnumerable<Parameter> parameters)
    {
        this.parameters = parameters;
    }

    public ParameterModelCollection<T> Fill(ParameterModelCollection<T> parameterModelCollection)
    {
        if (this.parameters != null)
        {
            T model;
            foreach (Parameter p in this.parameters)
            {
                model = this.CreateModel(p);
                // Initialize runs before Add, with the collection as owner, so child invalidation
                // can find sibling models by ID.
                model.Initialize(p, parameterModelCollection);
                parameterModelCollection.Add(model);
            }
        }

        return parameterModelCollection;
    }

    /// <summary>
    /// Override to choose the model type per parameter; the default uses T's parameterless
    /// constructor.
    /// </summary>
    protected virtual T CreateModel(Parameter p)
    {
        return new T();
    }
}
}
