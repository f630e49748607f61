using System;
using System.Runtime.InteropServices;
using SelviZa.LinearAlgebra;
using EvraVan;
using SelviZa.PrivateUtilities;
using System.Security.Permissions;
using System.Security;

namespace SelviZa.CloudWorx.Cyclone.Com
{
	/// <summary>
	/// Chunked-array variant of CmPointCacheBlock.GetData; it treats the returned arrays as
	/// already starting at point sBegin and copies them from index 0.
	/// </summary>
	public static class CmPointCacheBlockPce
	{
		/// <summary>
		/// CmPointCacheBlockPce is a helper class for ICyComPointCacheBlockPce.
		/// GetData() overload for POCO data structures.
		/// </summary>
		/// <param name="sBegin">The beginning point of this chunk to be 
		///	retrieved. If pCount < sBegin+sSize, sBegin+sSize is returned.
		///	If pCount < sBegin, this function returns S_XY_OUT_OF_RANGE.
		///	from 0 to pCount-1.</param>
		/// <param name="sSize">The number of points starting from sBegin 
		///	should be retrieved, -1 for all.</param>
		/// <param name="count">The actual number of points which are actually 
		///	gotten starting from sBegin.</param>
		/// <param name="offset">Normally the following conditions hold:
		/// If points != NULL, offset == zeros
		/// If fpoints != NULL, offset == FPointArrayOffset
		/// </param>
		/// <returns>
		///	If the input blocks are math full, it returns 0. 
		///		Otherwise the return value is indicated by which field 
		///			the user is asking for, following the order in the 
		///			variable list of the GetData call.
		///		e.g. points cost = 0x1;
		///		offset cost = 0x2;
		///		intensity cost = 0x4;
		///		colors cost = 0x8;
		///		set ids cost = 0x10;
		///		These bits can be combined to indicate multiple costs.
		///		
		///	**Important**: if there was an exception the returned count is 0,
		/// so in order to use this function the caller always have to check the return value.
		/// </returns>
		public static int GetData(ICyComPointCacheBlockPce iThis, CmPCBTypeEnum typeDesc, int sBegin, int sSize, out int count,
			out ChunkedArray<Point3D> points, out ChunkedArray<Point3DFloat> fpoints, out Vector3D offset,
			out ChunkedArray<float> intensities, out ChunkedArray<byte> colors, out ChunkedArray<int> setIds, out int nSetId)
		{
			points = null;
			fpoints = null;
			offset = Vector3D.ZeroVector;
			intensities = null;
			colors = null;
			setIds = null;
			nSetId = 0;
			try
			{
				int ret = 0;
				bool wantPoints = (typeDesc & CmPCBTypeEnum.XYZ_DATA) != 0;
				bool isFloat = false;
				bool wantIG = (typeDesc & CmPCBTypeEnum.INTENSITY_DATA) != 0;
				bool wantRGB = (typeDesc & CmPCBTypeEnum.RGB_DATA) != 0;
				bool wantSetID = (typeDesc & CmPCBTypeEnum.SET_ID_MAP) != 0;

				object theData = iThis.GetData((int)typeDesc, sBegin, sSize);
				object[] td = (object[])theData;
				// Unlike the plain variant, a null result is not an error: it returns 0 with count
				// 0.
				if (td == null)
				{
					count = 0;
					return 0;
				}
				int idx = 0;
				int effCount = 0;
				if (wantPoints)
				{
					object o = td[idx++];
					if (o == null)
						effCount = 0; // not returned: Arrays are null and Count is 0
					else if (o is double[])
					{
						double[] darr = (double[])o;
						// The element count: with 30 doubles, 10 points
						// are copied from double index 0.
						int count1 = darr.Length / 3;
						// If effCount is still 0, take Count and XYZ can be requested seperately.
						if (effCount == 0)
							effCount = count1;
						points = new ChunkedArray<Point3D>(count1);
						// The returned chunk already starts at sBegin.
						CmChunkedArrayUtils.CopyDoubleArrayToPoint3D(darr, 0, points, 0, count1);
					}
					else if (o is float[])
					{
						float[] farr = (float[])o;
						int count2 = farr.Length / 3;
						if (effCount == 0)
							effCount = count2;
						fpoints = new ChunkedArray<Point3DFloat>(count2);
						CmChunkedArrayUtils.CopyFloatArrayToPoint3D(farr, 0, fpoints, 0, count2);
						isFloat = true;
					}
					else
					{
						++ret;
					}
				}
				if (isFloat)
				{
					// As in the plain variant, the offset slot is present only after float points.
					object o = td[idx++];
					if (o == null)
						offset = Vector3D.ZeroVector; // not returned
					else if (o is double[])
					{
						double[] t = (double[])o;
						offset = (t.Length == 3) ? new Vector3D(t) : Vector3D.ZeroVector;
					}
					else // meaningless
					{
						offset = Vector3D.ZeroVector;
						ret += 2; // OffsetCost = 2
					}
				}
				if (wantIG)
				{
					object o = td[idx++];
					if (o == null)
					{
						// nothing returned
					}
					else if (o is float[])
					{
						float[] t = (float[])o;
						// Intensities are one per point.
						int count1 = t.Length;
						// if effCount is still 0, take Count and IG can be requested seperately.
						if (effCount == 0)
							effCount = count1;
						intensities = new ChunkedArray<float>(count1);
						CmChunkedArrayUtils.CopyArray(t, 0, intensities, 0, count1);
					}
					else
					{
						ret += 4;
					}
				}
				if (wantRGB)
				{
					object o = td[idx++];
					if (o == null)
					{
						// nothing returned
					}
					else if (o is byte[])
					{
						byte[] t = (byte[])o;
						// With 30 color bytes, 10 triples, 30 bytes, are copied
						// starting at byte 0.
						int count1 = t.Length / 3;
						// if effCount is still 0, take Count and RGB can be requested seperately.
						if (effCount == 0)
							effCount = count1;
						colors = new ChunkedArray<byte>(count1 * 3);
						CmChunkedArrayUtils.CopyArray(t, 0, colors, 0, count1 * 3);
					}
					else
					{
						ret += 8;
					}
				}
				if (wantSetID)
				{
					object o = td[idx];
					if (o == null)
					{
						// nothing returned
					}
					else if (o is int[])
					{
						int[] t = (int[])o;
						// Set ids are copied whole, and nSetId is their count.
						int count1 = t.Length;
						setIds = new ChunkedArray<int>(count1);
						CmChunkedArrayUtils.CopyArray(t, 0, setIds, 0, count1);
						nSetId = count1;
					}
					else
					{
						ret += 16;
					}
				}
				count = effCount;
				return ret;
			}
			catch (Exception ex)
			{
				count = 0;
				// Any exception returns an
				// error code with count 0.
				return ex is ExternalException ?
					((ExternalException)ex).ErrorCode :
					-1;
			}
		}//GetData()
	}//class CmPointCacheBlockPce
}
