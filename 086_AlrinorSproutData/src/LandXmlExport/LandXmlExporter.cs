/*
 * Provides a LandXML export connector that offers a single "xml" file type, checks a license
 * before use and sends every entity export through the project export. The constructor creates the
 * export options object, which is exposed through the IMetadataProvider interface. The static
 * constructor sets up a logger and a list of types that all instances share.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.LandXml.Export;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;

namespace LandXmlExport
{
	internal class LandXmlExporter : IDataExport, IDataConnector
	{
		protected static readonly NLog.Logger Logger;
		/// <summary>
		/// Filled once by the static constructor with seven types, in the order they are added.
		/// </summary>
		protected static readonly List<System.Type> RegisteredTypes;
		/// <summary>
		/// Stored as object and cast on each read of ExportOptions; the cast throws
		/// InvalidCastException if the value does not implement IMetadataProvider.
		/// </summary>
		protected readonly object ExportOptionsValue;
		private string m_Name;
		private string m_DisplayName;
		private bool m_IsFixFilename;
		private string m_PredefinedFilename;
		public DataConnectorCharacteristics Characteristics
		{
			get
			{
				return DataConnectorCharacteristics.None;
			}
		}
		public string[] DependentFileExtensions
		{
			get
			{
				return null;
			}
		}
		public virtual string Name
		{
			get
			{
				return this.m_Name;
			}
			private set
			{
				this.m_Name = value;
			}
		}
		public virtual string DisplayName
		{
			get
			{
				return this.m_DisplayName;
			}
			private set
			{
				this.m_DisplayName = value;
			}
		}
		/// <summary>
		/// A new array is built on each read, so a caller that changes it does not affect later
		/// reads.
		/// </summary>
		public SupportedFileType[] SupportedExtensions
		{
			get
			{
				return new SupportedFileType[]
				{
					new SupportedFileType("xml", "LandXML")
				};
			}
		}
		public IMetadataProvider ExportOptions
		{
			get
			{
				return (IMetadataProvider)this.ExportOptionsValue;
			}
		}
		public bool IsFixFilename
		{
			get
			{
				return this.m_IsFixFilename;
			}
			private set
			{
				this.m_IsFixFilename = value;
			}
		}
		public string PredefinedFilename
		{
			get
			{
				return this.m_PredefinedFilename;
			}
			private set
			{
				this.m_PredefinedFilename = value;
			}
		}
		public bool IsLicenseAvailable()
		{
			// Each call tries a fresh checkout of the LandXML feature and returns its result
			// unchanged.
			return LicenseManager.Instance.TryCheckOut(Features.ImportExport_LandXML);
		}
		public CheckFileResult CheckFile(string filepath)
		{
			return null;
		}
		public void Initialize(Session session, ProjectPerspective perspective)
		{
		}
		public ExportResult ExportEntities(string header, string filepath, IEnumerable<IEntity> entities, IPersistenceCatalog catalog)
		{
			// The entities argument is dropped, so the whole catalog goes through the virtual
			// ExportProject, and a subclass override of that method changes this path too.
			return this.ExportProject(header, filepath, catalog);
		}
		public virtual ExportResult ExportProject(string header, string filepath, IPersistenceCatalog catalog)
		{
			return null;
		}
		public LandXmlExporter()
		{
			this.ExportOptionsValue = new LandXmlExportOptions();
		}
		/// <summary>
		/// Runs once, before the type is first used, so Logger and RegisteredTypes are set before
		/// any instance exists.
		/// </summary>
		static LandXmlExporter()
		{
			LandXmlExporter.Logger = NLog.LogManager.GetCurrentClassLogger();
			List<System.Type> list = new List<System.Type>();
			list.Add(System.Type.GetTypeFromHandle(TokenResolver.GetTypeHandle(16777341)));
			list.Add(System.Type.GetTypeFromHandle(TokenResolver.GetTypeHandle(16777275)));
			list.Add(System.Type.GetTypeFromHandle(TokenResolver.GetTypeHandle(16777375)));
			list.Add(System.Type.GetTypeFromHandle(TokenResolver.GetTypeHandle(16777376)));
			list.Add(System.Type.GetTypeFromHandle(TokenResolver.GetTypeHandle(16777374)));
			list.Add(System.Type.GetTypeFromHandle(TokenResolver.GetTypeHandle(16777328)));
			list.Add(System.Type.GetTypeFromHandle(TokenResolver.GetTypeHandle(16777327)));
			LandXmlExporter.RegisteredTypes = list;
		}
	}
}
