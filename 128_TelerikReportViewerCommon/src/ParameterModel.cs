/*
 * Wraps one report Parameter as a bindable model. Initialize copies the parameter's type, value,
 * first validation error and available values. Later writes through Value are converted to the
 * parameter's type and then pushed to the Parameter. Each available value becomes a
 * ParameterValueModel, whose selection calls back into SelectValue and IsValueSelected here. When
 * the value changes or the model is invalidated, the owning collection is told to invalidate the
 * child parameters by ID. Errors are kept per property name and exposed through IDataErrorInfo,
 * and HasValidValue combines the invalid flag with the Parameter's own check.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Telerik.Reporting.Processing;

public class ParameterModel : ObservableObject, IDataErrorInfo
{
    /// <summary>
    /// Error message per property name. Only the "Value" key is written here, and a null entry
    /// means no error.
    /// </summary>
    readonly Dictionary<string, string> errors = new Dictionary<string, string>();
    /// <summary>
    /// Runtime type resolved from the parameter's type name; ConvertFrom converts to it.
    /// </summary>
    Type paramType;
    Parameter parameter;
    /// <summary>
    /// Collection this model belongs to, used to invalidate child parameters; when null, that step
    /// is skipped.
    /// </summary>
    IParameterModels owner;
    List<IParameterValueModel> availableValues;
    bool isNull;
    /// <summary>
    /// Converted value as last stored. When ConvertFrom throws in the setter, this becomes null
    /// while the Parameter is not assigned.
    /// </summary>
    object value;
    /// <summary>
    /// Set by Invalidate and cleared nowhere in this class, so HasValidValue stays false
    /// afterwards.
    /// </summary>
    bool invalid;
    
    public virtual List<IParameterValueModel> AvailableValues
    {
        get { return this.availableValues; }
    }

    public virtual object Value
    {
        get
        {
            // A nullable parameter marked null reads as null, whatever value is stored.
            if (this.AllowNull && this.IsNull)
                return null;
            return value;
        }
        set
        {
            // Compares against the stored converted value, so passing "5" when 5 is stored still
            // runs the conversion path.
            if (!Object.Equals(value, this.value))
            {
                try
                {
                    // If the conversion fails or the Parameter rejects the value, this assignment
                    // is skipped and the message is recorded instead.
                    this.parameter.Value = this.ConvertFrom(value);
                    this.errors["Value"] = null;
                }
                catch (Exception e)
                {
                    this.errors["Value"] = e.Message;
                }
                finally
                {
                    // Runs even after a failure, so the model holds the best-effort conversion
                    // (null when ConvertFrom throws), and Value is announced either way.
                    this.value = this.TryConvertFrom(value);
                    
                    this.IsNull = this.AllowNull && this.value == null;
                    
                    // Child parameters are invalidated, so their HasValidValue returns false from
                    // now on.
                    this.InvalidateChildModels();

                    OnPropertyChanged("Value");
                }
            }
        }
    }
    
    public string ID
    {
        get { return this.parameter.ID; }
    }

    public string Name
    {
        get { return this.parameter.Name; }
    }

    public string TypeName
    {
        get { return this.parameter.Type; }
    }

    public Type Type
    {
        get { return this.paramType; }
    }

    public virtual string Text
    {
        get { return this.parameter.Text + ":"; }
    }

    public bool AllowNull
    {
        get { return this.parameter.AllowNull; }
    }

    public bool AllowBlank
    {
        get { return this.parameter.AllowBlank; }
    }
    
    public bool IsNull
    {
        get { return this.isNull; }
        set
        {
            if (this.isNull != value)
            {
                this.isNull = value;

                // Becoming null changes what the Value getter returns, so Value is announced as
                // well.
                if (value)
                    OnPropertyChanged("Value");

                OnPropertyChanged("IsNull");
            }
        }
    }

    public bool Multivalue
    {
        get { return this.parameter.Multivalue; }
    }

    public bool AutoRefresh
    {
        get { return this.parameter.AutoRefresh; }
    }

    public IParameterValueModel SelectedSingleValue
    {
        get
        {
            if (AvailableValues != null)
            {
                object currentValue = this.Value;
                return AvailableValues.Find(delegate(IParameterValueModel pvm) { return Object.Equals(pvm.Value, currentValue); });
            }

            return null;
        }
        set
        {
            // Assigns the entry's raw value, which then goes through the Value setter's
            // conversion.
            this.Value = value.Value;
        }
    }

    internal bool HasChildParameters
    {
        get { return this.parameter.HasChildParameters; }
    }

    internal bool Visible
    {
        get { return this.parameter.IsVisible; }
    }

    internal virtual void Initialize(Parameter parameter, IParameterModels owner)
    {
        this.parameter = parameter;
        // The second argument makes an unresolvable type name throw here instead of leaving the
        // type null.
        this.paramType = Type.GetType(parameter.Type, true);
        this.owner = owner;

        this.errors["Value"] = parameter.Validate();
        // Copied directly, bypassing conversion and the setter's notifications.
        this.value = parameter.Value;
        this.isNull = this.AllowNull && this.value == null;
        
        var values = this.parameter.AvailableValues;
        // Without available values the list stays null, and SelectedSingleValue then returns null.
        if (values != null)
        {
            this.availableValues = new List<IParameterValueModel>(values.Count);

            foreach (ParameterValue pv in values)
                this.availableValues.Add(this.CreateParameterValueModel(pv));
        }
    }


    /// <summary>
    /// Override point for supplying a different model for each available value.
    /// </summary>
    protected virtual IParameterValueModel CreateParameterValueModel(ParameterValue parameterValue)
    {
        return new ParameterValueModel(this, parameterValue);
    }

    public void Invalidate()
    {
        this.invalid = true;
        this.InvalidateChildModels();
    }

    private void InvalidateChildModels()
    {
        if (this.HasChildParameters && this.owner != null)
            this.owner.InvalidateModels(this.parameter.ChildParameters);
    }

    public bool HasValidValue()
    {
        // Returns false once Invalidate has run, regardless of the value.
        return !this.invalid && this.IsValidValue(this.Value);
    }

    internal bool IsValidValue(object value)
    {
        // A null value passes only when the model is marked null; otherwise it fails before the
        // Parameter is asked.
        if (!this.IsNull && null == value)
            return false;

        return this.parameter.IsValidValue(value);
    }

    /// <summary>
    /// For a multivalue parameter, the current values are copied into a list and edited. With Value
    /// [1, 2], selecting 3 gives [1, 2, 3], deselecting 1 gives [2], and deselecting the last value
    /// sets Value to null. Selecting a value that is present, or deselecting one that is absent,
    /// leaves the list unchanged, but Value is still reassigned.
    /// </summary>
    internal void SelectValue(object value, bool select)
    {
        if (this.Multivalue)
        {
            List<object> values = new List<object>(ParameterModel.EnumValues(this.Value));

            int valueIndex = values.IndexOf(value);
            if (select)
            {
                if (-1 == valueIndex)
                    values.Add(value);
            }
            else
            {
                if (-1 != valueIndex)
                    values.RemoveAt(valueIndex);
            }

            if (values.Count > 0)
                this.Value = values.ToArray();
            else
                this.Value = null;
        }
        else
        {
            // For a single value, deselecting clears Value even if a different value was selected.
            if (select)
                this.Value = value;
            else
                this.Value = null;
        }
    }

    internal bool IsValueSelected(object value)
    {
        // A scalar is enumerated as one item and an array item by item; a null Value matches
        // nothing.
        foreach (object v in ParameterModel.EnumValues(this.Value))
        {
            if (Object.Equals(v, value))
                return true;
        }
        return false;
    }
        
    /// <summary>
    /// Yields nothing for null, the elements of any non-string IEnumerable, and the value itself
    /// otherwise. Strings count as single values even though they are enumerable.
    /// </summary>
    internal static IEnumerable<object> EnumValues(object value)
    {
        if (null != value)
        {
            if (!(value is String || !(value is IEnumerable)))
            {
                foreach (object v in value as IEnumerable)
                {
                    yield return v;
                }
            }
            else
            {
                yield return value;
            }
        }
    }

    /// <summary>
    /// Same as ConvertFrom, but returns null instead of throwing.
    /// </summary>
    internal object TryConvertFrom(object value)
    {
        try
        {
            return this.ConvertFrom(value);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// A value already assignable to the parameter type is returned unchanged. A string goes
    /// through Convert.ChangeType with the current culture, and any other scalar type throws
    /// FormatException. For an Int32 parameter, "42" becomes 42, while a long 42 throws.
    /// </summary>
    internal object ConvertFrom(object value)
    {
        if (value == null)
            return null;

        Type valueType;
        if (value is String || !(value is IEnumerable))
        {
            valueType = value.GetType();
            
            if (this.paramType.IsAssignableFrom(valueType))
                return value;

            if (valueType == typeof(string))
                return Convert.ChangeType(value, this.paramType);

            throw new FormatException(String.Format("Cannot convert from {0} type to {1} type.", valueType, this.paramType));
        }
        else
        {
            // Collections are converted element by element and failing elements are dropped. For
            // Int32, ["1", "x", "3"] yields an object[] holding 1 and 3; if every element fails,
            // the result is null.
            List<object> resultValues = new List<object>();
            object outValue;
            foreach (object v in ParameterModel.EnumValues(value))
            {
                try
                {
                    outValue = this.ConvertFrom(v);
                    resultValues.Add(outValue);
                }
                catch (Exception)
                {
                    continue;
                }
            }

            if (resultValues.Count == 0)
                return null;

            return resultValues.ToArray();
        }
    }

    string IDataErrorInfo.Error
    {
        get
        {
            StringBuilder fullError = new StringBuilder();

            // Joins every non-null message, one per line; an empty string means there are no
            // errors.
            foreach (KeyValuePair<String, String> m in errors)
            {
                if (m.Value != null)
                    fullError.AppendLine( m.Value );
            }
            
            return fullError.ToString();
        }
    }

    string IDataErrorInfo.this[string columnName]
    {
        get
        {
            string error = "";

            // A null or empty name returns an empty string. A name with no entry returns null,
            // because TryGetValue resets the out value.
            if (!String.IsNullOrEmpty(columnName))
                errors.TryGetValue(columnName, out error);

            return error;
        }
    }
}
}
