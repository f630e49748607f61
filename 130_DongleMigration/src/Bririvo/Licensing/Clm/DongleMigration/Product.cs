using System;
using System.Text;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm.DongleMigration
{
    /// <summary>
    ///	An object to store the Product ID and DongleBit content
    ///	Generic Data:
    ///		- Id = "OA"
    ///		- WordBits = varchar(512) or "#" if no dongle bit involved
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/clmdm")]
    public sealed class Product : ICloneable, IComparable<Product>
    {

        /// <summary>
        /// Both fields make up the value identity used by CompareTo, Equals and GetHashCode.
        /// </summary>
        private string _id;
        /// <summary>
        /// Set to an empty list by the constructor, but the public setter and XML deserialization
        /// can replace it, including with null.
        /// </summary>
        private CloneableList<string> _dongleBit;

        /// <summary>
        /// Product Id
        /// </summary>
        [XmlAttribute]
        public string Id
        {
            get
            {
                string _id = this._id;
                return _id;
            }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        ///	The 8 Words of Dongle Bits
        /// </summary>
        [XmlElement(ElementName = "DongleBit", Order = 0)]
        public CloneableList<string> WordBits
        {
            get
            {
                CloneableList<string> _dongleBit = this._dongleBit;
                return _dongleBit;
            }
            set
            {
                this._dongleBit = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Product class with an empty list of dongle bits
        /// </summary>
        public Product()
        {
            // Starting with an empty list means ToString can enumerate it and XML deserialization
            // has a list to add "DongleBit" elements to.
            CloneableList<string> dongleBit = new CloneableList<string>();
            this._dongleBit = dongleBit;
        }

        /// <summary>
        /// Compares two product value.
        /// </summary>
        /// <param name="objA">Product A</param>
        /// <param name="objB">Product B</param>
        /// <returns>
        /// Less than zero if objA is less than objB.
        /// Zero if objA equals objB.
        /// Greater than zero if objA is greater than objB.
        /// </returns>
        public static int Compare(Product objA, Product objB)
        {
            // Null-tolerant static form: null sorts first, two nulls compare equal, and only
            // non-null pairs call CompareTo.
            if (ReferenceEquals(objA, null))
            {
                if (ReferenceEquals(objB, null))
                {
                    return 0;
                }

                return -1;
            }

            if (ReferenceEquals(objB, null))
            {
                return 1;
            }

            return objA.CompareTo(objB);
        }

        /// <summary>
        ///	compare two objects and return an integer that indicates their relationship
        /// </summary>
        /// <param name="other">object to compare</param>
        /// <returns>value indicates their relationship:
        /// zero if the objects are equal, 
        /// less than zero if 'objA' is less than 'objB', 
        /// greater than zero if 'objA' is greater than 'objB'
        /// </returns>
        /// <exception cref="System.ArgumentNullException">raised if parameter 'other' is null</exception>
        public int CompareTo(Product other)
        {
            if (ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }

            // Ids are compared ignoring case, so "oa" and "OA" are equal here and in Equals. A
            // null id sorts before any non-null id.
            int differencer = String.Compare(this._id, other._id, StringComparison.OrdinalIgnoreCase);
            if (differencer != 0)
            {
                return differencer;
            }

            // The static list comparison is used so a null dongle-bit list orders before a
            // non-null one instead of throwing. The bits themselves are compared with the default
            // ordering for strings.
            differencer = CloneableList<string>.Compare(this._dongleBit, other._dongleBit);
            if (differencer != 0)
            {
                return differencer;
            }

            return 0;
        }
        
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public sealed override bool Equals(object obj)
        {
            // An exact type check; with the class sealed, this only turns away other types.
            if (obj == null || obj.GetType() != typeof(Product))
            {
                return false;
            }

            bool equalCheck = this.CompareTo(obj as Product) == 0;
            return equalCheck;
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>
        /// A hash code for the current instance.
        /// </returns>
        public sealed override int GetHashCode()
        {
            // The id is hashed ignoring case, matching CompareTo, so ids that differ only in
            // case hash alike.
            int hash = 0;

            if (this._id != null)
            {
                hash ^= StringComparer.OrdinalIgnoreCase.GetHashCode(this._id);
            }

            // The dongle-bit list contributes its order-insensitive XOR hash.
            if (this._dongleBit != null)
            {
                hash ^= this._dongleBit.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Gets a value indicating whether objects are equal
        /// </summary>
        /// <param name="o1">left value to compare</param>
        /// <param name="o2">right value to compare</param>
        /// <returns>true if they are equal</returns>
        public static bool operator ==(Product o1, Product o2)
        {
            if (ReferenceEquals(o1, o2))
            {
                return true;
            }

            if ((object)o1 == null || (object)o2 == null)
            {
                return false;
            }

            return o1.Equals(o2);
        }

        /// <summary>
        /// Gets a value indicating whether objects are unequal
        /// </summary>
        /// <param name="o1">left value to compare</param>
        /// <param name="o2">right value to compare</param>
        /// <returns>true if they are unequal</returns>
        public static bool operator !=(Product o1, Product o2)
        {
            if (ReferenceEquals(o1, o2))
            {
                return false;
            }

            if ((object)o1 == null || (object)o2 == null)
            {
                return true;
            }

            return !o1.Equals(o2);
        }

        /// <summary>
        /// Gets a value indicating whether left object is 'less' than right
        /// </summary>
        /// <param name="o1">left object to compare</param>
        /// <param name="o2">right object to compare</param>
        /// <returns>true if left value is 'less' than right</returns>
        public static bool operator <(Product o1, Product o2)
        {
            // Null on the left gives false; null on the right reaches CompareTo and throws
            // ArgumentNullException.
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        /// <summary>
        /// Gets a value indicating whether left object is 'greater' than right
        /// </summary>
        /// <param name="o1">left object to compare</param>
        /// <param name="o2">right object to compare</param>
        /// <returns>true if left value is 'greater' than right</returns>
        public static bool operator >(Product o1, Product o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }

        /// <summary>
        /// override default ToString method to return the product
        /// </summary>
        /// <returns>product id followed by its comma-prefixed dongle bits</returns>
        public sealed override string ToString()
        {
            StringBuilder _sb = null;

            _sb = new StringBuilder();
            // A null id appends nothing, so the output then starts with a comma.
            string _id = this._id;
            _sb.Append(_id);
            // Enumerating a null dongle-bit list throws a NullReferenceException, so ToString
            // needs the list to be set.
            foreach (string _w in this._dongleBit)
            {
                // Each bit is prefixed with a comma, e.g. Id "OA" with bits "1","2" gives
                // "OA,1,2".
                _sb.Append("," + _w);
            }

            string _retVal = _sb.ToString();
            return _retVal;
        }

        /// <summary>
        /// Creates a new Product object that is a copy of the current Product object.
        /// </summary>
        /// <returns>A new object that is a copy of this Product.</returns>
        public object Clone()
        {
            Product item = null;

            item = new Product();
            CloneableList<string> _dongleBit;
            object retVal;

            string id = this._id;
            item._id = id;
            // A null dongle-bit list stays null in the copy instead of being replaced by the empty
            // list the constructor made.
            if (this._dongleBit != null)
            {
                // The list is deep-cloned, so the copy can be edited without changing this
                // Product. Strings are immutable, so sharing them is harmless.
                _dongleBit = (CloneableList<string>)this._dongleBit.Clone();
            }
            else
            {
                _dongleBit = null;
            }
            item._dongleBit = _dongleBit;
            retVal = item;
            return retVal;
        }
    }
}
