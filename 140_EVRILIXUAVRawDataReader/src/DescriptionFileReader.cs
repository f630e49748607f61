/*
 * Reads fixed-layout binary description files for the camera, GNSS antenna, GNSS device, gimbal
 * and vehicle by copying the leading bytes of a file straight into a marshalled type. Each public
 * read method passes its path to the shared generic helper. The helper sizes the read from the
 * type's marshalled layout. Each read method turns any failure into a printed message, a false
 * result and a newly constructed output value.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace EVRILIX.UAV.RawDataReader
{
    public class DescriptionFileReader
    {
        /// <summary>
        /// Reads exactly Marshal.SizeOf(T) bytes from the start of the file and lets the interop
        /// marshaller build T from them, ignoring any bytes after that size. The buffer is pinned
        /// so its address stays fixed while PtrToStructure reads it. A file shorter than the size
        /// throws instead of marshalling partial data.
        /// </summary>
        static T fromPinnedByteArray<T>(string o)
        {
            T structure;
            using (FileStream fileStream = File.OpenRead(o))
                using (BinaryReader binaryReader = new BinaryReader(fileStream))
                {
                    int size = Marshal.SizeOf(typeof(T));
                    // read buffer and settle pinned buffer
                    byte[] buffer = binaryReader.ReadBytes(size);
                    if (buffer.Length < size)
                        throw new EndOfStreamException("Description file is shorter than the expected structure size.");
                    GCHandle handle = GCHandle.Alloc(buffer,GCHandleType.Pinned);

                    //construct structure through interop
                    structure = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
                    handle.Free();
                }//using
                return structure;
            }//fromPinnedByteArray

        /// <summary>
        /// Returns true with the marshalled value on success. On any exception, such as a missing
        /// file, a short file or a marshalling error, it prints the message and returns false with
        /// a newly constructed value, so the out parameter is assigned on every path. The other
        /// read methods below follow the same pattern for their own types.
        /// </summary>
        public static bool readCameraDescription(string filepath, out CameraDescription res)
        {
            try
            {
                res = fromPinnedByteArray<CameraDescription>(filepath);
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                res = new CameraDescription();
            }
            return false;
        }


        public static bool readGnssAntenna(string filepath, out GnssAntennaDescription res)
        {
            try
            {
                res = fromPinnedByteArray<GnssAntennaDescription>(filepath);
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                res = new GnssAntennaDescription();
            }
            return false;
        }
        public static bool readGnssDevice(string filepath, out GnssDeviceDescription res)
        {
            try
            {
                res = fromPinnedByteArray<GnssDeviceDescription>(filepath);
                return true;
            }
            catch (Exception exc )
            {
                Console.WriteLine(exc.Message);
                res = new GnssDeviceDescription();
            }
            return false;
        }

        public static bool readGimbal(string filepath, out GimbalDescription res)
        {
            try
            {
                res = fromPinnedByteArray<GimbalDescription>(filepath);
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                res = new GimbalDescription();
            }
            return false;
        }


        public static bool readVehicle(string filepath, out VehicleDescription res)
        {
            try
            {
                res = fromPinnedByteArray<VehicleDescription>(filepath);
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                res = new VehicleDescription();
            }
            return false;
        }
    }
}
