/*
 * Parses the fixed-size header at the start of a binary terrain-model stream into a holder object
 * of plain properties. The static Read rewinds the reader's stream to offset zero and fills each
 * property in file order, straight from BinaryReader, so the order of its assignments is the file
 * layout. The result carries the units, coordinate offsets, extents, field sizes, and the start
 * offset, count and record size of each following section. Callers get null when no reader is
 * passed or the stream ends before the header does.
 */
using System;
using System.IO;
using System.Text;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleTTM
{
	/// <summary>
	/// Only a data carrier: every property is a plain get/set over its field, and nothing here
	/// checks one value against another.
	/// </summary>
	internal sealed class Header
	{
		/// <summary>
		/// Used only to log, at Debug level, the exception that makes Read return null.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		private byte fileMajorVersion;
		private byte fileMinorVersion;
		/// <summary>
		/// Both strings hold decoded text with NUL padding removed, not the raw fixed-width bytes.
		/// </summary>
		private string fileSignature;
		private string dtmModelInternalName;
		private byte coordinateUnits;
		private byte vertexValueUnits;
		private byte interpolationMethod;
		/// <summary>
		/// These six doubles are kept exactly as read; nothing checks that the minimum is below the
		/// maximum.
		/// </summary>
		private double northingOffsetValue;
		private double eastingOffsetValue;
		private double minimumNorthing;
		private double minimumEasting;
		private double maximumNorthing;
		private double maximumEasting;
		private byte vertexCoordinateSize;
		private byte vertexValueSize;
		private byte vertexNumberSize;
		private byte triangleNumberSize;
		/// <summary>
		/// Each section is described by an int offset, an int count and a short record size, all
		/// read as signed values, so a corrupt file can yield negative numbers that are stored
		/// unchanged.
		/// </summary>
		private int startOffsetOfVertices;
		private int numberOfVertices;
		private short vertexRecordSize;
		private int startOffsetOfTriangles;
		private int numberOfTriangles;
		private short triangleRecordSize;
		private int startOffsetOfEdgeList;
		private int numberOfEdgeRecords;
		private short edgeRecordSize;
		private int startOffsetOfStartPoints;
		private int numberOfStartPoints;
		private short startPointRecordSize;

		internal byte FileMajorVersion
		{
			get
			{
				return fileMajorVersion;
			}
			set
			{
				fileMajorVersion = value;
			}
		}

		internal byte FileMinorVersion
		{
			get
			{
				return fileMinorVersion;
			}
			set
			{
				fileMinorVersion = value;
			}
		}

		internal string FileSignature
		{
			get
			{
				return fileSignature;
			}
			set
			{
				fileSignature = value;
			}
		}

		internal string DTMModelInternalName
		{
			get
			{
				return dtmModelInternalName;
			}
			set
			{
				dtmModelInternalName = value;
			}
		}

		internal byte CoordinateUnits
		{
			get
			{
				return coordinateUnits;
			}
			set
			{
				coordinateUnits = value;
			}
		}

		internal byte VertexValueUnits
		{
			get
			{
				return vertexValueUnits;
			}
			set
			{
				vertexValueUnits = value;
			}
		}

		internal byte InterpolationMethod
		{
			get
			{
				return interpolationMethod;
			}
			set
			{
				interpolationMethod = value;
			}
		}

		internal double NorthingOffsetValue
		{
			get
			{
				return northingOffsetValue;
			}
			set
			{
				northingOffsetValue = value;
			}
		}

		internal double EastingOffsetValue
		{
			get
			{
				return eastingOffsetValue;
			}
			set
			{
				eastingOffsetValue = value;
			}
		}

		internal double MinimumNorthing
		{
			get
			{
				return minimumNorthing;
			}
			set
			{
				minimumNorthing = value;
			}
		}

		internal double MinimumEasting
		{
			get
			{
				return minimumEasting;
			}
			set
			{
				minimumEasting = value;
			}
		}

		internal double MaximumNorthing
		{
			get
			{
				return maximumNorthing;
			}
			set
			{
				maximumNorthing = value;
			}
		}

		internal double MaximumEasting
		{
			get
			{
				return maximumEasting;
			}
			set
			{
				maximumEasting = value;
			}
		}

		internal byte VertexCoordinateSize
		{
			get
			{
				return vertexCoordinateSize;
			}
			set
			{
				vertexCoordinateSize = value;
			}
		}

		internal byte VertexValueSize
		{
			get
			{
				return vertexValueSize;
			}
			set
			{
				vertexValueSize = value;
			}
		}

		internal byte VertexNumberSize
		{
			get
			{
				return vertexNumberSize;
			}
			set
			{
				vertexNumberSize = value;
			}
		}

		internal byte TriangleNumberSize
		{
			get
			{
				return triangleNumberSize;
			}
			set
			{
				triangleNumberSize = value;
			}
		}

		internal int StartOffsetOfVertices
		{
			get
			{
				return startOffsetOfVertices;
			}
			set
			{
				startOffsetOfVertices = value;
			}
		}

		internal int NumberOfVertices
		{
			get
			{
				return numberOfVertices;
			}
			set
			{
				numberOfVertices = value;
			}
		}

		internal short VertexRecordSize
		{
			get
			{
				return vertexRecordSize;
			}
			set
			{
				vertexRecordSize = value;
			}
		}

		internal int StartOffsetOfTriangles
		{
			get
			{
				return startOffsetOfTriangles;
			}
			set
			{
				startOffsetOfTriangles = value;
			}
		}

		internal int NumberOfTriangles
		{
			get
			{
				return numberOfTriangles;
			}
			set
			{
				numberOfTriangles = value;
			}
		}

		internal short TriangleRecordSize
		{
			get
			{
				return triangleRecordSize;
			}
			set
			{
				triangleRecordSize = value;
			}
		}

		internal int StartOffsetOfEdgeList
		{
			get
			{
				return startOffsetOfEdgeList;
			}
			set
			{
				startOffsetOfEdgeList = value;
			}
		}

		internal int NumberOfEdgeRecords
		{
			get
			{
				return numberOfEdgeRecords;
			}
			set
			{
				numberOfEdgeRecords = value;
			}
		}

		internal short EdgeRecordSize
		{
			get
			{
				return edgeRecordSize;
			}
			set
			{
				edgeRecordSize = value;
			}
		}

		internal int StartOffsetOfStartPoints
		{
			get
			{
				return startOffsetOfStartPoints;
			}
			set
			{
				startOffsetOfStartPoints = value;
			}
		}

		internal int NumberOfStartPoints
		{
			get
			{
				return numberOfStartPoints;
			}
			set
			{
				numberOfStartPoints = value;
			}
		}

		internal short StartPointRecordSize
		{
			get
			{
				return startPointRecordSize;
			}
			set
			{
				startPointRecordSize = value;
			}
		}

		/// <summary>
		/// Returns a fully filled Header, or null for a null reader or for any exception thrown
		/// while reading fields. The header always occupies bytes 0 to 148 of the stream, 149 bytes
		/// in all.
		/// </summary>
		internal static Header Read(BinaryReader binaryReader)
		{
			if (binaryReader == null)
			{
				return null;
			}

			Stream baseStream = binaryReader.BaseStream;
			// Rewinding lets Read work whatever the reader consumed before. This assignment sits
			// outside the try, so a failure here is not turned into null.
			baseStream.Position = 0;

			try
			{
				Header header = new Header();
				// BinaryReader reads multi-byte values little-endian; the two version bytes sit at
				// offsets 0 and 1.
				header.FileMajorVersion = binaryReader.ReadByte();
				header.FileMinorVersion = binaryReader.ReadByte();
				// Bytes 2 to 21. Trim('\0') strips NULs only at both ends, so "ABC\0\0" becomes
				// "ABC". ReadBytes returns fewer bytes instead of throwing when the stream is
				// short, and invalid UTF-8 decodes to replacement characters rather than failing.
				header.FileSignature = Encoding.UTF8.GetString(binaryReader.ReadBytes(20)).Trim('\0');
				// Bytes 22 to 53, handled like the signature; the three unit and method bytes then
				// follow at offsets 54 to 56.
				header.DTMModelInternalName = Encoding.UTF8.GetString(binaryReader.ReadBytes(32)).Trim('\0');
				header.CoordinateUnits = binaryReader.ReadByte();
				header.VertexValueUnits = binaryReader.ReadByte();
				header.InterpolationMethod = binaryReader.ReadByte();
				// The doubles begin at offset 57: the two offsets, then minimum northing, minimum
				// easting, maximum northing and maximum easting, ending at byte 104.
				header.NorthingOffsetValue = binaryReader.ReadDouble();
				header.EastingOffsetValue = binaryReader.ReadDouble();
				header.MinimumNorthing = binaryReader.ReadDouble();
				header.MinimumEasting = binaryReader.ReadDouble();
				header.MaximumNorthing = binaryReader.ReadDouble();
				header.MaximumEasting = binaryReader.ReadDouble();
				// The four size bytes take offsets 105 to 108.
				header.VertexCoordinateSize = binaryReader.ReadByte();
				header.VertexValueSize = binaryReader.ReadByte();
				header.VertexNumberSize = binaryReader.ReadByte();
				header.TriangleNumberSize = binaryReader.ReadByte();
				// Section triples start at 109, each 10 bytes (4 + 4 + 2): vertices 109, triangles
				// 119, edges 129, start points 139.
				header.StartOffsetOfVertices = binaryReader.ReadInt32();
				header.NumberOfVertices = binaryReader.ReadInt32();
				header.VertexRecordSize = binaryReader.ReadInt16();
				header.StartOffsetOfTriangles = binaryReader.ReadInt32();
				header.NumberOfTriangles = binaryReader.ReadInt32();
				header.TriangleRecordSize = binaryReader.ReadInt16();
				header.StartOffsetOfEdgeList = binaryReader.ReadInt32();
				header.NumberOfEdgeRecords = binaryReader.ReadInt32();
				header.EdgeRecordSize = binaryReader.ReadInt16();
				header.StartOffsetOfStartPoints = binaryReader.ReadInt32();
				header.NumberOfStartPoints = binaryReader.ReadInt32();
				// Ends at byte 148; on success the stream is left at position 149, just past the
				// header.
				header.StartPointRecordSize = binaryReader.ReadInt16();
				return header;
			}
			catch (Exception ex)
			{
				// A short stream makes ReadByte, ReadDouble or ReadInt32 throw
				// EndOfStreamException. This is logged and then turned into null, so callers see
				// no exception.
				Logger.Debug(ex);
				return null;
			}
		}

		/// <summary>
		/// Leaves every number at zero and both strings null until the properties are set.
		/// </summary>
		public Header()
		{
		}
	}
}
