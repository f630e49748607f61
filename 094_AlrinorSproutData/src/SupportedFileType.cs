namespace Alrinor.Sprout.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;

	using Utility;

	/// <summary>
    /// Represents a file type to be shown in an Open/Save dialog
    /// </summary>
    /// <remarks>
    /// The purpose of this class is to have a mapping between a wildcard string and a nice user displayed 
    /// string to the user
    /// </remarks>
#pragma warning disable 649
    public sealed partial class SupportedFileType
    {
        private readonly Regex[] filters;
        private readonly HashSet<string> extensions; // we are supporting multiple patterns per item so we need a check
        private readonly string displayName;
        private readonly string primaryFileExtension;
        private readonly bool isRawDataFilter;
        private readonly string uniqueId;
        private readonly bool isAllFilesFilter;
                

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportedFileType"/> class.
        /// </summary>
        /// <param name="displayName">The name that is displayed in the dialog</param>
        /// <param name="filenamePatterns">
        /// Wild card patterns used to filter the files e.g. "*.dc"
        /// If the first item in the array can be considered to be the signifying type extension.
        /// </param>
        public SupportedFileType( string displayName, params string[] filenamePatterns )
            : this( displayName, true, filenamePatterns )
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="SupportedFileType"/> class.
		/// </summary>
		/// <param name="displayName">The name that is displayed in the dialog.</param>
		/// <param name="uniqueId">A unique identifier for the filter.</param>
		/// <param name="isRawDataFilter">
		/// Mark the filter as raw data supported or not. <c>True</c> if the filter falls into raw data import
		/// summary. Additional raw data nodes can be added to the import summary sources folder and extensions
		/// <paramref name="filenamePatterns" /> will be combined to seamlessly load all supported raw data files.
		/// </param>
		/// <param name="filenamePatterns">
		/// <para>Wild card patterns used to filter the files e.g. "*.dc"</para>
		/// <para>If the first item in the array can be considered to be the signifying type extension.</para>
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="displayName"/>' cannot be null</para>
		/// -or-
		/// <para><paramref name="filenamePatterns"/>' cannot be null</para>
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <para><paramref name="filenamePatterns"/>' cannot be an empty collection</para>
		/// </exception>
		public SupportedFileType( string displayName, string uniqueId, bool isRawDataFilter, params string[] filenamePatterns )
		{
            if ( displayName == null )
                throw new ArgumentNullException( nameof( displayName ) );

			if (filenamePatterns == null)
				throw new ArgumentNullException(nameof(filenamePatterns));

			if (uniqueId == null)
				throw new ArgumentNullException(nameof(uniqueId));

			if (!filenamePatterns.Any())
				throw new ArgumentException(nameof(filenamePatterns), nameof(filenamePatterns));

			this.displayName = displayName;
			this.uniqueId = uniqueId;

			// Each pattern becomes an anchored, case-insensitive regex, so IsMatch tests the whole
			// file name. A null pattern throws here, since ToRegEx casts and calls Replace.
			this.filters = filenamePatterns.Select(ToRegEx).ToArray();

			// Patterns starting with "^" or holding characters invalid in a file name after the
			// leading '*' are kept only as match patterns and never yield an extension; "*.*" is
			// dropped here too, since '*' is not a valid file name character.
			string[] extensions = filenamePatterns
				.Where(p => !p.StartsWith("^") && p.TrimStart('*').Length > 0 && !FileUtils.ContainsInvalidFileNameChars(p.TrimStart('*')))
				.Select(ToFileExtension)
				.ToArray();

			// The set ignores case and collapses duplicates, so "*.DC" and "*.dc" give one entry,
			// while the array keeps order for the primary extension.
			this.extensions = extensions.ToHashSet(StringComparer.InvariantCultureIgnoreCase);

			// The first usable pattern sets the primary extension; it stays null when every
			// pattern was filtered out above.
			this.primaryFileExtension = extensions.Length > 0 ? extensions[0] : null;

			this.isAllFilesFilter = filenamePatterns.Any(IsAllFilesFilterPattern);

			// An all-files filter is never a raw data filter, whatever the caller passed.
			this.isRawDataFilter = isRawDataFilter && !this.IsAllFilesFilter;
		}

		/// <summary>
        /// Gets the formatted string for the dialog
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
        }

        /// <summary>
        /// Gets the wild card patterns used to filter the files
        /// </summary>
        public IEnumerable<string> Extensions
        {
            get { return extensions; }
        }

        /// <summary>
        /// Gets the preferred file extension of the file filter.
        /// </summary>
        public string PrimaryFileExtension
        {
            get { return primaryFileExtension; }
        }

		/// <summary>
		/// Gets a value indicating whether the filter is a raw data import filter.
		/// </summary>
		public bool IsRawDataFilter
		{
			get { return isRawDataFilter; }
		}

		/// <summary>
		/// Gets the unique identifier of the filter.
		/// </summary>
		public string UniqueId
		{
			get { return uniqueId; }
		}

		/// <summary>
		/// Gets a value indicating whether the filter supports any file as a file.
		/// </summary>
		public bool IsAllFilesFilter
		{
			get { return isAllFilesFilter; }
		}

        /// <summary>
        /// Check the supplied extension to see if this filter will handle it.
        /// </summary>
        /// <param name="extension">Extension of the file you need a filter for.</param>
        public bool ContainsExtension(string extension)
        {
			if ( string.IsNullOrEmpty( extension ) )
				return false;

            // The argument is normalised the same way as the stored set, so "dc", ".dc" and "*.dc"
            // all look up ".dc".
            return this.extensions.Contains( ToFileExtension( extension ) );
        }

        /// <summary>
        /// Determines if the file matches this filter type.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>True is the supplied filename's file type can be handled al least in part by this
        /// filter. False if not.</returns>
		/// <remarks>
		/// This method should not be used if the filter is a raw data filter and the containing raw data node supports merging raw data.
		/// It might yield false-positives for common generic file names that are used for both base file types and raw data, e.g. Vivid uses Calib.dat for both.
		/// </remarks>
		public bool IsMatch( string filename )
        {
            foreach ( Regex filter in this.filters )
            {
                // An empty or null name never matches, even an all-files pattern.
                if ( !string.IsNullOrEmpty( filename ) && filter.IsMatch( filename ) )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if the file extension matches the primary extension for this filter type.
        /// </summary>
        /// <param name="fileExtension"></param>
        /// <returns>True is the supplied filename's file type is the primary extension for this filter; otherwise, false.</returns>
        public bool PrimaryFileExtensionEquals(string fileExtension)
        {
            // Null primary extension means no pattern gave one, so nothing counts as equal.
            if (string.IsNullOrEmpty(fileExtension) || string.IsNullOrEmpty(this.PrimaryFileExtension))
                return false;

            return this.PrimaryFileExtension.Equals(ToFileExtension(fileExtension), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Example: "*.dc" becomes "\*\.dc" after escaping dots, then "*\.dc" once the leading "\*"
        /// is cut back, then "^.*\.dc$". A pattern starting with "^" is already a regex and is kept.
        /// Only '.' is escaped; other regex characters in a pattern
        /// keep their regex meaning.
        /// </summary>
        private static Regex ToRegEx( object pattern )
        {
            if ( ( (string)pattern ).StartsWith( "^" ) )
                return new Regex( (string)pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline );
            // An extension alone (".dc" or "dc", as ToFileExtension reads it) stands for "*.dc"; an empty
            // pattern still matches nothing.
            if ( ( (string)pattern ).StartsWith( "." ) || ( (string)pattern ).Length > 0 && ( (string)pattern ).IndexOfAny( new[] { '*', '.' } ) < 0 )
                pattern = "*" + ToFileExtension( pattern );
            pattern = ( (string)pattern ).Replace( ".", "\\." );
            if ( ( (string)pattern ).StartsWith( "\\*" ) )
                pattern = "*" + ( ( (string)pattern ).Substring( 2 ) );
            return new Regex( @"^" + ( (string)pattern ).Replace( "*", ".*" ) + "$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline );
        }

        /// <summary>
        /// Example: "*.dc" trims to ".dc"; "dc" becomes ".dc". Null or empty gives "". A pattern
        /// made only of '*' trims to "" and then throws on the index below.
        /// </summary>
        private static string ToFileExtension( object fileExtension )
        {
            if ( string.IsNullOrEmpty( (string)fileExtension ) )
                return "";

            fileExtension = ( (string)fileExtension ).Trim( '*' );

            if ( ( (string)fileExtension )[ 0 ] != '.' )
                return "." + ( (string)fileExtension );

            return (string)fileExtension;
        }
    }
#pragma warning restore 649
}
