namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// Base class for all facility parts.
    /// </summary>
    [MetadataType(typeof(FacilityPartMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class FacilityPartViewModel : GroupableViewModel, IFacilityPart
    {
        #region construction / destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="FacilityPartViewModel"/> class.
        /// </summary>
        protected FacilityPartViewModel()
        {
        }

        #endregion construction / destruction

        #region properties

        /// <summary>
        /// Gets or sets the name of the part.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (Object.Equals(value, name))
                    return;

                name = value;
                RaisePropertyChangedEvent("Name");
            }
        }

        /// <summary>
        /// Gets or sets the description of the part.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (Object.Equals(value, description))
                    return;

                description = value;
                RaisePropertyChangedEvent("Description");
            }
        }

        /// <summary>
        /// Gets or sets the creation time of the part.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }

            set
            {
                if (Object.Equals(value, dateTime))
                    return;

                dateTime = value;
                RaisePropertyChangedEvent("DateTime");
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Indicates whether the current object is equal to a specified object.
        /// </summary>
        /// <param name="other">The other facility part.</param>
        /// <returns>
        /// <c>true</c> if this object and <paramref name="other"/> have the same value; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IFacilityPart other)
        {
            return FacilityPartMetadata.AreEqual(this, other);
        }

        #endregion methods

        #region fields

        private string name;

        private string description;

        private DateTime dateTime;

        #endregion fields
    }
}
