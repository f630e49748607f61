using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	/// <summary>
	/// LandXML export connector; it declares which data types it can write and which prerequisites
	/// must be met before export.
	/// </summary>
	internal class LandXmlDataExport : IDataExport, IDataConnector, IDataPrerequisiteContainer
	{
		/// <summary>
		/// Only instances of these exact types are offered for LandXML export; adding a type here
		/// also needs matching writer support.
		/// </summary>
		protected static readonly List<Type> ExportableTypes = new List<Type>
		{
			// this domain's points, lines and areas, which the exports write (the names below are another domain generation's)
			typeof(ITechnicalPoint), typeof(Dom.Features.ILine), typeof(Dom.Features.IArea),
#if OTHER_DOMAIN_VERSION
			typeof(GeodeticPoints),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(AuxiliaryPoints),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(ExtensionBorder),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(Marker),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(RawExtension),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(TopologyPoints),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(Polygon),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(Polyline),
#endif
#if OTHER_DOMAIN_VERSION
			typeof(Curve)
#endif
		};

		public const double Version = 1.0;

		protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private string m_DisplayName;

		private bool m_IsFixFilename;

		private string m_Name;

		private int m_OrderIndex;

		private string m_PredefinedFilename;

		public string[] DependentFileExtensions => null;

		public virtual string DisplayName
		{
			get
			{
				return m_DisplayName;
			}
			private set
			{
				m_DisplayName = value;
			}
		}

		public bool IsFixFilename
		{
			get
			{
				return m_IsFixFilename;
			}
			private set
			{
				m_IsFixFilename = value;
			}
		}

		public virtual string Name
		{
			get
			{
				return m_Name;
			}
			private set
			{
				m_Name = value;
			}
		}

		public virtual int OrderIndex
		{
			get
			{
				return m_OrderIndex;
			}
			private set
			{
				m_OrderIndex = value;
			}
		}

		/// <summary>
		/// The overwrite descriptor is built from every supported file's primary extension, so
		/// adding a file type changes which extensions are checked and appended.
		/// </summary>
		public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension(SupportedFileTypes.Select((SupportedFileType e) => e.PrimaryFileExtension).ToArray());

		public string PredefinedFilename
		{
			get
			{
				return m_PredefinedFilename;
			}
			private set
			{
				m_PredefinedFilename = value;
			}
		}

		/// <summary>
		/// A new array is built on every access, so callers never share or alter a cached instance.
		/// </summary>
		public virtual SupportedFileType[] SupportedFileTypes => new SupportedFileType[1]
		{
			new SupportedFileType(Properties.Resources.SupportedFileTypeExportLandXml12, "xml")
		};

		/// <summary>
		/// Export runs on a single thread only.
		/// </summary>
		public bool SupportsMultithreading => false;

		public virtual ExportResult ExportCatalog(string fileName, string folder, DataContext context)
		{
			return null;
		}

		/// <summary>
		/// A master transformation set must exist before export can run.
		/// </summary>
		public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
		{
			return new List<DataPrerequisite>
			{
				new MasterTransformationSetDataPrerequisite()
			};
		}
	}
}
