// Stand-in for the reporting engine's report parameter as the viewer sees it after processing (Telerik.Reporting.Processing.Parameter); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    /// <summary>
    /// A report parameter with its current value; a value is valid when it is null only where null
    /// is allowed, blank only where blank is allowed, and one of the available values when there
    /// are any.
    /// </summary>
    public class Parameter
    {
        public Parameter()
        {
            this.Type = typeof(string).FullName;
            this.AvailableValues = new List<ParameterValue>();
            this.ChildParameters = new List<string>();
            this.IsVisible = true;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The full name of the value's type.
        /// </summary>
        public string Type { get; set; }

        public string Text { get; set; }

        public bool AllowNull { get; set; }

        public bool AllowBlank { get; set; }

        public bool Multivalue { get; set; }

        public bool AutoRefresh { get; set; }

        public bool IsVisible { get; set; }

        public object Value { get; set; }

        public IList<ParameterValue> AvailableValues { get; private set; }

        public IList<string> ChildParameters { get; private set; }

        public bool HasChildParameters
        {
            get { return this.ChildParameters.Count > 0; }
        }

        public bool IsValidValue(object value)
        {
            if (value == null)
            {
                return this.AllowNull;
            }

            if (!this.AllowBlank && value is string && ((string)value).Length == 0)
            {
                return false;
            }

            if (this.AvailableValues.Count == 0)
            {
                return true;
            }

            foreach (ParameterValue available in this.AvailableValues)
            {
                if (object.Equals(available.Value, value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The error message for the current value, or null when it is valid.
        /// </summary>
        public string Validate()
        {
            return this.IsValidValue(this.Value) ? null : string.Format("The value of parameter '{0}' is not valid.", this.Name);
        }
    }
}
