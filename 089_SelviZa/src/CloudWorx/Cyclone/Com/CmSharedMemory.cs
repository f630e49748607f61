/*
 * Wraps one named, page-file-backed Win32 file mapping and its mapped view, holding both handles
 * in instance fields. CreateSharedMem makes a fresh writable block and fails if the name already
 * exists. GetSharedMem does the opposite: it succeeds only when the name already exists, and maps
 * it read-only. FreeSharedMem releases whatever is held, and CreateSharedMem calls it first so an
 * instance holds at most one mapping.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmSharedMemory
    {
        const uint ERROR_SUCCESS        = 0;
        const uint ERROR_ALREADY_EXISTS = 183;
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        const uint PAGE_READONLY   = 0x02;
        const uint PAGE_READWRITE  = 0x04;
        const uint FILE_MAP_WRITE  = 0x00000002;
        const uint FILE_MAP_READ   = 0x00000004;

        [DllImport("kernel32.dll", EntryPoint = "SetLastError")]
        public static extern void SetLastError(uint dwErrCode);

        [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
        public static extern uint GetLastError();

        [DllImport("kernel32.dll", EntryPoint = "FormatMessageW", CharSet = CharSet.Unicode)]
        public static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId,
            uint dwLanguageId, out IntPtr lpBuffer, uint nSize, IntPtr nullArg);

        [DllImport("kernel32.dll", EntryPoint="CreateFileMappingW", CharSet=CharSet.Unicode, SetLastError=true)]
        public static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpAttributes, uint flProtect, 
            uint maxSizeHigh, uint maxSizeLow,  string name);

        [DllImport("kernel32.dll", EntryPoint="MapViewOfFile")]
        public static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject, uint desiredAccess, uint fileOffsetHigh, uint
            fileOffsetLow, uint numberOfBytesToMap);

        [DllImport("kernel32.dll", EntryPoint = "UnmapViewOfFile")]
        public static extern Int32 UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern Int32 CloseHandle(IntPtr hObject);

        /// <summary>
        /// Both fields stay IntPtr.Zero while nothing is held, and FreeSharedMem resets them, so
        /// calling it twice does nothing.
        /// </summary>
        IntPtr _FileMappingObject = IntPtr.Zero;
        IntPtr _SharedMemory      = IntPtr.Zero;

        public IntPtr SharedMemory
        {
            get
            {
                return _SharedMemory;
            }
        }

        public IntPtr CreateSharedMem(uint nSize, string szMappedObject)
        {
            FreeSharedMem();

            // Clears the thread's last error before the call so that the ERROR_ALREADY_EXISTS test
            // below reflects this mapping.
            SetLastError(ERROR_SUCCESS);
            _FileMappingObject = CreateFileMapping(INVALID_HANDLE_VALUE, IntPtr.Zero, PAGE_READWRITE,
                0, nSize, szMappedObject);
            if (_FileMappingObject == IntPtr.Zero)
                return IntPtr.Zero;

            uint errorCode = (uint)Marshal.GetLastWin32Error();
            if (errorCode == ERROR_ALREADY_EXISTS)
                return IntPtr.Zero;

             // A byte count of 0 maps the whole mapping, and FILE_MAP_WRITE gives both read and
             // write access.
             _SharedMemory = MapViewOfFile(_FileMappingObject, FILE_MAP_WRITE, 0, 0, 0);
            return _SharedMemory;
        }

        public IntPtr GetSharedMem(uint nSize, string szMappedObject)
        {
            // An already held view is returned as is, without checking the name or size asked for.
            if (_SharedMemory != IntPtr.Zero)
                return _SharedMemory;

            SetLastError(ERROR_SUCCESS);
            _FileMappingObject = CreateFileMapping(INVALID_HANDLE_VALUE, IntPtr.Zero, PAGE_READONLY,
                0, nSize, szMappedObject);
            uint errorCode = (uint)Marshal.GetLastWin32Error();
            // CreateFileMapping reports ERROR_ALREADY_EXISTS when another holder already made this
            // name. Any other result means this call created a new, empty block, so that block is
            // released and zero is returned.
            if (errorCode != ERROR_ALREADY_EXISTS)
            {
                FreeSharedMem();
                return IntPtr.Zero;
            }

            _SharedMemory = MapViewOfFile(_FileMappingObject, FILE_MAP_READ, 0, 0, 0);
            return _SharedMemory;
        }

        public void FreeSharedMem()
        {
            if (_SharedMemory != IntPtr.Zero )
            {
                // The view is unmapped before its mapping handle is closed.
                UnmapViewOfFile(_SharedMemory);
                _SharedMemory = IntPtr.Zero;
            }

            if (_FileMappingObject != IntPtr.Zero )
            {
                CloseHandle(_FileMappingObject);
                _FileMappingObject = IntPtr.Zero;
            }
        }

    }
}
