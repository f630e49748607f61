/*
 * A contact record holding fifteen string fields, each stored under a short serialized member name
 * and exposed through a property whose setter calls ThrowIfReadOnly before it assigns. AsReadOnly
 * and AsConstant call the base locking methods and return the same instance. The copy constructor
 * and CreateWritableClone produce a separate instance filled by CloneFrom. Equality between two
 * Contact objects and the hash code both go through static builders shared by every instance,
 * while comparison against any IContact is handed to ContactMetadata.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(ContactMetadata))]
    public sealed class Contact : DomainObject, IContact, IMetadataProvider, IEquatable<IContact>, IEquatable<Contact>
    {
        /// <summary>
        /// Static, so one builder is created once and shared by every Contact. The hash builder on
        /// the next line is set up with the same four arguments.
        /// </summary>
        private static readonly EqualsBuilder<Contact> EqualsBuilder = new EqualsBuilder<Contact>(false, false, false, false);
        private static readonly HashCodeBuilder<Contact> HashCodeBuilder = new HashCodeBuilder<Contact>(false, false, false, false);

        /// <summary>
        /// The serialized name comes from the Name argument, not the field name. Renaming the C#
        /// field leaves the stored form unchanged, but changing a Name value would stop existing
        /// data from mapping onto this field.
        /// </summary>
        [DataMember(Name = "ci")]
        private string contactId = default;
        [DataMember(Name = "n")]
        private string name = default;
        [DataMember(Name = "y")]
        private string company = default;
        [DataMember(Name = "jt")]
        private string jobTitle = default;
        [DataMember(Name = "d")]
        private string department = default;
        [DataMember(Name = "o")]
        private string office = default;
        [DataMember(Name = "p")]
        private string phone = default;
        [DataMember(Name = "sy")]
        private string skype = default;
        [DataMember(Name = "ws")]
        private string website = default;
        [DataMember(Name = "s")]
        private string street = default;
        [DataMember(Name = "c")]
        private string city = default;
        [DataMember(Name = "sp")]
        private string stateProvince = default;
        [DataMember(Name = "pc")]
        private string postalCode = default;
        [DataMember(Name = "cr")]
        private string countryRegion = default;
        [DataMember(Name = "no")]
        private string notes = default;

        public Contact()
        {
        }

        public Contact(Contact other)
        {
            // CloneFrom does all the copying; this constructor adds nothing of its own.
            CloneFrom(other);
        }

        public string ContactId
        {
            get => contactId;
            set 
            {
                // This check runs before the assignment. If it throws, contactId keeps its old
                // value. Every other setter below follows the same order.
                ThrowIfReadOnly();
                contactId = value;
            }
        }
        public string Name
        {
            get => name;
            set 
            {
                ThrowIfReadOnly();
                name = value;
            }
        }
        public string Company
        {
            get => company;
            set 
            {
                ThrowIfReadOnly();
                company = value;
            }
        }
        public string JobTitle
        {
            get => jobTitle;
            set 
            {
                ThrowIfReadOnly();
                jobTitle = value;
            }
        }
        public string Department
        {
            get => department;
            set
            {
                ThrowIfReadOnly();
                department = value;
            }
        }
        public string Office
        {
            get => office;
            set
            {
                ThrowIfReadOnly();
                office = value;
            }
        }
        public string Phone
        {
            get => phone;
            set 
            {
                ThrowIfReadOnly();
                phone = value;
            }
        }
        public string Skype
        {
            get => skype;
            set 
            {
                ThrowIfReadOnly();
                skype = value;
            }
        }
        public string Website
        {
            get => website;
            set
            {
                ThrowIfReadOnly();
                website = value;
            }
        }
        public string Street
        {
            get => street;
            set
            {
                ThrowIfReadOnly();
                street = value;
            }
        }
        public string City
        {
            get => city;
            set 
            {
                ThrowIfReadOnly();
                city = value;
            }
        }
        public string StateProvince
        {
            get => stateProvince;
            set
            {
                ThrowIfReadOnly();
                stateProvince = value;
            }
        }
        public string PostalCode
        {
            get => postalCode;
            set 
            {
                ThrowIfReadOnly();
                postalCode = value;
            }
        }
        public string CountryRegion
        {
            get => countryRegion;
            set 
            {
                ThrowIfReadOnly();
                countryRegion = value;
            }
        }
        public string Notes
        {
            get => notes;
            set 
            {
                ThrowIfReadOnly();
                notes = value;
            }
        }

        public bool Equals(Contact other)
        {
            // Null gives false, and so does a runtime type that differs from this one. Only then
            // are the field values compared, through the shared builder.
            return object.ReferenceEquals(other, null)
                ? false
                : other.GetType() != GetType()
                    ? false
                    : EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// The as cast turns any object that is not a Contact, including null, into null. The null
        /// branch above then returns false.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as Contact);

        /// <summary>
        /// Unlike Equals(Contact), this overload does no null or type check here. Both are left to
        /// ContactMetadata.AreEqual.
        /// </summary>
        public bool Equals(IContact other) => ContactMetadata.AreEqual(this, other);

        public override int GetHashCode()
        {
            // The hash of the runtime type is passed in as the starting value, and the builder
            // combines it with the field values.
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public Contact AsReadOnly()
        {
            // No copy is made: this instance itself is changed and then returned. That lets a call
            // be chained, as in new Contact { Name = "A" }.AsReadOnly().
            MakeReadOnly();
            return this;
        }

        public Contact AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// The clone is a distinct object. Setting a property on it never changes the fields of the
        /// instance it was made from.
        /// </summary>
        public Contact CreateWritableClone() => new Contact(this);
    }
}
