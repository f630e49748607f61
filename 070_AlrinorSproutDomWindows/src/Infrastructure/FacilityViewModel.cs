namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;

    /// <summary>
    /// A group of parts which belong together construction / hardware wise.
    /// </summary>
    [MetadataType(typeof(FacilityMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class FacilityViewModel : GroupableViewModel, IFacility
    {
        #region construction / destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="FacilityViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// The <see cref="Facility"/> object to wrap.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Occurs if the passed object is null.
        /// </exception>
        public FacilityViewModel(Facility boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacilityViewModel"/> class.
        /// </summary>
        protected FacilityViewModel()
        {
            parts = new List<IFacilityPart>();
        }

        #endregion construction / destruction

        #region properties

        /// <summary>
        /// Gets or sets the name of the group.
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
        /// Gets or sets the description of the group.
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
        /// Gets or sets the creation time of the group.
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

        /// <summary>
        /// Gets the parts which are part of the group.
        /// </summary>
        public List<IFacilityPart> Parts
        {
            get
            {
                return parts;
            }

            private set
            {
                if (Object.Equals(value, parts))
                    return;

                parts = value;
                RaisePropertyChangedEvent("Parts");
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Indicates whether the current object is equal to a specified object.
        /// </summary>
        /// <param name="other">The other facility.</param>
        /// <returns>
        /// <c>true</c> if this object and <paramref name="other"/> have the same value; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IFacility other)
        {
            return FacilityMetadata.AreEqual(this, other);
        }

        #endregion methods

        #region fields

        private string name;

        private string description;

        private DateTime dateTime;

        private List<IFacilityPart> parts;

        #endregion fields
    }
}
