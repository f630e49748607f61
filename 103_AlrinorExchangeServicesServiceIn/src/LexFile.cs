using System;
using System.IO;
using System.Runtime.Serialization;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    ///   Represents the file object for transport over the wire.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class LexFile : IEquatable<LexFile>, IComparable, IComparable<LexFile>, Alrinor.Common.IAssignable<LexFile>
    {
        #region constructors

        /// <summary>
        /// The default state uses -1 as an id that no stored file carries, empty name and type, and
        /// the earliest UTC time, so Equals and CompareTo never meet a null name.
        /// </summary>
        public LexFile()
        {
            Id = -1;
            Name = String.Empty;
            Type = Guid.Empty;
            Length = 0;
            // ModificationDate is always held in UTC; the setter converts again, so a local or
            // unspecified time passed in is shifted by the machine's offset.
            ModificationDate = DateTime.MinValue.ToUniversalTime();
        }

        public LexFile(int id, string fileName, long size,
                       DateTime modifyDate, Guid FileType)
        {
            Id = id;
            Name = fileName;
            Type = FileType;
            Length = size;
            ModificationDate = modifyDate.ToUniversalTime();
        }

        /// <summary>
        /// Only the full path, size and last write time are taken from the file; Type stays
        /// Guid.Empty. Reading Length throws if the file does not exist.
        /// </summary>
        public LexFile(int id, FileInfo file)
            : this(id, file.FullName, file.Length,
                   file.LastWriteTime, Guid.Empty)
        {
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
            return Equals(obj as LexFile);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            return Name + " (" + Length + ", " + ModificationDate + ")";
        }

        #endregion public functions

        #region IComparable&lt;LexFile&gt; functions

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
            // Equals also compares Id and Type, which are left out here; equal objects still get
            // equal hashes because every field used here also takes part in Equals.
            return Length.GetHashCode() ^ Name.GetHashCode() ^ ModificationDate.GetHashCode();
        }

        public bool Equals(LexFile other)
        {
            if (other == null)
            {
                return false;
            }

            // A null Name on this side throws NullReferenceException here, so Name must be set
            // before two files are compared.
            return Id.Equals(other.Id)
                   && Name.Equals(other.Name)
                   && Length.Equals(other.Length)
                   && Type.Equals(other.Type)
                   && ModificationDate.Equals(other.ModificationDate);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            return CompareTo(obj as LexFile);
        }

        /// <summary>
        /// Order is by Id first, then Name, date, Type and Length; a null argument throws rather
        /// than sorting first.
        /// </summary>
        public int CompareTo(LexFile other)
        {
            if (other == null)
            {
                throw new NullReferenceException("Parameter to compare is null.");
            }

            int result;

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

            result = ModificationDate.CompareTo(other.ModificationDate);
            if (0 != result)
            {
                return result;
            }

            result = Type.CompareTo(other.Type);
            if (0 != result)
            {
                return result;
            }

            return Length.CompareTo(other.Length);
        }

        #endregion IComparable&lt;LexFile&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(LexFile other)
        {
            if (other == null)
            {
                return false;
            }

            // Assigning an object to itself returns early, as copying its own fields would change
            // nothing.
            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            Id = other.Id;
            Length = other.Length;
            ModificationDate = other.ModificationDate;
            Type = other.Type;
            Name = other.Name;

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)] public int Id { get; set; }

        [DataMember(Order = 1)] public long Length { get; set; }

        /// <summary>
        /// Backing field so that every write through the property is converted to UTC, including
        /// values set by the deserializer.
        /// </summary>
        private DateTime m_dateTime;

        [DataMember(Order = 2)]
        public DateTime ModificationDate
        {
            get { return m_dateTime; }
            set { m_dateTime = value.ToUniversalTime(); }
        }

        [DataMember(Order = 3)] public string Name { get; set; }

        [DataMember(Order = 4)] public Guid Type { get; set; }

        #endregion public properties
    }
}
