using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices; // Needed for DllImport.
using EvraVan;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    /// <summary>
    /// Static helpers that convert between COM variants and .NET types. Flat arrays are used as the
    /// wire format: ints for database references, doubles for points and vectors. Readers accept
    /// either that array or an already-converted .NET value, and writers return a new array, never
    /// null.
    /// </summary>
    public class CyCom
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;

        #region Cyra COM Object Headers

        // ++++++++++++++++ Object Headers ++++++++++++++++
        #region Cyra DLL Imports

#pragma warning disable 1591
        // The following is needed, to import from the CyComEnable "wrapper to a wrapper" DLL.
        [DllImport("CyComEnable.DLL", EntryPoint = "CyApplyChallenge", CharSet = CharSet.Ansi)]
        public static extern bool ApplyChallenge(string challenge, StringBuilder response);

        // The following is needed, to import from Ole32.DLL.
        [DllImport("Ole32.DLL", EntryPoint = "CoInitialize")]
        public static extern int CoInitialize([In, Optional] IntPtr pReserved); // access as CyCom.CoInitialize()...

        // The following is needed, to import from Ole32.DLL.
        [DllImport("Ole32.DLL", EntryPoint = "CoInitializeEx")]
        public static extern int CoInitializeEx([In, Optional] IntPtr pReserved, [In] uint dwCoInit);

        // The following is needed, to import from Ole32.DLL.
        [DllImport("Ole32.DLL", EntryPoint = "CoUninitialize")]
        public static extern void CoUninitialize();

