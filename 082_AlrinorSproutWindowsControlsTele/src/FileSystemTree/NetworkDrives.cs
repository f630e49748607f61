/*
 * Lists the network shares mapped to local drive letters. Each read of Drives opens a Windows
 * network enumeration of connected disk resources, copies the returned entries out of an unmanaged
 * buffer into NetResource objects and closes the enumeration again. Nothing is cached, and a
 * failure to open gives an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree
{
    /// <summary>
    /// The network shares that are connected to a drive letter, read through the Windows networking
    /// enumeration each time <see cref="Drives"/> is asked.
    /// </summary>
    internal sealed class NetworkDrives
    {
        private const int NoError = 0;

        public static NetworkDrives Instance { get; } = new NetworkDrives();

        public enum RESOURCE_SCOPE
        {
            RESOURCE_CONNECTED = 1,
            RESOURCE_GLOBALNET = 2,
            RESOURCE_REMEMBERED = 3
        }

        public enum RESOURCE_TYPE
        {
            RESOURCETYPE_ANY = 0,
            RESOURCETYPE_DISK = 1,
            RESOURCETYPE_PRINT = 2
        }

        public enum RESOURCE_USAGE
        {
            RESOURCEUSAGE_ALL = 0,
            RESOURCEUSAGE_CONNECTABLE = 1,
            RESOURCEUSAGE_CONTAINER = 2
        }

        /// <summary>
        /// The connected drives, keyed by drive letter without the colon.
        /// </summary>
        public IDictionary<string, NetResource> Drives
        {
            get
            {
                // Case-insensitive keys let "z" and "Z" find the same drive.
                var drives = new Dictionary<string, NetResource>(StringComparer.OrdinalIgnoreCase);
                if (NativeMethods.WNetOpenEnum(RESOURCE_SCOPE.RESOURCE_CONNECTED, RESOURCE_TYPE.RESOURCETYPE_DISK, RESOURCE_USAGE.RESOURCEUSAGE_ALL, null, out IntPtr handle) != NoError)
                {
                    return drives;
                }

                // One 16384-byte buffer is reused for every batch and is freed in the finally
                // block together with the enumeration handle.
                int bufferSize = 16384;
                IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
                try
                {
                    while (true)
                    {
                        // A count of -1 asks for as many entries as fit; count and size are both
                        // in-out arguments, which is why they are reset before each call.
                        int count = -1;
                        int size = bufferSize;
                        int result = NativeMethods.WNetEnumResource(handle, ref count, buffer, ref size);
                        // Any result other than success ends the loop, including the end of the
                        // enumeration, so an error midway returns the drives read so far.
                        if (result != NoError)
                        {
                            break;
                        }

                        for (int i = 0; i < count; i++)
                        {
                            // Entries lie one after another at fixed-size offsets, and their
                            // strings are copied into managed strings, so reusing the buffer for
                            // the next batch does not disturb earlier results.
                            var resource = Marshal.PtrToStructure<NetResource>(IntPtr.Add(buffer, i * Marshal.SizeOf<NetResource>()));
                            if (!string.IsNullOrEmpty(resource.LocalName))
                            {
                                // Entries without a local name are shares not mapped to a letter;
                                // "Z:" becomes key "Z", and a later entry with the same letter
                                // replaces an earlier one.
                                drives[resource.LocalName.TrimEnd(':')] = resource;
                            }
                        }
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                    NativeMethods.WNetCloseEnum(handle);
                }

                return drives;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class NetResource
        {
            public RESOURCE_SCOPE Scope;
            public RESOURCE_TYPE Type;
            public int DisplayType;
            public RESOURCE_USAGE Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }
    }
}
