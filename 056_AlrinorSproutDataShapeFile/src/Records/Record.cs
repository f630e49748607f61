/*
 * Reads and describes shapefile records: the static factory reads a record header, then uses the
 * shape type supplied by the caller to pick the subtype reader, and attaches the header to the
 * record that reader returns. Z, M and MultiPatch readers also get the content size in bytes,
 * taken from the header. Subtypes supply the label position, the required content length, the
 * bounding box update and, if they override it, the output. A read that runs past the end of the
 * stream yields null instead of a record.
 */
using System.IO;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    internal abstract class Record
    {
        #region Constants

        internal const double MinValidValue = -1e39;
        /// <summary>
        /// NoDataValue lies below MinValidValue, so it falls outside any range that starts at
        /// MinValidValue.
        /// </summary>
        internal const double NoDataValue = -1.01e39;

        #endregion

        #region Fields

        private RecordHeader m_header;
        /// <summary>
        /// Backs RecordShapeType, which is separate from the abstract ShapeType; HasMeasureValue
        /// and HasZValue check the abstract property, not this field.
        /// </summary>
        private ShapeType m_shapeType;

        #endregion

        #region Properties

        public RecordHeader Header
        {
            get { return this.m_header; }

            set { this.m_header = value; }
        }

        public ShapeType RecordShapeType
        {
            get { return this.m_shapeType; }

            set { this.m_shapeType = value; }
        }

        public abstract ShapeType ShapeType { get; }

        #endregion

        #region Methods

        public abstract IPoint3 GetLabelPosition();
        public abstract int GetRequiredContentLength();

        /// <summary>
        /// Create a new record from stream.
        /// </summary>
        /// <param name="reader">The stream.</param>
        /// <param name="shapeType">Type of the shape.</param>
        /// <returns>The new record. <value>null</value> if the end of the stream is reached.</returns>
        public static Record CreateFromStream(EndianAwareBinaryReader reader, ShapeType shapeType)
        {
            Record newRecord;

            // An EndOfStreamException from the header read or from any content read is caught
            // below, so a stream that ends partway through a record also returns null.
            try
            {
                var header = RecordHeader.Read(reader);
                // Content length counts 16-bit words, so doubling gives bytes; for example, a
                // length of 14 words gives 28 bytes.
                int totalRecordLength = header.ContentLength * 2; //no need to add 8 bytes for header, because the content length excludes header length

                // Dispatch uses the shapeType argument, not a value read from this record.
                switch (shapeType)
                {
                    case ShapeType.Point:
                        newRecord = Point.Read(reader);
                        break;

                    case ShapeType.PolyLine:
                        newRecord = PolyLine.Read(reader);
                        break;

                    case ShapeType.Polygon:
                        newRecord = Polygon.Read(reader);
                        break;

                    case ShapeType.MultiPoint:
                        newRecord = Multipoint.Read(reader);
                        break;

                    case ShapeType.NullShape:
                        // No content is read for a null shape; only its header was consumed.
                        newRecord = new NullShape();
                        break;

                    case ShapeType.PointZ:
                        newRecord = PointZ.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.PolyLineZ:
                        newRecord = PolyLineZ.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.PolygonZ:
                        newRecord = PolygonZ.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.MultiPointZ:
                        newRecord = MultipointZ.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.PointM:
                        newRecord = PointM.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.PolyLineM:
                        newRecord = PolyLineM.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.PolygonM:
                        newRecord = PolygonM.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.MultiPointM:
                        newRecord = MultipointM.Read(reader, totalRecordLength);
                        break;

                    case ShapeType.MultiPatch:
                        newRecord = MultiPatch.Read(reader, totalRecordLength);
                        break;

                    default:
                        // Shape types not listed above also become NullShape without reading
                        // content.
                        newRecord = new NullShape();
                        break;
                }

                // Set after the subtype read, so every non-null result carries the header read
                // above.
                newRecord.Header = header;
            }
            catch (EndOfStreamException)
            {
                //reaches end of stream
                newRecord = null;
            }

            return newRecord;
        }

        public bool HasMeasureValue()
        {
            // Z types count as having measures as well; MultiPatch and the plain Point, PolyLine,
            // Polygon and MultiPoint types return false.
            return ShapeType == ShapeType.PointM || ShapeType == ShapeType.PolyLineM || ShapeType == ShapeType.PolygonM ||
                   ShapeType == ShapeType.MultiPointM || ShapeType == ShapeType.PointZ || ShapeType == ShapeType.PolyLineZ ||
                   ShapeType == ShapeType.PolygonZ || ShapeType == ShapeType.MultiPointZ;
        }

        public bool HasZValue()
        {
            return ShapeType == ShapeType.PointZ || ShapeType == ShapeType.PolyLineZ || ShapeType == ShapeType.PolygonZ ||
                   ShapeType == ShapeType.MultiPointZ;
        }

        /// <summary>
        /// Writes nothing unless a subtype overrides it.
        /// </summary>
        public virtual void Write(BinaryWriter binaryWriter)
        {
        }

        /// <summary>
        /// The header is passed by ref so the implementation can change the caller's copy in place.
        /// </summary>
        public abstract void UpdateBoundingBox(ref FileHeader fileHeader);

        #endregion
    }
}
