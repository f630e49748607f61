/*
 * Holds the outcome of checking a file with an importer: the importer's name, a format
 * description, whether the format is supported, total size, details and any exception. Both
 * constructors reject a null importer or format info. Importer and IsSupported can only be set
 * inside the class, while the other properties stay publicly settable.
 */
namespace Alrinor.Sprout.Data
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;

	[Serializable]
	public sealed class CheckFileResult
	{
		private long _allFileSize;

		private string _displayName;

		private Exception _exception;

		private Dictionary<string, string> _fileDetails;

		private string _formatDescription;

		private string _importer;

		private bool _isPermanentException;

		private bool _isSupported;



		/// <summary>
		/// Treats the format as supported by passing true.
		/// </summary>
		public CheckFileResult( IDataConnector importer, string formatInfo )
			: this( importer, formatInfo, true )
		{
		}

		public CheckFileResult( IDataConnector importer, string formatInfo, bool isSupported )
		{
			if ( importer == null )
				throw new ArgumentNullException( nameof( importer ) );

			if ( formatInfo == null )
				throw new ArgumentNullException( nameof( formatInfo ) );

			// Only the connector's name is kept, not the connector object.
			Importer = importer.Name;
			FormatDescription = formatInfo;
			IsSupported = isSupported;
			// Starts empty, not null, so callers can add entries at once; the public setter can
			// still replace it.
			FileDetails = new Dictionary<string, string>();
		}


		public long AllFileSize
		{
			get { return _allFileSize; }
			set { _allFileSize = value; }
		}

		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}

		public Exception Exception
		{
			get { return _exception; }
			set { _exception = value; }
		}

		public Dictionary<string, string> FileDetails
		{
			get { return _fileDetails; }
			set { _fileDetails = value; }
		}

		public string FormatDescription
		{
			get { return _formatDescription; }
			set { _formatDescription = value; }
		}

		public string Importer
		{
			get { return _importer; }
			private set { _importer = value; }
		}

		public bool IsPermanentException
		{
			get { return _isPermanentException; }
			set { _isPermanentException = value; }
		}

		public bool IsSupported
		{
			get { return _isSupported; }
			private set { _isSupported = value; }
		}
	}
}
