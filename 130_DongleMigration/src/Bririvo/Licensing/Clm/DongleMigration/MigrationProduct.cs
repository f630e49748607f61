using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm.DongleMigration
{
    /// <summary>
    /// An object to store Migration Products
    ///	Generic Data:
    ///		- Id = "C01"
    ///		- "OA", WordBits
    ///		- "AXX", WordBits
    ///		- "BXX", WordBits
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/clmdm")]
    public sealed class MigrationProduct : ICloneable, IComparable<MigrationProduct>
    {

        /// <summary>
        /// The customer id, with the product list, decides ordering, equality and the hash.
        /// </summary>
        private string _id;
        /// <summary>
        /// Set to an empty list by the constructor. The setter or deserialization can make it null,
        /// which Compare and Clone tolerate but ToString does not.
        /// </summary>
        private CloneableList<Product> _products;

        /// <summary>
        /// Customer Id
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
        /// List of Products which has been migrated
        /// </summary>
        [XmlElement(ElementName = "Product", Order = 0)]
        public CloneableList<Product> Products
        {
            get
            {
                CloneableList<Product> _products = this._products;
                return _products;
            }
            set
            {
                this._products = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the MigrationProduct class with an empty list of products
        /// </summary>
        public MigrationProduct()
        {
            // An empty list lets XML deserialization add "Product" elements and keeps ToString
            // from throwing on a freshly built instance.
            CloneableList<Product> products = new CloneableList<Product>();
            this._products = products;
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
        public static int Compare(MigrationProduct objA, MigrationProduct objB)
        {
            // Null-tolerant static form: null sorts first and two nulls compare equal.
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
        public int CompareTo(MigrationProduct other)
        {
            if (ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }

            // Customer ids are compared case-insensitively, and a null id sorts first.
            int differencer = String.Compare(this._id, other._id, StringComparison.OrdinalIgnoreCase);
            if (differencer != 0)
            {
                return differencer;
            }

            // Products are compared as an ordered list: count first, then pair by pair through
            // Product.CompareTo. The same products in a different order compare as unequal.
            differencer = CloneableList<Product>.Compare(this._products, other._products);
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
            // An exact type check, so only MigrationProduct instances can be equal.
            if (obj == null || obj.GetType() != typeof(MigrationProduct))
            {
                return false;
            }

            bool equalCheck = this.CompareTo(obj as MigrationProduct) == 0;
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
            // The id hash ignores case, matching equality, so ids that differ only in case hash
            // alike.
            int hash = 0;

            if (this._id != null)
            {
                hash ^= StringComparer.OrdinalIgnoreCase.GetHashCode(this._id);
            }

            if (this._products != null)
            {
                // The list hash is an XOR of the product hashes and so ignores order, even though
                // equality depends on order.
                hash ^= this._products.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Gets a value indicating whether objects are equal
        /// </summary>
        /// <param name="o1">left value to compare</param>
        /// <param name="o2">right value to compare</param>
        /// <returns>true if they are equal</returns>
        public static bool operator ==(MigrationProduct o1, MigrationProduct o2)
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
        public static bool operator !=(MigrationProduct o1, MigrationProduct o2)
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
        public static bool operator <(MigrationProduct o1, MigrationProduct o2)
        {
            // A null left operand gives false; a null right operand reaches CompareTo and throws
            // ArgumentNullException.
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        /// <summary>
        /// Gets a value indicating whether left object is 'greater' than right
        /// </summary>
        /// <param name="o1">left object to compare</param>
        /// <param name="o2">right object to compare</param>
        /// <returns>true if left value is 'greater' than right</returns>
        public static bool operator >(MigrationProduct o1, MigrationProduct o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }

        /// <summary>
        /// override default ToString method to return Migration Product
        /// </summary>
        /// <returns>Migration Product object</returns>
        public sealed override string ToString()
        {
            StringBuilder _sb = null;

            _sb = new StringBuilder();
            string _id = this._id;
            _sb.Append(_id);
            CloneableList<Product> _products = this._products;
            // CloneableList does not override ToString, so this appends the generic List type
            // name, not the products. A null list throws a NullReferenceException.
            _sb.Append(_products.ToString());

            string _retVal = _sb.ToString();
            return _retVal;
        }

        /// <summary>
        /// Creates a new MigrationProduct object that is a copy of the current MigrationProduct object.
        /// </summary>
        /// <returns>A new object that is a copy of this MigrationProduct.</returns>
        public object Clone()
        {
            MigrationProduct item = null;

            item = new MigrationProduct();
            CloneableList<Product> _products;
            object retVal;

            string id = this._id;
            item._id = id;
            // A null product list stays null in the copy instead of taking the constructor's empty
            // list.
            if (this._products != null)
            {
                // Deep copy: each Product is cloned along with its dongle-bit list.
                _products = (CloneableList<Product>)this._products.Clone();
            }
            else
            {
                _products = null;
            }
            item._products = _products;
            retVal = item;
            return retVal;
        }
    }
}
