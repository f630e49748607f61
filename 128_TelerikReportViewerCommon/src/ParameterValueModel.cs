/*
 * Represents one available value of a parameter for binding. Its selection state is not stored
 * here; it is read from and written to the owning ParameterModel's Value.
 */
namespace Telerik.ReportViewer.Common
{
using Telerik.Reporting.Processing;

public class ParameterValueModel : ObservableObject, IParameterValueModel
{
    private readonly ParameterModel owner;
    private readonly ParameterValue parameterValue;

    public virtual bool IsSelected
    {
        get
        {
            return this.owner.IsValueSelected(this.Value);
        }
        set
        {
            // The owner updates its Value and raises Value, while this raises IsSelected only for
            // this entry, not for siblings whose state may also change.
            this.owner.SelectValue(this.Value, value);
            this.OnPropertyChanged("IsSelected");
        }
    }

    public virtual string Name
    {
        get
        {
            return this.parameterValue.Name;
        }
    }

    public virtual object Value
    {
        get
        {
            return this.parameterValue.Value;
        }
    }

    public ParameterModel Owner
    {
        get
        {
            return this.owner;
        }
    }

    public override string ToString()
    {
        return this.Name;
    }

    internal ParameterValueModel(ParameterModel owner, ParameterValue parameterValue)
    {
        this.owner = owner;
        this.parameterValue = parameterValue;
    }
}
}
