// Stand-in for Esri's File Geodatabase API (Esri.FileGDB, a .NET wrapper over the native FileGDBAPI library, not
// served here): only the members that this repository calls. The native storage engine is not here, so opening or
// creating a geodatabase refuses with a FileGDBException; rows and shape buffers are plain holders of their values and
// geometry.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Esri.FileGDB
{
    public class FileGDBException : Exception
    {
        public FileGDBException(string message) : base(message)
        {
        }
    }

    public enum FieldType
    {
        SmallInteger,
        Integer,
        Single,
        Double,
        String,
        Date,
        OID,
        Geometry,
        Blob,
        Raster,
        GUID,
        GlobalID,
        XML
    }

    public enum RowInstance
    {
        Unique,
        Recycle
    }

    public enum ShapeType
    {
        Null = 0,
        Point = 1,
        Multipoint = 8,
        Polyline = 3,
        Polygon = 5,
        PointZ = 9,
        PolylineZ = 10,
        PolygonZ = 19,
        MultipointZ = 20,
        MultiPatch = 32,
        GeneralPoint = 52,
        GeneralPolyline = 50,
        GeneralPolygon = 51,
        GeneralMultipoint = 53,
        GeneralMultiPatch = 54,

        // The names the geodatabase export uses.
        esriShapePoint = 1,
        esriShapePointZ = 9,
        esriShapePolyline = 3,
        esriShapePolylineZ = 10,
        esriShapePolygon = 5,
        esriShapePolygonZ = 19
    }

    public class Geodatabase
    {
        private Geodatabase()
        {
        }

        public static Geodatabase Open(string path)
        {
            throw new FileGDBException("The Esri File Geodatabase API stand-in has no native engine; cannot open " + path);
        }

        public static Geodatabase Create(string path)
        {
            throw new FileGDBException("The Esri File Geodatabase API stand-in has no native engine; cannot create " + path);
        }

        /// <summary>
        /// The list here is always empty, whereas the real API lists the domains stored in the
        /// geodatabase.
        /// </summary>
        public string[] Domains => new string[0];

        public void CreateFeatureDataset(string featureDatasetDefinition) => throw Refusal();

        public Table CreateTable(string tableDefinition, string parent) => throw Refusal();

        public void CreateDomain(string domainDefinition) => throw Refusal();

        public void Dispose() => this.Close();

        private static FileGDBException Refusal() => new FileGDBException("The Esri File Geodatabase API stand-in has no native engine.");

        /// <summary>
        /// This always gives an empty list here, whereas the real API returns the paths of the
        /// child datasets of the given type under parentPath.
        /// </summary>
        public string[] GetChildDatasets(string parentPath, string datasetType) => new string[0];

        public Table OpenTable(string path)
        {
            throw new FileGDBException("The Esri File Geodatabase API stand-in has no native engine; cannot open " + path);
        }

        public void Close()
        {
        }
    }

    public class Table : IDisposable
    {
        public string Definition { get; protected set; }

        public FieldInfo FieldInformation { get; protected set; }

        /// <summary>
        /// This does nothing here. In the real API, load-only mode and the write locks below change
        /// how the native engine handles writes to the table.
        /// </summary>
        public void LoadOnlyMode(bool isLoadOnly)
        {
        }

        /// <summary>
        /// The field list and where clause are ignored and no rows ever come back, whereas the real
        /// Search returns the rows matching whereClause with the requested fields.
        /// </summary>
        public RowCollection Search(string subFields, string whereClause, RowInstance rowInstance) => new RowCollection(new Row[0]);

        public void SetWriteLock()
        {
        }

        public void FreeWriteLock()
        {
        }

        /// <summary>
        /// The new row has a null value for every field and no geometry, and it is not tied to any
        /// native table as the real row object is.
        /// </summary>
        public Row CreateRowObject() => new Row(this.FieldInformation, new object[this.FieldInformation.Count], null);

        /// <summary>
        /// Every insert fails here, whereas the real Insert writes the row to the table.
        /// </summary>
        public void Insert(Row row) => throw new FileGDBException("The Esri File Geodatabase API stand-in has no native engine; cannot insert a row.");

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly IEnumerable<Row> rows;

        public RowCollection(IEnumerable<Row> rows)
        {
            this.rows = rows;
        }

        public IEnumerator<Row> GetEnumerator() => this.rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }

    public class FieldInfo
    {
        private readonly List<(string Name, FieldType Type, bool IsNullable)> fields = new List<(string, FieldType, bool)>();

        public int Count => this.fields.Count;

        public void Add(string name, FieldType type, bool isNullable) => this.fields.Add((name, type, isNullable));

        public string GetFieldName(int index) => this.fields[index].Name;

        public FieldType GetFieldType(int index) => this.fields[index].Type;

        public bool GetFieldIsNullable(int index) => this.fields[index].IsNullable;
    }

    /// <summary>A row holding its values by field index.</summary>
    public class Row
    {
        private readonly object[] values;

        public Row(FieldInfo fieldInformation, object[] values, ShapeBuffer geometry)
        {
            this.FieldInformation = fieldInformation;
            this.values = values;
            this.Geometry = geometry;
        }

        public FieldInfo FieldInformation { get; }

        private ShapeBuffer Geometry { get; set; }

        public void SetGeometry(ShapeBuffer geometry) => this.Geometry = geometry;

        public void SetInteger(string field, int value) => this.Set(field, value);

        public void SetDouble(string field, double value) => this.Set(field, value);

        public void SetString(string field, string value) => this.Set(field, value);

        private void Set(string field, object value)
        {
            for (int i = 0; i < this.FieldInformation.Count; i++)
            {
                if (string.Equals(this.FieldInformation.GetFieldName(i), field, StringComparison.OrdinalIgnoreCase))
                {
                    this.values[i] = value;
                    return;
                }
            }

            throw new FileGDBException("No field " + field);
        }

        public bool IsNull(int index) => this.values[index] == null;

        public short GetShort(int index) => Convert.ToInt16(this.values[index]);

        public int GetInteger(int index) => Convert.ToInt32(this.values[index]);

        public float GetFloat(int index) => Convert.ToSingle(this.values[index]);

        public double GetDouble(int index) => Convert.ToDouble(this.values[index]);

        public string GetString(int index) => Convert.ToString(this.values[index]);

        public DateTime GetDate(int index) => Convert.ToDateTime(this.values[index]);

        public Guid GetGUID(int index) => (Guid)this.values[index];

        public int GetOID() => Convert.ToInt32(this.Find(FieldType.OID));

        public Guid GetGlobalID() => (Guid)this.Find(FieldType.GlobalID);

        public ShapeBuffer GetGeometry() => this.Geometry;

        private object Find(FieldType type)
        {
            for (int i = 0; i < this.FieldInformation.Count; i++)
            {
                if (this.FieldInformation.GetFieldType(i) == type)
                {
                    return this.values[i];
                }
            }

            return null;
        }
    }

    public class Point
    {
        public Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double x;

        public double y;
    }

    /// <summary>A decoded shape: its type, points, part starts and heights.</summary>
    public abstract class ShapeData : IDisposable
    {
        public void Dispose()
        {
        }

        public ShapeType shapeType { get; set; }

        public Point[] Points { get; set; }

        public double[] Zs { get; set; }

        public int[] Parts { get; set; }

        public int[] PartDescriptors { get; set; }

        public int NumPoints => this.Points?.Length ?? 0;

        public int NumParts => this.Parts?.Length ?? 0;

        internal static T Copy<T>(ShapeData from, T to) where T : ShapeData
        {
            if (from == null)
            {
                return null;
            }

            to.shapeType = from.shapeType;
            to.Points = from.Points;
            to.Zs = from.Zs;
            to.Parts = from.Parts;
            to.PartDescriptors = from.PartDescriptors;
            return to;
        }
    }

    /// <summary>The untyped shape a row gives; it converts to and from the typed buffers.</summary>
    public class ShapeBuffer : ShapeData
    {
        public static bool HasZs(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.PointZ:
                case ShapeType.PolylineZ:
                case ShapeType.PolygonZ:
                case ShapeType.MultipointZ:
                case ShapeType.MultiPatch:
                    return true;
                default:
                    return false;
            }
        }
    }

    public class PointShapeBuffer : ShapeData
    {
        public Point point
        {
            get => this.Points != null && this.Points.Length > 0 ? this.Points[0] : null;
            set => this.Points = new[] { value };
        }

        public double z => this.Zs != null && this.Zs.Length > 0 ? this.Zs[0] : double.NaN;

        public double Z
        {
            get => this.z;
            set => this.Zs = new[] { value };
        }

        public void Setup(ShapeType shapeType)
        {
            this.shapeType = shapeType;
            this.Points = new Point[1];
            this.Zs = null;
        }

        public static implicit operator PointShapeBuffer(ShapeBuffer buffer) => Copy(buffer, new PointShapeBuffer());

        public static implicit operator ShapeBuffer(PointShapeBuffer buffer) => Copy(buffer, new ShapeBuffer());
    }

    public class MultiPointShapeBuffer : ShapeData
    {
        public static implicit operator MultiPointShapeBuffer(ShapeBuffer buffer) => Copy(buffer, new MultiPointShapeBuffer());

        public static implicit operator ShapeBuffer(MultiPointShapeBuffer buffer) => Copy(buffer, new ShapeBuffer());
    }

    public class MultiPartShapeBuffer : ShapeData
    {
        /// <summary>The bounding box of the points (xmin, ymin, xmax, ymax) that CalculateExtent gives.</summary>
        public double[] Extent { get; private set; }

        public void Setup(ShapeType shapeType, int numParts, int numPoints)
        {
            this.shapeType = shapeType;
            this.Parts = new int[numParts];
            this.Points = new Point[numPoints];
            this.Zs = null;
        }

        public void CalculateExtent()
        {
            this.Extent = new[] { double.MaxValue, double.MaxValue, double.MinValue, double.MinValue };
            foreach (var p in this.Points)
            {
                this.Extent[0] = Math.Min(this.Extent[0], p.x);
                this.Extent[1] = Math.Min(this.Extent[1], p.y);
                this.Extent[2] = Math.Max(this.Extent[2], p.x);
                this.Extent[3] = Math.Max(this.Extent[3], p.y);
            }
        }

        public static implicit operator MultiPartShapeBuffer(ShapeBuffer buffer) => Copy(buffer, new MultiPartShapeBuffer());

        public static implicit operator ShapeBuffer(MultiPartShapeBuffer buffer) => Copy(buffer, new ShapeBuffer());
    }

    public class MultiPatchShapeBuffer : ShapeData
    {
        public static implicit operator MultiPatchShapeBuffer(ShapeBuffer buffer) => Copy(buffer, new MultiPatchShapeBuffer());

        public static implicit operator ShapeBuffer(MultiPatchShapeBuffer buffer) => Copy(buffer, new ShapeBuffer());
    }
}
