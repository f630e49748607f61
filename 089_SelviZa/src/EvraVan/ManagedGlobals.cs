/*
 * Interop structs that mirror native layouts field for field. Each uses sequential layout: Pack 8
 * when it holds doubles, and Pack 4 when it holds only ints, floats or byte arrays. Field order
 * and field types therefore fix the native layout, and any reordering, insertion or type change
 * breaks it. Fixed-size buffers are inline ByValArray fields whose managed arrays must hold
 * SizeConst elements. Larger structs nest smaller ones; for example, _IMPTRANSFORM is built from
 * _IMPQUATERNION and _POINT3D.
 */
using System;
using System.Runtime.InteropServices;
using SelviZa.PrivateUtilities.Native;

namespace EvraVan
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _POINT3D
	{
		public double x;
		public double y;
		public double z;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPRECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPDBREF
	{
		/// <summary>
		/// The four UInt32 values are stored inline in 16 bytes. A default _IMPDBREF has uid null,
		/// so create a uint[4] before it is marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public System.UInt32[] uid;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPQUATERNION
	{
		public double u;
		public double v;
		public double w;
		public double s;
	}

	/// <summary>
	/// Float counterpart of _POINT3D, 12 bytes under Pack 4.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _POINT3F
	{
		public float x;
		public float y;
		public float z;
	}

	/// <summary>
	/// 80 bytes in all: the 32-byte quaternion, then tran and scale as 24-byte points.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPTRANSFORM
	{
		public _IMPQUATERNION rot;
		public _POINT3D tran;
		public _POINT3D scale;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPBBOX
	{
		public _POINT3D minCorner;
		public _POINT3D maxCorner;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPPICKPNT
	{
		/// <summary>
		/// hasPick is an int, not a bool, so it marshals as 4 bytes. Offsets under Pack 8 are
		/// hasPick 0, pointsetRef 4 to 20 and pointIdx 20. point starts at 24 with no padding and
		/// dist at 48, for 56 bytes in total.
		/// </summary>
		public int hasPick;
		public _IMPDBREF pointsetRef;
		public int pointIdx;
		public _POINT3D point;
		public double dist;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPUPDATEVIEW
	{
		public int view;
		public int viewWnd;
		public _IMPRECT rect;
		public _POINT3D position;
		public _POINT3D target;
		public _POINT3D upVec;
		public int perspective;
		/// <summary>
		/// perspective ends at offset 100, so Pack 8 inserts 4 padding bytes and angle starts at
		/// 104. The whole struct is 208 bytes.
		/// </summary>
		public double angle;
		public double focal;
		public double nearClipPlane;
		public double farClipPlane;
		public _POINT3D origin;
		public _POINT3D center;
		public _POINT3D corner;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPAPPINFO
	{
		/// <summary>
		/// Fixed 8-bit buffers rather than marshalled strings: 80, 40 and 40 bytes inline. buildNum
		/// therefore sits at offset 160 and the struct is 164 bytes. Callers must convert text into
		/// and out of these arrays themselves.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
		public sbyte[] programName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
		public sbyte[] packageName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
		public sbyte[] programVersion;
		public int buildNum;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPDBINFO
	{
		/// <summary>
		/// Three 80-byte buffers take 240 bytes, then the 16-byte modelspaceRef follows, 256 bytes
		/// in all.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
		public sbyte[] machineName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
		public sbyte[] dbName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
		public sbyte[] label;
		public _IMPDBREF modelspaceRef;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct _IMPPARAMPREF
	{
		public _IMPTRANSFORM trans;
		public int ndecimal;
		/// <summary>
		/// After trans (80 bytes) and ndecimal (ending at 84), the two 4-byte buffers end at 92.
		/// The double alignment inside trans pads the struct to 96 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public sbyte[] lunitPref;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public sbyte[] aunitPref;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyVec3Dbl
	{
		public double mDx;
		public double mDy;
		public double mDz;
	}

	/// <summary>
	/// Same four-double shape as _IMPQUATERNION with m-prefixed names, 32 bytes.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyQuaternion
	{
		public double mU;
		public double mV;
		public double mW;
		public double mS;
	}

	/// <summary>
	/// Seven doubles, 56 bytes: mDx to mDz as in S_CyVec3Dbl, followed by mU to mS as in
	/// S_CyQuaternion, flattened into one struct.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyRgdBdyTxf
	{
		public double mDx;
		public double mDy;
		public double mDz;
		public double mU;
		public double mV;
		public double mW;
		public double mS;
	}

	/// <summary>
	/// Six doubles, 48 bytes: three origin components, then three normal components.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyPlane
	{
		public double mPxOrigin;
		public double mPyOrigin;
		public double mPzOrigin;
		public double mDxNorm;
		public double mDyNorm;
		public double mDzNorm;
	}

	/// <summary>
	/// The five leading ints have the same names and order as the first five fields of S_CyHierRef.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CySpace3dRef
	{
		public int mLow;
		public int mHigh;
		public int mClsId;
		public int mPtClsId;
		public int mDbId;
		/// <summary>
		/// The five ints end at offset 20, so Pack 8 pads 4 bytes before mLx at 24. The six doubles
		/// then take the struct to 72 bytes.
		/// </summary>
		public double mLx;
		public double mLy;
		public double mLz;
		public double mHx;
		public double mHy;
		public double mHz;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyVec2Dbl
	{
		public double mDx;
		public double mDy;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyTimeDate
	{
		public int mData;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyHierRef
	{
		public int mLow;
		public int mHigh;
		public int mClsId;
		public int mPtClsId;
		public int mDbId;
		/// <summary>
		/// mRelationship, mTag and mInfoFlags follow the five shared reference ints, 32 bytes in
		/// all.
		/// </summary>
		public int mRelationship;
		public int mTag;
		public int mInfoFlags;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyGuiKey
	{
		public int mKey;
		public int mModifiers;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyGuiEvent
	{
		public int mMessage;
		public int mWParam;
		public int mLParam;
		public int mResult;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyGuid 
	{
		public int mGuid_1;

		public int mGuid_2;

		public int mGuid_3;

		public int mGuid_4;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyGraphicalRepParams
	{
		/// <summary>
		/// Corresponds to enumeration genericView, defined in CycloneView.idl
		/// </summary>
		public int mViewAsState;

		/// <summary>
		/// One int pair and one float pair give 16 bytes with no padding under Pack 4.
		/// </summary>
		public int mViewAsMask;

		public float mIntensityMapMin;
		public float mIntensityMapMax;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyScanView
	{
		/// <summary>
		/// Two groups of five ints, scanner then scan, each in the same order as the first five
		/// fields of S_CyHierRef. After mFlags the ints end at 44, so 4 padding bytes place
		/// mFovFront at 48 and the struct is 64 bytes.
		/// </summary>
		public int mScannerLow;
		public int mScannerHigh;
		public int mScannerClsId;
		public int mScannerPtClsId;
		public int mScannerDbId;
		public int mScanLow;
		public int mScanHigh;
		public int mScanClsId;
		public int mScanPtClsId;
		public int mScanDbId;
		public int mFlags;
		public double mFovFront;
		public double mFovBack;
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public struct S_CyScannerView
	{
		/// <summary>
		/// Seven ints, 28 bytes with no padding under Pack 4. The first five follow the order of
		/// the scanner group in S_CyScanView.
		/// </summary>
		public int mScannerLow;
		public int mScannerHigh;
		public int mScannerClsId;
		public int mScannerPtClsId;
		public int mScannerDbId;
		public int mFlags;
		public int mFovColor;
	}
}
