namespace Alrinor.Sprout.Dom.Tps
{
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes a predefined reflector type.
    /// </summary>
    public sealed class PredefinedReflector
    {
        /// <summary>
        /// The neutral name.
        /// </summary>
        private NeutralReflectorName neutralName;

        /// <summary>
        /// All names (Names and NeutralName).
        /// </summary>
        private ReflectorName[] allNames;

        /// <summary>
        /// The constant.
        /// </summary>
        private double constant;

        /// <summary>
        /// The other names.
        /// </summary>
        private ReflectorName[] names;

        /// <summary>
        /// Gets all names.
        /// </summary>
        /// <value>All names.</value>
        [XmlIgnore]
        public ReflectorName[] AllNames
        {
            get
            {
                // The combined array is built once and cached; later changes to Names or
                // NeutralName are not reflected after the first read.
                if (this.allNames == null)
                {
                    if (this.Names == null)
                    {
                        // With no alternative names the result holds only the neutral name, which
                        // may itself be null if none was deserialized.
                        this.allNames = new ReflectorName[] { this.NeutralName };
                    }
                    else
                    {
                        // Alternative names come first and the neutral name last, so for two names
                        // the array has three entries with the neutral one at index 2.
                        this.allNames = this.Names.Concat(new NeutralReflectorName[] { this.NeutralName }).ToArray();
                    }
                }

                return this.allNames;
            }
        }

        /// <summary>
        /// Gets or sets the constant.
        /// </summary>
        /// <value>The constant.</value>
        [XmlElement("constant", Order = 3)]
        public double Constant
        {
            get
            {
                return this.constant;
            }

            set
            {
                this.constant = value;
            }
        }

        /// <summary>
        /// Gets or sets the names.
        /// </summary>
        /// <value>The names.</value>
        [XmlElement("name", Order = 2)]
        public ReflectorName[] Names
        {
            get
            {
                return this.names;
            }

            set
            {
                this.names = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the neutral.
        /// </summary>
        /// <value>The name of the neutral.</value>
        [XmlElement("neutralname", Order = 1)]
        public NeutralReflectorName NeutralName
        {
            get
            {
                return this.neutralName;
            }

            set
            {
                this.neutralName = value;
            }
        }
    }
}
