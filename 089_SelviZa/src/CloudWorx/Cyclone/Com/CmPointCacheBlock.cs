using System;
using System.Runtime.InteropServices;
using SelviZa.LinearAlgebra;
using System.Security.Permissions;
using System.Security;
using EvraVan;

namespace SelviZa.CloudWorx.Cyclone.Com
{
	/// <summary>
	/// CmPointCacheBlock is a helper class for ICyComPointCacheBlock.
	/// </summary>
	public static partial class CmPointCacheBlock
	{
		/// <returns>
		///	If the input blocks are math full, it returns 0. 
		///		Otherwise the return value is indicated by which field 
		///			the user is asking for, following the order in the 
		///			variable list of the GetData call.
		/// PointCost = 1, OffsetCost = 2, IntensityCost = 4, RGBCost = 8, SetIdCost = 16;
		///	
		///	**Important**: if there was an exception the returned count is 0,
		/// so in order to use this function the caller always have to check the return value.
		/// </returns>
		/// <param name="sBegin">The beginning point of this chunk to be 
		///	retrieved. If pCount < sBegin+sSize, sBegin+sSize is returned.
		///	If pCount < sBegin, this function returns S_XY_OUT_OF_RANGE.
		///	from 0 to pCount-1.</param>
		/// <param name="sSize">The number of points starting from sBegin 
		///	should be retrieved, -1 for all from sBegin.</param>
		/// <param name="count">The actual number of points which are actually 
		///	gotten starting from sBegin.</param>
		public static int GetData(ICyComPointCacheBlock iThis, CmPCBTypeEnum typeDesc, Int32 sBegin, Int32 sSize, out Int32 count, out Point3D[] points, out Point3DFloat[] fpoints, out Vector3D offset, out float[] intensities, out byte[] colors, out Int32[] setIds, out Int32 nSetId)
		{
			// Every output is reset first so it has a defined value even when an exception returns
			// early.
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
				bool wantIG = ((typeDesc & CmPCBTypeEnum.INTENSITY_DATA) != 0);
				bool wantRGB = ((typeDesc & CmPCBTypeEnum.RGB_DATA) != 0);
				bool wantSetID = ((typeDesc & CmPCBTypeEnum.SET_ID_MAP) != 0);

				// The COM result is an object array with one slot per requested field, in the
				// order XYZ, offset, intensity, RGB, set id; idx walks it.
				object theData = iThis.GetData((int)typeDesc, sBegin, sSize);
				if (theData == null)
					throw new COMException("ICyComPointCacheBlock.GetData returns nothing.");

				object[] td = (object[])theData;
				int idx = 0;
				int effCount = 0;
				if (wantPoints)
				{
					object o = td[idx++];
					// A missing point array is not counted as a cost; the arrays stay null.
					if (o == null)
						effCount = 0; // not returned: Arrays are null and Count is 0
					else if (o is double[])
					{
						double[] darr = (double[])o;
						// If effCount is still 0, 
						// take Count and XYZ can be requested seperately.
						int count1 = darr.Length / 3;
						if (effCount == 0)
							effCount = count1;

						points = new Point3D[count1];
						CmMemoryUtils.CopyPoints(darr, 0, points, 0, count1);
					}
					else if (o is float[])
					{
						float[] farr = (float[])o;
						int count2 = farr.Length / 3;
						if (effCount == 0)
							effCount = count2;
						fpoints = new Point3DFloat[count2];
						CmMemoryUtils.CopyPoints(farr, 0, fpoints, 0, count2);
						isFloat = true;
					}
					else
					{
						// An unexpected element type adds the point cost bit 1 to the returned
						// code.
						++ret;
					}
				}
				// The offset slot is read only when float points came back, so it shifts the
				// following slots only in that case.
				if (isFloat)
				{
					object o = td[idx++];
					if (o == null)
						offset = Vector3D.ZeroVector; // not returned
					else if (o is double[])
					{
						double[] t = (double[])o;
						// An offset array of any length other than 3 silently becomes zero and
						// adds no cost.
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
						int count1 = t.Length;
						// if effCount is still 0, take Count and IG can be requested seperately.
						if (effCount == 0)
							effCount = count1;
						intensities = new float[count1];
						Array.Copy(t, intensities, count1);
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
						// Colors are RGB byte triples: 12 bytes give 4 points and all 12 are
						// copied.
						int count1 = t.Length / 3;
						// if effCount is still 0, take Count and RGB can be requested seperately.
						if (effCount == 0)
							effCount = count1;
						colors = new byte[count1 * 3];
						Array.Copy(t, colors, count1 * 3);
					}
					else
					{
						ret += 8;
					}
				}
				if (wantSetID)
				{
					// Set ids are the last slot, so idx is not advanced.
					object o = td[idx];
					if (o == null)
					{
						// nothing returned
					}
					else if (o is int[])
					{
						int[] t = (int[])o;
						int count1 = t.Length;
						setIds = new int[count1];
						Array.Copy(t, setIds, count1);
						// nSetId is the number of set ids, not counted into effCount.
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
				// COM failures return their HRESULT, anything else -1; count is 0 either way.
				return ex is ExternalException ?
					((ExternalException)ex).ErrorCode :
					-1;
			}
		}//GetData()

		/// <param name="maxLodLevel">Output: The max supported LOD level.</param>
		/// <returns>If everything goes well, 0 is returned.</returns>
		public static int GetMaxLevel(ICyComPointCacheBlock iThis, out Int32 maxLodLevel)
		{
			maxLodLevel = 0;
			try
			{
				// A request with type 0 returns the max LOD level as the first int of the first
				// slot.
				object theData = iThis.GetData(0, 0, 0);
				object[] td = (object[])theData;
				object o = td[0];
				if (o is int[])
				{
					int[] i = (int[])o;
					// An empty int array throws here and ends up returning -1.
					maxLodLevel = i[0];
					return 0;
				}
				// 1 means the first slot was not an int array.
				return 1;
			}
			catch (Exception ex)
			{
				return ex is ExternalException ?
					((ExternalException)ex).ErrorCode :
					-1;
			}
		}

		/// <param name="typeDesc">To specify which table should be returned.
		/// typeDesc is CmPCBTypeEnum.LOD_LVL_COUNTS for integer lod counts
		/// typeDesc is CmPCBTypeEnum.LOD_LVL_ERRORS for double lod errors
		/// Others for both, and there should be a return to indicate the
		/// actual returned ones.
		/// </param>
		/// <param name="count">Output: The number of items in the LOD tables.</param>
		/// <param name="lodc">Output: The lod count table.
		///If something costs, this one returns NULL</param>
		/// <param name="lode">Output: The lod error table.
		///If something costs, this one returns NULL</param>
		/// <returns>Zero for successful, return the ErrorCode instead.</returns>
		public static int GetLodTables(ICyComPointCacheBlock iThis, CmPCBTypeEnum typeDesc, out Int32 count, out Int32[] lodc, out Double[] lode)
		{
			lodc = null;
			lode = null;
			try
			{
				int ret = 0;
				// A type of 0 is treated as a request for both tables.
				if (typeDesc == 0)
					typeDesc = CmPCBTypeEnum.LOD_LVL_COUNTS | CmPCBTypeEnum.LOD_LVL_ERRORS;
				bool wantLodc = (typeDesc & CmPCBTypeEnum.LOD_LVL_COUNTS) != 0;
				bool wantLode = (typeDesc & CmPCBTypeEnum.LOD_LVL_ERRORS) != 0;

				object theData = iThis.GetData((int)typeDesc, 0, -1);
				object[] td = (object[])theData;
				int effCount = 0;
				int idx = 0;
				if (wantLodc)
				{
					object o = td[idx++];
					if (o == null)
					{
						// A missing or wrongly typed counts table adds cost bit 1; the errors
						// table adds 2.
						++ret; // do not return LODCount array
					}
					else if (o is int[])
					{
						int[] t = (int[])o;
						int count1 = t.Length;
						// if effCount is still 0, take Count and IG can be requested seperately.
						if (effCount == 0)
							effCount = count1;
						lodc = new int[count1];
						Array.Copy(t, lodc, count1);
					}
					else
					{
						++ret;
					}
				}
				if (wantLode)
				{
					object o = td[idx];
					if (o == null)
					{
						ret += 2; // do not return LODErrors array
					}
					else if (o is double[])
					{
						double[] t = (double[])o;
						int count1 = t.Length;
						// if effCount is still 0, take Count and IG can be requested seperately.
						if (effCount == 0)
							effCount = count1;
						lode = new double[count1];
						Array.Copy(t, lode, count1);
					}
					else
					{
						ret += 2;
					}
				}
				// count is the counts table length if it came back, otherwise the errors table
				// length.
				count = effCount;
				return ret;
			}
			catch (Exception ex)
			{
				count = 0;
				return ex is ExternalException ?
					((ExternalException)ex).ErrorCode :
					-1;
			}
		}//GetLodTables()

		/// <param name="oBox">Object box;
		/// 1st Point3D is min, 2nd Point3D is max of oBox.
		/// </param>
		/// <param name="tBox">Transformed box. 
		/// 1st Point3D is the minimum point of the bounding box; 
		///		the 2nd point3D is the maximum point of the 
		///		bounding box.
		/// </param>
		public static int GetBBox(ICyComPointCacheBlock iThis, out Point3D[] oBox, out Point3D[] tBox, out Vector3D offset)
		{
			oBox = null;
			tBox = null;
			offset = Vector3D.ZeroVector;
			try
			{
				// The first slot holds six doubles per box, object box then transformed box, each
				// min then max, optionally followed by a three-double offset.
				object theData = iThis.GetData((int)CmPCBTypeEnum.BBOX_DATA, 0, -1);

				object[] td = (object[])theData;
				object o = td[0];
				if (o is double[])
				{
					double[] t = (double[])o;
					// At least 12 doubles are needed; with 15 or more, doubles 12 to 14 are the
					// offset.
					if (t.Length >= 6 * 2)
					{
						oBox = new Point3D[2];
						tBox = new Point3D[2];
						CmMemoryUtils.CopyPoints(t, 0, oBox, 0, 2);
						CmMemoryUtils.CopyPoints(t, 6, tBox, 0, 2);
						if (t.Length >= 6 * 2 + 3)
							offset = new Vector3D(t[12], t[13], t[14]);
						// else: since offset is optional, do not return any error code here.
						return 0;
					}
				}
				// 1 means there was no usable box data; oBox and tBox stay null.
				return 1;
			}
			catch (Exception ex)
			{
				return ex is ExternalException ?
					((ExternalException)ex).ErrorCode :
					-1;
			}
		}//GetBBox()
	}//class CmPointCacheBlock
}
