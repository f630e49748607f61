/*
 * Contracts between the parameter models: a selectable value entry, and the owner through which a
 * model invalidates other models by ID.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections.Generic;

public interface IParameterValueModel
{
    bool IsSelected { get; set; }
    string Name { get; }
    object Value { get; }
}

internal interface IParameterModels
{
    void InvalidateModels(IEnumerable<String> IDs);
}
}
