using System;
using System.Text;
using System.Xml.Serialization;


namespace Bririvo.Licensing.Clm.DongleMigration
{
	/// <summary>
	/// An object that store the master specification for Dongle Migration
	/// Generic Data:
	///		- Signature
	///			* "LGSLICENSE:TAG:CLMDM:SPEC"	use by nDonMigDownloadMgrXML.exe to validate the import spec file
	///		- MigrationProducts
	///			* SpecDongleMigration.Count, is Migration Task
	///			* SpecMigrationProduct.Count
	/// </summary>
	[Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/clmdm")]
    public sealed class SpecDongleMigration : ICloneable, IComparable<SpecDongleMigration>
	{

		/// <summary>
		/// Not used by CompareTo, so two specs with different signatures can still compare as
		/// equal.
		/// </summary>
		private string _signature;
		/// <summary>
		/// Set to an empty list by the constructor; CompareTo reads its Count directly, so a null
		/// list on either side throws there.
		/// </summary>
		private CloneableList<MigrationProduct> _migrationProducts;
		
		/// <summary>
		/// signature
		/// </summary>
		[XmlAttribute]
		public string Signature
		{
			get	
			{ 
				string _signature = this._signature;
				return _signature; 
			}
			set	
			{ 
				this._signature = value; 
			}
		}

		/// <summary>
		/// list of migration products
		/// </summary>
		[XmlElement(Order = 0, ElementName = "MigrationProduct")]
		public CloneableList<MigrationProduct> MigrationProducts
		{
			get	
			{ 
				CloneableList<MigrationProduct> _migrationProducts = this._migrationProducts;
				return _migrationProducts; 
			}
			set	
			{ 
				this._migrationProducts = value; 
			}
		}

        /// <summary>
        /// Initializes a new instance of the SpecDongleMigration class with an empty list of migration products
        /// </summary>
        public SpecDongleMigration()
        {
            // An empty list lets XML deserialization add "MigrationProduct" elements and lets
            // ToString run on a new instance.
            CloneableList<MigrationProduct> migrationProducts = new CloneableList<MigrationProduct>();
            this._migrationProducts = migrationProducts;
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
        public static int Compare(SpecDongleMigration objA, SpecDongleMigration objB)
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
        public int CompareTo(SpecDongleMigration other)
        {
            if (ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }

            CloneableList<MigrationProduct> M = this._migrationProducts;
            // The counts are compared here, and then again inside CloneableList.CompareTo, so the
            // result is the same as comparing the lists directly.
            int differencer = M.Count - other._migrationProducts.Count;
            if (differencer != 0)
            {
                return differencer;
            }

            // Order matters: migration products are compared pair by pair in list order.
            differencer = CloneableList<MigrationProduct>.Compare(this._migrationProducts, other._migrationProducts);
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
            // An exact type check; Equals rests only on the migration product list, never on
            // Signature.
            if (obj == null || obj.GetType() != typeof(SpecDongleMigration))
            {
                return false;
            }

            bool equalCheck = this.CompareTo(obj as SpecDongleMigration) == 0;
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
            int hash = 0;

            // The signature goes into the hash while equality ignores it, so two equal specs with
            // different signatures usually hash differently.
            if (!string.IsNullOrEmpty(this._signature))
            {
                hash ^= this._signature.GetHashCode();
            }

            if (this._migrationProducts != null)
            {
                hash ^= this._migrationProducts.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Gets a value indicating whether objects are equal
        /// </summary>
        /// <param name="o1">left value to compare</param>
        /// <param name="o2">right value to compare</param>
        /// <returns>true if they are equal</returns>
        public static bool operator ==(SpecDongleMigration o1, SpecDongleMigration o2)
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
        public static bool operator !=(SpecDongleMigration o1, SpecDongleMigration o2)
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
        public static bool operator <(SpecDongleMigration o1, SpecDongleMigration o2)
        {
            // A null left operand gives false; a null right operand throws in CompareTo.
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        /// <summary>
        /// Gets a value indicating whether left object is 'greater' than right
        /// </summary>
        /// <param name="o1">left object to compare</param>
        /// <param name="o2">right object to compare</param>
        /// <returns>true if left value is 'greater' than right</returns>
        public static bool operator >(SpecDongleMigration o1, SpecDongleMigration o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }

        /// <summary>
        /// override default ToString method to return the spec dongle migration details
        /// </summary>
        /// <returns>Specification DongleMigration object which contains all product</returns>
        public sealed override string ToString()
        {
            StringBuilder _sb = null;

            _sb = new StringBuilder();
            string _signature = this._signature;
            // A null signature prints as "Signature=".
            _sb.Append("Signature=" + _signature);
            _sb.Append(", MigrationProducts=");
            // The MigrationProduct strings are appended with no separator between them, and a null
            // list throws here.
            foreach (MigrationProduct m in this._migrationProducts)
            {
                _sb.Append(m.ToString());
            }

            string _retVal = _sb.ToString();
            return _retVal;
        }

        /// <summary>
        /// Creates a new SpecDongleMigration object that is a copy of the current SpecDongleMigration object.
        /// </summary>
        /// <returns>A new object that is a copy of this SpecDongleMigration.</returns>
        public object Clone()
        {
            SpecDongleMigration item = null;

            item = new SpecDongleMigration();
            CloneableList<MigrationProduct> _migrationProducts;
            object retVal;

            string signature = this._signature;
            item._signature = signature;
            // A null list stays null in the copy; otherwise every MigrationProduct is deep-cloned.
            if (this._migrationProducts != null)
            {
                _migrationProducts = (CloneableList<MigrationProduct>)this._migrationProducts.Clone();
            }
            else
            {
                _migrationProducts = null;
            }
            item._migrationProducts = _migrationProducts;
            retVal = item;
            return retVal;
        }
	}
}
