/*
 * Holds the parameter models of a report and answers queries over them: which models are visible,
 * whether all have valid values, and which values to send, keyed by parameter ID. It is also the
 * owner that models call through IParameterModels to invalidate their child parameters.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class ParameterModelCollection<T> : Collection<T>, IParameterModels where T : ParameterModel
{
    public IEnumerable<T> GetVisibleModels()
    {
        foreach (T model in this)
        {
            if (model.Visible)
            {
                yield return model;
            }
        }
    }

    public bool HaveValidValues()
    {
        T model = this.Find(delegate(T m) { return !m.HasValidValue(); });
        return null == model;
    }

    /// <summary>
    /// Linear search that returns the first match, or null when none matches; a null predicate
    /// throws.
    /// </summary>
    public T Find(Predicate<T> match)
    {
        if (match == null)
        {
            throw new ArgumentNullException();
        }

        foreach (T item in this.Items)
        {
            if (match(item))
            {
                return (item);
            }
        }
        return default(T);
    }

    public Dictionary<string, object> CollectValues()
    {
        // Returns null rather than an empty dictionary when no model has a valid value; models
        // without a valid value are left out.
        Dictionary<string, object> parameterValues = null;
        foreach (T model in this)
        {
            if (model.HasValidValue())
            {
                if (null == parameterValues)
                {
                    parameterValues = new Dictionary<string, object>();
                }

                // Keyed by ID, so a later model with the same ID overwrites an earlier one.
                parameterValues[model.ID] = model.Value;
            }
        }

        return parameterValues;
    }

    void IParameterModels.InvalidateModels(IEnumerable<string> IDs)
    {
        if (IDs != null)
        {
            T model;
            foreach (string id in IDs)
            {
                // Only the first model with each ID is invalidated; unknown IDs are ignored.
                model = this.Find(delegate(T m) { return m.ID == id; });

                if (model != null)
                {
                    model.Invalidate();
                }
            }
        }
    }
}
}
