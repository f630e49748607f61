using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone.Com;


namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// Represents a structure where point traverser's points are copied and stored into.
    /// </summary>
    /// <remarks><para>Point traverser gets points from CmRegion/CmRegionSet and copies them into
    /// CmPointBinaryTraverserBuffer.</para>
    /// <para>The boolean properties <c>HasPoint</c>, <c>HasIntensity</c>, and <c>HasColor</c> define
    /// the point properties the buffer stores are the one retrieved from CmRegion/CmRegionSet.</para>
    /// <para>The <c>Capacity</c> is a fixed size define in constructor and will not be change afterward.</para>
    /// <para><c>Fill</c> is a count of points stored in buffer, i.e. <c>Fill</c> is full when this
    /// value is equal to <c>Capacity</c>.</para></remarks>
    public class CmPointBinaryTraverserBuffer
    {
        private readonly Point3D[] _Points;
        private readonly float[] _Intensities;
        private readonly RGBA[] _Colors;

        private readonly int _Capacity;
        private readonly int _ByteSize;

        private readonly bool _HasPoint;
        private readonly bool _HasIntensity;
        private readonly bool _HasColor;

        /// <summary>
        /// Constructor for CmPointBinaryTraverserBuffer.
        /// </summary>
        /// <param name="propertyTypes">A combination of <c>CmTraverserTypeEnum</c> or <c>CmTraverserTypeFilterEnum</c>.</param>
        /// <param name="capacity">A total number of points in buffer.</param>
        internal CmPointBinaryTraverserBuffer(int propertyTypes, int capacity)
        {
            // Each flag is a test of one bit, so propertyTypes may carry other bits (for example
            // filter bits) without changing which arrays get allocated.
            _HasPoint = ((propertyTypes & (int)CmTraverserTypeEnum.XYZ) != 0);
            _HasIntensity = ((propertyTypes & (int)CmTraverserTypeEnum.INTENSITY) != 0);
            _HasColor = ((propertyTypes & (int)CmTraverserTypeEnum.RGB) != 0);

            // ByteSize is the packed size of one point: 24 bytes for three doubles, 4 for a float
            // intensity, 3 for RGB. All three properties give 24 + 4 + 3 = 31 bytes.
            _ByteSize = 0;
            if (_HasPoint) _ByteSize += 3 * 8;
            if (_HasIntensity) _ByteSize += 4;
            if (_HasColor) _ByteSize += 3;

            _Capacity = capacity;
            // Arrays for properties not requested stay null, so every later access must be guarded
            // by the matching _Has flag.
            _Points = _HasPoint ? new Point3D[_Capacity] : null;
            _Intensities = _HasIntensity ? new float[_Capacity] : null;
            _Colors = _HasColor ? new RGBA[_Capacity] : null;
            _Fill = 0;
        }

        /// <summary>
        /// Add a point into CmPointBinaryTraverserBuffer. Used by Traverser.
        /// </summary>
        internal void AddPoint(Point3D point, float intensity, RGBA color)
        {
            // A full buffer silently drops further points; callers learn of it only through IsFull
            // or Fill, never by an exception.
            if (_Fill < _Capacity)
            {
                // Every array is written at the same _Fill slot, so index i refers to one point
                // across all three arrays.
                if (_HasPoint) _Points[_Fill] = point;
                if (_HasIntensity) _Intensities[_Fill] = intensity;
                if (_HasColor) _Colors[_Fill] = color;
                _Fill++;
            }
        }

        /// <summary>
        /// Gets a point from CmPointBinaryTraverserBuffer based on the specified index.
        /// </summary>
        /// <param name="index">An integer value between 0 and <c>Fill</c>.</param>
        /// <param name="point">Overwritten by points values in point buffer.</param>
        /// <param name="intensity">Overwritten by intensity values in intensity buffer.</param>
        /// <param name="color">Overwritten by color values in color buffer.</param>
        /// <returns>Returns true if the index is valid and the values were copied; otherwise, false.</returns>
        /// <example>Example code uses <c>GetPoint</c> method.
        /// <code>
        /// CmPointBinaryTraverserBuffer pointBuffer = new CmPointBinaryTraverserBuffer(
        ///     (int)CmTraverserTypeEnum.XYZ | (int)CmTraverserTypeEnum.INTENSITY | (int)CmTraverserTypeEnum.RGB, 5);
        /// 
        /// for (int index = 0; index < pointBuffer.Fill; index++)
        /// {
        ///     Point3D point = new Point3D();
        ///     float intensity = 0;
        ///     RGBA color = new RGBA();
        ///     pointBuffer.GetPoint(index, ref point, ref intensity, ref color);
        /// }
        /// </code></example>
        public bool GetPoint(int index, ref Point3D point, ref float intensity, ref RGBA color)
        {
            // Only indices below Fill are readable; slots past Fill may still hold values from an
            // earlier batch.
            if ((index >= 0) && (index < _Fill))
            {
                // Properties the buffer does not store leave the caller's ref arguments unchanged,
                // so callers should initialise them.
                if (_HasPoint)
                    point = _Points[index];
                if (_HasIntensity)
                    intensity = _Intensities[index];
                if (_HasColor)
                    color = _Colors[index];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get a byte size of a point based on a combination of point's properties used to construct 
        /// CmPointBinaryTraverserBuffer.
        /// </summary>
        public int ByteSize
        {
            get { return _ByteSize; }
        }

        /// <summary>
        /// Gets or set a number of points stored in CmPointBinaryTraverserBuffer objects.
        /// </summary>
        /// <example>Example code resets <c>Fill</c> after each batch of points requested using
        /// <c>CmPointBinaryTraverserBuffer</c>.
        /// <code>
        /// int fill;
        /// while ((fill = traverser.GetDataFromOneSet(pointBuffer)) > 0)
        /// {
        ///     // CmPointBinaryTraverserBuffer can hold up to a maximum number of points
        ///     // specified in the constructor (= 5). Each batch of points returned from
        ///     // GetDataFromOneSet may have a number of points that is less than the total
        ///     // number of defined in the constructor. Fill is used to read the number of
        ///     // points in the buffer.
        ///     for (int index = 0; index < pointBuffer.Fill; index++)
        ///     {
        ///         Point3D point = new Point3D();
        ///         float intensity = 0;
        ///         RGBA color = new RGBA();
        ///         pointBuffer.GetPoint(index, ref point, ref intensity, ref color);
        ///     }
        /// 
        ///     // Reset to zero at the end. Otherwise, when GetDataFromOneSet is used again,
        ///     // CmPointBinaryTraverserBuffer points data will be overwritten against the
        ///     // current stored data.
        ///     pointBuffer.Fill = 0;
        /// }
        /// </code></example>
        public int Fill
        {
            get { return _Fill; }
            // The setter is not range-checked; the intended use is resetting to 0 between batches.
            // A value above Capacity makes AddPoint drop every point.
            set { _Fill = value; }
        }
        private int _Fill;

        internal int Capacity
        {
            get { return _Capacity; }
        }

        internal bool IsFull
        {
            // Uses >= rather than == so that a Fill set externally above Capacity still counts as
            // full.
            get { return _Fill >= _Capacity; }
        }
    }
}
