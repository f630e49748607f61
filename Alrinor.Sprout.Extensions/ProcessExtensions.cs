/*
 * Suspends, resumes and finds the parent of a process, choosing the mechanism by platform at each
 * call. On Windows it calls native ntdll functions on the process handle, and Check turns a
 * nonzero status into a Win32Exception. Elsewhere it sends signals through libc kill and reads the
 * parent id from /proc. Parent returns null when the parent id is zero or no process with that id
 * is running.
 */
namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Suspending, resuming and finding the parent of a process: on Windows through ntdll, on
    /// Linux through signals (SIGSTOP, SIGCONT) and /proc.
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// Linux numbering of the continue and stop signals.
        /// </summary>
        private const int SIGCONT = 18;
        private const int SIGSTOP = 19;

        /// <summary>
        /// Any platform other than Win32NT takes the signal and /proc path.
        /// </summary>
        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        public static void Suspend(this Process process)
        {
            if (IsWindows)
            {
                Check(NtSuspendProcess(process.Handle));
            }
            else
            {
                // SIGSTOP cannot be caught or ignored by the target; Resume sends SIGCONT to undo
                // it.
                Signal(process, SIGSTOP);
            }
        }

        public static void Resume(this Process process)
        {
            if (IsWindows)
            {
                Check(NtResumeProcess(process.Handle));
            }
            else
            {
                Signal(process, SIGCONT);
            }
        }

        /// <summary>
        /// Gets the process that started this one, or null when it has exited or is unknown.
        /// </summary>
        public static Process Parent(this Process process)
        {
            int parentId;
            if (IsWindows)
            {
                var info = new ProcessBasicInformation();
                // Information class 0 fills the basic information struct, whose last field is the
                // parent's process id.
                Check(NtQueryInformationProcess(process.Handle, 0, ref info, Marshal.SizeOf(info), out _));
                parentId = info.InheritedFromUniqueProcessId.ToInt32();
            }
            else
            {
                // /proc/<pid>/stat: "pid (command) state ppid ..."; the command may hold blanks.
                var stat = File.ReadAllText($"/proc/{process.Id}/stat");
                // For "42 (a b) S 7 ...", cutting after the last ')' and the blank that follows
                // leaves "S 7 ...", so fields[0] is the state and fields[1] is the parent id 7.
                var fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                parentId = int.Parse(fields[1]);
            }

            try
            {
                // A parent id of zero or less yields null. Process.GetProcessById throws
                // ArgumentException when no such process runs, and that also yields null.
                return parentId > 0 ? Process.GetProcessById(parentId) : null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static void Check(int status)
        {
            if (status != 0)
            {
                throw new Win32Exception(status);
            }
        }

        private static void Signal(Process process, int signal)
        {
            if (kill(process.Id, signal) != 0)
            {
                // SetLastError on the import keeps errno, which becomes the exception's error
                // code.
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ProcessBasicInformation
        {
            public IntPtr ExitStatus;
            public IntPtr PebBaseAddress;
            public IntPtr AffinityMask;
            public IntPtr BasePriority;
            public IntPtr UniqueProcessId;
            public IntPtr InheritedFromUniqueProcessId;
        }

        [DllImport("ntdll.dll")]
        private static extern int NtSuspendProcess(IntPtr processHandle);

        [DllImport("ntdll.dll")]
        private static extern int NtResumeProcess(IntPtr processHandle);

        [DllImport("ntdll.dll")]
        private static extern int NtQueryInformationProcess(IntPtr processHandle, int processInformationClass, ref ProcessBasicInformation processInformation, int processInformationLength, out int returnLength);

        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int pid, int sig);
    }
}
