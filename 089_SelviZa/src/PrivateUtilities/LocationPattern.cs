using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Defines a pattern for locating a collection of files that in the same format.
	/// </summary>
	public class LocationPattern
	{
		/// <summary>
		/// An enumerable list of file path templates.
		/// </summary>
		/// <remarks>
		/// Each template is a string that is a file path that contains zero or more
		/// asterisk characters.  Each asterisk acts as a placeholder for any number
		/// of characters.
		/// </remarks>
		private readonly IEnumerable<string> _FilePathTemplates;

		/// <summary>
		/// An enumerable list of extensions to files immediately in
		/// each of the directories from the templates above.  If there are no
		/// templates, then the collection must contain one member -- usually
		/// an empty string.
		/// </summary>
		private readonly IEnumerable<string> _FileExtensions;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="templates">The file path templates to use.</param>
		/// <param name="extensions">The file extensions to use.</param>
		public LocationPattern(IEnumerable<string> templates, IEnumerable<string> extensions)
		{
			// Neither argument is copied or checked; a null stays null and is handed back by the
			// getters.
			_FilePathTemplates = templates;
			// Under the rule in the field comment, a pattern with no templates still needs exactly
			// one extension entry.
			_FileExtensions = extensions;
		}

		/// <summary>
		/// Gets the file path templates.
		/// </summary>
		/// <value>An enumerable list of file path templates.</value>
		public IEnumerable<String> Templates
		{
			get { return _FilePathTemplates; }
		}

		/// <summary>
		/// Gets the file extension.
		/// </summary>
		/// <value>An enumerable list of extensions to files immediately in
		/// each of the directories from the templates above.  If there are no
		/// templates, then the collection must contain one member -- usually
		/// an empty string.</value>
		public IEnumerable<String> Extensions
		{
			get { return _FileExtensions; }
		}
	}
}
