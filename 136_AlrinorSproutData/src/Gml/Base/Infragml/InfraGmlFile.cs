/*
 * Reads an InfraGML LandInfra dataset from a stream or a named file by XML deserialization and
 * wraps it in an import object. The file-based methods check that the path exists, open a read
 * stream, pass it to the stream-based methods, and dispose it in finally. Open returns an
 * InfraGmlFileImport that carries the file name, and Import only does work on that subtype.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Gml.Import.Infragml;
using Alrinor.Sprout.Data.InfraGml.V100;

namespace Alrinor.Sprout.Data.Gml.Base.Infragml
{
	internal class InfraGmlFile : IInfraGmlFile
	{
		public static object Load(object stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			// Deserialize throws InvalidOperationException if the root element does not map to
			// LandInfraDatasetType.
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(LandInfraDatasetType));
			XmlReader xmlReader = XmlReader.Create((Stream)stream);
			return xmlSerializer.Deserialize(xmlReader);
		}

		public static object LoadFromFile(object fileName)
		{
			if (string.IsNullOrEmpty((string)fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (!File.Exists((string)fileName))
			{
				throw new ArgumentException("File not found.", "fileName");
			}
			FileStream fileStream = null;
			try
			{
				fileStream = File.OpenRead((string)fileName);
				// Deserialization finishes before Load returns, so the finally block can dispose
				// the stream afterwards.
				return Load(fileStream);
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Dispose();
				}
			}
		}

		public static InfraGmlFile Open(object fileName)
		{
			if (string.IsNullOrEmpty((string)fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (!File.Exists((string)fileName))
			{
				throw new ArgumentException("File not found.", "fileName");
			}
			FileStream fileStream = null;
			try
			{
				fileStream = File.OpenRead((string)fileName);
				return Open((object)fileStream, fileName);
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Dispose();
				}
			}
		}

		public static InfraGmlFile Open(object inputStream, object fileName)
		{
			if (inputStream == null)
			{
				throw new ArgumentNullException("stream");
			}
			if (string.IsNullOrEmpty((string)fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			// If the result is not a LandInfraDatasetType, the as cast gives null, and Open then
			// returns null instead of throwing.
			LandInfraDatasetType landInfraDatasetType = Load(inputStream) as LandInfraDatasetType;
			if (landInfraDatasetType != null)
			{
				return new InfraGmlFileImport(landInfraDatasetType, (string)fileName);
			}
			return null;
		}

		public virtual ImportResult Import(DataContext dataContext)
		{
			// On an instance that is not an InfraGmlFileImport, this returns null without
			// importing anything.
			InfraGmlFileImport infraGmlFileImport = this as InfraGmlFileImport;
			if (infraGmlFileImport != null)
			{
				return infraGmlFileImport.Import(dataContext);
			}
			return null;
		}
	}
}
