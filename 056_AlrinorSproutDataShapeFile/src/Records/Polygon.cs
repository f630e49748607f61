using System;
using System.IO;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
	/// <summary>
	/// The ShapeFile data contains X and Y values, but they are encoded as little-endians. 
	/// Both the Shapefile File Header and the Shapefile Record Header are written using 
	/// big-endian, but the rest of the Shapefile is written using little-endian encoding.
	/// </summary>
	internal class Polygon : Record
	{
		/// <summary>The minimum bounding box of all points in the collection.</summary>
		private Box boundingBox;

		/// <summary>The number of collections of points in the Points property. 
		/// For single-part polylines, this number is 1. For multiple-part polylines, this number is greater than 1.</summary>
		private int numParts;

		/// <summary>The sum of the number of points in all parts. 
		/// For single-part polylines, this number is equal to NumPoints in the Record Header.</summary>
		private int numPoints;

		/// <summary>The directions (either clockwise, counter-clockwise, or collinear) of each part.</summary>
		private PartOrientation[] partOrientations;

		/// <summary>The index for the first point of all parts. In the order they are defined. 
		/// For single-part polylines, the number of elements in the Parts array is 1, and the Parts property value is 0.</summary>
		private int[] parts;

		/// <summary>The collections of points of all parts in the Point array.</summary>
		private ShapeFile.Point[] points;

		/// <summary>Gets/Sets the bounding box property of the polygons record.</summary>
		public Box BoundingBox
		{
			get { return this.boundingBox; }
			set { this.boundingBox = value; }
		}

		/// <summary>Gets/sets the NumParts property of the polygons record.</summary>
		public int NumParts
		{
			get { return this.numParts; }
			set { this.numParts = value; }
		}

		/// <summary>Gets/sets the NumPoints property of the polygons record.</summary>
		public int NumPoints
		{
			get { return this.numPoints; }
			set { this.numPoints = value; }
		}

		/// <summary>Gets/sets the partorientations property of the polygons record.</summary>
		public PartOrientation[] PartOrientations
		{
			get { return this.partOrientations; }
			set { this.partOrientations = value; }
		}

		/// <summary>Gets/sets the parts property of the polygons record.</summary>
		public int[] Parts
		{
			get { return this.parts; }
			set { this.parts = value; }
		}

		/// <summary>Gets/sets the points property of the polygons record.</summary>
		public ShapeFile.Point[] Points
		{
			get { return this.points; }
			set { this.points = value; }
		}

		/// <summary>Gets the shape type of the polygons record.</summary>
		public override ShapeType ShapeType
		{
			get { return ShapeType.Polygon; }
		}

		/// <summary>Reads a polygons record.</summary>
		public static Polygon Read(BinaryReader binaryReader)
		{
			if (binaryReader == null)
				throw new ArgumentNullException("binaryReader");

			Polygon polygon = new Polygon();
			polygon.RecordShapeType = (ShapeType) binaryReader.ReadInt32();
			polygon.BoundingBox = Box.Read(binaryReader);
			polygon.NumParts = binaryReader.ReadInt32();
			polygon.NumPoints = binaryReader.ReadInt32();

			if (polygon.NumParts < 0 || polygon.NumPoints < 0)
				throw new InvalidDataException("Invalid number of parts or points in polygon record.");

			Stream baseStream = binaryReader.BaseStream;
			if (baseStream != null && baseStream.CanSeek)
			{
				// Each part index takes 4 bytes and each point at least 16 bytes (X, Y).
				long requiredLength = (long) polygon.NumParts * 4 + (long) polygon.NumPoints * 16;
				if (requiredLength > baseStream.Length - baseStream.Position)
					throw new InvalidDataException("Polygon record exceeds the available data.");
			}

			polygon.PartOrientations = new PartOrientation[polygon.NumParts];
			polygon.Parts = new int[polygon.NumParts];
			for (int partIndex = 0; partIndex < polygon.NumParts; partIndex++)
			{
				int partStart = binaryReader.ReadInt32();
				// A start equal to NumPoints is accepted, which yields an empty trailing part that
				// ReadPoints skips.
				if (partStart < 0 || partStart > polygon.NumPoints)
					throw new InvalidDataException("Invalid part index in polygon record.");
				polygon.Parts[partIndex] = partStart;
			}

			polygon.Points = new ShapeFile.Point[polygon.NumPoints];
			ReadPoints(binaryReader, polygon);

			return polygon;
		}

		/// <summary>Returns the label position derived from the bounding box.</summary>
		public override IPoint3 GetLabelPosition()
		{
			return new Point3(this.boundingBox.GetLabelPosition());
		}

		/// <summary>This method calculates the required length for the content.</summary>
		public override int GetRequiredContentLength()
		{
			// Lengths here are counted in 16-bit words, as the shapefile record length is: 8 words
			// per X,Y point, 2 per part index.
			int lengthPerPoint = 8; // X, Y
			// Base of 20 words covers shape type, the four bounding box doubles, NumParts and
			// NumPoints. For 1 part and 5 points without Z or M: 20 + 2 + 2 + 40 = 64 words.
			int contentLength = 20;
			if (NumParts > 0)
				contentLength += 2;

			// Z adds a Z range and an M range (16 words) plus a Z and an M per point; checked
			// first, so a record with both only adds the Z sizes.
			if (HasZValue())
			{
				contentLength += 16;
				lengthPerPoint += 8;
			}
			else if (HasMeasureValue())
			{
				contentLength += 8;
				lengthPerPoint += 4;
			}

			return contentLength +
				  2 * NumParts + // Parts
				  NumPoints * lengthPerPoint; // Points
		}

		/// <summary>Returns the index of the last point for the specified part.</summary>
		public int IndexOfLastPoint(int part)
		{
			if (part < 0 || part >= NumParts)
				throw new ArgumentException("Invalid part", "part");

			// A part ends one before the next part starts; the last part runs to the final point.
			// Parts must be ascending for this to be meaningful.
			if (part < NumParts - 1)
				return this.Parts[part + 1] - 1;
			else
				return NumPoints - 1;
		}

		public override void UpdateBoundingBox(ref FileHeader fileHeader)
		{
			if (fileHeader == null)
				throw new ArgumentNullException("fileHeader");

			// NoDataValue marks an unset bound; an unset header bound takes the record value, and
			// unset record bounds never change the header.
			if (this.BoundingBox.MinX != NoDataValue &&
				(fileHeader.BoundingBoxXmin == NoDataValue || fileHeader.BoundingBoxXmin > this.BoundingBox.MinX))
				fileHeader.BoundingBoxXmin = this.BoundingBox.MinX;
			if (this.BoundingBox.MaxX != NoDataValue &&
				(fileHeader.BoundingBoxXmax == NoDataValue || fileHeader.BoundingBoxXmax < this.BoundingBox.MaxX))
				fileHeader.BoundingBoxXmax = this.BoundingBox.MaxX;
			if (this.BoundingBox.MinY != NoDataValue &&
				(fileHeader.BoundingBoxYmin == NoDataValue || fileHeader.BoundingBoxYmin > this.BoundingBox.MinY))
				fileHeader.BoundingBoxYmin = this.BoundingBox.MinY;
			if (this.BoundingBox.MaxY != NoDataValue &&
				(fileHeader.BoundingBoxYmax == NoDataValue || fileHeader.BoundingBoxYmax < this.BoundingBox.MaxY))
				fileHeader.BoundingBoxYmax = this.BoundingBox.MaxY;
		}

		public virtual void UpdateBoundingBox(ShapeFile.Point point)
		{
			// The first point creates the box, so all its bounds start as whatever Box defaults to
			// and are replaced per the NoDataValue rule below.
			if (this.BoundingBox == null)
				this.BoundingBox = new Box();

			if (point.X != NoDataValue)
			{
				if (this.BoundingBox.MinX == NoDataValue || this.BoundingBox.MinX > point.X)
					this.BoundingBox.MinX = point.X;
				if (this.BoundingBox.MaxX == NoDataValue || this.BoundingBox.MaxX < point.X)
					this.BoundingBox.MaxX = point.X;
			}

			if (point.Y != NoDataValue)
			{
				if (this.BoundingBox.MinY == NoDataValue || this.BoundingBox.MinY > point.Y)
					this.BoundingBox.MinY = point.Y;
				if (this.BoundingBox.MaxY == NoDataValue || this.BoundingBox.MaxY < point.Y)
					this.BoundingBox.MaxY = point.Y;
			}
		}

		/// <summary>Writes a Polygon record.</summary>
		public override void Write(BinaryWriter binaryWriter)
		{
			// A null writer writes nothing rather than throwing, unlike Read.
			if (binaryWriter == null)
				return;

			binaryWriter.Write((Int32) this.ShapeType);
			this.BoundingBox.Write(binaryWriter);
			binaryWriter.Write(this.NumParts);
			binaryWriter.Write(this.NumPoints);
			// Order matches Read: header fields, then all part indices, then all points.
			for (int partIndex = 0; partIndex < this.NumParts; partIndex++)
				binaryWriter.Write(this.Parts[partIndex]);
			for (int pointIndex = 0; pointIndex < this.NumPoints; pointIndex++)
				this.Points[pointIndex].Write(binaryWriter);
		}

		/// <summary>Reads the points of the polygon record.</summary>
		protected static void ReadPoints(BinaryReader reader, Polygon polygon)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (polygon == null)
				throw new ArgumentNullException("polygon");

			// Copy points array to avoid unnecessary copying 
			// due to dereferencing in the inner loop
			ShapeFile.Point[] points = polygon.Points;

			for (int partIndex = 0; partIndex < polygon.NumParts; partIndex++)
			{
				int startIndex = polygon.Parts[partIndex];
				int endIndex = polygon.IndexOfLastPoint(partIndex);

				// A part whose start index is above its last index (an empty span) reads no
				// points here, so the stream is not advanced for it and its orientation keeps
				// the array default.
				if (startIndex > endIndex)
					continue;

				// Calculate part orientation
				double signedSurface = 0;

				ShapeFile.Point firstPoint = ShapeFile.Point.Read(reader);
				points[startIndex] = firstPoint;
				ShapeFile.Point previousPoint = firstPoint;

				for (int pointIndex = startIndex + 1; pointIndex <= endIndex; pointIndex++)
				{
					points[pointIndex] = ShapeFile.Point.Read(reader);
					ShapeFile.Point currentPoint = points[pointIndex];

					// Shoelace sum: each edge adds twice its signed area. For a square
					// (0,0),(0,1),(1,1),(1,0) the terms are 0, -1, -1, 0 plus a closing 0, giving
					// -2, so that ring is clockwise.
					signedSurface += (previousPoint.X * currentPoint.Y) -
										(previousPoint.Y * currentPoint.X);

					previousPoint = currentPoint;
				}

				// Closing edge from the last point back to the first; without it rings whose files
				// omit the repeated closing point would get a wrong sign.
				signedSurface += (previousPoint.X * firstPoint.Y) -
									(previousPoint.Y * firstPoint.X);

				// A single-part polygon is always marked clockwise, whatever its computed sign, so
				// only multi-part polygons can carry counter-clockwise or collinear parts.
				if (signedSurface < 0 || polygon.NumParts == 1)
					polygon.PartOrientations[partIndex] = PartOrientation.Clockwise;
				else if (signedSurface > 0)
					polygon.PartOrientations[partIndex] = PartOrientation.CounterClockwise;
				else
					polygon.PartOrientations[partIndex] = PartOrientation.Collinear;
			}
		}
	}
}
