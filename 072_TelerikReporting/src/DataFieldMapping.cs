using System;
using System.ComponentModel;

namespace Telerik.Reporting
{
    /// <summary>
    /// Represents a data field from the result set which name can be mapped to another data field name.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(DataFieldMappingConverter))]
    public class DataFieldMapping : INotifyPropertyChanged
    {
        private string name;
        private string alias;
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// The name of the field from the mapping.
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [Description("The name of the field from the mapping.")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // An assignment that leaves the value unchanged raises no event.
                if (this.name != value)
                {
                    this.name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// The alias of the field from the mapping.
        /// </summary>
        [DefaultValue("")]
        [Category("Data")]
        [Description("The alias of the field from the mapping.")]
        public string Alias
        {
            get
            {
                return this.alias;
            }
            set
            {
                if (this.alias != value)
                {
                    this.alias = value;
                    this.NotifyPropertyChanged("Alias");
                }
            }
        }

        #region .ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Telerik.Reporting.DataFieldMapping"/> class.
        /// </summary>
        public DataFieldMapping()
            :this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Telerik.Reporting.DataFieldMapping"/> class.
        /// </summary>
        /// <param name="name">The name of the field from the result set.</param>
        /// <param name="alias">The name of the field that should be used in the report instead.</param>
        public DataFieldMapping(
            string name,
            string alias)
        {
            // This assigns the fields directly, so construction never raises PropertyChanged, and
            // null stays null here.
            this.name = name;
            this.alias = alias;
        }
        #endregion .ctor

        #region instance methods

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises the event with the specified event description.
        /// </summary>
        /// <param name="propertyName">Name of the property or event.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // No event is raised while nothing is subscribed.
            if (this.PropertyChanged != null)
            {
                PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs(propertyName);
                this.PropertyChanged(this, eventArgs);
            }
        }

        #endregion

        #endregion instance methods
    }
}
