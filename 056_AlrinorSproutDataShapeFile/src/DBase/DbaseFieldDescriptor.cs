namespace Alrinor.Sprout.Data.ShapeFile.DBase
{
    using System;
    using System.Text.RegularExpressions;

    using Alrinor.Sprout.Utility.Comparer;

    /// <summary>
    /// The Dbase field descriptor.
    /// </summary>
    internal sealed class DbaseFieldDescriptor
    {
        #region Constants

        /// <summary>
        /// The bool decimals.
        /// </summary>
        internal const int BoolDecimals = 0;

        /// <summary>
        /// The bool length.
        /// </summary>
        internal const int BoolLength = 0x1;

        /// <summary>
        /// The date decimals.
        /// </summary>
        internal const int DateDecimals = 0;

        /// <summary>
        /// The date length.
        /// </summary>
        internal const int DateLength = 0x8;

        /// <summary>
        /// The dbase field descriptor name max length.
        /// </summary>
        internal const int DbaseFieldDescriptorNameMaxLength = 10;

        /// <summary>
        /// The dbase field descriptor name separator.
        /// </summary>
        internal const string DbaseFieldDescriptorNameSeparator = "_";

        /// <summary>
        /// The double decimals.
        /// </summary>
        internal const int DoubleDecimals = 8;

        /// <summary>
        /// The double length.
        /// </summary>
        internal const int DoubleLength = 18;

        /// <summary>
        /// The int decimals.
        /// </summary>
        internal const int IntDecimals = 0;

        /// <summary>
        /// The int length.
        /// </summary>
        internal const int IntLength = 10;

        /// <summary>
        /// The long length.
        /// </summary>
        internal const int LongLength = 18;

        /// <summary>
        /// The string decimals.
        /// </summary>
        internal const int StringDecimals = 0;

        /// <summary>
        /// The string length.
        /// </summary>
        internal const int StringLength = 254;

        #endregion

        #region Static Fields

        /// <summary>
        /// The dbase field descriptor name comparer.
        /// </summary>
        internal static readonly GenericComparer<string> DbaseFieldDescriptorNameComparer;

        /// <summary>
        /// The dbase field descriptor name regex.
        /// </summary>
        internal static readonly Regex DbaseFieldDescriptorNameRegex = new Regex("[^A-Za-z0-9_]");

        #endregion

        #region Fields

        /// <summary>
        /// The data address.
        /// </summary>
        private int dataAddress;

        /// <summary>
        /// The dbase type.
        /// </summary>
        private char dbaseType;

        /// <summary>
        /// The decimal count.
        /// </summary>
        private int decimalCount;

        /// <summary>
        /// The length.
        /// </summary>
        private int length;

        /// <summary>
        /// The name.
        /// </summary>
        private string name;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the data address.
        /// </summary>
        /// <value>The data address.</value>
        public int DataAddress
        {
            get => this.dataAddress;
            set => this.dataAddress = value;
        }

        /// <summary>
        /// Gets or sets the Dbase type.
        /// </summary>
        /// <value>The Dbase type.</value>
        public char DbaseType
        {
            get => this.dbaseType;
            set => this.dbaseType = value;
        }

        /// <summary>
        /// Gets or sets the decimal count.
        /// </summary>
        /// <value>The decimal count.</value>
        public int DecimalCount
        {
            get => this.decimalCount;
            set => this.decimalCount = value;
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        /// <value>The length.</value>
        public int Length
        {
            get => this.length;
            set => this.length = value;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get => this.name;
            set => this.name = value;
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The Dbase type.</value>
        public Type Type
        {
            get
            {
                // Maps the dBase type letter to the CLR type used for the column values. Any
                // letter not listed throws NotSupportedException, so a new field type needs a case
                // here.
                switch (this.DbaseType)
                {
                    case 'B':
                        return typeof(byte[]);

                    case 'C':
                        return typeof(string);

                    case 'D':
                        return typeof(DateTime);

                    // 'F' maps to float, while 'N' fields with decimals map to double.
                    case 'F':
                        return typeof(float);

                    case 'I':
                        return typeof(int);

                    case 'L':
                        return typeof(bool);

                    case 'N':
                        // Zero decimals and length below 10 give int, since nine digits
                        // (999,999,999) always fit an int. Lengths of 10 or more give long. Any
                        // decimals give double. So a field built with IntLength 10 and IntDecimals
                        // 0 reads back as long, and DoubleLength 18 with DoubleDecimals 8 reads
                        // back as double.
                        return this.DecimalCount == 0 ? (this.Length < 10 ? typeof(int) : typeof(long)) : typeof(double);

                    default:
                        throw new NotSupportedException();
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // For example, a field named HEIGHT with type 'N' prints as "HEIGHT-N".
            return this.Name + "-" + this.DbaseType;
        }

        #endregion

        /// <summary>
        /// The dbase field descriptor name comparer.
        /// </summary>
        [System.Serializable]
        private sealed class FieldNameComparer
        {
            #region Static Fields

            /// <summary>
            /// The default instance.
            /// </summary>
            public static readonly DbaseFieldDescriptor.FieldNameComparer Default = new DbaseFieldDescriptor.FieldNameComparer();

            #endregion

            #region Constructors and Destructors

            /// <summary>
            /// Initializes a new instance of the <see cref="FieldNameComparer"/> class.
            /// </summary>
            public FieldNameComparer()
            {
            }

            #endregion

            #region Public Methods and Operators

            /// <summary>
            /// Determines equality of the specified strings.
            /// </summary>
            /// <param name="a">
            /// The a.
            /// </param>
            /// <param name="b">
            /// The b.
            /// </param>
            /// <returns>
            /// True if both valuesd are equal, false otherwise.
            /// </returns>
            internal bool AreNamesEqual(string a, string b)
            {
                // Both names have every match of DbaseFieldDescriptorNameRegex removed before
                // comparing. A null name makes Regex.Replace throw ArgumentNullException.
                var x = DbaseFieldDescriptor.DbaseFieldDescriptorNameRegex.Replace(a, string.Empty);
                var y = DbaseFieldDescriptor.DbaseFieldDescriptorNameRegex.Replace(b, string.Empty);

                // The comparison ignores case and uses ordinal rules, so it does not depend on the
                // current culture.
                return string.Equals(x, y, StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// Gets a hash code.
            /// </summary>
            /// <param name="a">
            /// The a.
            /// </param>
            /// <returns>
            /// Returns a hash code.
            /// </returns>
            internal int GetNameHashCode(string a)
            {
                // Hashes the same regex-stripped form of the name that AreNamesEqual compares.
                return DbaseFieldDescriptor.DbaseFieldDescriptorNameRegex.Replace(a, string.Empty).GetHashCode();
            }
            #endregion
        }
    }
}
