using System;
using System.ComponentModel;

// disabling warnings related to obsolete classes
#pragma warning disable 612, 618 

namespace Telerik.Reporting
{
    /// <summary>	
    /// Represents a field whose value is calculated from an expression.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(CalculatedFieldConverter))]
    public class CalculatedField : INotifyPropertyChanged
    {
        private string name;

        private string expression;

        private Type dataType;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [MergableProperty(true)]
        [Description("Gets or sets the name of the CalculatedField")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Assigning an equal name does nothing and raises no event. Null is stored as
                // given.
                if (this.name != value)
                {
                    this.name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the expression to compute the value of the field.
        /// </summary>
        [MergableProperty(true)]
        [System.ComponentModel.Editor(
            "Telerik.Reporting.Design.ExpressionEditor, Telerik.Reporting.Design, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b",
            typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("")]
        [Description("Gets or sets the expression of the CalculatedField")]
        [Category("Data")]
        public string Expression
        {
            get
            {
                return this.expression;
            }

            set
            {
                if (value != this.expression)
                {
                    // A null assignment is stored as an empty string. After any assignment, the
                    // getter returns "" rather than null.
                    this.expression = value ?? "";
                    this.NotifyPropertyChanged("Expression");
                }
            }
        }

        /// <summary>
        /// Gets or sets the data type of the field.
        /// </summary>
        [Description("Gets or sets the data type of the CalculatedField")]
        [DefaultValue(null)]
        [MergableProperty(true)]
        [Category("Calculated Field")]
        [TypeConverter(typeof(SystemTypeConverter))]
        public Type DataType
        {
            get
            {
                return this.dataType;
            }

            set
            {
                // Type instances are compared by reference equality, so only a different Type
                // raises DataType.
                if (value != this.dataType)
                {
                    this.dataType = value;
                    this.NotifyPropertyChanged("DataType");
                }
            }
        }

        #region .ctor

        /// <summary>
        /// Initializes a new instance of the CalculatedField class .
        /// </summary>
        public CalculatedField()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CalculatedField class .
        /// </summary>
        /// <param name="name">The name of the field.</param>
        public CalculatedField(string name)
            : this(name , null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CalculatedField class .
        /// </summary>
        /// <param name="name">The name of the field.</param>
        /// <param name="dataType">The data type of the constant value.</param>
        public CalculatedField(string name, Type dataType)
            : this(name, dataType, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the CalculatedField class .
        /// </summary>
        /// <param name="name">The name of the field.</param>
        /// <param name="dataType">The data type of the constant value.</param>
        /// <param name="expression">The name of the data source data field.</param>
        public CalculatedField(string name, Type dataType, string expression)
        {
            // These go through the setters, so each one may raise PropertyChanged. No handler can
            // be attached yet, so this has no effect during construction.
            this.Name = name;
            this.DataType = dataType;
            this.Expression = expression;
        }

        #endregion .ctor
        
        /// <summary>
        /// The event is raised only when at least one handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
