using System;
using System.Runtime.Serialization;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    [Serializable]
    [DataContract(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class LexUser : IEquatable<LexUser>, IComparable, IComparable<LexUser>, Alrinor.Common.IAssignable<LexUser>
    {
        #region constructors

        /// <summary>
        /// All strings start empty so Equals and CompareTo can call methods on them without null
        /// checks.
        /// </summary>
        public LexUser()
        {
            Id = -1;
            FirstName = String.Empty;
            LastName = String.Empty;
            PhoneNr = String.Empty;
            Email = String.Empty;
            Name = String.Empty;
        }

        /// <summary>
        /// Name, PhoneNr and Email keep the empty defaults.
        /// </summary>
        public LexUser(int id, string firstName, string lastName)
            : this()
        {
            Id = id;
            FirstName = firstName;
            LastName = lastName;
        }

        #endregion constructors

        #region public functions

        /// <summary>
        ///   When overriding GetHashCode(), be sure to override!=, 
        ///   ==, and Equals(type x) as well.
        /// </summary>
        /// <returns>True if both are equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as LexUser);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            return LastName + ", " + FirstName + ", " + Id;
        }

        #endregion public functions

        #region IComparable&lt;LexUser&gt; functions

        /// <summary>
        ///   It is a good idea to implement GetHashCode() whenever you 
        ///   implement Equals(object).
        ///   For further comments, see Equals(object).
        /// 
        ///   Rules for GetHashCode():
        ///   a) it returns the same value for the same object state
        ///   b) it returns the shortest value that most discriminates 
        ///      inequality
        ///   c) GetHashCode() of mutable object depends on mutable a variable
        ///      (and thus the object state changes).
        /// </summary>
        /// <returns>
        ///   Integer that represents this object.
        /// </returns>
        public override int GetHashCode()
        {
            // Only Id is hashed; users with the same Id but other details share a hash without
            // being Equal.
            return Id.GetHashCode();
        }

        public bool Equals(LexUser other)
        {
            if (null == other)
            {
                return false;
            }

            // Every field must match; any field set to null on this side throws here.
            return Id.Equals(other.Id)
                && Name.Equals(other.Name)
                && FirstName.Equals(other.FirstName)
                && LastName.Equals(other.LastName)
                && PhoneNr.Equals(other.PhoneNr)
                && Email.Equals(other.Email);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            return CompareTo(obj as LexUser);
        }

        /// <summary>
        /// Sorted by LastName first so lists read alphabetically, then Id breaks ties between equal
        /// last names before the other fields.
        /// </summary>
        public int CompareTo(LexUser other)
        {
            if (other == null)
            {
                throw new NullReferenceException("Parameter to compare is null.");
            }

            int result;

            result = LastName.CompareTo(other.LastName);
            if (0 != result)
            {
                return result;
            }

            result = Id.CompareTo(other.Id);
            if (0 != result)
            {
                return result;
            }

            result = Name.CompareTo(other.Name);
            if (0 != result)
            {
                return result;
            }

            result = FirstName.CompareTo(other.FirstName);
            if (0 != result)
            {
                return result;
            }

            result = PhoneNr.CompareTo(other.PhoneNr);
            if (0 != result)
            {
                return result;
            }

            return Email.CompareTo(other.Email);
        }

        #endregion IComparable&lt;LexUser&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(LexUser other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            // All fields are strings or ints, so this copy leaves no shared mutable state.
            Id = other.Id;
            FirstName = other.FirstName;
            LastName = other.LastName;
            PhoneNr = other.PhoneNr;
            Email = other.Email;
            Name = other.Name;

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)] public int Id { get; set; }

        [DataMember(Order = 1)] public string Name { get; set; }

        [DataMember(Order = 2)] public string FirstName { get; set; }

        [DataMember(Order = 3)] public string LastName { get; set; }

        [DataMember(Order = 4)] public string PhoneNr { get; set; }

        [DataMember(Order = 5)] public string Email { get; set; }

        #endregion public properties
    }
}