#pragma warning restore 1591
        #endregion

        #region Marshaling Services

        /// <summary>
        /// Converts the casting (variant - int) of a database ID (S_CyDbId) to its .NET representation.
        /// Note that this function expects signed integers for the C++ unsigned int fields!
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static S_CyDbId VariantToDbId(object item)
        {
            // A simple int, could be because the user requested only an ID when casting.
            if (item is int)
            {
                // A bare int carries only the database ID. It arrives when only the ID was
                // requested during casting.
                int id = (int)item;
                S_CyDbId ret;
                ret.mDbId = id;
                return ret;
            }

            // Could also be an array of int.
            int[] vals = item as int[];
            if (vals != null)
            {
                if (vals.Length < 1)
                {
                    throw new ArgumentException();
                }
                S_CyDbId ret;
                // Only the first element is used; further elements are ignored.
                ret.mDbId = vals[0];
                return ret;
            }

            // Any other type must already be a boxed S_CyDbId, or an InvalidCastException is
            // thrown.
            return (S_CyDbId)item;
        }

        /// <summary>
        /// Converts the DB ID casting (S_CyDbId) to its variant (int) representation.
        /// Note that this function casts to signed intergers for the C++ unsigned int fields!
        /// </summary>
        /// <param name="dbId">The database ID.</param>
        /// <returns></returns>
        public static object DbIdToVariant(S_CyDbId dbId)
        {
            return dbId.mDbId;
        }

        /// <summary>
        /// Converts the casting (variant - int array) of a database reference (ICyDbRef - S_CyDbRef) to its .NET representation.
        /// Note that this function expects signed integers for the C++ unsigned int fields!
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static S_CyDbRef VariantToDbRef(object item)
        {
            int[] vals = item as int[];
            if (vals != null)
            {
                // Five ints are needed, in the same order DbRefToVariant writes them.
                if (vals.Length < 5)
                {
                    throw new ArgumentException();
                }
                S_CyDbRef ret;
                ret.mLow = vals[0];
                ret.mHigh = vals[1];
                ret.mClsId = vals[2];
                ret.mPtClsId = vals[3];
                ret.mDbId = vals[4];
                return ret;
            }

            return (S_CyDbRef)item;
        }

        /// <summary>
        /// Converts the DB reference casting (S_CyDbRef) to its variant (int array) representation.
        /// Note that this function casts to signed intergers for the C++ unsigned int fields!
        /// </summary>
        /// <param name="dbRef">The database reference.</param>
        /// <returns></returns>
        public static object DbRefToVariant(S_CyDbRef dbRef)
        {
            int[] vals = new int[5];
            vals[0] = dbRef.mLow;
            vals[1] = dbRef.mHigh;
            vals[2] = dbRef.mClsId;
            vals[3] = dbRef.mPtClsId;
            vals[4] = dbRef.mDbId;
            return vals;
        }

        /// <summary>
        /// Converts the casting (variant - int array) of a database hierarchy reference (ICyDbRef - S_CyHierRef) to its .NET representation.
        /// Note that this function expects signed integers for the C++ unsigned int fields!
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static S_CyHierRef VariantToHierRef(object item)
        {
            int[] vals = item as int[];
            if (vals != null)
            {
                // Eight ints are needed: the five reference fields, then relationship, tag and
                // info flags, as HierRefToVariant writes them.
                if (vals.Length < 8)
                {
                    throw new ArgumentException();
                }
                S_CyHierRef ret;
                ret.mLow = vals[0];
                ret.mHigh = vals[1];
                ret.mClsId = vals[2];
                ret.mPtClsId = vals[3];
                ret.mDbId = vals[4];
                ret.mRelationship = vals[5];
                ret.mTag = vals[6];
                ret.mInfoFlags = vals[7];
                return ret;
            }

            return (S_CyHierRef)item;
        }

        /// <summary>
        /// Converts the DB reference casting (S_CyHierRef) to its variant (int array) representation.
        /// Note that this function casts to signed intergers for the C++ unsigned int fields!
        /// </summary>
        /// <param name="hierRef">The hierarchy reference.</param>
        /// <returns></returns>
        public static object HierRefToVariant(S_CyHierRef hierRef)
        {
            int[] vals = new int[8];
            vals[0] = hierRef.mLow;
            vals[1] = hierRef.mHigh;
            vals[2] = hierRef.mClsId;
            vals[3] = hierRef.mPtClsId;
            vals[4] = hierRef.mDbId;
            vals[5] = hierRef.mRelationship;
            vals[6] = hierRef.mTag;
            vals[7] = hierRef.mInfoFlags;
            return vals;
        }

        /// <summary>
        /// Converts the casting (variant - int array) of an array of database references (ICyDbRef - S_CyDbRef) to its .NET representation.
        /// Note that this function expects signed integers for the C++ unsigned int fields!
        /// Arrays of database objects are packed in groups of 5 elements: the low and high values, the class Id,
        /// the point class Id and the database Id of the database object.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<CmDbRef> VariantToDbRefList(object item)
        {
            if (item == null)
            {
                return new List<CmDbRef>();
            }

            int[] vals = item as int[];
            if (vals != null)
            {
                // A non-empty array with fewer than five ints is rejected. An empty array, like a
                // null item, yields an empty list.
                if (vals.Length > 0 && vals.Length < 5)
                {
                    throw new ArgumentException();
                }

                // Integer division drops any trailing group shorter than five. For example, 12
                // ints give two references, and the last 2 values are ignored.
                int count = vals.Length / 5;
                List<CmDbRef> items = new List<CmDbRef>(count);

                // j walks the flat array in steps of five while i counts references. Group i
                // starts at index 5*i.
                for (int i = 0, j = 0; i < count; i++)
                {
                    S_CyDbRef ret = new S_CyDbRef();
                    ret.mLow = vals[j++];
                    ret.mHigh = vals[j++];
                    ret.mClsId = vals[j++];
                    ret.mPtClsId = vals[j++];
                    ret.mDbId = vals[j++];

                    items.Add(new CmDbRef(ret));
                }
                return items;
            }

            // Any non-array, non-null item must already be a List<CmDbRef>, or the cast throws
            // InvalidCastException.
            return (List<CmDbRef>)item;
        }

        /// <summary>
        /// Converts a collection of database references (ICyDbRef - S_CyDbRef) to its variant (int array) representation.
        /// Note that this function casts to signed intergers for the C++ unsigned int fields!
        /// Arrays of database objects are packed in groups of 5 elements: the low and high values, the class Id,
        /// the point class Id and the database Id of the database object.
        /// </summary>
        /// <param name="dbRefs">The collection of database references.</param>
        /// <returns></returns>
        public static object DbRefListToVariant(ICollection<CmDbRef> dbRefs)
        {
            if (dbRefs == null)
            {
                // A null collection yields an empty int array, not null, so the COM side always
                // receives an array.
                return new int[0];
            }

            int count = dbRefs.Count;
            // Five ints per reference in the order low, high, class ID, point class ID, database
            // ID, matching what VariantToDbRefList reads back.
            int[] ret = new int[5 * count];

            int j = 0;
            foreach (CmDbRef handle in dbRefs)
            {
                // Relies on the explicit conversion from CmDbRef to S_CyDbRef defined on CmDbRef.
                S_CyDbRef v = (S_CyDbRef)handle;
                ret[j++] = v.mLow;
                ret[j++] = v.mHigh;
                ret[j++] = v.mClsId;
                ret[j++] = v.mPtClsId;
                ret[j++] = v.mDbId;
            }
            return ret;
        }

        /// <summary>
        /// Converts from a generic VARIANT.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Point3D VariantToPoint3D(object item)
        {
            double[] ret = item as double[];
            if (ret != null)
            {
                if (ret.Length < 3)
                {
                    throw new ArgumentException();
                }

                return new Point3D(ret[0], ret[1], ret[2]);
            }

            return (Point3D)item;
        }

        /// <summary>
        /// Converts to a generic VARIANT.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        public static object Point3DToVariant(Point3D point)
        {
            double[] ret = new double[3];
            ret[0] = point.X;
            ret[1] = point.Y;
            ret[2] = point.Z;
            return ret;
        }

        /// <summary>
        /// Converts a generic VARIANT to a list of Point3Ds.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<Point3D> VariantToPoint3DList(object item)
        {
            if (item == null)
            {
                return new List<Point3D>();
            }

            double[] vals = item as double[];

            if (vals != null)
            {
                // A non-empty array shorter than one full point is an error. An empty array, like
                // null, gives an empty list.
                if (vals.Length > 0 && vals.Length < 3)
                {
                    throw new ArgumentException();
                }

                // Three doubles per point. A length that is not a multiple of three drops the
                // remainder, so 7 values give two points.
                int count = vals.Length / 3;
                List<Point3D> ret = new List<Point3D>(count);
                int k = 0;
                for (int i = 0; i < count; i++, k += 3)
                {
                    ret.Add(new Point3D(vals[k], vals[1 + k], vals[2 + k]));
                }
                return ret;
            }

            return (List<Point3D>)item;
        }

        /// <summary>
        /// Converts a generic list of Point3Ds to a VARIANT.
        /// </summary>
        /// <param name="points">The collection of points.</param>
        /// <returns></returns>
        public static object Point3DListToVariant(ICollection<Point3D> points)
        {
            if (points == null)
            {
                return new double[0];
            }

            int count = points.Count;
            double[] ret = new double[3 * count];

            int j = 0;
            foreach (Point3D v in points)
            {
                ret[j++] = v.X;
                ret[j++] = v.Y;
                ret[j++] = v.Z;
            }
            return ret;
        }

        /// <summary>
        /// Converts from a generic VARIANT.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Vector3D VariantToVector3D(object item)
        {
            double[] ret = item as double[];
            if (ret != null)
            {
                if (ret.Length < 3)
                {
                    throw new ArgumentException();
                }

                return new Vector3D(ret[0], ret[1], ret[2]);
            }

            return (Vector3D)item;
        }

        /// <summary>
        /// Converts to a generic VARIANT.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        public static object Vector3DToVariant(Vector3D point)
        {
            double[] ret = new double[3];
            ret[0] = point.X;
            ret[1] = point.Y;
            ret[2] = point.Z;
            return ret;
        }

        /// <summary>
        /// Converts a generic VARIANT to a list of vectors.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<Vector3D> VariantToVector3DList(object item)
        {
            if (item == null)
            {
                return new List<Vector3D>();
            }

            double[] vals = item as double[];

            if (vals != null)
            {
                if (vals.Length > 0 && vals.Length < 3)
                {
                    throw new ArgumentException();
                }

                // Same packing as points: X, Y, Z per vector. Leftover values past the last full
                // triple are ignored.
                int count = vals.Length / 3;
                List<Vector3D> ret = new List<Vector3D>(count);
                int k = 0;
                for (int i = 0; i < count; i++, k += 3)
                {
                    ret.Add(new Vector3D(vals[k], vals[1 + k], vals[2 + k]));
                }
                return ret;
            }

            return (List<Vector3D>)item;
        }

        /// <summary>
        /// Converts a generic list of vectors to a VARIANT.
        /// </summary>
        /// <param name="vectors">The collection of vectors.</param>
        /// <returns></returns>
        public static object Vector3DListToVariant(ICollection<Vector3D> vectors)
        {
            if (vectors == null)
            {
                return new double[0];
            }

            int count = vectors.Count;
            double[] ret = new double[3 * count];

            int j = 0;
            foreach (Vector3D v in vectors)
            {
                ret[j++] = v.X;
                ret[j++] = v.Y;
                ret[j++] = v.Z;
            }
            return ret;
        }

        /// <summary>
        /// Converts from a generic VARIANT.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Point2D VariantToPoint2D(object item)
        {
            double[] ret = item as double[];
            if (ret != null)
            {
                if (ret.Length < 2)
                {
                    throw new ArgumentException();
                }

                return new Point2D(ret[0], ret[1]);
            }

            return (Point2D)item;
        }

        /// <summary>
        /// Converts to a generic VARIANT.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        public static object Point2DToVariant(Point2D point)
        {
            double[] ret = new double[2];
            ret[0] = point.X;
            ret[1] = point.Y;
            return ret;
        }

        /// <summary>
        /// Converts a generic VARIANT to a list of Point2Ds.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<Point2D> VariantToPoint2DList(object item)
        {
            if (item == null)
            {
                return new List<Point2D>();
            }

            double[] vals = item as double[];

            if (vals != null)
            {
                if (vals.Length > 0 && vals.Length < 2)
                {
                    throw new ArgumentException();
                }

                // Two doubles per point. An odd length drops the last value, so 5 values give two
                // points.
                int count = vals.Length / 2;
                List<Point2D> ret = new List<Point2D>(count);
                int k = 0;
                for (int i = 0; i < count; i++, k += 2)
                {
                    ret.Add(new Point2D(vals[k], vals[1 + k]));
                }
                return ret;
            }

            return (List<Point2D>)item;
        }

        /// <summary>
        /// Converts a generic list of Point2Ds to a VARIANT.
        /// </summary>
        /// <param name="points">The collection of points.</param>
        /// <returns></returns>
        public static object Point2DListToVariant(ICollection<Point2D> points)
        {
            if (points == null)
            {
                return new double[0];
            }

            int count = points.Count;
            double[] ret = new double[2 * count];

            int j = 0;
            foreach (Point2D v in points)
            {
                ret[j++] = v.X;
                ret[j++] = v.Y;
            }
            return ret;
        }

        /// <summary>
        /// Converts from a generic VARIANT.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static Vector2D VariantToVector2D(object item)
        {
            double[] ret = item as double[];
            if (ret != null)
            {
                if (ret.Length < 2)
                {
                    throw new ArgumentException();
                }

                return new Vector2D(ret[0], ret[1]);
            }

            return (Vector2D)item;
        }

        /// <summary>
        /// Converts to a generic VARIANT.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns></returns>
        public static object Vector2DToVariant(Vector2D point)
        {
            double[] ret = new double[2];
            ret[0] = point.X;
            ret[1] = point.Y;
            return ret;
        }

        /// <summary>
        /// Converts a generic VARIANT to a list of values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<double> VariantToDoubleList(object item)
        {
            if (item == null)
            {
                return new List<double>();
            }

            double[] ret = item as double[];
            if (ret != null)
            {
                // Copies the array, so later changes to the list do not touch the variant data.
                return new List<double>(ret);
            }

            return (List<double>)item;
        }

        /// <summary>
        /// Converts a generic list of values to a VARIANT.
        /// </summary>
        /// <param name="values">The collection of values.</param>
        /// <returns></returns>
        public static object DoubleListToVariant(ICollection<double> values)
        {
            if (values == null)
            {
                return new double[0];
            }

            double[] ret = new double[values.Count];
            int j = 0;
            foreach (double v in values)
            {
                ret[j++] = v;
            }
            return ret;
        }

        /// <summary>
        /// Converts a generic VARIANT to a list of values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<int> VariantToIntList(object item)
        {
            if (item == null)
            {
                return new List<int>();
            }

            int[] ret = item as int[];
            if (ret != null)
            {
                return new List<int>(ret);
            }

            return (List<int>)item;
        }

        /// <summary>
        /// Converts a generic list of values to a VARIANT.
        /// </summary>
        /// <param name="values">The collection of values.</param>
        /// <returns></returns>
        public static object IntListToVariant(ICollection<int> values)
        {
            if (values == null)
            {
                return new int[0];
            }

            int[] ret = new int[values.Count];
            int j = 0;
            foreach (int v in values)
            {
                ret[j++] = v;
            }
            return ret;
        }

        /// <summary>
        /// Converts a generic VARIANT to an array of values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static byte[] VariantToByteArray(object item)
        {
            if (item == null)
            {
                return new byte[0];
            }

            byte[] ret = item as byte[];
            // Unlike the other readers, an item of any other type gives an empty array instead of
            // a cast exception.
            return ret ?? new byte[0];
        }

        /// <summary>
        /// Converts a generic VARIANT to a list of values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<byte> VariantToByteList(object item)
        {
            if (item == null)
            {
                return new List<byte>();
            }

            byte[] ret = item as byte[];
            if (ret != null)
            {
                return new List<byte>(ret);
            }

            return (List<byte>)item;
        }

        /// <summary>
        /// Converts a generic list of values to a VARIANT.
        /// </summary>
        /// <param name="values">The collection of values.</param>
        /// <returns></returns>
        public static object ByteListToVariant(ICollection<byte> values)
        {
            if (values == null)
            {
                return new byte[0];
            }

            byte[] ret = new byte[values.Count];
            int j = 0;
            foreach (byte v in values)
            {
                ret[j++] = v;
            }
            return ret;
        }

        /// <summary>
        /// Converts a generic VARIANT to a list of values.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static List<string> VariantToStringList(object item)
        {
            if (item == null)
            {
                return new List<string>();
            }

            string[] ret = item as string[];
            if (ret != null)
            {
                return new List<string>(ret);
            }
            else
            {
                // COM string arrays may arrive as object arrays. Elements that are not strings
                // become null entries, so the count is kept.
                object[] objs = item as object[];
                if (objs != null)
                {
                    List<string> strs = new List<string>(objs.Length);
                    foreach (object obj in objs)
                        strs.Add(obj as string);
                    return strs;
                }
            }

            // Anything that is neither string[] nor object[] must already be a List<string>.
            return (List<string>)item;
        }

        /// <summary>
        /// Converts a generic list of values to a VARIANT.
        /// </summary>
        /// <param name="values">The collection of values.</param>
        /// <returns></returns>
        public static object StringListToVariant(ICollection<string> values)
        {
            if (values == null)
            {
                return new string[0];
            }

            string[] ret = new string[values.Count];
            int j = 0;
            foreach (string v in values)
            {
                ret[j++] = v;
            }
            return ret;
        }

        /// <summary>
        /// Converts the .NET representation of the 3-dimensional double vector (S_CyVec3Dbl) to its SelviZa.LinearAlgebra.Point3D equivalent.
        /// </summary>
        /// <param name="vec">The vector.</param>
        /// <returns></returns>
        static public Point3D ToPoint3D(S_CyVec3Dbl vec)
        {
            return new Point3D(vec.mDx, vec.mDy, vec.mDz);
        }

        /// <summary>
        /// Converts the .NET representation of the 3-dimensional double vector (S_CyVec3Dbl) to its SelviZa.LinearAlgebra.Vector3D equivalent.
        /// </summary>
        /// <param name="vec">The vector.</param>
        /// <returns></returns>
        static public Vector3D ToVector3D(S_CyVec3Dbl vec)
        {
            return new Vector3D(vec.mDx, vec.mDy, vec.mDz);
        }

        /// <summary>
        /// Converts the .NET representation of the 2-dimensional double vector (S_CyVec2Dbl) to its SelviZa.LinearAlgebra.Point2D equivalent.
        /// </summary>
        /// <param name="vec">The vector.</param>
        /// <returns></returns>
        static public Point2D ToPoint2D(S_CyVec2Dbl vec)
        {
            return new Point2D(vec.mDx, vec.mDy);
        }

        /// <summary>
        /// Converts the .NET representation of the 2-dimensional double vector (S_CyVec2Dbl) to its SelviZa.LinearAlgebra.Vector2D equivalent.
        /// </summary>
        /// <param name="vec">The vector.</param>
        /// <returns></returns>
        static public Vector2D ToVector2D(S_CyVec2Dbl vec)
        {
            return new Vector2D(vec.mDx, vec.mDy);
        }

        /// <summary>
        /// Converts a SelviZa.LinearAlgebra.Vector3D to its Cyra .NET equivalent.
        /// </summary>
        /// <param name="vec">The vec.</param>
        /// <returns></returns>
        static public S_CyVec3Dbl ToVec3Dbl(Vector3D vec)
        {
            S_CyVec3Dbl v;
            v.mDx = vec.X;
            v.mDy = vec.Y;
            v.mDz = vec.Z;
            return v;
        }

        /// <summary>
        /// Converts a SelviZa.LinearAlgebra.Point3D to its Cyra .NET equivalent.
        /// </summary>
        /// <param name="vec">The vec.</param>
        /// <returns></returns>
        static public S_CyVec3Dbl ToVec3Dbl(Point3D vec)
        {
            S_CyVec3Dbl v;
            v.mDx = vec.X;
            v.mDy = vec.Y;
            v.mDz = vec.Z;
            return v;
        }

        /// <summary>
        /// Converts a SelviZa.LinearAlgebra.Vector2D to its Cyra .NET equivalent.
        /// </summary>
        /// <param name="vec">The vec.</param>
        /// <returns></returns>
        static public S_CyVec2Dbl ToVec2Dbl(Vector2D vec)
        {
            S_CyVec2Dbl v;
            v.mDx = vec.X;
            v.mDy = vec.Y;
            return v;
        }

        /// <summary>
        /// Converts a SelviZa.LinearAlgebra.Point2D to its Cyra .NET equivalent.
        /// </summary>
        /// <param name="vec">The vec.</param>
        /// <returns></returns>
        static public S_CyVec2Dbl ToVec2Dbl(Point2D vec)
        {
            S_CyVec2Dbl v;
            v.mDx = vec.X;
            v.mDy = vec.Y;
            return v;
        }
        #endregion
        #endregion // Cyra COM Object Headers 
        #region Various .NET Helpers

        /// <summary>
        /// Helper function for getting the name of a DbObject.
        /// </summary>
        /// <param name="dbRef">The DB ref.</param>
        /// <returns></returns>
        static public string GetName(CmDbRef dbRef)
        {
            // Disposing the context releases every COM pointer it tracked, including iThis. The
            // name is read inside the using block for that reason.
            using (CmComAutoRelease context = new CmComAutoRelease())
            {
                ICyDbObj iThis = context.GetAndTrack<ICyDbObj>(dbRef, Clsid.IIDof(Clsid.DbObj));
                if (iThis == null)
                {
                    return null;
                }
                // A Name that is not a string comes back as null, the same as when the object
                // could not be obtained.
                return iThis.Name as string;
            }
        }


        /// <summary>
        /// Gets the first relative of the given class and relation.
        /// </summary>
        /// <param name="iThis">this pointer</param>
        /// <param name="relation">The relation.</param>
        /// <param name="clsId">The class ID.</param>
        /// <param name="rRef">The ref.</param>
        /// <returns>if the call succeeded</returns>
        static public bool GetRelative(ICyDbObj iThis, CmRelationEnum relation, int clsId, out CmDbRef rRef)
        {
            try
            {
                object filter = null;
                // RelativeRefsEx takes the filter by reference, so a local variable is needed even
                // though no filter is applied.
                ICyEnumHierRefs refs = iThis.RelativeRefsEx((int)relation, clsId, ref filter);
                int count = refs.Count;
                // An empty result is not an exception. It falls through to the empty reference and
                // false without logging.
                if (count >= 1)
                {
                    // Only the first five hierarchy fields are read into the reference;
                    // relationship, tag and flags are dropped. VariantToDbRef needs at least five
                    // ints.
                    rRef = new CmDbRef(CyCom.VariantToDbRef(refs[0]));
                    return true;
                }
            }
            catch (Exception ex)
            {
                // iThis.WrapperRefEx is read again inside the handler. If iThis was null, this
                // line throws out of the method instead of returning false.
                CmLog.WriteLine("Exception in GetRelative of class {0} for {1}. Reason:\n{2}", clsId, new CmDbRef(iThis.WrapperRefEx), ex);
            }
            // The out parameter must be assigned on every path, so failures hand back a default
            // reference alongside false.
            rRef = new CmDbRef();
            return false;
        }

        /// <summary>
        /// Gets all relatives of the given class and relation.
        /// </summary>
        /// <param name="iThis">this pointer</param>
        /// <param name="relation">The relation.</param>
        /// <param name="clsId">The class ID.</param>
        /// <param name="rRefs">The database references.</param>
        /// <returns>if the call succeeded</returns>
        static public bool GetRelatives(ICyDbObj iThis, CmRelationEnum relation, int clsId, out List<CmDbRef> rRefs)
        {
            try {
                object filter = null;
                ICyEnumHierRefs refs = iThis.RelativeRefsEx((int)relation, clsId, ref filter);
                int count = refs.Count;
                // rRefs is assigned before the loop. If an element fails to convert, the catch
                // below replaces the partial list with an empty one, so callers never see a
                // half-filled list with false.
                rRefs = new List<CmDbRef>(count);
                for (int i = 0; i < count; i++)
                {
                    rRefs.Add(new CmDbRef(CyCom.VariantToDbRef(refs[i])));
                }
                return true;
            }
            catch (Exception ex)
            {
                CmLog.WriteLine("Exception in GetRelatives of class {0} for {1}. Reason:\n{2}", clsId, new CmDbRef(iThis.WrapperRefEx), ex);
            }
            // On failure the list is empty, never null, so callers may iterate it without checking
            // the return value.
            rRefs = new List<CmDbRef>();
            return false;
        }

        /// <summary>
        /// Converts to connection string. This may throw if it fails
        /// </summary>
        /// <param name="dbRef">The ref.</param>
        /// <returns>converted string</returns>
        static public string DbRefToConnectionString(CmDbRef dbRef)
        {
            string computerName, serverName, exchRootName, wrapperPath;
            CmGuid exchGUID;
            // The result has the form \\computer\exchRoot\exchGUID\wrapperPath.
            // DbRefFromConnectionString depends on this order: GUID second-to-last, computer
            // first. serverName from FromDbRef is not part of the string.
            if (CmOpContext.FromDbRef(dbRef, out computerName, out serverName, out exchRootName, out wrapperPath, out exchGUID))
                return string.Format(@"\\{0}\{1}\{2}\{3}", computerName, exchRootName, exchGUID, wrapperPath);

            // Returns null, not an empty string, when FromDbRef reports failure. Exceptions from
            // FromDbRef are not caught here.
            return null;
        }

        /// <summary>
        /// Converts the connection string to a DbRef. Failures are logged and yield an empty reference.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns>converted string</returns>
        static public CmDbRef DbRefFromConnectionString(string connectionString)
        {
            // Created before the try so every early return and the catch hand back the same empty
            // reference instead of throwing.
            CmDbRef dbRef = new CmDbRef();

            try {
                if (string.IsNullOrEmpty(connectionString))
                {
                    return dbRef;
                }
                // Only UNC-style strings starting with two backslashes, as written by
                // DbRefToConnectionString, are accepted. Anything else yields the empty reference.
                if (!connectionString.StartsWith(@"\\"))
                {
                    return dbRef;
                }

                // Splitting drops the empty entries from the leading "\\". So @"\\PC\Root\G\W"
                // gives { "PC", "Root", "G", "W" }, and at least four parts are needed for a
                // computer, a middle part, a GUID and a last part.
                string[] vals = connectionString.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                if (vals.Length < 4)
                {
                    return dbRef;
                }

                string computerName = vals[0];

                int index = connectionString.IndexOf(@"\", 2);
                int lastIndex = connectionString.LastIndexOf(@"\");
                lastIndex = connectionString.LastIndexOf(@"\", lastIndex - 1);
                // Everything between the first separator after the computer name and the
                // second-to-last separator becomes serverName, so this middle part may itself
                // contain backslashes. For @"\\PC\Root\Sub\G\W", index is 4, the second-to-last
                // separator is at 13, and serverName is "Root\Sub".
                string serverName = connectionString.Substring(index + 1, lastIndex - index - 1);

                // The GUID is always the second-to-last segment, however many segments the middle
                // part has. The last segment is only a position marker here and is not passed on.
                CmGuid exchGuid = CmGuid.Parse(vals[vals.Length - 2]);

                // Initialize runs only after the string has parsed, so malformed input returns
                // before any COM start-up happens.
                CmCycloneCom.Initialize();

                // If ToDbRef leaves dbRef unchanged, the caller gets the empty reference built at
                // the top, just as for rejected input.
                CmOpContext.ToDbRef(computerName, serverName, exchGuid, out dbRef);
                return dbRef;
            }
            catch (Exception ex)
            {
                CmLog.WriteException("Exception in DbRefFromConnectionString.", ex);
                return dbRef;
            }
        }
        #endregion
    }
} // end of namespace
