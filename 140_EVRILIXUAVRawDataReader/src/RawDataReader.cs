/*
 * Declares explicit-layout structs that mirror fixed-size binary records describing a camera,
 * gimbal, vehicle, GNSS antenna and GNSS device, so they can be marshaled between managed and
 * unmanaged memory. It also declares two interfaces: one for timestamped items, and one for a
 * reader that returns events, camera triggers, positions and orientations. Each struct pins every
 * field to a byte offset, and each string is an inline buffer whose width equals the gap to the
 * next offset. Changing any offset or SizeConst therefore shifts every later field and breaks
 * compatibility with the binary layout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace EVRILIX.UAV.RawDataReader
{
	/// <summary>
	/// Occupies 332 bytes: two 128-byte text fields, two 32-byte ones at 256 and 288, then three
	/// 4-byte floats at 320, 324 and 328. The offsets assume one byte per character, which matches
	/// the default ANSI marshaling of ByValTStr.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct CameraDescription
	{
		/// <summary>
		/// ByValTStr stores a null-terminated string in a fixed buffer, so at most 127 characters
		/// fit here; longer values are truncated when marshaled out.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		[FieldOffset(0)]
		public string manufacturer;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		[FieldOffset(128)]
		public string model;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[FieldOffset(256)]
		public string CameraSN;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[FieldOffset(288)]
		public string LensId;
		[MarshalAs(UnmanagedType.R4)]
		[FieldOffset(320)]
		public float focalLength;
		[MarshalAs(UnmanagedType.R4)]
		[FieldOffset(324)]
		public float gimbalAxisDistance;
		[MarshalAs(UnmanagedType.R4)]
		[FieldOffset(328)]
		public float gimbalCameraDistance;
	}
    /// <summary>
    /// Four 128-byte strings fill bytes 0 to 511, so the lever arm floats start at 512 and the
    /// record is 524 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct GimbalDescription
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(0)]
        public string manufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(128)]
		public string model;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(256)]
		public string serialNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(384)]
		public string id;
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(512)]
		public float leverArmX;
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(516)]
		public float leverArmY;
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(520)]
		public float leverArmZ;
    }
    /// <summary>
    /// Holds only three consecutive floats, 12 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
	public struct VehicleDescription
	{
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(0)]
        public float leverArmX;
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(4)]
        public float leverArmY;
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(8)]
        public float leverArmZ;
    }
    /// <summary>
    /// Six 128-byte strings end at byte 768, where the three lever arm floats begin, giving a
    /// 780-byte record.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct GnssAntennaDescription
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(0)]
        public string manufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(128)]
        public string model;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(256)]
        public string description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(384)]
        public string serialNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(512)]
        public string id;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(640)]
        public string name;
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(768)]
        public float leverArmX; //float
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(772)]
        public float leverArmY; //float
        [MarshalAs(UnmanagedType.R4)]
        [FieldOffset(776)]
        public float leverArmZ; //float
    }
    /// <summary>
    /// Eight 128-byte strings span bytes 0 to 1023, which leaves the 4-byte integer at 1024 and a
    /// 1028-byte record.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct GnssDeviceDescription
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(0)]
        public string manufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(128)]
        public string model;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(256)]
        public string description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(384)]
        public string serialNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(512)]
        public string id;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(640)]
        public string realTimeSolutionFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(768)]
        public string gnssimuRawDataFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        [FieldOffset(896)]
        public string name;
        [MarshalAs(UnmanagedType.I4)]
        [FieldOffset(1024)]
        public int GpsUtcOffset;
    }
	public interface ITimeInfo
	{
		/// <summary>
		/// Returns a nullable DateTime, so an item may report no time at all.
		/// </summary>
		Nullable<DateTime> GetTime();
		bool IsValid();
	}


	public interface IGpsDataReader
	{
		string EventFile { get; set; }
		string Lb2File { get; set; }
		bool SkipWrongRecords { get; set; }
		List<UAVEvent> ReadEvents(int gpsUTCOffset);
		/// <summary>
		/// A SortedList keyed by DateTime keeps its entries in ascending time order and holds at
		/// most one event per distinct time.
		/// </summary>
		SortedList<DateTime, UAVEvent> ReadTimeReference(int gpsUTCOffset, double latency);
		SortedList<DateTime, UAVCameraTrigger> ReadCameraTrigger();
		/// <summary>
		/// Positions and orientations are keyed by a double, unlike the DateTime keys of the event
		/// and trigger lists.
		/// </summary>
		SortedList<double, UAVPosition> ReadPositions();
		SortedList<double, UAVOrientation> ReadOrientations();
		SortedList<double, UAVOrientation> ReadGimbalData();
		List<UAVEvent> ReadMainLogEvents(int gpsUTCOffset);
		bool doLogging();
		void setDoLogging(bool val);
		void setOutputFolder(string folder);
	}
}
