/*
 * A named parameter value that raises PropertyChanged whenever Name or Value actually changes, so
 * bound editors can refresh. The event's backing field is excluded from serialization, so
 * subscribers are not carried into a serialized copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using Telerik.Reporting.Data;

namespace Telerik.Reporting
{
    [Serializable]
    public class DataSourceParameter : INotifyPropertyChanged
    {
        string name;
        object value;

        [Category("Data")]
        [Description("The name of the parameter.")]
        [DefaultValue(null)]
        [MergableProperty(true)]
        public string Name
        {
            get { return this.name; }
            set 
            {
                // Setting the same name again does nothing and raises no event.
                if (this.name != value)
                {
                    this.name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        [Category("Data")]
        [Description("The value of the parameter.")]
        [TypeConverter(typeof(ObjectValueConverter))]
        [MergableProperty(true)]
        [Editor("Telerik.Reporting.Design.ExpressionEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b", typeof(UITypeEditor))]
        [DefaultValue(null)]
        public object Value
        {
            get { return this.value; }
            set 
            {
                // The comparison uses object reference equality, not Equals, so only the same
                // reference counts as unchanged.
                if (this.value != value)
                {
                    this.value = value;
                    this.NotifyPropertyChanged("Value");
                }
            }
        }

        public DataSourceParameter()
            : this(null, null)
        {
        }

        public DataSourceParameter(string name)
            : this(name, null)
        {
        }

        public DataSourceParameter(string name, object value)
        {
            // Assigning through the properties runs the change checks, but no listener can be
            // attached yet during construction, so nothing is raised.
            this.Name = name;
            this.Value = value;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            // The event arguments are built only when there is a subscriber; with none, the call
            // does nothing.
            if (this.PropertyChanged != null)
            {
                PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
                this.PropertyChanged(this, args);
            }
        }
    }
}
