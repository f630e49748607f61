using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm.DongleMigration
{
    /// <summary>
    /// add Clone, comparable, comparer to List of Cloneable elements implementing IComparable and ICloneable
    /// </summary>
    /// <typeparam name="T">type of element to store in list, should be ICloneable and IComparable</typeparam>
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/clmdm")]
    public class CloneableList<T> : List<T>, ICloneable, IComparable<CloneableList<T>>
        where T : ICloneable, IComparable<T>
    {
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // Deep copy: every element is cloned through its own ICloneable, so the copy shares no
            // elements with the source. A null element would throw a NullReferenceException here.
            CloneableList<T> other;
            T item;

            other = new CloneableList<T>();
            foreach (T t in this)
            {
                item = t;
                other.Add((T)item.Clone());
            }

            return other;
        }

        /// <summary>
        /// compare two CloneableList
        /// </summary>
        /// <param name="objA">CloneableList A</param>
        /// <param name="objB">CloneableList B</param>
        /// <returns>
        /// Less than zero if objA is less than objB.
        /// Zero if objA equals objB.
        /// Greater than zero if objA is greater than objB.
        /// </returns>
        public static int Compare(
            CloneableList<T> objA, 
            CloneableList<T> objB
        )
        {
            // Static null-tolerant comparison. Null sorts before any list and two nulls are equal;
            // only non-null pairs go on to CompareTo.
            if (objA == null && objB == null)
            {
                return 0;
            }

            if (objA == null)
            {
                return -1;
            }

            if (objB == null)
            {
                return 1;
            }

            return objA.CompareTo(objB);
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>
        /// A hash code for the current instance.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the element hashes ignores order, so [a, b] and [b, a] hash the same. Two
            // equal elements cancel out, e.g. [x, x] hashes to 0, the same as an empty list.
            int hash = 0;

            // Unlike CompareTo, this loop does not stop early; a null element would throw a
            // NullReferenceException here.
            for (int index = 0; index < Count; index++)
            {
                T ws = this[index];
                hash ^= ws.GetHashCode();
            }

            return hash;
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
        public virtual int CompareTo(CloneableList<T> other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Length decides first, so a shorter list is always "less" whatever its contents, e.g.
            // Count 2 against Count 3 gives -2. Only lists of equal length are compared element by
            // element.
            int differencer = Count - other.Count;
            if (differencer != 0)
            {
                return differencer;
            }

            for (int index = 0; index < Count; index++)
            {
                T thisT = this[index];
                T otherT = other[index];
                // The first element that differs decides the result, so the ordering depends on
                // element order, not just on which elements are present.
                differencer = thisT.CompareTo(otherT);
                if (differencer != 0)
                {
                    return differencer;
                }
            }

            return 0;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // A non-null obj that is not a CloneableList<T> becomes null through "as", and
            // CompareTo then throws ArgumentNullException instead of returning false.
            bool equalCheck = CompareTo(obj as CloneableList<T>) == 0;
            return equalCheck;
        }

        /// <summary>
        /// Gets a value indicating whether lists are equal
        /// </summary>
        /// <param name="o1">left list to compare</param>
        /// <param name="o2">right list to compare</param>
        /// <returns>true if they are equal</returns>
        public static bool operator ==(CloneableList<T> o1, CloneableList<T> o2)
        {
            // Reference equality first makes two nulls equal; the casts to object below keep the
            // null tests from calling this operator again.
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
        /// Gets a value indicating whether lists are unequal
        /// </summary>
        /// <param name="o1">left list to compare</param>
        /// <param name="o2">right list to compare</param>
        /// <returns>true if they are unequal</returns>
        public static bool operator !=(CloneableList<T> o1, CloneableList<T> o2)
        {
            return !(o1 == o2);
        }

        /// <summary>
        /// Gets a value indicating whether left list is 'less' than right
        /// </summary>
        /// <param name="o1">left list to compare</param>
        /// <param name="o2">right list to compare</param>
        /// <returns>true if left list is 'less' than right</returns>
        public static bool operator <(CloneableList<T> o1, CloneableList<T> o2)
        {
            // A null left side gives false for both < and >. A null right side reaches CompareTo
            // and throws ArgumentNullException.
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        /// <summary>
        /// Gets a value indicating whether left list is 'greater' than right
        /// </summary>
        /// <param name="o1">left list to compare</param>
        /// <param name="o2">right list to compare</param>
        /// <returns>true if left list is 'greater' than right</returns>
        public static bool operator >(CloneableList<T> o1, CloneableList<T> o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }
    }
}
