namespace Alrinor.Sprout.Dom.Windows
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model.Windows;

    [Alrinor.Sprout.Model.MetadataType(typeof(ContactMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class ContactViewModel : SproutDomainViewModel, IContact
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactViewModel"/> class.
        /// Takes a domain-layer object and initializes an instance from it.
        /// </summary>
        /// <param name="boxedObject">The domain-layer object. Must not be <c>null</c>.</param>
        public ContactViewModel(Contact boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }
            this.BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactViewModel"/> class.
        /// Protected standard constructor for MVVM initialization.
        /// </summary>
        protected ContactViewModel()
        {
        }

        public string ContactId
        {
            get
            {
                return this.contactId;
            }
            set
            {
                if (!Object.Equals(value, this.contactId))
                {
                    this.contactId = value;
                    this.RaisePropertyChangedEvent("ContactId");
                }
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (!Object.Equals(value, this.name))
                {
                    this.name = value;
                    this.RaisePropertyChangedEvent("Name");
                }
            }
        }

        public string Company
        {
            get
            {
                return this.company;
            }
            set
            {
                if (!Object.Equals(value, this.company))
                {
                    this.company = value;
                    this.RaisePropertyChangedEvent("Company");
                }
            }
        }

        public string JobTitle
        {
            get
            {
                return this.jobTitle;
            }
            set
            {
                if (!Object.Equals(value, this.jobTitle))
                {
                    this.jobTitle = value;
                    this.RaisePropertyChangedEvent("JobTitle");
                }
            }
        }

        public string Department
        {
            get
            {
                return this.department;
            }
            set
            {
                if (!Object.Equals(value, this.department))
                {
                    this.department = value;
                    this.RaisePropertyChangedEvent("Department");
                }
            }
        }

        public string Office
        {
            get
            {
                return this.office;
            }
            set
            {
                if (!Object.Equals(value, this.office))
                {
                    this.office = value;
                    this.RaisePropertyChangedEvent("Office");
                }
            }
        }

        public string Phone
        {
            get
            {
                return this.phone;
            }
            set
            {
                if (!Object.Equals(value, this.phone))
                {
                    this.phone = value;
                    this.RaisePropertyChangedEvent("Phone");
                }
            }
        }

        public string Skype
        {
            get
            {
                return this.skype;
            }
            set
            {
                if (!Object.Equals(value, this.skype))
                {
                    this.skype = value;
                    this.RaisePropertyChangedEvent("Skype");
                }
            }
        }

        public string Website
        {
            get
            {
                return this.website;
            }
            set
            {
                if (!Object.Equals(value, this.website))
                {
                    this.website = value;
                    this.RaisePropertyChangedEvent("Website");
                }
            }
        }

        public string Street
        {
            get
            {
                return this.street;
            }
            set
            {
                if (!Object.Equals(value, this.street))
                {
                    this.street = value;
                    this.RaisePropertyChangedEvent("Street");
                }
            }
        }

        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                if (!Object.Equals(value, this.city))
                {
                    this.city = value;
                    this.RaisePropertyChangedEvent("City");
                }
            }
        }

        public string StateProvince
        {
            get
            {
                return this.stateProvince;
            }
            set
            {
                if (!Object.Equals(value, this.stateProvince))
                {
                    this.stateProvince = value;
                    this.RaisePropertyChangedEvent("StateProvince");
                }
            }
        }

        public string PostalCode
        {
            get
            {
                return this.postalCode;
            }
            set
            {
                if (!Object.Equals(value, this.postalCode))
                {
                    this.postalCode = value;
                    this.RaisePropertyChangedEvent("PostalCode");
                }
            }
        }

        public string CountryRegion
        {
            get
            {
                return this.countryRegion;
            }
            set
            {
                if (!Object.Equals(value, this.countryRegion))
                {
                    this.countryRegion = value;
                    this.RaisePropertyChangedEvent("CountryRegion");
                }
            }
        }

        public string Notes
        {
            get
            {
                return this.notes;
            }
            set
            {
                if (!Object.Equals(value, this.notes))
                {
                    this.notes = value;
                    this.RaisePropertyChangedEvent("Notes");
                }
            }
        }

        public bool Equals(IContact other)
        {
            return ContactMetadata.AreEqual(this, other);
        }

        #region module internals

        private string contactId;
        private string name;
        private string company;
        private string jobTitle;
        private string department;
        private string office;
        private string phone;
        private string skype;
        private string website;
        private string street;
        private string city;
        private string stateProvince;
        private string postalCode;
        private string countryRegion;
        private string notes;

        #endregion module internals
    }
}
